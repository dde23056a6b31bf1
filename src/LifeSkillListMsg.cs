/*
 * Parses a life-skill list reply, either from '|'-joined text or from fields already split, with
 * both constructors running Init. After the type, success and localized description fields, field
 * 3 is a '^'-separated list. Each non-empty entry in it becomes a LifeSkillInfo built from
 * name~level~icon~command.
 */
using System.Collections.Generic;
using UnityEngine;

public class LifeSkillListMsg :IMsg
{
	private NetMessageType nettype=NetMessageType.REQ_COMMON_ID;
	public LifeSkillListMsg(string content)
	{
		string[] cts=content.Split('|');
		Init(cts);
	}
	public LifeSkillListMsg(string[] cts)
	{
		Init(cts);
	}
	public NetMessageType MsgID{get{return nettype;}}
	public string RetDesc{get;set;}
	public bool Succeed{get;set;}
	public List<LifeSkillInfo> skillList{get;private set;}

	private void Init(string[] cts)
	{
		if(cts.Length>0 && !string.IsNullOrEmpty(cts[0]))
		{
			nettype=(NetMessageType)int.Parse(cts[0]);
		}	
		if(cts.Length>1 && !string.IsNullOrEmpty(cts[1]))
		{
			Succeed=int.Parse(cts[1])==0?false:true;
		}	
		if(cts.Length>2 && !string.IsNullOrEmpty(cts[2]))
		{
			if(Localization.Instance.contentKeyValueDic.ContainsKey(cts[2])){
				RetDesc=Localization.Instance[cts[2]];}else{
				RetDesc = cts[2];
			}
		}	
		// Created before the payload check, so skillList is an empty list rather than null when
		// field 3 is missing.
		skillList=new List<LifeSkillInfo>();
		if(cts.Length>3 && !string.IsNullOrEmpty(cts[3]))
		{
			string[] playerDetailInfo=cts[3].Split('^');
			for(int i=0; i<playerDetailInfo.Length; ++i)
			{
				if(!string.IsNullOrEmpty(playerDetailInfo[i]))
				{
					LifeSkillInfo lifeSkill=new LifeSkillInfo(playerDetailInfo[i]);
					skillList.Add(lifeSkill);
				}
			}
		}
	}
}
/// <summary>
/// One skill row; an empty or absent part leaves the matching property null.
/// </summary>
public class LifeSkillInfo
{
	public LifeSkillInfo(string content)
	{
		string[] cts=content.Split('~');
		if(cts.Length>0 && !string.IsNullOrEmpty(cts[0]))
		{
			SkillName=cts[0];
		}	
		if(cts.Length>1 && !string.IsNullOrEmpty(cts[1]))
		{
			SkillLevel=cts[1];
		}	
		if(cts.Length>2 && !string.IsNullOrEmpty(cts[2]))
		{
			// The icon name is prefixed with the ICON folder, so "fish" becomes "ICON/fish".
			IconPath=string.Format("ICON/{0}",cts[2]);
		}	
		if(cts.Length>3 && !string.IsNullOrEmpty(cts[3]))
		{ 
			LookCommand=new CommandInfo(cts[3]);
		}
	}
	public string SkillName {get;private set;}	
	public string SkillLevel {get;private set;}	
	public string IconPath {get;private set;}	
	public CommandInfo LookCommand {get;private set;}	
}

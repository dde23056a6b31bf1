/*
 * Parses a life-skill detail reply, either from the whole '|'-joined text or from fields already
 * split; both constructors run Init. Field 2 is shown localized when it is a known key. Field 3
 * packs name~level~current exp~next exp~function text, and field 4 is the skill description.
 */
using UnityEngine;

public class LifeSkillDetailMsg :IMsg
{
	private NetMessageType nettype=NetMessageType.REQ_COMMON_ID;
	public LifeSkillDetailMsg(string content)
	{
		string[] cts=content.Split('|');
		Init(cts);
	}
	public LifeSkillDetailMsg(string[] cts)
	{
		Init(cts);
	}
	public NetMessageType MsgID{get{return nettype;}}
	public string RetDesc{get;set;}
	public bool Succeed{get;set;}
	public string skillName{get;private set;}
	public string skillLevel{get;private set;}
	public float currentExp{get;private set;}
	public float nextExp{get;private set;}
	public string functionDesc{get;private set;}
	public string skillDescContent{get;private set;}
	/// <summary>
	/// Each field is read only if it is present and non-empty, so a missing one leaves its property
	/// null or 0.
	/// </summary>
	private void Init(string[] cts)
	{ 
		if( cts.Length>0 && !string.IsNullOrEmpty(cts[0]))
		{
			nettype=(NetMessageType)int.Parse(cts[0]);
		}	
		if( cts.Length>1 && !string.IsNullOrEmpty(cts[1]))
		{
			Succeed=int.Parse(cts[1])==0?false:true;
		}	
		if( cts.Length>2 && !string.IsNullOrEmpty(cts[2]))
		{
			if(Localization.Instance.contentKeyValueDic.ContainsKey(cts[2])){
				RetDesc=Localization.Instance[cts[2]];
			}else{
				RetDesc = cts[2];
			}
		}
		if( cts.Length>3 && !string.IsNullOrEmpty(cts[3]))
		{
			string[] content=cts[3].Split('~');
			if(content.Length>0 && !string.IsNullOrEmpty(content[0]))
			{
				skillName=content[0];
			}	
			if(content.Length>1 && !string.IsNullOrEmpty(content[1]))
			{
				skillLevel=content[1];
			}	
			if(content.Length>2 && !string.IsNullOrEmpty(content[2]))
			{
				// Experience values must be numeric text; a non-numeric value throws a
				// FormatException and aborts construction.
				currentExp=float.Parse( content[2]);
			}	
			if(content.Length>3 && !string.IsNullOrEmpty(content[3]))
			{
				nextExp=float.Parse( content[3]);
			}	
			if(content.Length>4 && !string.IsNullOrEmpty(content[4]))
			{
				functionDesc=content[4];
			}	
		}
		if( cts.Length>4 && !string.IsNullOrEmpty(cts[4]))
		{
			skillDescContent=cts[4];
		}	
	}
}

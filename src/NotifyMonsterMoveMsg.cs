/*
 * Parses a monster-move notification, from '|'-joined text or fields already split, into the
 * moving monster's ID and its target position. Both constructors run Init, and Succeed is true
 * only for flag 1.
 */
using System;
using System.Globalization;
using UnityEngine;

public class NotifyMonsterMoveMsg:IMsg
{
	private NetMessageType messageType=NetMessageType.RET_NOTIFY_MONSTER_MOVE_ID;
	public NotifyMonsterMoveMsg(string content)
	{
		string[] cts=content.Split('|');
		Init(cts);
	}
	public NotifyMonsterMoveMsg(string[] cts)
	{
		Init(cts);
	}
	
	public NetMessageType MsgID{get{return messageType;}}
	public bool Succeed{get;set;}
	public string RetDesc{get;set;}
	public string MonsterID{get;private set;}
	
	public Vector3 TargetPos{get;private set;}

	private void Init(string[] cts)
	{
		if(cts.Length>0 && !string.IsNullOrEmpty(cts[0]))
		{
			messageType=(NetMessageType)int.Parse(cts[0]);
		}	
		if(cts.Length>1 && !string.IsNullOrEmpty(cts[1]))
		{
			Succeed=int.Parse(cts[1])==1?true:false;
		}	
		if(cts.Length>2 && !string.IsNullOrEmpty(cts[2]))
		{
			RetDesc=cts[2];
		}	
		if(cts.Length>3 && !string.IsNullOrEmpty(cts[3]))
		{
			// Field 3 is ID~x*y*z and needs a '~' part after the ID; the coordinates use the
			// invariant culture. With fewer than three coordinates, TargetPos stays Vector3.zero.
			string[] content=cts[3].Split('~');
			MonsterID=content[0];
			string[] pos=content[1].Split('*');
			if(pos.Length>=3)
				TargetPos=new Vector3(float.Parse(pos[0], CultureInfo.InvariantCulture),float.Parse(pos[1], CultureInfo.InvariantCulture),float.Parse(pos[2], CultureInfo.InvariantCulture));
		}
	}
}

/*
 * Parses a scene-monster notification, from '|'-joined text or fields already split, with both
 * constructors running Init. It yields the message type, a success flag (true only for 1), the raw
 * description and the monster ID. Absent fields leave their defaults.
 */
using System;

public class NotifyMonsterMsg:IMsg
{
	/// <summary>
	/// Used as MsgID unless field 0 supplies a type.
	/// </summary>
	private NetMessageType messageType=NetMessageType.RET_NOTIFY_SCENE_MONSTER_ID;
	public NotifyMonsterMsg(string content)
	{
		string[] cts=content.Split('|');
		Init(cts);
	}
	public NotifyMonsterMsg(string[] cts)
	{
		Init(cts);
	}
	
	public NetMessageType MsgID{get{return messageType;}}
	public bool Succeed{get;set;}
	public string RetDesc{get;set;}
	public string MonsterID{get;private set;}
	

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
			MonsterID=cts[3];
		}
	}
}

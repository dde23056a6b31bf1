/*
 * Carries an NPC ID and a list of NpcStateInfo entries. It is built either locally from one ID and
 * head state, or from a server reply whose field 3 is the ID and field 4 is a '^'-separated state
 * list.
 */
using System;
using System.Collections.Generic;

public class NpcTriggerkMsg:IMsg
{
	public NpcTriggerkMsg(string npcid,NpcHeadFunc type)
	{
		npcID=npcid;
		stateList=new List<NpcStateInfo>();
		stateList.Add(new NpcStateInfo(type));
	}
	public NpcTriggerkMsg(string[] cts)
	{
		Init(cts);
	}

	
	public NetMessageType MsgID{get{return NetMessageType.RET_TRIGGER_NPC_ID;}}
	public bool Succeed{get;set;}
	public string RetDesc{get;set;}
	
	public string npcID{get;private set;}
	public  List<NpcStateInfo> stateList{get;private set;}

	private void Init(string[] cts)
	{  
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
		if(cts.Length>3 && !string.IsNullOrEmpty(cts[3]))
		{
			npcID=cts[3];
		}
		// Always created in Init, so stateList is empty rather than null when field 4 is missing.
		// Field 0 is ignored because MsgID is fixed.
		stateList=new List<NpcStateInfo>();
		if(cts.Length>4 && !string.IsNullOrEmpty(cts[4]))
		{
			string[] cmds=cts[4].Split('^');
			for(int i=0; i<cmds.Length; ++i)
			{
				if(!string.IsNullOrEmpty(cmds[i]))
				{
					stateList.Add(new NpcStateInfo(cmds[i]));
				}
			}
		}
	}
}

/*
 * Builds an NPC dialogue reply from a list of string fields. The fields are, in order: the message
 * type, a success flag, a description, the NPC talk data, the commands and an optional new NPC
 * head state. Blank or missing fields keep their defaults. The NPC talk data is split on '^' into
 * an NpcTalkInfo. Command entries are separated by '^', and each is handed to CommandInfo with '~'
 * as its separator.
 */
using System;
using System.Collections.Generic;

public class NpcTalkMsg:IMsg
{
	private NetMessageType messageType=NetMessageType.RET_NPC_GUID_TALK_ID;
	public NpcTalkMsg(string[] cts)
	{
		if(cts.Length>0 && !string.IsNullOrEmpty(cts[0]))
		{
			messageType=(NetMessageType)int.Parse(cts[0]);
		}	
		if(cts.Length>1 && !string.IsNullOrEmpty(cts[1]))
		{
			// Any nonzero number counts as success: "2" gives true and "0" gives false.
			Succeed=int.Parse(cts[1])==0?false:true;
		}	
		if(cts.Length>2 && !string.IsNullOrEmpty(cts[2]))
		{
			// Used as a localization key when the table holds it, otherwise shown as raw text.
			if(Localization.Instance.contentKeyValueDic.ContainsKey(cts[2])){
				RetDesc=Localization.Instance[cts[2]];}else{
				RetDesc = cts[2];
			}
		}	
		
		if(cts.Length>3 && !string.IsNullOrEmpty(cts[3]))
		{
			tNpcInfo=new NpcTalkInfo(cts[3]);
		}	
		// An empty command field leaves the list empty.
		cmdList =new List<CommandInfo>();
		if(cts.Length>4 && !string.IsNullOrEmpty(cts[4]))
		{
			string[] cmds=cts[4].Split('^');
			for(int i=0; i<cmds.Length; ++i)
			{
				if(!string.IsNullOrEmpty(cmds[i]))
				{
					CommandInfo cmd=new CommandInfo(cmds[i],'~');
					cmdList.Add(cmd);
				}
			}
		}	
		
		if(cts.Length>5 && !string.IsNullOrEmpty(cts[5]))
		{
			newNpcState=(NpcHeadFunc)int.Parse(cts[5]);
			// The new head state reaches the scene proxy during parsing, keyed by the NPC id taken
			// from field 3.
			ProxyManager.Instance.RetrieveProxy<SceneInfoProxy>().ChangeNpcState(tNpcInfo.npcID,newNpcState);
		}
	}
	
	
	public NetMessageType MsgID{get{return messageType;}}
	public bool Succeed{get;set;}
	public string RetDesc{get;set;}
	public NpcTalkInfo tNpcInfo{get;private set;}
	public  List<CommandInfo >cmdList{get;private set;}
	public NpcHeadFunc newNpcState{get;private set;}
}
public struct NpcTalkInfo
{
	public NpcTalkInfo(string content)
	{  
		npcName=npcHalfIcon=npcWords=npcID=string.Empty;
		// The subfields are the NPC id, a name key, a model key for the half-body icon, a words
		// key or text, and an argument for the words.
		string[] cts=content.Split('^');
		if(cts.Length>0 && !string.IsNullOrEmpty(cts[0]))
		{
			npcID=cts[0];
		}	
		if(cts.Length>1 && !string.IsNullOrEmpty(cts[1]))
		{
			npcName=Localization.Instance[cts[1]];
		}	
		if(cts.Length>2 && !string.IsNullOrEmpty(cts[2]))
		{ 
			NPCHeroInfo npcInfo=DataManager.Instance.RetriveNpcByModelKey(cts[2]);
			npcHalfIcon=npcInfo.HeroIconPath;
		}	
		if(cts.Length>3 && !string.IsNullOrEmpty(cts[3]))
		{  
			if(Localization.Instance.contentKeyValueDic.ContainsKey(cts[3])){
				npcWords=Localization.Instance[cts[3]];}else{
				npcWords = cts[3];
			}
		}	
		if(cts.Length>4 && !string.IsNullOrEmpty(cts[4]))
		{
			// A fifth subfield replaces the words set above: the localized words become a format
			// template whose placeholder is filled with the localized argument.
			npcWords=string.Format(Localization.Instance[cts[3]],Localization.Instance[cts[4]]);
		}	
	}
	public string npcID{get;private set;}
	public string npcName{get;private set;}
	public string npcHalfIcon{get;private set;}
	public string npcWords{get;private set;}
}

/*
 * Parses a reply listing rooms: field 1 sets Succeed (nonzero is true), and field 2 is a localized
 * or raw description. Field 3 holds '^'-separated entries, each read by MonosterRoom as
 * command~position index. The message type is fixed, and field 0 is ignored.
 */
using System.Collections.Generic;

public class MonosterRoomsMsg : IMsg
{	
	public MonosterRoomsMsg(string content)
	{
		string[] cts=content.Split('|');
		if(cts.Length>1 && !string.IsNullOrEmpty(cts[1]))
		{
			Succeed=int.Parse(cts[1])==0?false:true;
		}	
		if(cts.Length>2 && !string.IsNullOrEmpty(cts[2]))
		{
			if(Localization.Instance.contentKeyValueDic.ContainsKey(cts[2])){
				RetDesc=Localization.Instance[cts[2]];
			}else{
				RetDesc = cts[2];
			}
		}
		// Created on every successful parse, so an absent field 3 yields an empty list rather than
		// null.
		monosterRoomList=new List<MonosterRoom>();
		if(cts.Length>3 && !string.IsNullOrEmpty(cts[3]))
		{
			string[] playerDetailInfo=cts[3].Split('^');
			for(int i=0; playerDetailInfo!=null && i<playerDetailInfo.Length; ++i)
			{
				if(!string.IsNullOrEmpty(playerDetailInfo[i]))
				{
					MonosterRoom info=new MonosterRoom(playerDetailInfo[i]);
					monosterRoomList.Add(info);
				}
			}
		}
	}
	
	public NetMessageType MsgID{get{return NetMessageType.REQ_COMMON_ID;}}
	public bool Succeed{get;set;}
	public string RetDesc{get;set;}
	public List<MonosterRoom> monosterRoomList{get;private set;}

}
public class MonosterRoom
{
	
	public MonosterRoom (string content)
	{
		string[] cts=content.Split('~');
		if(cts.Length>0 && !string.IsNullOrEmpty(cts[0]))
		{
			cmd=new CommandInfo(cts[0]);
		}
		if(cts.Length>1 && !string.IsNullOrEmpty(cts[1]))
		{
			// posIndex stays 0 when this part is missing.
			posIndex =int.Parse(cts[1]);
		}
	}
	public CommandInfo cmd {get;private set;}
	public int posIndex{get;private set;}
}

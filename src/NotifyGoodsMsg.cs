/*
 * Parses a scene goods notification, from '|'-joined text or fields already split, with both
 * constructors running Init. It yields the message type, a success flag (true only for 1), a
 * localized or raw description, the goods ID and an integer type code.
 */
using System;

public class NotifyGoodsMsg:IMsg
{
	private NetMessageType messageType=NetMessageType.RET_NOTIFY_SCENE_GOODS_ID;
	public NotifyGoodsMsg(string content)
	{
		string[] cts=content.Split('|');
		Init(cts);
	}
	public NotifyGoodsMsg(string[] cts)
	{
		Init(cts);
	}
	public NetMessageType MsgID{get{return messageType;}}
	public bool Succeed{get;set;}
	public string RetDesc{get;set;}
	public string GoodsID{get;private set;}
	
	public int typeThis {get;private set;}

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
			if(Localization.Instance.contentKeyValueDic.ContainsKey(cts[2])){
				RetDesc=Localization.Instance[cts[2]];}else{
				RetDesc = cts[2];
			}
		}	
		if(cts.Length>3 && !string.IsNullOrEmpty(cts[3]))
		{
			GoodsID=cts[3];
		}	
		if(cts.Length>4 && !string.IsNullOrEmpty(cts[4]))
		{
			// typeThis stays 0 when field 4 is absent; non-numeric text throws a FormatException.
			typeThis = int.Parse(cts[4]);
		}
	}
}

/*
 * Parses a money-change notification with a fixed message type: field 1 means success only when it
 * equals 1, and field 2 is the description. Fields 3 and 4 are the gold and diamond amounts, kept
 * as text.
 */
using System;

public class NotifyMoneyChangeMsg:IMsg
{
	
	public NotifyMoneyChangeMsg(string[] cts)
	{
		
		if(cts.Length>1 && !string.IsNullOrEmpty(cts[1])){
			Succeed=int.Parse(cts[1])==1?true:false;
		}	
		
		if(cts.Length>2 && !string.IsNullOrEmpty(cts[2])){
			// A key not found directly is treated as key^argument; a description without '^'
			// is shown as plain text.
			if(Localization.Instance.contentKeyValueDic.ContainsKey(cts[2])){
				RetDesc=Localization.Instance[cts[2]];}else{
				string [] mark = cts[2].Split('^');
				RetDesc = mark.Length>1 ? string.Format(Localization.Instance[mark[0]],mark[1]) : cts[2];
			}
		}	
		
		// Each amount stays null when its field is absent, so callers must handle a missing value.
		if(cts.Length>3 && !string.IsNullOrEmpty(cts[3])){
			goldNumber = cts[3];
		}	
		if(cts.Length>4 && !string.IsNullOrEmpty(cts[4])){
			diamondNumber = cts[4];
		}
	}
	public  NetMessageType MsgID{get{return NetMessageType.NOTIFY_MONEY_CHANGE_ID;}}
	public  bool Succeed{get;set;}
	public  string RetDesc{get;set;}
	public string goldNumber{get;private set;}
	public string diamondNumber{get;private set;}
}

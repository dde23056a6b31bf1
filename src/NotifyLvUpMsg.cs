/// <summary>
/// Parses a level-up notification: field 0 overrides the type, a nonzero field 1 means success,
/// field 2 is key or key^argument, and field 3 is the new level. For "k^a", RetDesc is the
/// localized k formatted with the localized a when a is a known key, and with a as is otherwise. A
/// single key unknown to the table stays raw.
/// </summary>
public class NotifyLvUpMsg:IMsg
{
	
	NetMessageType netType = NetMessageType.NOTIFY_LV_UP_ID;
	

	public NotifyLvUpMsg (string[] cts)
	{
		
		if(cts.Length > 0 && (!string.IsNullOrEmpty(cts[0]))){
			netType = (NetMessageType)int.Parse(cts[0]);
		}
		
		if(cts.Length > 1 && (!string.IsNullOrEmpty(cts[1]))){
			Succeed = int.Parse(cts[1]) == 0 ? false : true;
		}

		if(cts.Length > 2 && (!string.IsNullOrEmpty(cts[2]))){
			string[] str = cts[2].Split('^');
			if(str.Length == 1 && !string.IsNullOrEmpty(str[0])){
				if(Localization.Instance.contentKeyValueDic.ContainsKey(str[0])){
					RetDesc = Localization.Instance[str[0]];
				} else {
					RetDesc = str[0];
				}
			}
			if(str.Length == 2 && !string.IsNullOrEmpty(str[1])){
				if(Localization.Instance.contentKeyValueDic.ContainsKey(str[1])){
					RetDesc = string.Format(Localization.Instance[str[0]],Localization.Instance[str[1]]);
				} else {
					RetDesc = string.Format(Localization.Instance[str[0]],str[1]);
				}
			}
				
		}
		if(cts.Length > 3 && (!string.IsNullOrEmpty(cts[3]))){
			level = int.Parse(cts[3]);
		}
	}
	public NetMessageType MsgID {get{ return netType ;}}
	public bool Succeed {get;set;}
	public string RetDesc {get;set;}
	public int level{get;private set;}
}

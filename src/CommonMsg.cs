/*
 * Turns the description field into display text according to how many '^' parts it has, looking
 * parts up in Localization where they are keys. A team tip message is handled separately: its
 * second part is a player ID resolved to the user's own name or a teammate's name from TeamProxy.
 * When neither matches, the text of key tm00 is used. The second constructor builds a successful
 * message of a given type with no description.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// 通用未处理消息，对一些简单数据处理，最大化调用内部方法
/// </summary>
public class CommonMsg : IMsg
{
	private NetMessageType messageID = NetMessageType.REQ_COMMON_ID;

	public CommonMsg (string[] cts)
	{
		if (cts.Length > 0 && !string.IsNullOrEmpty (cts [0])) {
			messageID = (NetMessageType)int.Parse (cts [0]);
		}
		if (cts.Length > 1 && !string.IsNullOrEmpty (cts [1])) {
			Succeed = !(int.Parse (cts [1]) == 0);
		}
		if (cts.Length > 2 && !string.IsNullOrEmpty (cts [2])) {
			// The team tip layout is descs[0] as the template key, descs[1] as the player ID, and
			// descs[2] as a key or a literal. Fewer than three parts throws.
			if (messageID == NetMessageType.NOTIFY_SHOW_TEAMTIP_DESC_ID) {
				string[] descs = cts [2].Split ('^');
				string name = Localization.Instance ["tm00"];
				if (descs [1] == UserData.Instance.UserUniqueID) {
					name = UserData.Instance.UserName;
				} else {
				// Linear search where the first matching teammate wins; otherwise the fallback
				// name stays.
				List<TeamInfo> teamMates = ProxyManager.Instance.RetrieveProxy<TeamProxy> ().teamInfoList;
					for (int i = 0; i < teamMates.Count; i++) {
						if (descs [1] == teamMates [i].teamMateID) {
							name = teamMates [i].teamName;
							break;
						}
					}
				}
				if (Localization.Instance.contentKeyValueDic.ContainsKey (descs [2])) {
				
					RetDesc = string.Format (Localization.Instance [descs [0]], name, Localization.Instance [descs [2]]);
				} else {
					RetDesc = string.Format (Localization.Instance [descs [0]], name, descs [2]);
				}
			} else {
				string[] splitMsg = cts [2].Split ('^');
				// Branches on part count, and at most one branch applies. More than four parts, or
				// an empty last part, leaves RetDesc null.
				if (splitMsg.Length == 1 && !string.IsNullOrEmpty (splitMsg [0])) {
					if (Localization.Instance.contentKeyValueDic.ContainsKey (splitMsg [0])) {
						RetDesc = Localization.Instance [splitMsg [0]];
					} else {
						RetDesc = splitMsg [0];
					}
				}
				if (splitMsg.Length == 2 && !string.IsNullOrEmpty (splitMsg [1])) {
					if (Localization.Instance.contentKeyValueDic.ContainsKey (splitMsg [1])) {
						RetDesc = string.Format (Localization.Instance [splitMsg [0]], Localization.Instance [splitMsg [1]]);
					} else {
						RetDesc = string.Format (Localization.Instance [splitMsg [0]], splitMsg [1]);
					}
				}
				// With three parts, the third decides. If it is a key, both parts go through
				// Localization. Otherwise, if the second is a key, the third is wrapped in
				// parentheses: "k^a^7" gives the text of a and "(7)". If neither is a key, both go
				// in raw.
				if (splitMsg.Length == 3 && !string.IsNullOrEmpty (splitMsg [2])) {
				
					if (Localization.Instance.contentKeyValueDic.ContainsKey (splitMsg [2])) {
						RetDesc = string.Format (Localization.Instance [splitMsg [0]], Localization.Instance [splitMsg [1]],Localization.Instance[splitMsg[2]]);
					} else if(Localization.Instance.contentKeyValueDic.ContainsKey (splitMsg [1])){
						RetDesc = string.Format (Localization.Instance [splitMsg [0]], Localization.Instance [splitMsg [1]],"("+splitMsg[2]+")");
					}else {
						RetDesc = string.Format (Localization.Instance [splitMsg [0]], splitMsg[1],splitMsg [2]);
					}
				}
				if (splitMsg.Length == 4 && !string.IsNullOrEmpty (splitMsg [3])) {
                    // For this template key, the name is wrapped in a rich-text color tag and the
                    // localized item is put in square brackets. Other four-part messages pass the
                    // same parts unwrapped.
                    if (splitMsg[0].Equals("guashou28"))
                    {
                        RetDesc = string.Format(Localization.Instance[splitMsg[0]], "<color=#3fbdff>" + splitMsg[1] + "</color>", "[" + Localization.Instance[splitMsg[2]] + "]", splitMsg[3]);
                    }
                    else
                    {
                        RetDesc = string.Format(Localization.Instance[splitMsg[0]], splitMsg[1], Localization.Instance[splitMsg[2]], splitMsg[3]);
                    }
				}
			}
		}
	}

	/// <summary>
	/// Builds a locally created notification; RetDesc stays null.
	/// </summary>
	public CommonMsg(NetMessageType type)
	{
		messageID = type;
		Succeed = true;
	}

	public NetMessageType MsgID {
		get {
			return this.messageID;
		}
	}

	public bool Succeed {
		get;
		set;
	}

	public string RetDesc {
		get;
		set;
	}
}

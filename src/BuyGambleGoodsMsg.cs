/*
 * Parses a purchase reply either from one '|'-delimited string or from fields that are already
 * split. Both constructors route through Init, so they share the same field handling. Field 3
 * becomes a PlayerTreasureInfo.
 */
using UnityEngine;
using System;

public class BuyGambleGoodsMsg : IMsg {
	NetMessageType messageType = NetMessageType.RET_BUY_RMB_SHOP_GOODS_ID;
	public BuyGambleGoodsMsg(string content){
		string[] cts = content.Split ('|');
		Init (cts);
	}
	public BuyGambleGoodsMsg(string[] cts){
		Init (cts);
	}
	void Init(string[] cts){
		if (cts.Length > 0 && !string.IsNullOrEmpty (cts [0])) {
			messageType = (NetMessageType)int.Parse (cts [0]);
		}
		if (cts.Length > 1 && !string.IsNullOrEmpty (cts [1])) {
			Succeed = !(int.Parse (cts [1]) == 0);
		}
		if (cts.Length > 2 && !string.IsNullOrEmpty (cts [2])) {
			// Field 1 must be parsed before this point because it picks the branch. On success the
			// field needs at least four '^' parts: the first and fourth are localization keys and
			// the middle two go in verbatim. "k^3^x^u" yields the text of k with 3, x and the text
			// of u. Fewer parts throw. On failure the whole field is one key.
			if (Succeed) {
				string[] retStrs = cts[2].Split('^');
				RetDesc = string.Format(Localization.Instance[retStrs[0]],retStrs[1],retStrs[2],Localization.Instance[retStrs[3]]);
			}else{
				RetDesc = Localization.Instance[ cts[2]];
			}
		}
		if (cts.Length > 3 && !string.IsNullOrEmpty (cts [3])) {
			pTreasureInfo = new PlayerTreasureInfo (cts [3]);
		}
	}
	public NetMessageType MsgID {
		get {
			return NetMessageType.RET_BUY_RMB_SHOP_GOODS_ID;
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
	public PlayerTreasureInfo pTreasureInfo{
		get;
		private set;
	}
}

/*
 * Parses a goods purchase reply, localizes the description and builds the received item from field
 * 3. The parsed message type only chooses how the success text is formatted; MsgID returns the
 * fixed type.
 */
using UnityEngine;
using System;

public class BuyGoodsMsg : IMsg
{
	NetMessageType messageType = NetMessageType.VULCAN_SHOP_BUY_GOODS_ID;
	public BuyGoodsMsg (string[] cts)
	{
		if (cts.Length > 0 && !string.IsNullOrEmpty (cts [0])) {
			messageType = (NetMessageType)int.Parse (cts [0]);
		}
		if (cts.Length > 1 && !string.IsNullOrEmpty (cts [1])) {
			Succeed = !(int.Parse (cts [1]) == 0);
		}
		if (cts.Length > 2 && !string.IsNullOrEmpty (cts [2])) {
			// For the default type, all four '^' parts fill the template. For any other type the
			// third argument is blank. The success string still needs four parts in both cases
			// because retStrs[3] is read.
			if (messageType == NetMessageType.VULCAN_SHOP_BUY_GOODS_ID) {
				if (Succeed) {
					string[] retStrs = cts [2].Split ('^');
					RetDesc = string.Format (Localization.Instance [retStrs [0]], retStrs [1], retStrs [2], Localization.Instance [retStrs [3]]);
				} else {
					RetDesc = Localization.Instance [cts [2]];
				}
			} else {
				if (Succeed) {
					string[] retStrs = cts [2].Split ('^');
					RetDesc = string.Format (Localization.Instance [retStrs [0]], retStrs [1], string.Empty, Localization.Instance [retStrs [3]]);
				} else {
					RetDesc = Localization.Instance [cts [2]];
				}
			}
		}
		if (cts.Length > 3 && !string.IsNullOrEmpty (cts [3])) {
			gotGoods = new PackageGoodsInfo (cts [3]);
		}
	}

	public NetMessageType MsgID {
		get {
			return NetMessageType.VULCAN_SHOP_BUY_GOODS_ID;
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

	public PackageGoodsInfo gotGoods {
		get;
		private set;
	}
}

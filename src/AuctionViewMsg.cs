/*
 * Parses an auction view reply: message type, success flag, raw description text, and field 3
 * split on '^' into gold and diamond amounts. Both amounts are kept as strings.
 */
using UnityEngine;
using System;

public class AuctionViewMsg : IMsg
{
	private NetMessageType netMsgType = NetMessageType.RET_LOOK_AUCTION_VIEW_ID;

	public AuctionViewMsg (string[] cts)
	{
		if (cts.Length > 0 && !string.IsNullOrEmpty (cts [0])) {
			netMsgType = (NetMessageType)int.Parse (cts [0]);
		}
		if (cts.Length > 1 && !string.IsNullOrEmpty (cts [1])) {
			Succeed = !(int.Parse (cts [1]) == 0);
		}
		if (cts.Length > 2 && !string.IsNullOrEmpty (cts [2])) {
			RetDesc = cts [2];
		}
		if (cts.Length > 3 && !string.IsNullOrEmpty (cts [3])) {
			// Either amount may be absent. The matching property then stays null rather than zero,
			// so readers must handle null.
			string[] moenyInfo = cts [3].Split ('^');
			if (moenyInfo.Length > 0 && !string.IsNullOrEmpty (moenyInfo [0])) {
				goldNumber = moenyInfo [0];
			}
			if (moenyInfo.Length > 1 && !string.IsNullOrEmpty (moenyInfo [1])) {
				diamondNumber = moenyInfo [1];
			}
		}
	}

	public NetMessageType MsgID {
		get {
			return netMsgType;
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
	public string goldNumber {
		get;
		private set;
	}
	public string diamondNumber {
		get;
		private set;
	}
}

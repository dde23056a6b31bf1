/*
 * Parses a shop reply into shop goods, a fixed-size list of package slots and a pair of counts.
 * Shop goods come from the '^'-separated entries of field 3, skipping empty ones. Package slots
 * come from field 4 and are padded with empty PackageGoodsInfo objects up to
 * PackageMsg.packageGoodsLimit. Field 5 holds current^total.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class AuctionShopMsg : IMsg
{
	private NetMessageType netMsgType = NetMessageType.REQ_COMMON_ID;

	public AuctionShopMsg (string[] cts)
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
		shopGoodsList = new List<ShopGoods> ();
		if (cts.Length > 3 && !string.IsNullOrEmpty (cts [3])) {
			Debug.LogError ("cts[3] "+cts [3]);
			string[] goodsData = cts [3].Split ('^');
			for (int i = 0; i < goodsData.Length; i++) {
				if (!string.IsNullOrEmpty (goodsData [i])) {
					shopGoodsList.Add (new ShopGoods (goodsData [i]));
				}
			}
		}

		packageGoodsList = new List<PackageGoodsInfo> ();
		if (cts.Length > 4 && !string.IsNullOrEmpty (cts [4])) {
			Debug.LogError ("cts[4] "+cts [4]);
			string[] goodsInfo = cts [4].Split ('^');
			// Loops to the limit, not to the entry count, in both branches. Entries beyond the
			// limit are dropped and missing or empty ones become blank slots, so the list length
			// always equals the limit. With limit 3, "a^^b" gives a, blank, b.
			for (int i = 0; i < PackageMsg.packageGoodsLimit; i++) {
				if (i < goodsInfo.Length && !string.IsNullOrEmpty (goodsInfo [i])) {
					packageGoodsList.Add (new PackageGoodsInfo (goodsInfo [i]));
				}else{
					packageGoodsList.Add (new PackageGoodsInfo());
				}
			}
		}else{
			for (int i = 0; i < PackageMsg.packageGoodsLimit; i++) {
				packageGoodsList.Add (new PackageGoodsInfo());
			}
		}


		if (cts.Length > 5 && !string.IsNullOrEmpty (cts [5])) {
			Debug.LogError ("cts[5] "+cts [5]);
			string[] moneyData = cts [5].Split ('^');
			// Both parts are required once field 5 is present: a single part throws at
			// moneyData[1], and non-numeric text throws in int.Parse.
			currentCount = int.Parse(moneyData [0]);
			totalCount = int.Parse (moneyData [1]);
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

	public List<ShopGoods> shopGoodsList {
		get;
		private set;
	}
	public List<PackageGoodsInfo> packageGoodsList {
		get;
		private set;
	}

	public int currentCount
	{
		get ;
		set ;
	}

	public int totalCount
	{
		get;
		set ;
	}
}

/*
 * Parses a shop reply laid out like the auction shop one, but with gold and diamond in field 3.
 * That shifts shop goods, package slots and counts to fields 4, 5 and 6. packageGoodsList is
 * created by its field initializer and shopGoodsList in the constructor, so neither is null after
 * construction.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class CommonShopMsg : IMsg
{
	private NetMessageType netMsgType = NetMessageType.REQ_COMMON_ID;
	public List<PackageGoodsInfo> packageGoodsList = new List<PackageGoodsInfo>();

	public CommonShopMsg (string[] cts)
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
			string[] moneyData = cts [3].Split ('^');
			if (moneyData.Length > 0 && !string.IsNullOrEmpty (moneyData [0])) {
				goldNumber = moneyData [0];
			}
			if (moneyData.Length > 1 && !string.IsNullOrEmpty (moneyData [1])) {
				diamondNumber = moneyData [1];
			}
		}
		shopGoodsList = new List<ShopGoods> ();
		if (cts.Length > 4 && !string.IsNullOrEmpty (cts [4])) {
			string[] goodsData = cts [4].Split ('^');
			for (int i = 0; i < goodsData.Length; i++) {
				if (!string.IsNullOrEmpty (goodsData [i])) {
					shopGoodsList.Add (new ShopGoods (goodsData [i]));
				}
			}
		}

		if (cts.Length > 5 && !string.IsNullOrEmpty (cts [5])) {
			string[] goodsInfo = cts [5].Split ('^');
			// Pads or truncates to PackageMsg.packageGoodsLimit, so the list length always equals
			// the limit whatever the field holds. Empty or missing entries become blank
			// PackageGoodsInfo objects.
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
	
		if (cts.Length > 6 && !string.IsNullOrEmpty (cts [6])) {
			string[] moneyData = cts [6].Split ('^');
			// Needs both '^' parts: a missing second part throws IndexOutOfRangeException. Without
			// field 6, both counts stay 0.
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

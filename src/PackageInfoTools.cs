/*
 * Applies server messages to two lists that callers keep: a shop list of ShopGoods and a package
 * list of PackageGoodsInfo. It also parses gem strings for equipment. Each public entry point
 * tests the incoming object against known message types and routes it to small helpers that clear,
 * decrement, merge or place entries. Package slots are never removed: a cleared slot becomes a
 * default PackageGoodsInfo with an empty goodsIDIdx, later insertions fill those holes before
 * appending, and so the package list never shrinks. Shop entries are removed outright, and
 * clearing or removing an entry raises GAME_CLOSE_VIEW_EVENT.
 */
using System.Collections.Generic;
using UnityEngine;
// 物品数据分台选项
public class PackageInfoTools
{
	/// <summary>
	/// 解析商店物品数据
	/// </summary>
	public static void AnalyzePackageData2(List<ShopGoods> shopGoodsList, object data)
	{
		OnSaleGoodsMsg onSaleGoodsMsg = data as OnSaleGoodsMsg;
		CancelOnSaleGoodsMsg cancelOnSaleGoodsMsg = data as CancelOnSaleGoodsMsg;
		BuyOnSaleGoodsMsg buyOnSaleGoodsMsg = data as BuyOnSaleGoodsMsg;

		// The three checks are independent ifs rather than an else chain, so every cast that
		// matches is handled.
		if (onSaleGoodsMsg != null)
		{
			InsertShopGoods(shopGoodsList, onSaleGoodsMsg.goods, onSaleGoodsMsg.MsgID);
		}
		if (cancelOnSaleGoodsMsg != null)
		{
			// Cancelling a sale and buying an item both take the listed entry out of the shop list
			// by its goods id.
			ResetShopGoodsInfo(shopGoodsList, cancelOnSaleGoodsMsg.cancleId);
		}
		if (buyOnSaleGoodsMsg != null)
		{
			ResetShopGoodsInfo(shopGoodsList, buyOnSaleGoodsMsg.goodidIdx);
		}
	}

	/// <summary>
	/// 根据ID移除商店物品
	/// </summary>
	private static void ResetShopGoodsInfo(List<ShopGoods> shopGoodsList, string id)
	{
		// Removes only the first entry whose GoodsId matches and then stops; an unknown id leaves
		// both the list and the view untouched.
		for (int i = 0; i < shopGoodsList.Count; i++)
		{
			if (shopGoodsList[i].GoodsId == id)
			{
				shopGoodsList.RemoveAt(i);
				EventCenter.HandleGameEvent(GameEventType.GAME_CLOSE_VIEW_EVENT, null);
				break;
			}
		}
	}

	private static void InsertShopGoods(List<ShopGoods> shopGoodsList, List<ShopGoods> goods, NetMessageType msgId)
	{
		// Only warehouse-input messages merge into existing entries; for any other message id
		// every incoming item is placed as new.
		if (msgId == NetMessageType.RET_EQUIP_INPUT_WAREHOUSE_ID)
		{
			for (int i = 0; i < goods.Count; i++)
			{
				for (int j = 0; j < shopGoodsList.Count; j++)
				{
					// SearchSameGoods scans the whole shop list and, on a GoodsId match,
					// overwrites that entry's number with the incoming one rather than adding to
					// it. The merged item is then dropped from goods, and i-- keeps the next item
					// from being skipped. With an empty shop list the inner loop never runs, so
					// nothing merges.
					if (SearchSameGoods(shopGoodsList, goods[i]))
					{
						goods.RemoveAt(i);
						i--;
						break;
					}
					else if (shopGoodsList[j].GoodsId == goods[i].GoodsId)
					{
						var tempInfo = shopGoodsList[j];
						tempInfo.number = goods[i].number;
						shopGoodsList[j] = tempInfo;
						goods.RemoveAt(i);
						i--;
						break;
					}
				}
			}
		}

		// Leftover items fill entries whose ID is empty, and the rest are appended. j is shared
		// across items, so each scan resumes from the last filled slot instead of restarting at 0.
		// Both passes remove items from the caller's goods list.
		if (goods.Count > 0)
		{
			int j = 0;
			for (int i = 0; i < goods.Count; i++)
			{
				for (; j < shopGoodsList.Count; j++)
				{
					if (string.IsNullOrEmpty(shopGoodsList[j].ID))
					{
						shopGoodsList[j] = goods[i];
						goods.RemoveAt(i);
						i--;
						break;
					}
				}
			}

			shopGoodsList.AddRange(goods);
		}
	}

	/// <summary>
	/// Returns true only after it has already set the matching entry's number to info.number, so a
	/// true result means the update is done.
	/// </summary>
	private static bool SearchSameGoods(List<ShopGoods> shopGoodsList, ShopGoods info)
	{
		for (int i = 0; i < shopGoodsList.Count; i++)
		{
			if (shopGoodsList[i].GoodsId == info.GoodsId)
			{
				var tempInfo = shopGoodsList[i];
				tempInfo.number = info.number;
				shopGoodsList[i] = tempInfo;
				return true;
			}
		}

		return false;
	}

	/// <summary>
	/// 解析物品数据
	/// </summary>
	public static void AnalyzePackageData(ref List<PackageGoodsInfo> packageGoodsList, object data)
	{
		WearEquipmentMsg wearEquipmentMsg = data as WearEquipmentMsg;
		UsePropMsg usePropMsg = data as UsePropMsg;
		DropGoodsMsg dropGoodsMsg = data as DropGoodsMsg;
		DecomposeEquipMsg decomposeEquipMsg = data as DecomposeEquipMsg;
		OpenGiftBoxMsg openGiftBoxMsg = data as OpenGiftBoxMsg;
		EquipmentDetailMsg mitidentify = data as EquipmentDetailMsg;
		BuyGoodsMsg buyGoodsMsg = data as BuyGoodsMsg;
		SellGoodsMsg sellGoodsMsg = data as SellGoodsMsg;
		FuMoReturnMsg fumoMsg = data as FuMoReturnMsg;
		OnSaleGoodsMsg onsaleMsg = data as OnSaleGoodsMsg;
		CancelOnSaleGoodsMsg cancelOnsaleMsg = data as CancelOnSaleGoodsMsg;
		UnWearEquipMsg unwearMsg = data as UnWearEquipMsg;

		//寄售取消
		if (cancelOnsaleMsg != null)
		{
			InsertNullPosition(ref packageGoodsList, cancelOnsaleMsg.gotGoods);
		}

		// An equipment detail reply marks the equipment authenticated only when Succeed is set.
		if (mitidentify != null && mitidentify.Succeed)
		{
			RefreshAuthState(ref packageGoodsList, mitidentify.mainEquipMsg.equipID);
		}

		if (onsaleMsg != null)
		{
			ReduceSaleGoodsCount(ref packageGoodsList, onsaleMsg);
		}


		if (wearEquipmentMsg != null)
		{
			// Equipping empties the worn item's slot, and the item it replaced, if one is named,
			// goes back into the package.
			ResetGoodsInfo(ref packageGoodsList, wearEquipmentMsg.wearedID);

			if (!string.IsNullOrEmpty(wearEquipmentMsg.unWearInfo.goodsIDIdx))
			{
				InsertNullPosition(ref packageGoodsList, wearEquipmentMsg.unWearInfo);
			}
		}
		else if (usePropMsg != null)
		{
			// Using a prop costs one unit, and the slot empties when the count reaches zero.
			ReduceGoodsCount(ref packageGoodsList, usePropMsg.propID);
		}
		else if (dropGoodsMsg != null)
		{
			ResetGoodsInfo(ref packageGoodsList, dropGoodsMsg.dropedGoodsID);
		}
		else if (decomposeEquipMsg != null)
		{
			// Decomposing and opening a gift box each consume one unit of the source item, then
			// merge the received items into the package.
			ReduceGoodsCount(ref packageGoodsList, decomposeEquipMsg.decomposedID);
			InsertGoods(ref packageGoodsList, decomposeEquipMsg.gotGoodsList);
		}
		else if (openGiftBoxMsg != null)
		{
			ReduceGoodsCount(ref packageGoodsList, openGiftBoxMsg.openedBoxID);
			InsertGoods(ref packageGoodsList, openGiftBoxMsg.rewardGoodsList);
		}
		else if (buyGoodsMsg != null)
		{
			InsertNullPosition(ref packageGoodsList, buyGoodsMsg.gotGoods);
		}
		else if (sellGoodsMsg != null)
		{
			ResetGoodsInfo(ref packageGoodsList, sellGoodsMsg.selledGoodsID);
		}
		else if (fumoMsg != null)
		{
			ReduceGoodsCount(ref packageGoodsList, fumoMsg.juanzhouID);
		}
		//摘下
		else if (unwearMsg != null)
		{
			InsertNullPosition(ref packageGoodsList, unwearMsg.gotGoods);
		}
	}

	private static void RefreshAuthState(ref List<PackageGoodsInfo> packageGoodsList, string id)
	{
		// Sets isAuthorState on the first entry with the given goodsIDIdx; an id with no match
		// changes nothing.
		for (int i = 0; i < packageGoodsList.Count; i++)
		{
			if (packageGoodsList[i].goodsIDIdx == id)
			{
				var temp = packageGoodsList[i];
				temp.isAuthorState = true;
				packageGoodsList[i] = temp;
				break;
			}
		}
	}

	/// <summary>
	/// The slot is replaced by a default PackageGoodsInfo instead of being removed. Every other
	/// item keeps its index, and the hole is filled by a later insertion.
	/// </summary>
	private static void ResetGoodsInfo(ref List<PackageGoodsInfo> packageGoodsList, string id)
	{
		for (int i = 0; i < packageGoodsList.Count; i++)
		{
			if (packageGoodsList[i].goodsIDIdx == id)
			{
				packageGoodsList[i] = new PackageGoodsInfo();
				EventCenter.HandleGameEvent(GameEventType.GAME_CLOSE_VIEW_EVENT, null);
				break;
			}
		}
	}

	/// <summary>
	/// 减去寄售物品的数量
	/// </summary>
	public static void ReduceSaleGoodsCount(ref List<PackageGoodsInfo> packageGoodsList, OnSaleGoodsMsg OnSaleMsg)
	{
		// The amount taken off is OnSaleCount, or optionCount for warehouse-input messages.
		// Example: goodsNum 5 minus 2 stores 3, while goodsNum 2 minus 2 gives 0, so the slot is
		// cleared and the close-view event is raised.
		int onSaleCount = OnSaleMsg.OnSaleCount;
		if (OnSaleMsg.MsgID == NetMessageType.RET_EQUIP_INPUT_WAREHOUSE_ID)
		{
			onSaleCount = OnSaleMsg.optionCount;
		}

		for (int i = 0; i < packageGoodsList.Count; i++)
		{
			if (packageGoodsList[i].goodsIDIdx == OnSaleMsg.goodidIdx)
			{
				var temp = packageGoodsList[i];
				temp.goodsNum -= onSaleCount;
				Debug.LogWarning(onSaleCount);
				if (temp.goodsNum <= 0)
				{
					packageGoodsList[i] = new PackageGoodsInfo();
					EventCenter.HandleGameEvent(GameEventType.GAME_CLOSE_VIEW_EVENT, null);
					return;
				}
				else
				{
					packageGoodsList[i] = temp;
				}
				break;
			}
		}
	}

	/// <summary>
	/// 减去一件物品数量
	/// </summary>
	public static void ReduceGoodsCount(ref List<PackageGoodsInfo> packageGoodsList, string id)
	{
		// Takes one unit from the first matching entry. A count of 1 drops to 0 and the slot is
		// emptied, as in ResetGoodsInfo.
		for (int i = 0; i < packageGoodsList.Count; i++)
		{
			if (packageGoodsList[i].goodsIDIdx == id)
			{
				var temp = packageGoodsList[i];
				temp.goodsNum--;
				if (temp.goodsNum <= 0)
				{
					packageGoodsList[i] = new PackageGoodsInfo();
					EventCenter.HandleGameEvent(GameEventType.GAME_CLOSE_VIEW_EVENT, null);
					return;
				}
				else
				{
					packageGoodsList[i] = temp;
				}
				break;
			}
		}
	}


	/// <summary>
	/// 添加无固定位置物品
	/// </summary>
	private static void InsertGoods(ref List<PackageGoodsInfo> packageGoodsList, List<PackageGoodsInfo> goods)
	{
		// The first pass merges each incoming item into the entry with the same goodsIDIdx by
		// adding counts. The second pass puts the rest into empty slots and appends whatever is
		// left. Example: package [A×2, empty, B×1] and goods [A×3, C×1] give [A×5, C×1, B×1]. The
		// caller's goods list loses every item that is merged or placed in a slot. With an empty
		// package list nothing merges and all goods are appended.
		for (int i = 0; i < goods.Count; i++)
		{
			for (int j = 0; j < packageGoodsList.Count; j++)
			{
				if (SearchSameGoods(packageGoodsList, goods[i]))
				{
					goods.RemoveAt(i);
					i--;
					break;
				}
				else if (packageGoodsList[j].goodsIDIdx == goods[i].goodsIDIdx)
				{
					var temp = packageGoodsList[j];
					temp.goodsNum += goods[i].goodsNum;
					packageGoodsList[j] = temp;
					goods.RemoveAt(i);
					i--;
					break;
				}
			}
		}

		if (goods.Count > 0)
		{
			int j = 0;
			for (int i = 0; i < goods.Count; i++)
			{
				for (; j < packageGoodsList.Count; j++)
				{
					if (string.IsNullOrEmpty(packageGoodsList[j].goodsIDIdx))
					{
						packageGoodsList[j] = goods[i];
						goods.RemoveAt(i);
						i--;
						break;
					}
				}
			}

			packageGoodsList.AddRange(goods);
		}
	}

	/// <summary>
	/// 添加带固定位置物品
	/// </summary>
	private static void InsertNullPosition(ref List<PackageGoodsInfo> packageGoodsList, PackageGoodsInfo info)
	{
		// An item whose goodsIDIdx already exists has its count added to that entry. Otherwise it
		// takes the first empty slot, or is appended when no slot is free.
		if (!SearchSameGoods(packageGoodsList, info))
		{
			bool flag = false;
			for (int i = 0; i < packageGoodsList.Count; i++)
			{
				if (string.IsNullOrEmpty(packageGoodsList[i].goodsIDIdx))
				{
					packageGoodsList[i] = info;
					flag = true;
					break;
				}
			}

			if (!flag)
			{
				packageGoodsList.Add(info);
			}
		}
	}

	/// <summary>
	/// Adds info.goodsNum to the first entry with the same goodsIDIdx and returns true; unlike the
	/// shop overload, this sums the counts.
	/// </summary>
	private static bool SearchSameGoods(List<PackageGoodsInfo> packageGoodsList, PackageGoodsInfo info)
	{
		for (int i = 0; i < packageGoodsList.Count; i++)
		{
			if (packageGoodsList[i].goodsIDIdx == info.goodsIDIdx)
			{
				var temp = packageGoodsList[i];
				temp.goodsNum += info.goodsNum;
				packageGoodsList[i] = temp;
				return true;
			}
		}

		return false;
	}

	/// <summary>
	/// content holds space-separated tokens. The first token gives one digit each for the red,
	/// yellow and blue counts, and the second gives one digit each for their grades. The result has
	/// one EquipGemData per colour whose count is above zero, in red, yellow, blue order, or null
	/// when no count is. Example: "101 302" yields red grade 3, then blue grade 2.
	/// </summary>
	public static EquipGemData[] RetriveGemsData(string content)
	{
		EquipGemData[] gems = null;
		string[] gemStrs = content.Split(' ');

		int redGemCount = 0;
		int yellowGemCount = 0;
		int blueGemCount = 0;

		int redGemGrade = 0;
		int yellowGemGrade = 0;
		int blueGemGrade = 0;

		// The first three characters must each be a digit: a shorter token throws an index
		// exception, and a non-digit makes int.Parse throw.
		if (gemStrs.Length > 0 && !string.IsNullOrEmpty(gemStrs[0]))
		{
			redGemCount = int.Parse(gemStrs[0][0].ToString());
			yellowGemCount = int.Parse(gemStrs[0][1].ToString());
			blueGemCount = int.Parse(gemStrs[0][2].ToString());
		}

		int sum = 0;
		if (redGemCount > 0)
		{
			sum++;
		}

		if (yellowGemCount > 0)
		{
			sum++;
		}

		if (blueGemCount > 0)
		{
			sum++;
		}

		if (sum > 0)
		{
			gems = new EquipGemData[sum];
			// Without a second token every grade stays 0.
			if (gemStrs.Length > 1 && !string.IsNullOrEmpty(gemStrs[1]))
			{
				redGemGrade = int.Parse(gemStrs[1][0].ToString());
				yellowGemGrade = int.Parse(gemStrs[1][1].ToString());
				blueGemGrade = int.Parse(gemStrs[1][2].ToString());
			}

			// sum is reset and reused as the write index into gems.
			sum = 0;

			if (redGemCount > 0)
			{
				gems[sum] = DataManager.Instance.RetriveGemData(EquipGemData.GemColorType.RED_TYPE, redGemGrade);
				sum++;
			}

			if (yellowGemCount > 0)
			{
				gems[sum] = DataManager.Instance.RetriveGemData(EquipGemData.GemColorType.YELLOW_TYPE, yellowGemGrade);
				sum++;
			}

			if (blueGemCount > 0)
			{
				gems[sum] = DataManager.Instance.RetriveGemData(EquipGemData.GemColorType.BLUE_TYPE, blueGemGrade);
				sum++;
			}
		}

		return gems;
	}
}

/*
 * Scroller cell that shows a GrabGoods name; iconImage is never set here.
 */
using UnityEngine.UI;
using UnityEngine;

public class ShowGoodsCell : UIMultiScrollIndex
{
	public Image iconImage;

	public Text nameText;

	public override void UpdateItemView(object data)
	{
		GrabGoods grabGoods = data as GrabGoods;
		nameText.text = grabGoods.GoodsName;
	}
}

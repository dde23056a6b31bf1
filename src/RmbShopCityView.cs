/*
 * Remote shop window with three tabs: recommended, gold and diamonds. Each tab button shows its
 * own panel and highlight and hides the other two. Init fills the scrolling goods list, the gold
 * exchange items and the diamond pack items from a ShopCityMsg, and always opens on the
 * recommended tab.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 远程商店
/// </summary>
public class RmbShopCityView : MVCBehavior {
	public const string PrefabPath = "Prefabs/Communication/RmbShopCityView";

	/// <summary>
	/// 商品滚动条
	/// </summary>
	public UIMultiScroller goodsScroller;
	/// <summary>
	/// 兑换钻石
	/// </summary>
	public DiamondExchangeItem[] exchangeItems;
    /// <summary>
    /// RMB商品
    /// </summary>
    public RMBGoodsItem[] rmbGoodsItems;

    /// <summary>
    /// 推荐
    /// </summary>
	public leftbtnmsg goodss;
	/// <summary>
	/// 金币
	/// </summary>
	public leftbtnmsg goldss;
    /// <summary>
    /// 钻石
    /// </summary>
	public leftbtnmsg diamondss;

    void Start()
    {
        myStart();
    }
    private void myStart()
    {
        goodss.title.text = Localization.Instance["OnSaleTitle"];
        goldss.title.text = Localization.Instance["goldTitle"];
        diamondss.title.text = Localization.Instance["diamondTitle"];
        goodss.btn.onClick.AddListener(new UnityEngine.Events.UnityAction(this.HiddenGoods));
        goldss.btn.onClick.AddListener(new UnityEngine.Events.UnityAction(this.HiddenGold));
        diamondss.btn.onClick.AddListener(new UnityEngine.Events.UnityAction(this.HiddenDia));
    }

    /// <summary>
    /// Each tab handler sets all three panels and highlights, so exactly one tab is visible
    /// whatever state came before.
    /// </summary>
    private void HiddenDia()
    {
        SoundManager.Instance.playTouchButtonSound();
        diamondss.showright.SetActive(true);
        goldss.showright.SetActive(false);
        goodss.showright.SetActive(false);
        diamondss.highimage.enabled = true;
        goldss.highimage.enabled = false;
        goodss.highimage.enabled = false;



    }

    private void HiddenGold()
    {
        SoundManager.Instance.playTouchButtonSound();
        goldss.showright.SetActive(true);
        goodss.showright.SetActive(false);
        diamondss.showright.SetActive(false);
        diamondss.highimage.enabled = false;
        goldss.highimage.enabled = true;
        goodss.highimage.enabled = false;


    }

    private void HiddenGoods()
    {
        SoundManager.Instance.playTouchButtonSound();
        goodss.showright.SetActive(true);
        diamondss.showright.SetActive(false);
        goldss.showright.SetActive(false);
        diamondss.highimage.enabled = false;
        goldss.highimage.enabled = false;
        goodss.highimage.enabled = true;

    }

    /// <summary>
    /// 更新界面
    /// </summary>
    public void Init(ShopCityMsg cityMsg)
	{
		// Init always resets to the recommended tab before filling the data.
		HiddenGoods();
		goodsScroller.Clear();
		goodsScroller.DataCount = cityMsg.shopGooodsList.Count;
		goodsScroller.Init();
        goodsScroller.UpdateListItem(cityMsg.shopGooodsList);
        // Stops at the shorter of the array and the list, so extra items keep their old contents
        // and extra entries are dropped.
        for(int i=0;i<exchangeItems.Length&&i<cityMsg.exchangeGoldList.Count;i++)
		{
			exchangeItems[i].UpdateItemView(cityMsg.exchangeGoldList[i]);
        }
        for (int i = 0; i < rmbGoodsItems.Length && i < cityMsg.rmbGoodsList.Count; i++)
        {
            rmbGoodsItems[i].Waresid =i+1;
            // Index 0 becomes "zs_1", equal to Buydiamond.SKUzs1, and so on; RMBGoodsItem passes
            // this name to the purchase call, so the list order decides which SKU each item buys.
            rmbGoodsItems[i].gameObject.name = "zs_"+(i+1).ToString();
            if (cityMsg.Candiamond)
            {
                rmbGoodsItems[i].Canpay = true;
            }
            else {
                rmbGoodsItems[i].Canpay = false;
            }
            rmbGoodsItems[i].UpdateItemView(cityMsg.rmbGoodsList[i]);
        }
    }
}
/// <summary>
/// Serializable so the Inspector can assign the title, highlight image, button and panel of one
/// tab.
/// </summary>
[Serializable]
public class leftbtnmsg
{
    public Text title;
    public Image highimage;
    public Button btn;
    public GameObject showright;  
}

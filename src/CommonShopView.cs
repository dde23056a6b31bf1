/*
 * Shows a shop list and the player's package list in two UIMultiScroller panels, with gold and
 * diamond totals. Init stores the CommonShopMsg in mPackageMsg, sets the title from the message ID
 * and fills both panels. From then on, HandleEvent routes refresh, money and counter events into
 * handlers that change mPackageMsg and redraw from it. Only the hang-sale message shows addBtn and
 * its current/total slot counter, which the sale, cancel and expand events keep in step. Init must
 * run before any of these events, since every handler reads mPackageMsg.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 包裹和商店公用。
/// </summary>
public class CommonShopView : MVCBehavior
{
    public const string PrefabPath = "Prefabs/Package/CommonShopView";

    [SerializeField] private Text titleText;
    [SerializeField] private Button closeButton;

    [SerializeField]
    private Text goldText;

    [SerializeField]
    private Text diamondText;

	//商店滚动面板
    public UIMultiScroller shopMultiScroller;
	//包裹滚动面板
    public UIMultiScroller packageMultiScroller;

    //扩展和寄售按钮
    public Button addBtn;
    public Text addBtnProcess;
    public Text addtxt;

    /// <summary>
    /// Message from Init. The event handlers change its lists and counters in place, and both
    /// scrollers are drawn from it.
    /// </summary>
    CommonShopMsg mPackageMsg;

    public override bool HandleEvent(GameEventType eventtype, object data)
    {
        // Starts as handled; only the default branch reports the event as unhandled.
        bool retVal = true;
        switch (eventtype)
        {
            case GameEventType.GAME_REFRESH_CANSALEPACKAGE_GOODS_EVENT:
            case GameEventType.GAME_REFRESH_PACKAGE_GOODS_EVENT:
            case GameEventType.GAME_REFRESH_PACKAGE_PANLE_EVENT:
                {
                    HandleRefreshEvent(data);
                    break;
                }
            case GameEventType.GAME_REFRESH_ONSALESHOP_GOODS_EVENT:
            case GameEventType.GAME_CANCEL_ONSALESHOP_GOODS_EVENT:
                {
                    //shopview刷新交易所商品
                    HandleRefreshShopItem(data);
                    break;
                }
            case GameEventType.NOTIFY_REFRESH_MONEY_INFO_EVENT:
                {
                    NotifyMoneyChangeMsg mchange = data as NotifyMoneyChangeMsg;

                    diamondText.text = mchange.diamondNumber;
                    goldText.text = mchange.goldNumber;
                    break;
                }
            case GameEventType.GAME_EXPENDWARE_DONE_VIEW_EVENT:
                {
                    RefreshTotalCount(data);
                    break;
                }
            case GameEventType.GAME_HANGSALE_PACKAGE_GOODS_EVENT:
                {
                    //交易和鉴定后刷新包裹
                    AfterSaleRefresh(data);
                    break;
                }
            default:
                {
                    retVal = false;
                    break;
                }
        }
        return retVal;
    }

    /// <summary>
    /// The runtime type of data decides the change. An OnSaleGoodsMsg adds one used slot, a
    /// CancelOnSaleGoodsMsg frees one, and anything else changes nothing. Example: 7/20 becomes
    /// 8/20 after a sale and goes back to 7/20 after a cancel.
    /// </summary>
    public void AfterSaleRefresh(object data)
    {
        OnSaleGoodsMsg omsg = data as OnSaleGoodsMsg;
        if (omsg != null)
        {
            mPackageMsg.currentCount++;
            addBtnProcess.text = mPackageMsg.currentCount + "/" + mPackageMsg.totalCount;
        }

        CancelOnSaleGoodsMsg cmsg = data as CancelOnSaleGoodsMsg;
        if (cmsg != null)
        {
            mPackageMsg.currentCount--;
            addBtnProcess.text = mPackageMsg.currentCount + "/" + mPackageMsg.totalCount;
        }
    }

    /// <summary>
    /// Each completed expansion adds five slots to the total, so 8/20 becomes 8/25; ExpendWare
    /// sends the request itself.
    /// </summary>
    private void RefreshTotalCount(object data)
    {
        ExpendWareMsg mMsg = data as ExpendWareMsg;
        if (mMsg != null)
        {
            mPackageMsg.totalCount += 5;
            addBtnProcess.text = mPackageMsg.currentCount + "/" + mPackageMsg.totalCount;
        }
    }

    /// <summary>
    /// AnalyzePackageData updates the package list through ref. If the item count is unchanged, the
    /// existing rows are refreshed in place. Otherwise the scroller is cleared, given the new
    /// DataCount before Init builds its rows, and then filled.
    /// </summary>
    private void HandleRefreshEvent(object data)
    {
        PackageInfoTools.AnalyzePackageData(ref mPackageMsg.packageGoodsList, data);
        if (mPackageMsg.packageGoodsList.Count == packageMultiScroller.DataCount)
        {
            packageMultiScroller.UpdateListItem(mPackageMsg.packageGoodsList);
        }
        else
        {
            packageMultiScroller.Clear();
            packageMultiScroller.DataCount = mPackageMsg.packageGoodsList.Count;
            packageMultiScroller.Init();
            packageMultiScroller.UpdateListItem(mPackageMsg.packageGoodsList);
        }
    }

    private void HandleRefreshShopItem(object data)
    {
        // The shop list is passed without ref, so AnalyzePackageData2 changes that same list
        // instance. The redraw follows the same rule as the package list: refresh in place on the
        // same count, rebuild otherwise.
        PackageInfoTools.AnalyzePackageData2(mPackageMsg.shopGoodsList,data);
        if (mPackageMsg.shopGoodsList.Count == shopMultiScroller.DataCount)
        {
            shopMultiScroller.UpdateListItem(mPackageMsg.shopGoodsList);
        }
        else
        {
            shopMultiScroller.Clear();
            shopMultiScroller.DataCount = mPackageMsg.shopGoodsList.Count;
            shopMultiScroller.Init();
            shopMultiScroller.UpdateListItem(mPackageMsg.shopGoodsList);
        }
    }


    void Start()
    {
        closeButton.onClick.AddListener(Close);
        addBtn.onClick.AddListener(ExpendWare);
        addtxt.text = Localization.Instance["addtxt"];
    }

    /// <summary>
    /// Sends the "gsc" request only; the counter changes when GAME_EXPENDWARE_DONE_VIEW_EVENT
    /// arrives.
    /// </summary>
    void ExpendWare()
    {
        SoundManager.Instance.playTouchButtonSound();
        ProxyManager.Instance.RetrieveProxy<SembleNotifyProxy>().RequestCommond("gsc");
    }

    void Close()
    {
        SoundManager.Instance.playTouchButtonSound();
        UIManager.Instance.Enqueue(PrefabPath, gameObject);
    }

    public void Init(CommonShopMsg msg)
    {
        // addBtn is hidden first so that only the hang-sale branch below turns it on.
        addBtn.gameObject.SetActive(false);
        mPackageMsg = msg;
		//设置商店名称
        switch (mPackageMsg.MsgID)
        {
            // Only the hang-sale reply shows the slot counter, seeded from the message's
            // currentCount and totalCount. The three named shop IDs get their own titles, and
            // every other ID falls back to shopName4.
            case NetMessageType.RET_HANGSALE_GOOD_ID:
                {
                    titleText.text = Localization.Instance["hangSale"];
                    addBtn.gameObject.SetActive(true);
                    addBtnProcess.text = msg.currentCount + "/" + msg.totalCount;
                }
                break;
            case NetMessageType.RET_VULCAN_SHOP_ID:
                {
                    titleText.text = Localization.Instance["shopName1"];
                }
                break;
            case NetMessageType.RET_GAMBKE_SHOP_ID:
                {
                    titleText.text = Localization.Instance["shopName2"];
                }
                break;
            case NetMessageType.RET_SUNDRY_SHOP_ID:
                {
                    titleText.text = Localization.Instance["shopName3"];
                }
                break;
            default:
                {
                    titleText.text = Localization.Instance["shopName4"];
                }
                break;
        }

        // The shop panel is always cleared but rebuilt only when the shop list has entries, so an
        // empty shop shows no rows.
        shopMultiScroller.Clear();
        if (mPackageMsg.shopGoodsList.Count > 0)
        {
            shopMultiScroller.DataCount = mPackageMsg.shopGoodsList.Count;
            shopMultiScroller.Init();
            shopMultiScroller.UpdateListItem(mPackageMsg.shopGoodsList);
        }
        // RefreshMyInfo gets mPackageMsg, so the list it draws and the money it shows come from
        // the same message.
        RefreshMyInfo(mPackageMsg);
    }

    //全部询问
    private void DqAllNotAuthor()
    {
        // Sends one "dq" request, built from goodsIDIdx, for each equipment item not yet in the
        // author state; other items are skipped.
        for (int i = 0; i < mPackageMsg.packageGoodsList.Count; i++)
        {
            if (mPackageMsg.packageGoodsList[i].isEquipment)
            {
                if (!mPackageMsg.packageGoodsList[i].isAuthorState)
                {
                    Debug.LogWarning("未鉴定" + mPackageMsg.packageGoodsList[i].goodsName);
                    ProxyManager.Instance.RetrieveProxy<SembleNotifyProxy>().RequestCommond("dq " + mPackageMsg.packageGoodsList[i].goodsIDIdx);
                }
            }
        }
    }

    //全部出售
    private void SellAllNotAuthor()
    {
        // Same filter as DqAllNotAuthor, but each matching item gets an "sl" request.
        for (int i = 0; i < mPackageMsg.packageGoodsList.Count; i++)
        {
            if (mPackageMsg.packageGoodsList[i].isEquipment)
            {
                if (!mPackageMsg.packageGoodsList[i].isAuthorState)
                {
                    Debug.LogWarning("未鉴定" + mPackageMsg.packageGoodsList[i].goodsName);
                    ProxyManager.Instance.RetrieveProxy<SembleNotifyProxy>().RequestCommond("sl " + mPackageMsg.packageGoodsList[i].goodsIDIdx);
                }
            }
        }
    }

    //非当前职业出售
    private void SellAllNotofMinejob()
    {
        // Matches equipment already in the author state whose ofJob is neither the player's
        // HeroIndex nor -1, and sends "sl" for each.
        for (int i = 0; i < mPackageMsg.packageGoodsList.Count; i++)
        {
            if (mPackageMsg.packageGoodsList[i].isEquipment)
            {
                if (mPackageMsg.packageGoodsList[i].isAuthorState)
                {
                    if (mPackageMsg.packageGoodsList[i].ofJob != UserData.Instance.HeroIndex)
                    {
                        if (mPackageMsg.packageGoodsList[i].ofJob != -1)
                        {
                            Debug.LogWarning("不是自己职业的" + mPackageMsg.packageGoodsList[i].goodsName);
                            ProxyManager.Instance.RetrieveProxy<SembleNotifyProxy>().RequestCommond("sl " + mPackageMsg.packageGoodsList[i].goodsIDIdx);
                        }
                    }
                }
            }
        }
    }
    //非当前职业询问
    private void DqAllNotofMinejob()
    {
        // Same filter as SellAllNotofMinejob, sending "dq" instead.
        for (int i = 0; i < mPackageMsg.packageGoodsList.Count; i++)
        {
            if (mPackageMsg.packageGoodsList[i].isEquipment)
            {
                if (mPackageMsg.packageGoodsList[i].isAuthorState)
                {
                    if (mPackageMsg.packageGoodsList[i].ofJob != UserData.Instance.HeroIndex)
                    {
                        if (mPackageMsg.packageGoodsList[i].ofJob != -1)
                        {
                            Debug.LogWarning("不是自己职业的" + mPackageMsg.packageGoodsList[i].goodsName);
                            ProxyManager.Instance.RetrieveProxy<SembleNotifyProxy>().RequestCommond("dq " + mPackageMsg.packageGoodsList[i].goodsIDIdx);
                        }
                    }
                }
            }
        }
    }

    //非当前职业分解
    private void FenjieAllNotofMinejob()
    {
        // Same filter again, sending "fj" for each matching item.
        for (int i = 0; i < mPackageMsg.packageGoodsList.Count; i++)
        {
            if (mPackageMsg.packageGoodsList[i].isEquipment)
            {
                if (mPackageMsg.packageGoodsList[i].isAuthorState)
                {
                    if (mPackageMsg.packageGoodsList[i].ofJob != UserData.Instance.HeroIndex)
                    {
                        if (mPackageMsg.packageGoodsList[i].ofJob != -1)
                        {
                            Debug.LogWarning("不是自己职业的" + mPackageMsg.packageGoodsList[i].goodsName);
                            ProxyManager.Instance.RetrieveProxy<SembleNotifyProxy>().RequestCommond("fj " + mPackageMsg.packageGoodsList[i].goodsIDIdx);
                        }
                    }
                }
            }
        }
    }

    private void RefreshMyInfo(CommonShopMsg msg)
    {
        // The package panel is rebuilt even when the list is empty, leaving DataCount at 0.
        packageMultiScroller.Clear();
        packageMultiScroller.DataCount = msg.packageGoodsList.Count;
        packageMultiScroller.Init();
        packageMultiScroller.UpdateListItem(msg.packageGoodsList);

        diamondText.text = mPackageMsg.diamondNumber;
        goldText.text = mPackageMsg.goldNumber;
    }

}

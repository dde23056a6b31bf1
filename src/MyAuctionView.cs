/*
 * Manages two lists: shop goods on sale and package goods. Init stores the message, builds the
 * shop list only when it has entries, and always builds the package list. Refresh events merge
 * their data into the stored lists through PackageInfoTools and then redraw. The handlers read
 * mPackageMsg, so Init must run first.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MyAuctionView : MVCBehavior
{
    public UIMultiScroller shopMultiScroller;

    public UIMultiScroller packageMultiScroller;

    private CommonShopMsg mPackageMsg;

    public const string PrefabPath1 = "Prefabs/Package/MyAuctionView"; 

    public override bool HandleEvent(GameEventType eventtype, object data)
    {
        // Starts true; the default branch sets it false, so only the five listed events count as
        // handled.
        bool result = true;
        switch (eventtype)
        {
            case GameEventType.GAME_REFRESH_CANSALEPACKAGE_GOODS_EVENT:
            case GameEventType.GAME_REFRESH_PACKAGE_GOODS_EVENT:
            case GameEventType.GAME_REFRESH_PACKAGE_PANLE_EVENT:
                this.HandleRefreshEvent(data);
                break;
            case GameEventType.GAME_REFRESH_ONSALESHOP_GOODS_EVENT:
            case GameEventType.GAME_CANCEL_ONSALESHOP_GOODS_EVENT:
                this.HandleRefreshShopItem(data);
                break;
            default:
                result = false;
                break;
        }
        return result;
    }

    private void HandleRefreshEvent(object data)
    {
        // Passed by ref, so AnalyzePackageData may replace the list held by the message as well as
        // change its contents.
        PackageInfoTools.AnalyzePackageData(ref this.mPackageMsg.packageGoodsList, data);
        // Same count: existing rows are just redrawn. Changed count: the scroller is rebuilt. For
        // example, 10 goods becoming 9 triggers the rebuild.
        if (this.mPackageMsg.packageGoodsList.Count == this.packageMultiScroller.DataCount)
        {
            this.packageMultiScroller.UpdateListItem(this.mPackageMsg.packageGoodsList);
        }
        else
        {
            this.packageMultiScroller.Clear();
            this.packageMultiScroller.DataCount = this.mPackageMsg.packageGoodsList.Count;
            this.packageMultiScroller.Init();
            this.packageMultiScroller.UpdateListItem(this.mPackageMsg.packageGoodsList);
        }
    }

    private void HandleRefreshShopItem(object data)
    {
        // This local refers to the same list object as the message field. AnalyzePackageData2
        // receives no ref, so its changes show up in the field.
        List<ShopGoods> shopGoodsList = this.mPackageMsg.shopGoodsList;
        PackageInfoTools.AnalyzePackageData2(shopGoodsList, data);
        if (shopGoodsList.Count == this.shopMultiScroller.DataCount)
        {
            this.shopMultiScroller.UpdateListItem(this.mPackageMsg.shopGoodsList);
        }
        else
        {
            this.shopMultiScroller.Clear();
            this.shopMultiScroller.DataCount = this.mPackageMsg.shopGoodsList.Count;
            this.shopMultiScroller.Init();
            this.shopMultiScroller.UpdateListItem(this.mPackageMsg.shopGoodsList);
        }
    }

    public void Init(CommonShopMsg msg)
    {
        this.mPackageMsg = msg;

        this.shopMultiScroller.Clear();
        // An empty shop list only clears the scroller and leaves DataCount as it was.
        if (this.mPackageMsg.shopGoodsList.Count != 0)
        {
            this.shopMultiScroller.DataCount = this.mPackageMsg.shopGoodsList.Count;
            this.shopMultiScroller.Init();
            this.shopMultiScroller.UpdateListItem(this.mPackageMsg.shopGoodsList);
        }
        this.RefreshMyInfo(this.mPackageMsg);
    }

    private void RefreshMyInfo(CommonShopMsg msg)
    {
        // Unlike the shop list, the package list is rebuilt even when empty.
        this.packageMultiScroller.Clear();
        this.packageMultiScroller.DataCount = msg.packageGoodsList.Count;
        this.packageMultiScroller.Init();
        this.packageMultiScroller.UpdateListItem(msg.packageGoodsList);
    }
}

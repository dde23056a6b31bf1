/*
 * Lists another player's goods on sale, with gold and diamond counters. Init stores the message,
 * may set the title, and builds the list when it has entries. Refresh events merge new data into
 * the stored list and redraw it. Money events overwrite the counters.
 */
using UnityEngine;
using UnityEngine.UI;

public class OtherOnSaleView : MVCBehavior
{
    public const string PrefabPath = "Prefabs/Package/OtherOnSaleView";

    public Text titleText;

    public Button closeButton;

    public Text goldText;

    public Text diamondText;

    public UIMultiScroller shopMultiScroller;

    private CommonShopMsg mPackageMsg;

    public override bool HandleEvent(GameEventType eventtype, object data)
    {
        // Starts true; the default branch sets it false for unhandled events.
        bool result = true;
        switch (eventtype)
        {
            case GameEventType.GAME_REFRESH_PACKAGE_GOODS_EVENT:
                this.HandleRefreshEvent(data);
                break;
            case GameEventType.NOTIFY_REFRESH_MONEY_INFO_EVENT:
                // Cast with as, so another payload type arrives as null.
                NotifyMoneyChangeMsg notifyMoneyChangeMsg = data as NotifyMoneyChangeMsg;
                this.diamondText.text = notifyMoneyChangeMsg.diamondNumber;
                this.goldText.text = notifyMoneyChangeMsg.goldNumber;
                break;
            default:
                result = false;
                break;
        }
        return result;
    }

    private void HandleRefreshEvent(object data)
    {
        // The list object is updated in place, since it is passed without ref.
        PackageInfoTools.AnalyzePackageData2(this.mPackageMsg.shopGoodsList, data);
        // Same count: existing rows are redrawn. Changed count: the scroller is rebuilt in the
        // usual clear, count, Init, update order.
        if (this.mPackageMsg.shopGoodsList.Count == this.shopMultiScroller.DataCount)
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

    private void Start()
    {
        this.closeButton.onClick.AddListener(new UnityEngine.Events.UnityAction(this.Close));
        
    }

    private void Close()
    {
        SoundManager.Instance.playTouchButtonSound();
        // Hands this object to UIManager.Enqueue under the same path string as PrefabPath.
        UIManager.Instance.Enqueue("Prefabs/Package/OtherOnSaleView", base.gameObject);
    }

    public void Init(CommonShopMsg msg)
    {
        this.mPackageMsg = msg;
        NetMessageType msgID = this.mPackageMsg.MsgID;
        // Only RET_HANGSALE_GOOD_ID sets the fixed title. Any other message ID leaves the title as
        // it was.
        if (msgID != NetMessageType.RET_HANGSALE_GOOD_ID)
        {
        }
        else
        {
            this.titleText.text = "他的挂售";
        }
        this.shopMultiScroller.Clear();
        // With no shop goods the scroller is only cleared, and its DataCount stays as it was.
        if (this.mPackageMsg.shopGoodsList.Count != 0)
        {
            this.shopMultiScroller.DataCount = this.mPackageMsg.shopGoodsList.Count;
            this.shopMultiScroller.Init();
            this.shopMultiScroller.UpdateListItem(this.mPackageMsg.shopGoodsList);
        }
    }
}

/*
 * Main panel with a scrolling list of package goods, a detail view, and gold and diamond counters.
 * Init fills the list. When the list is not empty, Init requests the first entry's look command.
 * Detail events from HandleEvent pass their message on to the detail view. Result events show a
 * tip and may request a refresh command. Money events overwrite the two counters.
 */
using UnityEngine;
using UnityEngine.UI;

public class JinglianView : MVCBehavior
{
    public const string PrefabPath = "Prefabs/Package/JinglianView";

    public Button closeButton;

    public Text glodText;

    public Text diamondText;

    public Text titleText;

    public UIMultiScroller skillMultiScroller;

    public JinglianDetailView skillDetailView;

    /// <summary>
    /// Message from the latest Init; only Init reads it.
    /// </summary>
    private JinglianMsg mForgeMsg;

    public GameObject showleft;

    public Text notshowleft;

    /// <summary>
    /// Copied from each detail message just before that message goes to the detail view.
    /// </summary>
    private string lastsuccessrate;

    public override bool HandleEvent(GameEventType eventtype, object data)
    {
        // Returns true for the two jinglian events. The money event updates the counters but
        // leaves the result false.
        bool result = false;
        switch (eventtype)
        {
            case GameEventType.GAME_SHOW_JINGLIAN_LEFT_VIEW_VIEW_EVENT:
                // The payload is cast with as, so a payload of another type arrives as null.
                this.HandleRefreshSkillDetail(data as JinglianDetailMsg);
                result = true;
                break;
            case GameEventType.GAME_JINGLIAN_RESULT_EVENT:
                this.RequestCommond(data as JinglianResult);
                result = true;
                break;
            case GameEventType.NOTIFY_REFRESH_MONEY_INFO_EVENT:
                NotifyMoneyChangeMsg notifyMoneyChangeMsg = data as NotifyMoneyChangeMsg;
                this.diamondText.text = notifyMoneyChangeMsg.diamondNumber;
                this.glodText.text = notifyMoneyChangeMsg.goldNumber;
                break;
        }
        return result;
    }

    private void RequestCommond(JinglianResult detailMsg)
    {

        // On success the refresh command is always sent. On failure it is sent only when it is not
        // null, so a failed result may only show the tip.
        if (detailMsg.Succeed)
        {
            ViewUtil.ShowSuccFloatTip(detailMsg.RetDesc);
            ProxyManager.Instance.RetrieveProxy<SembleNotifyProxy>().RequestCommond(detailMsg.RefreshCommand);
        }  
        else
        {
            ViewUtil.ShowFloatTip(detailMsg.RetDesc);
            if (detailMsg.RefreshCommand != null)
            {
                ProxyManager.Instance.RetrieveProxy<SembleNotifyProxy>().RequestCommond(detailMsg.RefreshCommand);
            }

        }
    }

    private void HandleRefreshSkillDetail(JinglianDetailMsg detailMsg)
    {
        this.lastsuccessrate = detailMsg.resultGoods.successrate;
        this.skillDetailView.Init(detailMsg);
    }

    private void Start()
    {
        // Hidden by default; Init chooses between it and showleft.
        this.notshowleft.gameObject.SetActive(false);
        this.closeButton.onClick.AddListener(new UnityEngine.Events.UnityAction(this.Close));
       
    }

    private void Close()
    {
        SoundManager.Instance.playTouchButtonSound();
        // Hands this object to UIManager.Enqueue under the same path string as PrefabPath.
        UIManager.Instance.Enqueue("Prefabs/Package/JinglianView", base.gameObject);
    }

    public void Init(JinglianMsg msg)
    {
        this.mForgeMsg = msg;
        this.titleText.text = Localization.Instance["jluvs"];
        this.glodText.text = this.mForgeMsg.goldNumber;
        this.diamondText.text = this.mForgeMsg.diamondNumber;
        // Rebuild order shared with the other list views: clear, set DataCount, Init, then push
        // the items.
        this.skillMultiScroller.Clear();
        this.skillMultiScroller.DataCount = this.mForgeMsg.packageGoodsList.Count;
        this.skillMultiScroller.Init();
        this.skillMultiScroller.UpdateListItem(this.mForgeMsg.packageGoodsList);
        // An empty list shows the localized empty-list text. Otherwise the first item's look
        // command is requested so the detail side opens with entry 0 selected. The else-if test is
        // true for every non-zero count.
        if (this.mForgeMsg.packageGoodsList.Count == 0)
        {
            this.showleft.SetActive(false);
            this.notshowleft.gameObject.SetActive(true);
            this.notshowleft.text = Localization.Instance["nojinglianequip"];
        }
        else if (this.mForgeMsg.packageGoodsList.Count > 0)
        {
            this.showleft.SetActive(true);
            this.notshowleft.gameObject.SetActive(false);
            ProxyManager.Instance.RetrieveProxy<SembleNotifyProxy>().RequestCommond(this.mForgeMsg.packageGoodsList[0].lookCommand);
        }
    }
}

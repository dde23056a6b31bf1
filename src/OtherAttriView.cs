/*
 * Window for viewing another player. It swaps child views inside midTran: equipment with a hero
 * render camera, state, and items on sale. It also offers friend, team, chat and sale buttons.
 * Data arrives through InitEquipView or through HandleEvent. The last equipment and state messages
 * are cached so switching back reuses them; both caches are cleared on disable. Most buttons read
 * otherEquipMsg.playerID, so InitEquipView must run first.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 其他玩家属性界面
/// </summary>
public class OtherAttriView : MVCBehavior
{
    public const string PrefabPath = "Prefabs/Communication/OtherAttriView";
    public Button closeButton;
    public Text goldText;
    public Text diamondText;
    public Text titleText;
    public Button invite;

    public Button removeButton;
    public Button addButton;
    public Button lookAttriButton;
    public Button lookEquipButton;
    public Button chatButton;
    public Button OnSaleButton;

    public TeamListMsg teamListMsg;

    public Transform midTran;

    private CommunicationProxy communicateProxy;
    private TeamProxy teamProxy;

    private OtherOnSaleView OnSaleView;
    public GameObject windom;

    private OtherEquipView equipView;
    private HeroRenderCamera heroCamer;
    private PlayerAttriMsg otherEquipMsg;

    private OtherPlayerStateView stateView;
    private PlayerStateMsg otherStateMsg;

    /// <summary>
    /// Returns true only for the three handled events and false for any other.
    /// </summary>
    public override bool HandleEvent(GameEventType eventtype, object data)
    {
        bool ret = true;
        switch (eventtype)
        {
            case GameEventType.GAME_PLAYER_REVIEW_ATTRI_INFO_EVENT:
                ShowPlayerReviewAttriView(data as PlayerStateMsg);
                break;
            case GameEventType.GAME_SHOW_ONSALELIST_SHOP_VIEW:
                ShowOnSaleListView(data as CommonShopMsg);
                break;
            case GameEventType.GAME_REFRESH_OTHER_EQUIP_ADD_AND_REMOVE_STATE_EVENT:
                RefreshAddRemoveState(data);
                break;
            default:
                ret = false;
                break;
        }
        return ret;
    }

    
    protected override void OnEnable()
    {
        base.OnEnable();
        // The on-sale view hides windom, so it is shown again each time the window is enabled.
        this.windom.SetActive(true);
    }

    protected override void OnDisable()
    {
      
        // Clearing both caches keeps a later opening from reusing the previous player's messages.
        this.otherEquipMsg = null;
        this.otherStateMsg = null;
        base.OnDisable();
    }
    void Awake()
    {
        closeButton.onClick.AddListener(Close);
        addButton.onClick.AddListener(AddFirend);
        lookAttriButton.onClick.AddListener(LookAttri);
        lookEquipButton.onClick.AddListener(LookEquip);
        removeButton.onClick.AddListener(RemoveFirend);
        chatButton.onClick.AddListener(ChatWithFriend);
        invite.onClick.AddListener(InviteFriend);
        OnSaleButton.onClick.AddListener(OnSaleAction);
        communicateProxy = ProxyManager.Instance.RetrieveProxy<CommunicationProxy>();
        teamProxy = ProxyManager.Instance.RetrieveProxy<TeamProxy>();
    }

    void Start()
    {
    }

    private void OnSaleAction()
    {
        SoundManager.Instance.playTouchButtonSound();
        communicateProxy.RequestLookOnSale(otherEquipMsg.playerID);
    }

    void Close()
    {
        HiddenOtherChildView();
        if (heroCamer != null && heroCamer.gameObject.activeSelf)
        {
            GameObject.Destroy(heroCamer.gameObject);
            heroCamer = null;
        }
        UIManager.Instance.Enqueue(PrefabPath, gameObject);
    }

    void AddFirend()
    {
        communicateProxy.RequestAddFriend(otherEquipMsg.playerID);
    }

    private void InviteFriend()
    {
        SoundManager.Instance.playTouchButtonSound();
        // An invite is sent when there is no team or fewer than 4 members; at 4 or more only a tip
        // is shown. Either way the button is locked for 5 seconds.
        if (teamProxy.teamInfoList.Count == 0)
        {
            teamProxy.RequestInviteFriend(otherEquipMsg.playerID);
        }
        else if (teamProxy.teamInfoList.Count >= 4)
        {
            ViewUtil.ShowFloatTip(Localization.Instance["floatText15"]);
        }
        else
        {
            teamProxy.RequestInviteFriend(otherEquipMsg.playerID);
        }
        invite.interactable = false;
        // Invoke looks up ActiveInvite by name, so renaming that method would leave the button
        // locked.
        Invoke("ActiveInvite", 5f);
    }

    private void ActiveInvite()
    {
        invite.interactable = true;
    }
    /// <summary>
    /// 移除好友
    /// </summary>
    void RemoveFirend()
    {
        communicateProxy.RequestRemoveFriend(otherEquipMsg.playerID);
    }

    void ChatWithFriend()
    {
        // The remove button is visible only for friends, so its state decides whether chat is
        // allowed; non-friends get a tip instead.
        if(removeButton.gameObject.activeSelf)
        {
            SoundManager.Instance.playTouchButtonSound();
            // A chat dialog is loaded only if none exists under the root. Once loaded, it is
            // placed under this window's parent and this window closes.
            if (transform.root.GetComponentInChildren<ChatDialgView>() == null)
            {
                UIManager.Instance.LoadUI("Prefabs/Communication/ChatDialgView", (GameObject ui) =>
                {
                    UIManager.Instance.ResetUILocalPosition(ui, transform.parent);
                    this.Close();
                });
            }
        }
        else
        {
            ViewUtil.ShowFloatTip(Localization.Instance["floatText16"]);
        }


    }

    void LookAttri()
    {
        // Uses the cached state message when present; otherwise it sends a request, and
        // ShowPlayerReviewAttriView runs when GAME_PLAYER_REVIEW_ATTRI_INFO_EVENT arrives.
        if (otherStateMsg == null)
        {
            communicateProxy.RequestPlayerReviewAttri(otherEquipMsg.playerID);
        }
        else
        {
            ShowPlayerReviewAttriView(otherStateMsg);
        }
    }

    void ShowOnSaleListView(object data)
    {
        // The main panel is hidden while the sale list shows and returns on the next enable.
        windom.SetActive(false);
        titleText.text = Localization.Instance["w286"];
        // A new OtherOnSaleView is loaded only when none is active. The other child views are
        // hidden inside the load callback, so they stay visible until the new view arrives.
        if (OnSaleView == null || !OnSaleView.gameObject.activeSelf)
        {
            UIManager.Instance.LoadUI("Prefabs/Package/OtherOnSaleView", (GameObject ui) =>
            {
                HiddenOtherChildView();
                OnSaleView = ui.GetComponent<OtherOnSaleView>();
                UIManager.Instance.ResetUILocalPosition(ui, midTran);
                OnSaleView.Init(data as CommonShopMsg);
            });
        }
        else
        {
            HiddenOtherChildView();
            OnSaleView.Init(data as CommonShopMsg);
        }

    }

    void LookEquip()
    {
        if (otherEquipMsg == null)
        {
            communicateProxy.RequestEquipedEquipInfo(otherEquipMsg.playerID);
        }
        else
        {
            InitEquipView(otherEquipMsg);
        }
    }

    /// <summary>
    /// Caches the message for the sale, invite, friend and chat handlers and fills the currencies.
    /// It shows the look-attributes button and picks add or remove from isMyFriend.
    /// </summary>
    public void InitEquipView(PlayerAttriMsg msg)
    {
        this.otherEquipMsg = msg;
        diamondText.text = msg.zuanshishu;
        goldText.text = msg.huangjinshu;
        titleText.text = Localization.Instance["figure"];
        ShowOperateButton(true, otherEquipMsg.isMyFriend);
        // When Succeed is false, remove is forced on and add off regardless of isMyFriend, and the
        // hero camera below gets no hero.
        if (!msg.Succeed)
        {
            removeButton.gameObject.SetActive(true);
            addButton.gameObject.SetActive(false);
        }

        if (equipView == null || !equipView.gameObject.activeSelf)
        {

            UIManager.Instance.LoadUI("Prefabs/Package/OtherEquipView", (GameObject ui) =>
            {
                HiddenOtherChildView();
                equipView = ui.GetComponent<OtherEquipView>();
                UIManager.Instance.ResetUILocalPosition(ui, midTran);
                equipView.Init(msg);
            });
        }
        if (heroCamer == null || !heroCamer.gameObject.activeSelf)
        {

            ModelManager.Instance.AsynLoadModel("Prefabs/Package/HeroRenderCamera", (GameObject model) =>
            {
                heroCamer = model.GetComponent<HeroRenderCamera>();
                if (msg.Succeed)
                {
                    heroCamer.Init(msg.heroIndex);
                }
            });
        }
    }

    private void ShowPlayerReviewAttriView(PlayerStateMsg msg)
    {
        this.otherStateMsg = msg;
        titleText.text = Localization.Instance["figure"];
        // Shows the look-equipment button so the user can switch back; otherEquipMsg must already
        // be set.
        ShowOperateButton(false, otherEquipMsg.isMyFriend);
        if (stateView == null || !stateView.gameObject.activeSelf)
        {
            UIManager.Instance.LoadUI("Prefabs/CityView/OtherPlayerStateView", (GameObject ui) =>
            {
                HiddenOtherChildView();
                UIManager.Instance.ResetUILocalPosition(ui, midTran);
                stateView = ui.GetComponent<OtherPlayerStateView>();
                stateView.Init(msg);
            });
        }
        else
        {
            stateView.Init(msg);
        }
    }

    /// <summary>
    /// isEquip true means the equipment view is showing, so the button offered leads to attributes,
    /// and the reverse. Add and remove are never shown together.
    /// </summary>
    private void ShowOperateButton(bool isEquip, bool isFriend)
    {

        lookAttriButton.gameObject.SetActive(isEquip);
        lookEquipButton.gameObject.SetActive(!isEquip);
        removeButton.gameObject.SetActive(isFriend);
        addButton.gameObject.SetActive(!isFriend);
    }

    private void RefreshAddRemoveState(object data)
    {
        // Data of any other type is ignored. An add reply marks the player a friend and shows
        // remove; a delete reply shows add. Any other message ID hides both buttons and clears
        // isMyFriend.
        RetAddOrDeleteFriendMsg msg = data as RetAddOrDeleteFriendMsg;
        if (msg != null)
        {
            if (!string.IsNullOrEmpty(msg.tipContent))
            {
                ViewUtil.ShowFloatTip(msg.tipContent);
            }
            otherEquipMsg.isMyFriend = msg.MsgID == NetMessageType.RET_ADD_FRIEND_INFO_ID;
            removeButton.gameObject.SetActive(msg.MsgID == NetMessageType.RET_ADD_FRIEND_INFO_ID);
            addButton.gameObject.SetActive(msg.MsgID == NetMessageType.RET_DELETE_FRIEND_INFO_ID);
        }
    }

    /// <summary>
    /// Each active child view goes back to the pool under its prefab path and its field is cleared,
    /// so the next show loads a new instance. The hero camera is destroyed rather than pooled.
    /// </summary>
    private void HiddenOtherChildView()
    {
        if (OnSaleView != null && OnSaleView.gameObject.activeSelf)
        {
            UIManager.Instance.Enqueue("Prefabs/Package/OtherOnSaleView", OnSaleView.gameObject);
            OnSaleView = null;
        }
        if (equipView != null && equipView.gameObject.activeSelf)
        {
            UIManager.Instance.Enqueue("Prefabs/Package/OtherEquipView", equipView.gameObject);
            equipView = null;
        }
        if (stateView != null && stateView.gameObject.activeSelf)
        {
            UIManager.Instance.Enqueue("Prefabs/CityView/OtherPlayerStateView", stateView.gameObject);
            stateView = null;
        }

        if (heroCamer != null)
        {
            GameObject.Destroy(heroCamer.gameObject);
            heroCamer = null;
        }
    }
}

/*
 * Routes game events raised for the city scene to its UI panels. HandleEvent switches on the event
 * type and passes the payload, cast to the message type each handler expects, to a private Show,
 * Refresh or Hidden method. Most panels follow one pattern. A field caches the panel's component,
 * and if that field is null or its object is inactive, the prefab is requested from UIManager by
 * path. The load callback stores the component, places it under this object's transform and
 * initializes it; otherwise the cached panel is re-initialized in place. Closing hands the object
 * back through UIManager.Enqueue under the same path, while confirm prompts go through ViewUtil
 * and some handlers read or write shared state in UserData.
 */
using LitJson;
using System;
using System.Collections.Generic;
using UnityEngine;

public class CityViews : MVCBehavior {

    private ParticleSystem tssy;
    /// <summary>
    /// Each cached panel field below is assigned only inside a load callback, so the direct-refresh
    /// branches run only after a load has completed. Unity's overloaded null comparison makes a
    /// destroyed panel compare equal to null, which also sends it down the load branch.
    /// </summary>
    private PlayerHeadView headView;
    private RoleAttriView attriView;
    private OtherAttriView otherView;
    /// <summary>
    /// Searched for again on every attribute-info event under the parent transform. It is separate
    /// from teamManagerview, which only ShowTeamManagerView assigns.
    /// </summary>
    private TeamManagerView tManagerView;
    private NpcTalkView talkView;
    /// <summary>
    /// Public so other code can reach the guide, but HideInInspector keeps it out of the Inspector.
    /// It is set only when CreatNpcGuide's model load completes.
    /// </summary>
    [HideInInspector]
    public GuideLookAt guidelookAt;
    private CommunicationView mCommuniView;
    private CommonShopView commonShpView;
    private WareHouseView wareView;
    private OtherOnSaleView OnSaleView;
    private EquipDetailView equipDetailView;
    private EquipDetailView2 equipDetailView2;
    private EquipDetailView onSaleEquipView;
    private EquipDetailView2 onSaleEquipView2;
    private CanSaleEquipDetailView canSaleequipDetailView;
    private EquipDetailView wareequipDetailView2;
    private EquipDetailView preEquipDetailView;
    private EquipDetailView2 preEquipDetailView2;
    private PropGoodsDetailView propDetailView;
    private GemForgeView gemFView;
    private EquipGemView gemView;
    private PrestageShopView prestageShopView;
    private HotPointListView hotView;
    private ForgeView forgeview;
    private JinglianView jinglianView;
    private ReConnectTipUI reconnectUI;
    /// <summary>
    /// Set when the reconnect prompt is requested and cleared by CloseReloginTipUI. Because
    /// reconnectUI stays null until the load callback runs, this flag is what stops repeated
    /// drop-line events from requesting more prompts in the meantime.
    /// </summary>
    private bool isShowing = false;

    private TargetHeadView targetView;
    private FollowHeadView followView;
    private FightOperatesView operateView;
    private ChatInputDialg dialgView;
    private EntranceBtnview entraView;
    private FriendListView friendListView;
    private RankListView rankListView;
    private LevelTip levelTip;
    private ChangeLanguageView changeView;
    private ExpendWareView expendView;
    private DigCourseView digView;
    private InviteView inviteView;
    /// <summary>
    /// Assigned by ShowTeamManagerView's load callback and also updated by RefreshMeHeader when the
    /// leader flag changes.
    /// </summary>
    private TeamManagerView teamManagerview;
    /// <summary>
    /// Public and not assigned anywhere in this class. RefreshRoomInfo skips the refresh while it
    /// is null.
    /// </summary>
    public CityFriendMenus cityMenu;
    private ShowEquipView showEquipView;
    private AuctionCompanyView auctionview;
    private EmailInforView mailInforView;
    private AchievementView achievementView;
    private RewardView rewardView;
    private SetQuickKeyView keyView;
    /// <summary>
    /// Returns true for each listed event except the whole-room refresh, which still runs
    /// RefreshRoomInfo but returns false like an unmatched event. Reference payloads are cast with
    /// as, so a payload of another type reaches its handler as null. The value-type payloads (own
    /// HP as float, header flag as bool, level tip as int) are unboxed directly and throw on null
    /// or on a boxed value of any other type.
    /// </summary>
    public override bool HandleEvent(GameEventType eventtype, object data) {
        bool result = true;
        switch (eventtype) {
            case GameEventType.GAME_CITY_PLEASE_REFRESH_WHOLE_INFO_EVENT:
                result = false;
                RefreshRoomInfo();
                break;

            case GameEventType.GAME_CITY_REFRESH_ICON_INFO_EVENT:
                RefreshPlayerHeadInfo();
                break;
            case GameEventType.GAME_REFRESH_OWN_LAN_EVENT:
                // Both arguments are read from the same payload, which must be a
                // NotifyLanChangeMsg.
                RefreshMyLan((data as NotifyLanChangeMsg).CurrentLanPercent, (data as NotifyLanChangeMsg).currentLan);
                break;
            case GameEventType.GAME_REFRESH_OWN_EXP_EVENT:
                RefreshMyExp((data as NotifyExpChangeMsg).currentExp);
                break;
            case GameEventType.GAME_REFRESH_LEFT_NAME_EVENT:
                RefreshName();
                break;
            case GameEventType.GAME_REFRESH_PLAYER_LEVEL_INFO_EVENT:
                RefreshLevel(data as NotifyLvUpMsg);
                break;
            case GameEventType.GAME_SHOW_ATT_POINT:
                RefreshAttpoint(true);
                break;
            case GameEventType.GAME_CITYVIEW_HIDE_ATT_POINT:
                RefreshAttpoint(false);
                break;
            case GameEventType.GAME_PLAYER_ATTRI_INFO_EVENT:
                ShowPlayerAttriInfoView(data as PlayerAttriMsg);
                break;
            case GameEventType.GAME_SHOW_AUCTION_SHOP_VIEW:
                ShowAcctionView(data as AuctionViewMsg);
                break;
            case GameEventType.GAME_SHOW_EMAILLISTVIEW_EVENT:
                ShowEmailInforView(data as EmailListMsg);
                break;
            case GameEventType.GAME_SHOW_ACHIEVEMENT_EVENT:
                ShowAchievementView(data as AchievementMsg);
                break;
            case GameEventType.GAME_SHOW_REWARDVIEW_EVENT:
                ShowRewardViewView(data as RewarsViewMsg);
                break;
            case GameEventType.GAME_NPC_CREATE_TALKVIEW_EVENT:
                ShowNpcTalkView(data);
                break;
            case GameEventType.GAME_TASKGUIDE_CREATE_TALKVIEW_EVENT:
                CreatNpcGuide(data as TaskTargetMsg);
                break;
            case GameEventType.GAME_SHOW_TASK_LIST_VIEW_EVENT:
                ShowCommunicationView(data as TaskListMsg);
                break;
            case GameEventType.GAME_NPC_HIDDEN_TALKVIEW_EVENT:
                HiddenTalkView();
                break;
            case GameEventType.GAME_VULCAN_FIX_VIEW:
                ShowVulcanFixView(data);
                break;
            case GameEventType.GAME_SHOW_COMMON_SHOP_VIEW:
                ShowCommonShopView(data);
                break;
            case GameEventType.GAME_SHOW_WAREHOUSE_SHOP_VIEW:
                ShowWareHouseView(data);
                break;
            case GameEventType.GAME_SHOW_SHOP_GOODS_DETAIL_VIEW:
                ShowShopGoodsDetailView(data);
                break;
            case GameEventType.GAME_SHOW_EQUIP_DETAIL_VIEW:
                ShowEquipmentDetailView(data);
                break;
            case GameEventType.GAME_SHOW_ONSALWE_EQUIP_DETAIL_VIEW:
                ShowOnSaleEquipmentDetailView(data);
                break;
            case GameEventType.GAME_SHOW_PROP_GOODS_DETAIL_VIEW:
                ShowPropGoodsDetailView(data);
                break;
            case GameEventType.GAME_SHOW_ONSALE_PROP_GOODS_DETAIL_VIEW:
                ShowOnSalePropGoodsDetailView(data);
                break;
            case GameEventType.GAME_CANFR_GOODS_DETAIL_VIEW:
                ShowWarePropGoodsDetailView(data);
                break;
            case GameEventType.GAME_CANSALE_EQUIP_DETAIL_VIEW:
                ShowCanSaleEquipmentDetailView(data);
                break;
            case GameEventType.GAME_CANFR_EQUIP_DETAIL_VIEW:
                ShowWareEquipmentDetailView2(data);
                break;
            case GameEventType.GAME_CANSALE_PROP_GOODS_DETAIL_VIEW:
                ShowCanSalePropGoodsDetailView(data);
                break;
            case GameEventType.GAME_SHOW_PRESTAGE_EQUIPMENT_DETAIL_VIEW:
                ShowPrestageEquipmentDetailView(data);
                break;
            case GameEventType.GAME_SHOW_SECOND_CONFIRM_VIEW_EVENT:
                ShowSecondConfirmView(data as SecondConfirmMsg);
                break;
            case GameEventType.GAME_SHOW_GEM_FORGE_VIEW_EVENT:
                ShowGemForgeView(data as ForgeGemListMsg);
                break;
            case GameEventType.GAME_SHOW_GEM_EQUIP_VIEW_EVENT:
            // The open request and the refresh after a gem is equipped successfully share one
            // handler. It opens the panel if needed, or re-initializes the open one.
            case GameEventType.GAME_EQUIP_GEM_SUC_REFRESH_PANEL_EVENT:
                ShowEquipGemView(data as IMsg);
                break;
            case GameEventType.GAME_SHOW_HANGSALE_INPUT_VIEW_EVENT:
                ShowHangSaleSecondConfirmView(data as HangSaleSecondConfirmMsg);
                break;
            case GameEventType.GAME_SHOW_REWARD_SECOND_CONFORM_EVENT:
                HandleRewardSecondConformView(data as RewardConformMsg);
                break;
            case GameEventType.GAME_SHOW_PRESTAGE_SHOP_VIEW:
                ShowPrestageShopView(data);
                break;
            case GameEventType.GAME_TRIGGER_HOT_POINT_EVENT:
                ShowHotPointListView(data);
                break;
            case GameEventType.GAME_CLOSE_HOT_POINT_VIEW_EVENT:
                CloseHotPointListView();
                break;
            case GameEventType.GAME_SHOW_GRAB_GOODS_LIST_VIEW:
                ShowGrabGoodsListView(data);
                break;
            case GameEventType.GAME_SHOW_FORGE_SKILL_VIEW_EVENT:
                ShowLifeSkillFuncView(data);
                break;
            case GameEventType.GAME_SHOW_JINGLIAN_RIGHT_VIEW_VIEW_EVENT:
                ShowJinglianView(data);
                break;
            case GameEventType.GAME_SHOW_LIFE_ORIN_SKILL_LIST_EVENT:
                ShowLifeSkillOriginListView(data);
                break;
            case GameEventType.GAME_NOTIFY_I_EXIT_SHOW_DLG_EVENT:
                ShowMyExitTipDlg();
                break;
            case GameEventType.BUSI_SERVER_DROP_LINE_EVENT:
                ShowReLoginTipDlg();
                break;
            case GameEventType.REFRESH_RECONNECT_FAIL_SREULT_ID:
                RefreshReconnectTipUI();
                break;
            case GameEventType.CLOSE_RELOGIN_TIP_UI_EVENT:
                CloseReloginTipUI();
                break;
            case GameEventType.GAME_SHOW_SELECT_TARGET_ICON_EVENT:
                ShowSelectTarget(data as TouchTargetInfo);
                break;
            case GameEventType.GAME_SHOW_FOLLOW_ICON_EVENT:
                ShowFollowTarget(data as FollowInfo);
                break;
            case GameEventType.GAME_HIDDEN_FOLLOW_ICON_EVENT:
                HiddenFollowTarget();
                break;
            case GameEventType.GAME_CHECK_HIDDEN_TARGET_ICON_EVENT:
                // The string payload is an id that the open target view checks for itself. The
                // no-argument overload below hides the target view without any check.
                HiddenTargetInfo(data as string);
                break;
            case GameEventType.GAME_CHECK_HIDDEN_FOLLOW_ICON_EVENT:
                HiddenFollowInfo(data as string);
                break;
            case GameEventType.GAME_HIDDEN_TARGET_ICON_EVENT:
                HiddenTargetInfo();
                break;
            case GameEventType.GAME_REFRESH_TARGET_HP_EVENT:
                RefreshTargetHp(data);
                break;
            case GameEventType.GAME_SHOW_OPERATE_BUTTONS_EVENT:
                RefreshBottomOperateView(data as QueryFightOperateMsg);
                break;
            case GameEventType.GAME_REFRESH_OWN_HP_EVENT:
                // The cast unboxes, so the payload must be a boxed float; a boxed double or int
                // throws InvalidCastException.
                RefreshMyHP((float)data);
                break;
            case GameEventType.GAME_SHOW_ISMEHEADER_EVENT:
                RefreshMeHeader((bool)data);
                break;
            case GameEventType.GAME_SHOW_CHAT_DIALOG_EVENT:
                ShowChatDialg();
                break;
            case GameEventType.GAME_SHOW_ENTRANCE_VIEW_EVENT:
                ShowEntranceBtnView();
                break;
            case GameEventType.GAME_SHOW_BIND_VIEW_EVENT:
                ShowBindView();
                break;
            case GameEventType.GAME_SHOW_RESET_PASSWORD_TIP_EVENT:
                ShowResetTip();
                break;
            case GameEventType.GAME_SHOW_TIP_EVENT:
                // The payload must be a boxed int.
                ShowLevelTip((int)data);
                break;
            case GameEventType.GAME_REFRESHSHOW_TIP_EVENT:
                ShowLevelTips(data as UserSetLevelMsg);
                break;
            case GameEventType.GAME_SHOW_RESET_PASSWORD_VIEW_EVENT:
                ShowResetView();
                break;
            case GameEventType.GAME_SHOW_CHANGE_ACCOUNT_VIEW_EVENT:
                ShowChangeAccountView();
                break;
            case GameEventType.GAME_SHOW_EXPENDWARE_VIEW_EVENT:
                ShowExpendWareView(data as ExpendWareMsg);
                break;
            case GameEventType.GAME_SHOW_CHANGE_LANGUAGE_VIEW_EVENT:
                ShowChangeLanguage(data as CommonMsg);
                break;
            case GameEventType.GAME_SHOW_FRIEND_LIST_VIEW_EVENT:
                ShowFriendListView(data as FriendListMsg);
                break;
            case GameEventType.GAME_SHOW_RANKLIST_VIEW_EVENT:
                ShowRankListView(data as RankListMsg);
                break;
            case GameEventType.GAME_SHOW_FUMO_WEAPON_LIST_VEIW_EVENT:
                ShowFumoWeaponList(data as FuMoWeaponListMsg);
                break;
            case GameEventType.GAME_SHOW_DIG_COURSE_VIEW_EVENT:
                ShowDigCourseView(data as NpcStateInfo);
                break;
            case GameEventType.GAME_PAUSE_DIG_COURSE_EVENT:
                HiddenDigCourseView();
                break;
            case GameEventType.GAME_SHOW_INVITEVIEW_EVENT:
                ShowInviteView(data as InviteViewMsg);
                break;
            case GameEventType.GAME_SHOW_ACCEPT_INVITE_EVENT:
                // This is a direct cast. A null payload passes the cast but then fails on Count in
                // TeamListView.Init.
                ShowTeamListView((List<TeamInfo>)data);
                break;
            case GameEventType.GAME_SHOW_TEAMMANGER_VIEW_EVENT:
                ShowTeamManagerView(data as TeamManagerViewMsg);
                break;
           
            case GameEventType.GAME_CANSHOW_PACKAGE_EVENT:
                ShowMyEquipView(data);
                break;
                
            case GameEventType.GAME_LOOK_BIG_IMAGE_EVENT:
                LookBigImage(data as string);
                break;
            case GameEventType.GAME_SHOW_QUICK_KEY_VIEW_EVENT:
                ShowOrRefreshQuickKeyView(data as OperateInfo);
                break;
            case GameEventType.GAME_REFRESH_QUICK_VIEW_OPTIONS_EVENT:
                RefreshQuickViewOptions(data as QuickOptionsMsg);
                break;
            case GameEventType.GAME_REFRESH_QUICK_VIEW_KEYS_EVENT:
                RefreshQuickViewKeys();
                break;

            default:
                result = false;
                break;
        }
        return result;
    }
    /// <summary>
    /// Does nothing until the head view has been loaded, and the flag is not stored anywhere, so a
    /// value sent earlier is lost.
    /// </summary>
    private void RefreshAttpoint(bool isShow) {
        /*是否显示人物属性分配红点*/
        if (headView) {
            headView.RefreshAttpoint(isShow);
        }
    }

    /// <summary>
    /// Loads a new picture panel on every call with no cached field, so nothing in this class
    /// refreshes or closes it. The url is captured by the callback and shown after the panel is
    /// positioned.
    /// </summary>
    private void LookBigImage(string url) {
        UIManager.Instance.LoadUI("Prefabs/CityView/BigPicture", (ui) => {
            PlayTexture view = ui.GetComponent<PlayTexture>();
            UIManager.Instance.ResetUILocalPosition(ui, this.transform);
            view.ShowCurrentImage(url);
        });
    }
    /// <summary>
    /// The first call only loads the head view and returns; the icon refresh runs on later calls,
    /// once the callback has set headView. A destroyed head view compares equal to null, so it is
    /// loaded again rather than refreshed.
    /// </summary>
    private void RefreshPlayerHeadInfo() {
        if (headView == null) {
            UIManager.Instance.LoadUI("Prefabs/CityView/PlayerHeadView", (ui) => {
                headView = ui.GetComponent<PlayerHeadView>();
                UIManager.Instance.ResetUILocalPosition(ui, transform);
            });
            return;
        }
        headView.RefreshIconInfo();
    }
    /// <summary>
    /// The implicit bool on a Unity object is false for a missing or destroyed head view, so HP
    /// percentages sent before the head view exists are dropped.
    /// </summary>
    private void RefreshMyHP(float percent) {
        if (headView) {
            headView.RefreshHP(percent);
        }
    }
    /// <summary>
    /// Sends the same leader flag to the head view and to the team manager panel, each only if it
    /// currently exists.
    /// </summary>
    private void RefreshMeHeader(bool isMeheader) {
        if (headView)
        {
            headView.ShowIsheader(isMeheader);
        }
        if (teamManagerview) {
            teamManagerview.IsMeHeader(isMeheader);
        }
    }
    private void RefreshMyExp(float percent) {
        if (headView) {
            headView.RefreshExp(percent);
        }
    }
    /// <summary>
    /// The values reach UserData only while the head view exists. They are stored before the
    /// quick-key event is raised because that event carries null data, so its listeners can only
    /// read the new values from UserData.
    /// </summary>
    private void RefreshMyLan(float percent,int currentLan) {
        if (headView) {
            UserData.Instance.CurrentLanPercent = percent;
            UserData.Instance.CurrentLan = currentLan;
            EventCenter.HandleGameEvent(GameEventType.GAME_REFRESH_LAN_QUICKKEY_EVENT, null);
            headView.RefreshLan(percent);
        }
    }
    private void RefreshName() {
        if (headView) {
            headView.RefreshName();
        }
    }
    /// <summary>
    /// msg must be non-null; only its level field is passed to the head view.
    /// </summary>
    private void RefreshLevel(NotifyLvUpMsg msg) {
        if (headView) {
            headView.RefreshLevel(msg.level);
        }
    }


    /// <summary>
    /// Ignores replies whose Succeed is false. If a TeamManagerView is found under the parent, the
    /// equipment info goes to it. Otherwise the player ID chooses the panel: a playerID equal to
    /// UserData.UserUniqueID opens or refreshes RoleAttriView, and any other ID opens or refreshes
    /// OtherAttriView.
    /// </summary>
    private void ShowPlayerAttriInfoView(PlayerAttriMsg info) {

        // GetComponentInChildren without includeInactive only returns components on active
        // objects, so an inactive team manager panel is not found and the info falls through to
        // the attribute panels.
        tManagerView = transform.parent.GetComponentInChildren<TeamManagerView>();
        if (info.Succeed) {
            if (tManagerView != null) {
                tManagerView.InitEquip(info);
            } else {
                Debug.LogError(info.playerID);
                Debug.LogError(UserData.Instance.UserUniqueID);
                if (info.playerID.Equals(UserData.Instance.UserUniqueID)) {
                    // An inactive panel counts as closed. The load callback both stores the
                    // component and initializes it with the captured info, so the data appears
                    // once the prefab arrives.
                    if (attriView == null || !attriView.gameObject.activeSelf) {
                        UIManager.Instance.LoadUI("Prefabs/Package/RoleAttriView", (ui) => {
                            attriView = ui.GetComponent<RoleAttriView>();
                            UIManager.Instance.ResetUILocalPosition(ui, this.transform);
                            attriView.InitEquipView(info);
                        });
                    }
                    else {
                        attriView.InitEquipView(info);
                    }
                }
                else {
                    if (otherView == null || !otherView.gameObject.activeSelf) {
                        UIManager.Instance.LoadUI("Prefabs/Communication/OtherAttriView", (ui) => {
                            otherView = ui.GetComponent<OtherAttriView>();
                            UIManager.Instance.ResetUILocalPosition(ui, this.transform);
                            otherView.InitEquipView(info);
                        });
                    }
                    else {
                        otherView.InitEquipView(info);
                    }
                }
            }
        }
    }
    /// <summary>
    /// The payload may be either talk message type; both as casts are tried and the NpcTalkMsg
    /// result wins if both are non-null. If neither matches, the panel is still opened and
    /// positioned but gets no refresh.
    /// </summary>
    private void ShowNpcTalkView(object data) {
        NpcTalkMsg msg = data as NpcTalkMsg;
        NpcTaskTalkMsg taskmsg = data as NpcTaskTalkMsg;
        if (talkView == null || !talkView.gameObject.activeSelf) {
            UIManager.Instance.LoadUI("Prefabs/NpcTalk/NpcTalkView", (ui) => {
                talkView = ui.GetComponent<NpcTalkView>();
                if (msg != null)
                {
                    talkView.Refresh(msg);
                }
                else if (taskmsg != null)
                {
                    talkView.Refresh(taskmsg);
                }                
                UIManager.Instance.ResetUILocalPosition(ui, this.transform);
            });
        }
        else {
            if (msg != null)
            {
                talkView.Refresh(msg);
            }
            else if (taskmsg != null)
            {
                talkView.Refresh(taskmsg);
            }            
        }
    }
    /// <summary>
    /// The guide model is parented to the player's transform and moved to the player's position, so
    /// it travels with the player. UserData.myPlayer must exist when the load completes. While the
    /// guide is active, later calls only pass the new target list.
    /// </summary>
    private void CreatNpcGuide(TaskTargetMsg msg) {
        if (guidelookAt == null || !guidelookAt.gameObject.activeSelf) {
            ModelManager.Instance.AsynLoadModel("Prefabs/Task/Guide", (guide) => {
                guide.transform.parent = UserData.Instance.myPlayer.transform;
                guide.transform.position = UserData.Instance.myPlayer.transform.position;
                guidelookAt = guide.GetComponent<GuideLookAt>();
                guidelookAt.ShowGuide(msg.taskTargetList);
            });
        }
        else {
            guidelookAt.ShowGuide(msg.taskTargetList);  
        }
    }
    /// <summary>
    /// Hands the panel back and clears the field, so the next talk event always loads an instance
    /// instead of refreshing the old one. Does nothing when no talk panel is open.
    /// </summary>
    private void HiddenTalkView() {
        if (talkView != null && talkView.gameObject.activeSelf) {
            UIManager.Instance.Enqueue("Prefabs/NpcTalk/NpcTalkView", talkView.gameObject);
            talkView = null;
        }
    }
    /// <summary>
    /// The same TaskListMsg feeds both the task list and the gold display, on first open and on
    /// later refreshes alike.
    /// </summary>
    private void ShowCommunicationView(TaskListMsg taskList) {       
        if (mCommuniView == null || !mCommuniView.gameObject.activeSelf)
        {
            UIManager.Instance.LoadUI("Prefabs/Communication/CommunicationView", (ui) => {
                UIManager.Instance.ResetUILocalPosition(ui, this.transform);
                mCommuniView = ui.GetComponent<CommunicationView>();
                mCommuniView.ShowTaskListView(taskList);
                mCommuniView.ShowGold(taskList);
            });
        }
        else {
            mCommuniView.ShowTaskListView(taskList);
            mCommuniView.ShowGold(taskList);
        }
    }
    /// <summary>
    /// Loads a new panel on every event with no cached field; the payload is cast to VulcanFixMsg
    /// inside the callback.
    /// </summary>
    private void ShowVulcanFixView(object data) {
        UIManager.Instance.LoadUI("Prefabs/Package/VulcanFixView", (ui) => {
            VulcanFixView view = ui.GetComponent<VulcanFixView>();
            UIManager.Instance.ResetUILocalPosition(ui, this.transform);
            view.Init(data as VulcanFixMsg);
        });
    }
    private void ShowCommonShopView(object data) {
        if (commonShpView == null || !commonShpView.gameObject.activeSelf)
        {
            UIManager.Instance.LoadUI("Prefabs/Package/CommonShopView", (ui) => {
                commonShpView = ui.GetComponent<CommonShopView>();
                UIManager.Instance.ResetUILocalPosition(ui, this.transform);
                commonShpView.Init(data as CommonShopMsg);
            });
        }
        else {
            commonShpView.Init(data as CommonShopMsg);
        }
    }
    /// <summary>
    /// The warehouse panel takes the same CommonShopMsg type as the common shop, but it is cached
    /// in its own field, so both panels can be open at once.
    /// </summary>
    private void ShowWareHouseView(object data) {
        if (wareView == null || !wareView.gameObject.activeSelf)
        {
            UIManager.Instance.LoadUI("Prefabs/Package/WareHouseView", (ui) => {
                wareView = ui.GetComponent<WareHouseView>();
                UIManager.Instance.ResetUILocalPosition(ui, this.transform);
                wareView.Init(data as CommonShopMsg);
            });
        }
        else
        {
            wareView.Init(data as CommonShopMsg);
        }
    }
    private void ShowOnSaleListView(object data) {
        if (OnSaleView == null || !OnSaleView.gameObject.activeSelf)
        {
            UIManager.Instance.LoadUI("Prefabs/Package/OtherOnSaleView", (ui) => {
                OnSaleView = ui.GetComponent<OtherOnSaleView>();
                UIManager.Instance.ResetUILocalPosition(ui, this.transform);
                OnSaleView.Init(data as CommonShopMsg);
            });
        }
        else
        {
            OnSaleView.Init(data as CommonShopMsg);
        }
    }
    /// <summary>
    /// Shares propDetailView with the prop and on-sale prop detail handlers. Whichever of the three
    /// events arrives re-initializes the same open panel; this one uses InitShopGoodsDetailView
    /// instead of Init.
    /// </summary>
    private void ShowShopGoodsDetailView(object data) {
        if (propDetailView == null || !propDetailView.gameObject.activeSelf)
        {
            UIManager.Instance.LoadUI("Prefabs/Package/PropGoodsDetailView", (ui) => {
                propDetailView = ui.GetComponent<PropGoodsDetailView>();
                UIManager.Instance.ResetUILocalPosition(ui, this.transform);
                propDetailView.InitShopGoodsDetailView(data as ShopGoodsDetailMsg);
            });
        }
        else
        {
            propDetailView.InitShopGoodsDetailView(data as ShopGoodsDetailMsg);
        }
    }
    /// <summary>
    /// data must be a non-null EquipmentDetailMsg, and its compareEquipMsg chooses the layout.
    /// Without a comparison item, the single EquipDetailView is used. With one, the two-item
    /// EquipDetailView2 is shown, and an open single view is handed back to the pool. The field is
    /// not cleared afterwards; the activeSelf check decides whether it is reused.
    /// </summary>
    private void ShowEquipmentDetailView(object data) {
        EquipmentDetailMsg msg = data as EquipmentDetailMsg;
        if (msg.compareEquipMsg == null)
        {
            if (equipDetailView == null || !equipDetailView.gameObject.activeSelf)
            {
                UIManager.Instance.LoadUI("Prefabs/Package/EquipDetailView", (ui) => {
                    UIManager.Instance.ResetUILocalPosition(ui, this.transform);
                    equipDetailView = ui.GetComponent<EquipDetailView>();
                    equipDetailView.Init(EquipViewType.EquipDetailView, msg);
                });
            }
            else
            {
                equipDetailView.Init(EquipViewType.EquipDetailView, msg);
            }
        }
        else {
            if (equipDetailView2 == null || !equipDetailView2.gameObject.activeSelf)
            {
                UIManager.Instance.LoadUI("Prefabs/Package/EquipDetailView2", (ui) => {
                    UIManager.Instance.ResetUILocalPosition(ui, this.transform);
                    equipDetailView2 = ui.GetComponent<EquipDetailView2>();
                    equipDetailView2.Init(EquipViewType.EquipDetailView, msg);
                });
            }
            else
            {
                equipDetailView2.Init(EquipViewType.EquipDetailView, msg);
            }
            // Runs right after the comparison panel is requested rather than in its callback, so
            // the single view is handed back even before the comparison panel has finished
            // loading.
            if (equipDetailView != null && equipDetailView.gameObject.activeSelf) {
                UIManager.Instance.Enqueue("Prefabs/Package/EquipDetailView", equipDetailView.gameObject);
            }
        }
        
    }
    /// <summary>
    /// Follows the same two-layout rule as ShowEquipmentDetailView, but with its own two fields and
    /// EquipViewType.OnSaleEquipDetailView. On-sale detail panels are therefore tracked apart from
    /// the normal ones, though both come from the same prefabs.
    /// </summary>
    private void ShowOnSaleEquipmentDetailView(object data) {
        EquipmentDetailMsg msg = data as EquipmentDetailMsg;
        if (msg.compareEquipMsg == null)
        {
            if (onSaleEquipView == null || !onSaleEquipView.gameObject.activeSelf)
            {
                UIManager.Instance.LoadUI("Prefabs/Package/EquipDetailView", (ui) => {
                    UIManager.Instance.ResetUILocalPosition(ui, this.transform);
                    onSaleEquipView = ui.GetComponent<EquipDetailView>();
                    onSaleEquipView.Init(EquipViewType.OnSaleEquipDetailView, msg);
                });
            }
            else
            {
                onSaleEquipView.Init(EquipViewType.OnSaleEquipDetailView, msg);
            }
        }
        else {
            if (onSaleEquipView2 == null || !onSaleEquipView2.gameObject.activeSelf)
            {
                UIManager.Instance.LoadUI("Prefabs/Package/EquipDetailView2", (ui) => {
                    UIManager.Instance.ResetUILocalPosition(ui, this.transform);
                    onSaleEquipView2 = ui.GetComponent<EquipDetailView2>();
                    onSaleEquipView2.Init(EquipViewType.OnSaleEquipDetailView, msg);
                });
            }
            else
            {
                onSaleEquipView2.Init(EquipViewType.OnSaleEquipDetailView, msg);
            }
            if (onSaleEquipView != null && onSaleEquipView.gameObject.activeSelf) {
                UIManager.Instance.Enqueue("Prefabs/Package/EquipDetailView", onSaleEquipView.gameObject);
            }
        }        
    }

    /// <summary>
    /// Has only one layout; no comparison item is checked here.
    /// </summary>
    private void ShowCanSaleEquipmentDetailView(object data) {
        if (canSaleequipDetailView == null || !canSaleequipDetailView.gameObject.activeSelf)
        {
            UIManager.Instance.LoadUI("Prefabs/Package/CanSaleEquipDetailView", (ui) => {
                UIManager.Instance.ResetUILocalPosition(ui, this.transform);
                canSaleequipDetailView = ui.GetComponent<CanSaleEquipDetailView>();
                canSaleequipDetailView.Init(data as EquipmentDetailMsg);
            });
        }
        else
        {
            canSaleequipDetailView.Init(data as EquipmentDetailMsg);
        }
    }

    /// <summary>
    /// Loads the same EquipDetailView prefab as the detail handlers, keeps it in its own field and
    /// opens it in warehouse mode, with no comparison layout.
    /// </summary>
    private void ShowWareEquipmentDetailView2(object data) {
        if (wareequipDetailView2 == null || !wareequipDetailView2.gameObject.activeSelf)
        {
            UIManager.Instance.LoadUI("Prefabs/Package/EquipDetailView", (ui) => {
                UIManager.Instance.ResetUILocalPosition(ui, this.transform);
                wareequipDetailView2 = ui.GetComponent<EquipDetailView>();
                wareequipDetailView2.Init(EquipViewType.WareHouseEquipDetailView, data as EquipmentDetailMsg);
            });
        }
        else
        {
            wareequipDetailView2.Init(EquipViewType.WareHouseEquipDetailView, data as EquipmentDetailMsg);
        }
    }

    /// <summary>
    /// Creates a new panel on every call. No field keeps it, so nothing in this class
    /// re-initializes or closes it.
    /// </summary>
    private void ShowCanSalePropGoodsDetailView(object data) {
        UIManager.Instance.LoadUI("Prefabs/Package/CanSalePropGoodsDetailView", (ui) => {
            CanSalePropGoodsDetailView view = ui.GetComponent<CanSalePropGoodsDetailView>();
            UIManager.Instance.ResetUILocalPosition(ui, this.transform);
            view.Init(data as PropDetailMsg);
        });
    }
    /// <summary>
    /// Like the can-sale prop panel, this loads a fresh instance per event with no cached field.
    /// </summary>
    private void ShowWarePropGoodsDetailView(object data) {
        UIManager.Instance.LoadUI("Prefabs/Package/WareHousePropGoodsDetailView", (ui) => {
            WareHousePropGoodsDetailView view = ui.GetComponent<WareHousePropGoodsDetailView>();
            UIManager.Instance.ResetUILocalPosition(ui, this.transform);
            view.Init(data as PropDetailMsg);
        });
    }
    /// <summary>
    /// Prestige goods use the same compareEquipMsg rule to pick a one-item or two-item layout. They
    /// go through the prestige-specific init methods of each view, and any open single prestige
    /// view is handed back when the comparison layout opens.
    /// </summary>
    private void ShowPrestageEquipmentDetailView(object data) {
        PrestageGoodsDetailMsg msg = data as PrestageGoodsDetailMsg;
        if (msg.compareEquipMsg == null)
        {
            if (preEquipDetailView == null || !preEquipDetailView.gameObject.activeSelf) {
                UIManager.Instance.LoadUI("Prefabs/Package/EquipDetailView", (ui) => {
                    UIManager.Instance.ResetUILocalPosition(ui, this.transform);
                    preEquipDetailView = ui.GetComponent<EquipDetailView>();
                    preEquipDetailView.InitPrestageGoodsDetail(EquipViewType.PrestageEquipDetailView, msg);
                });
            }
            else
            {
                preEquipDetailView.InitPrestageGoodsDetail(EquipViewType.PrestageEquipDetailView, msg);
            }
        }
        else {
            if (preEquipDetailView2 == null || !preEquipDetailView2.gameObject.activeSelf)
            {
                UIManager.Instance.LoadUI("Prefabs/Package/EquipDetailView2", (ui) => {
                    UIManager.Instance.ResetUILocalPosition(ui, this.transform);
                    preEquipDetailView2 = ui.GetComponent<EquipDetailView2>();
                    preEquipDetailView2.InitPrestageEquipDetailView2(EquipViewType.PrestageEquipDetailView, msg);
                });
            }
            else
            {
                preEquipDetailView2.InitPrestageEquipDetailView2(EquipViewType.PrestageEquipDetailView, msg);
            }
            if (preEquipDetailView != null && preEquipDetailView.gameObject.activeSelf) {
                UIManager.Instance.Enqueue("Prefabs/Package/EquipDetailView", preEquipDetailView.gameObject);
            }
        }
    }
    /// <summary>
    /// Opens the shared propDetailView in PropGoodsDetailView mode, or switches an open one to that
    /// mode.
    /// </summary>
    private void ShowPropGoodsDetailView(object data) {
        if (propDetailView == null || !propDetailView.gameObject.activeSelf)
        {
            UIManager.Instance.LoadUI("Prefabs/Package/PropGoodsDetailView", (ui) => {
                propDetailView = ui.GetComponent<PropGoodsDetailView>();
                UIManager.Instance.ResetUILocalPosition(ui, this.transform);
                propDetailView.Init(PropViewType.PropGoodsDetailView, data as PropDetailMsg);
            });
        }
        else
        {
            propDetailView.Init(PropViewType.PropGoodsDetailView, data as PropDetailMsg);
        }
    }
    /// <summary>
    /// Differs from ShowPropGoodsDetailView only in the PropViewType passed, so an on-sale event
    /// re-initializes an open prop panel into on-sale mode.
    /// </summary>
    private void ShowOnSalePropGoodsDetailView(object data) {
        if (propDetailView == null || !propDetailView.gameObject.activeSelf)
        {
            UIManager.Instance.LoadUI("Prefabs/Package/PropGoodsDetailView", (ui) => {
                propDetailView = ui.GetComponent<PropGoodsDetailView>();
                UIManager.Instance.ResetUILocalPosition(ui, this.transform);
                propDetailView.Init(PropViewType.OnSalePropGoodsDetailView, data as PropDetailMsg);
            });
        }
        else
        {
            propDetailView.Init(PropViewType.OnSalePropGoodsDetailView, data as PropDetailMsg);
        }
    }
    /// <summary>
    /// Builds a confirm prompt from the message. Which send path to use is decided now, but the
    /// send runs only when the player confirms, and cancel has no action. For a message whose MsgID
    /// is RET_LIFE_SKILL_UPDATALEVEL_ID, the command is wrapped into a business string (a command X
    /// is sent as "uvs X 1"); every other message goes through SembleNotifyProxy.RequestCommond.
    /// </summary>
    private void ShowSecondConfirmView(SecondConfirmMsg msg) {
        OptionInfo info = new OptionInfo();
        info.contentDesc = msg.mainDesc;
        info.sureTitle = Localization.Instance["Makesure"];
        if (msg.MsgID == NetMessageType.RET_LIFE_SKILL_UPDATALEVEL_ID)
        {
            info.sureAction = () => {
                NetManager.Instance.SendBusinessContent("uvs " + msg.confirmCmd.Command + " 1", true);
            };
        }
        else
        {
            info.sureAction = () => {
                ProxyManager.Instance.RetrieveProxy<SembleNotifyProxy>().RequestCommond(msg.confirmCmd.Command);
            };
        }
        info.cancleTitle = Localization.Instance["Cancle"];
        ViewUtil.ShowOptionUI(info);
    }
    private void ShowGemForgeView(ForgeGemListMsg msg) {
        if (gemFView == null || !gemFView.gameObject.activeSelf)
        {
            UIManager.Instance.LoadUI("Prefabs/Package/GemForgeView", (ui) => {
                gemFView = ui.GetComponent<GemForgeView>();
                UIManager.Instance.ResetUILocalPosition(ui, this.transform);
                gemFView.Init(msg);
            });
        }
        else
        {
            gemFView.Init(msg);
        }
    }
    /// <summary>
    /// Serves both the open and the post-equip refresh events. A newly loaded panel receives msg
    /// cast to EquipGemViewMsg, while an open one receives msg typed as IMsg, so the two branches
    /// call Init with different argument types.
    /// </summary>
    private void ShowEquipGemView(IMsg msg) {
        if (gemView == null || !gemView.gameObject.activeSelf)
        {
            UIManager.Instance.LoadUI("Prefabs/Package/EquipGemView", (ui) => {
                gemView = ui.GetComponent<EquipGemView>();
                UIManager.Instance.ResetUILocalPosition(ui, this.transform);
                gemView.Init(msg as EquipGemViewMsg);
            });
        }
        else
        {
            gemView.Init(msg);
        }
    }
    /// <summary>
    /// Uses the same confirm flow as ShowSecondConfirmView but always sends through
    /// SembleNotifyProxy, whatever the message ID.
    /// </summary>
    private void ShowHangSaleSecondConfirmView(HangSaleSecondConfirmMsg msg) {
        ViewUtil.ShowOptionUI(new OptionInfo {
            contentDesc = msg.mainDesc,
            sureTitle = Localization.Instance["Makesure"],
            sureAction = () => {
                ProxyManager.Instance.RetrieveProxy<SembleNotifyProxy>().RequestCommond(msg.confirmCmd.Command);
            },
            cancleTitle = Localization.Instance["Cancle"],
        });
    }
    /// <summary>
    /// The reward prompt sends the message's conformCmd value itself rather than a Command field of
    /// it, and its text comes from RetDesc.
    /// </summary>
    private void HandleRewardSecondConformView(RewardConformMsg msg) {
        ViewUtil.ShowOptionUI(new OptionInfo {
            contentDesc = msg.RetDesc,
            sureTitle = Localization.Instance["Makesure"],
            sureAction = () => {
                ProxyManager.Instance.RetrieveProxy<SembleNotifyProxy>().RequestCommond(msg.conformCmd);
            },
            cancleTitle = Localization.Instance["Cancle"],
        });
    }
    private void ShowPrestageShopView(object data) {
        if (prestageShopView == null || !prestageShopView.gameObject.activeSelf)
        {
            UIManager.Instance.LoadUI("Prefabs/Package/PrestageShopView", (ui) => {
                UIManager.Instance.ResetUILocalPosition(ui, this.transform);
                prestageShopView = ui.GetComponent<PrestageShopView>();
                prestageShopView.Init(data as PrestageShopMsg);
            });
        }
        else
        {
            prestageShopView.Init(data as PrestageShopMsg);
        }
    }
    /// <summary>
    /// Opens the list only when it is not already showing. A trigger that arrives while the list is
    /// open is ignored, so the open list keeps its earlier data.
    /// </summary>
    private void ShowHotPointListView(object data) {
        if (hotView == null || !hotView.gameObject.activeSelf){
            UIManager.Instance.LoadUI("Prefabs/Package/HotPointListView", (ui) => {
                UIManager.Instance.ResetUILocalPosition(ui, this.transform);
                hotView = ui.GetComponent<HotPointListView>();
                hotView.Init(data as TriggerHotPointMsg);
            });
        }
    }
    /// <summary>
    /// Checks activeInHierarchy rather than activeSelf, and keeps the field after Enqueue.
    /// ShowHotPointListView reloads only once that object is inactive.
    /// </summary>
    private void CloseHotPointListView() {
        if (hotView != null && hotView.gameObject.activeInHierarchy) {
            UIManager.Instance.Enqueue("Prefabs/Package/HotPointListView", hotView.gameObject);
        }
    }
    /// <summary>
    /// Loads a new panel for every payload with no cached field, casting it to GoodsOpenBoxMsg in
    /// the callback.
    /// </summary>
    private void ShowGrabGoodsListView(object msg) {
        UIManager.Instance.LoadUI("Prefabs/Package/ShowGrabGoodsView", (ui) => {
            UIManager.Instance.ResetUILocalPosition(ui, this.transform);
            ShowGrabGoodsView view = ui.GetComponent<ShowGrabGoodsView>();
            view.Init(msg as GoodsOpenBoxMsg);
        });
    }
    /// <summary>
    /// The forge panel is reused while open, and each event replaces its data through Init.
    /// </summary>
    private void ShowLifeSkillFuncView(object msg) {
        if (forgeview == null || !forgeview.gameObject.activeSelf) {
            UIManager.Instance.LoadUI("Prefabs/Package/ForgeView", (ui) => {
                UIManager.Instance.ResetUILocalPosition(ui, this.transform);
                forgeview = ui.GetComponent<ForgeView>();
                forgeview.Init(msg as ForgeMsg);
            });
        }
        else {
            forgeview.Init(msg as ForgeMsg);
        }
    }
    private void ShowJinglianView(object msg)
    {
        if (jinglianView == null || !jinglianView.gameObject.activeSelf)
        {
            UIManager.Instance.LoadUI("Prefabs/Package/JinglianView", (ui) => {
                UIManager.Instance.ResetUILocalPosition(ui, this.transform);
                jinglianView = ui.GetComponent<JinglianView>();
                jinglianView.Init(msg as JinglianMsg);
            });
        }
        else
        {
            jinglianView.Init(msg as JinglianMsg);
        }
    }
    /// <summary>
    /// Loads a fresh list panel per event; nothing here keeps or closes it.
    /// </summary>
    private void ShowLifeSkillOriginListView(object msg) {
        UIManager.Instance.LoadUI("Prefabs/Package/LifeSkillListView", (ui) => {
            UIManager.Instance.ResetUILocalPosition(ui, this.transform);
            LifeSkillListView view = ui.GetComponent<LifeSkillListView>();
            view.Init(msg as LifeSkillListMsg);
        });
    }
    /// <summary>
    /// All three texts come from Localization keys. Confirm saves the whole user info through
    /// ExitUserProxy before loading the login scene, so the save is issued before the scene
    /// changes. Cancel calls Application.Quit, which has no effect in the Unity editor.
    /// </summary>
    private void ShowMyExitTipDlg() {
        ViewUtil.ShowOptionUI(new OptionInfo {
            contentDesc = Localization.Instance["bx_01"],
            sureTitle = Localization.Instance["bx_02"],
            sureAction = () => {
                ProxyManager.Instance.RetrieveProxy<ExitUserProxy>().SaveWholeUserInfo();
                LoadSceneUtil.LoadScene("login");
            },
            cancleTitle = Localization.Instance["bx_03"],
            cancleAction = () => {
                Application.Quit();
            },
        });
    }
    /// <summary>
    /// Two guards apply: an open prompt, or a load already requested (isShowing), stops a new one.
    /// Stick movement is disabled when the prompt is requested, not when it appears, and stays
    /// disabled until CloseReloginTipUI runs.
    /// </summary>
    private void ShowReLoginTipDlg() {
        if (reconnectUI == null || !reconnectUI.gameObject.activeSelf) {
            if (!isShowing) {
                isShowing = true;
                UserData.Instance.myPlayer.SetcanMoveStick(false);
                UIManager.Instance.LoadUI("Prefabs/CityView/ReConnectTipUI", (ui) => {
                    reconnectUI = ui.GetComponent<ReConnectTipUI>();
                    UIManager.Instance.ResetUILocalPosition(ui, transform);
                });
            }
        }
    }
    /// <summary>
    /// Refreshes only a prompt that is open; a reconnect-failure result before the prompt has
    /// loaded is dropped.
    /// </summary>
    private void RefreshReconnectTipUI() {
        if (reconnectUI != null && reconnectUI.gameObject.activeSelf) {
            reconnectUI.RefreshView();
        }
    }
    /// <summary>
    /// Re-enables stick movement only if the prompt is actually active. It always clears the field
    /// and the flag, so a later drop event can show the prompt again.
    /// </summary>
    private void CloseReloginTipUI() {
        if (reconnectUI != null && reconnectUI.gameObject.activeInHierarchy) {
            UserData.Instance.myPlayer.SetcanMoveStick(true);
            UIManager.Instance.Enqueue("Prefabs/CityView/ReConnectTipUI", reconnectUI.gameObject);
        }
        reconnectUI = null;
        isShowing = false;
    }
    /// <summary>
    /// The captured info is applied in the callback on first load, or directly to the open target
    /// head.
    /// </summary>
    private void ShowSelectTarget(TouchTargetInfo info) {
        if (targetView == null || !targetView.gameObject.activeSelf) {
            UIManager.Instance.LoadUI("Prefabs/CityView/TargetHeadView", (ui) => {
                targetView = ui.GetComponent<TargetHeadView>();
                UIManager.Instance.ResetUILocalPosition(ui, this.transform);
                targetView.RefreshTargetInfo(info);
            });
        }
        else {
            targetView.RefreshTargetInfo(info);
        }
    }

    /// <summary>
    /// The open view compares the id itself in CheckHidden; this method only forwards it.
    /// </summary>
    private void HiddenTargetInfo(string id) {
        if (targetView != null && targetView.gameObject.activeSelf) {
            targetView.CheckHidden(id);
        }
    }
    /// <summary>
    /// Raises GAME_RESET_TARGET_EVENT with null data before handing the view back, and only while
    /// the target view is showing. The field is not cleared; the activeSelf check decides the next
    /// show.
    /// </summary>
    private void HiddenTargetInfo() {
        if (targetView != null && targetView.gameObject.activeSelf) {
            EventCenter.HandleGameEvent(GameEventType.GAME_RESET_TARGET_EVENT, null);
            UIManager.Instance.Enqueue("Prefabs/CityView/TargetHeadView", targetView.gameObject);
        }
    }
    /// <summary>
    /// HP data must be a Dictionary&lt;string, float&gt;; any other payload reaches UpdateHP as
    /// null. Updates are dropped while no target view is showing.
    /// </summary>
    private void RefreshTargetHp(object data) {
        if (targetView != null && targetView.gameObject.activeSelf) {
            targetView.UpdateHP(data as Dictionary<string, float>);
        }
    }
    /// <summary>
    /// SetAsFirstSibling moves the follow panel to the first position under this transform, so
    /// Unity UI draws it beneath the other city panels.
    /// </summary>
    private void ShowFollowTarget(FollowInfo info) {
        if (followView == null || !followView.gameObject.activeSelf) {
            UIManager.Instance.LoadUI("Prefabs/CityView/FollowHeadView", (ui) => {
                followView = ui.GetComponent<FollowHeadView>();
                UIManager.Instance.ResetUILocalPosition(ui, this.transform);
                ui.transform.SetAsFirstSibling();
                followView.Init(info);
            });
        }
        else {
            followView.Init(info);
        }
    }
    private void HiddenFollowTarget() {
        if (followView != null && followView.gameObject.activeSelf) {
            UIManager.Instance.Enqueue("Prefabs/CityView/FollowHeadView", followView.gameObject);
        }
    }
    private void HiddenFollowInfo(string id) {
        if (followView != null && followView.gameObject.activeSelf) {
            followView.CheckHidden(id);
        }
    }
    /// <summary>
    /// A non-null message shows or refreshes the operate buttons. A null message is the hide
    /// signal: the panel is handed back and the field cleared, so the next message loads it again.
    /// Every branch keeps the panel as first sibling, so the other city panels draw over it.
    /// </summary>
    private void RefreshBottomOperateView(QueryFightOperateMsg msg) {
        if (msg != null) {
            if (operateView == null || !operateView.gameObject.activeSelf) {
                UIManager.Instance.LoadUI("Prefabs/CityView/FightOperatesView 1", (ui) => {
                    UIManager.Instance.ResetUILocalPosition(ui, this.transform);
                    operateView = ui.GetComponent<FightOperatesView>();
                    operateView.RefreshOperates(msg);
                    operateView.transform.SetAsFirstSibling();
                });
            }
            else {
                operateView.transform.SetAsFirstSibling();
                operateView.RefreshOperates(msg);
            }
        }
        else {
            if (operateView != null && operateView.gameObject.activeSelf) {
                operateView.transform.SetAsFirstSibling();
                UIManager.Instance.Enqueue("Prefabs/CityView/FightOperatesView 1", operateView.gameObject);
                operateView = null;
            }
        }
    }
    /// <summary>
    /// Works as a toggle: the same event opens the chat input when it is closed and hands it back
    /// to the pool when it is open.
    /// </summary>
    private void ShowChatDialg() {
        if (dialgView == null || !dialgView.gameObject.activeSelf) {
            UIManager.Instance.LoadUI("Prefabs/NpcTalk/ChatInputDialg", (ui) => {
                dialgView = ui.GetComponent<ChatInputDialg>();
                UIManager.Instance.ResetUILocalPosition(ui, this.transform);
            });
        }
        else {
            UIManager.Instance.Enqueue("Prefabs/NpcTalk/ChatInputDialg", dialgView.gameObject);
        }
    }
    /// <summary>
    /// Works as the same open-or-hand-back toggle as the chat input, here for the entrance buttons.
    /// </summary>
    private void ShowEntranceBtnView() {
        if (entraView == null || !entraView.gameObject.activeSelf) {
            UIManager.Instance.LoadUI("Prefabs/Communication/EntranceBtnview", (ui) => {
                entraView = ui.GetComponent<EntranceBtnview>();
                UIManager.Instance.ResetUILocalPosition(ui, this.transform);
            });
        }
        else {
            UIManager.Instance.Enqueue("Prefabs/Communication/EntranceBtnview", entraView.gameObject);
        }
    }
    /// <summary>
    /// The friend list is re-initialized in place while open; the payload is cast to FriendListMsg
    /// in both branches.
    /// </summary>
    private void ShowFriendListView(object data) {
        if (friendListView == null || !friendListView.gameObject.activeSelf) {
            UIManager.Instance.LoadUI("Prefabs/Communication/FriendListView", (ui) => {
                UIManager.Instance.ResetUILocalPosition(ui, this.transform);
                friendListView = ui.GetComponent<FriendListView>();
                friendListView.Init(data as FriendListMsg);
            });
        }
        else {
            friendListView.Init(data as FriendListMsg);
        }
    }
    /// <summary>
    /// The first open calls Init; while the panel stays open, later data goes to RefreshList
    /// instead.
    /// </summary>
    private void ShowRankListView(object data) {
        if (rankListView == null || !rankListView.gameObject.activeSelf)
        {
            UIManager.Instance.LoadUI("Prefabs/Package/RankListView", (ui) => {
                UIManager.Instance.ResetUILocalPosition(ui, this.transform);
                rankListView = ui.GetComponent<RankListView>();
                rankListView.Init(data as RankListMsg);
            });
        }
        else {
            rankListView.RefreshList(data as RankListMsg);
        }
    }
    private void CloseFriendListView() {
        if (friendListView != null && friendListView.gameObject.activeInHierarchy) {
            UIManager.Instance.Enqueue("Prefabs/Package/HotPointListView", friendListView.gameObject);
        }
    }
    
    /// <summary>
    /// Opens the prefab and only positions it. The panel gets no data from here and is not cached.
    /// </summary>
    private void ShowBindView() {
        UIManager.Instance.LoadUI("Prefabs/Communication/BindEmailView", (ui) => {
            UIManager.Instance.ResetUILocalPosition(ui, this.transform);
        });
    }
    private void ShowResetView() {
        UIManager.Instance.LoadUI("Prefabs/Communication/ResetPassword", (ui) => {
            UIManager.Instance.ResetUILocalPosition(ui, this.transform);
        });
    }
    private void ShowResetTip() {
        UIManager.Instance.LoadUI("Prefabs/Communication/SucceedTip", (ui) => {
            UIManager.Instance.ResetUILocalPosition(ui, this.transform);
        });
    }
    /// <summary>
    /// Shares levelTip with ShowLevelTips: an int level goes to Init and a UserSetLevelMsg to
    /// RetInit, on whichever instance is open.
    /// </summary>
    private void ShowLevelTip(int level) {
        if (levelTip == null || !levelTip.gameObject.activeSelf) {
            UIManager.Instance.LoadUI("Prefabs/Communication/LevelTip", (ui) => {
                UIManager.Instance.ResetUILocalPosition(ui, this.transform);
                levelTip = ui.GetComponent<LevelTip>();
                levelTip.Init(level);
            });
        }
        else {
            levelTip.Init(level);
        }
    }
    private void ShowLevelTips(UserSetLevelMsg msg)
    {
        if (levelTip == null || !levelTip.gameObject.activeSelf)
        {
            UIManager.Instance.LoadUI("Prefabs/Communication/LevelTip", (ui) => {
                UIManager.Instance.ResetUILocalPosition(ui, this.transform);
                levelTip = ui.GetComponent<LevelTip>();
                levelTip.RetInit(msg);
            });
        }
        else
        {
            levelTip.RetInit(msg);
        }
    }
    /// <summary>
    /// The language panel is reused while open, and each CommonMsg re-initializes it.
    /// </summary>
    private void ShowChangeLanguage(CommonMsg msg)
    {
        if (changeView == null || !changeView.gameObject.activeSelf)
        {
            UIManager.Instance.LoadUI("Prefabs/Communication/ChangeLanguage", (ui) => {
                UIManager.Instance.ResetUILocalPosition(ui, this.transform);
                changeView = ui.GetComponent<ChangeLanguageView>();
                changeView.Init(msg);
            });
        }
        else
        {
            changeView.Init(msg);
        }
    }
    /// <summary>
    /// Like the bind and reset panels, this one is only loaded and positioned, with no data and no
    /// cached field.
    /// </summary>
    private void ShowChangeAccountView() {
        UIManager.Instance.LoadUI("Prefabs/Communication/ChangeAccount", (ui) => {
            UIManager.Instance.ResetUILocalPosition(ui, this.transform);
        });
    }
    /// <summary>
    /// Loads a new panel on every event; expendView keeps only the most recently loaded one.
    /// </summary>
    private void ShowExpendWareView(ExpendWareMsg msg)
    {
        UIManager.Instance.LoadUI("Prefabs/Package/ExpendWareView", (ui) => {
            UIManager.Instance.ResetUILocalPosition(ui, this.transform);
            expendView = ui.GetComponent<ExpendWareView>();
            expendView.Init(msg);
        });
    }
    /// <summary>
    /// The weapon list panel is created per event and not cached.
    /// </summary>
    private void ShowFumoWeaponList(FuMoWeaponListMsg msg )
    {
        UIManager.Instance.LoadUI("Prefabs/Package/ShowFuMoWeaponListView", (ui) => {
            UIManager.Instance.ResetUILocalPosition(ui, this.transform);
            ShowFuMoWeaponListView view = ui.GetComponent<ShowFuMoWeaponListView>();
            view.Init(msg);
        });
    }
    /// <summary>
    /// Loads a new dig-course panel each time and keeps the latest one in digView.
    /// HiddenDigCourseView hands that instance back when the pause event arrives.
    /// </summary>
    private void ShowDigCourseView(NpcStateInfo data) {
        UIManager.Instance.LoadUI("Prefabs/CityView/DigCourseView", (ui) => {
            UIManager.Instance.ResetUILocalPosition(ui, this.transform);
            digView = ui.GetComponent<DigCourseView>();
            digView.Init(data);
        });
    }
    private void HiddenDigCourseView() {
        if (digView != null && digView.gameObject.activeSelf) {
            UIManager.Instance.Enqueue("Prefabs/CityView/DigCourseView", digView.gameObject);
        }
    }
    /// <summary>
    /// The invite panel is reused while open, so a new InviteViewMsg replaces its contents.
    /// </summary>
    private void ShowInviteView(InviteViewMsg msg) {
        if (inviteView == null || !inviteView.gameObject.activeSelf)
        {
            UIManager.Instance.LoadUI("Prefabs/CityView/InviteView", (ui) => {
                UIManager.Instance.ResetUILocalPosition(ui, this.transform);
                inviteView = ui.GetComponent<InviteView>();
                inviteView.Init(msg);
            });
        }
        else
        {
            inviteView.Init(msg);
        }
    }
    private void ShowTeamListView(List<TeamInfo> teamInfoList) {
        // The team goes to the list that the city's team menu holds and folds; an empty team
        // empties its rows.
        CityTeamMenus._instance.teamListView.Init(teamInfoList);
    }
    /// <summary>
    /// The panel loaded here is the one RefreshMeHeader updates, and the one
    /// ShowPlayerAttriInfoView finds when searching under the parent.
    /// </summary>
    private void ShowTeamManagerView(TeamManagerViewMsg msg) {
        if (teamManagerview == null || !teamManagerview.gameObject.activeSelf)
        {
            UIManager.Instance.LoadUI("Prefabs/CityView/TeamManager", (ui) => {
                UIManager.Instance.ResetUILocalPosition(ui, this.transform);
                teamManagerview = ui.GetComponent<TeamManagerView>();
                teamManagerview.Init(msg);
            });
        }
        else
        {
            teamManagerview.Init(msg);
        }
    }
    /// <summary>
    /// Does nothing without cityMenu; the whole-room refresh is left to the menu's own
    /// RefreshRoomInfo.
    /// </summary>
    private void RefreshRoomInfo() {

        if (cityMenu != null)
        {
            cityMenu.RefreshRoomInfo();
        }

    }

    /// <summary>
    /// The payload is cast to PackageMsg on both first open and refresh.
    /// </summary>
    private void ShowMyEquipView(object data) {

        if (showEquipView == null || !showEquipView.gameObject.activeSelf)
        {
            UIManager.Instance.LoadUI("Prefabs/Package/ShowEquipView", (ui) => {
                UIManager.Instance.ResetUILocalPosition(ui, this.transform);
                showEquipView = ui.GetComponent<ShowEquipView>();
                showEquipView.Init(data as PackageMsg);
            });
        }
        else
        {
            showEquipView.Init(data as PackageMsg);
        }
    }

    /// <summary>
    /// The auction panel is reused while open; each message re-initializes it.
    /// </summary>
    private void ShowAcctionView(AuctionViewMsg msg) {
        if (auctionview == null || !auctionview.gameObject.activeSelf)
        {
            UIManager.Instance.LoadUI("Prefabs/Package/AuctionCompany", (ui) => {
                UIManager.Instance.ResetUILocalPosition(ui, this.transform);
                auctionview = ui.GetComponent<AuctionCompanyView>();
                auctionview.Init(msg);
            });
        }
        else
        {
            auctionview.Init(msg);
        }
    }

    /// <summary>
    /// The mail panel is reused while open; each EmailListMsg re-initializes it.
    /// </summary>
    private void ShowEmailInforView(EmailListMsg msg) {
        if (mailInforView == null || !mailInforView.gameObject.activeSelf)
        {
            UIManager.Instance.LoadUI("Prefabs/Package/EmailInforView", (ui) => {
                UIManager.Instance.ResetUILocalPosition(ui, this.transform);
                mailInforView = ui.GetComponent<EmailInforView>();
                mailInforView.Init(msg);
            });
        }
        else
        {
            mailInforView.Init(msg);
        }
    }

    /// <summary>
    /// The achievement panel is reused while open; each message re-initializes it.
    /// </summary>
    private void ShowAchievementView(AchievementMsg msg) {
        if (achievementView == null || !achievementView.gameObject.activeSelf)
        {
            UIManager.Instance.LoadUI("Prefabs/Communication/AchievementView", (ui) => {
                UIManager.Instance.ResetUILocalPosition(ui, this.transform);
                achievementView = ui.GetComponent<AchievementView>();
                achievementView.Init(msg);
            });
        }
        else
        {
            achievementView.Init(msg);
        }
    }

    /// <summary>
    /// The reward panel is reused while open; each message re-initializes it.
    /// </summary>
    private void ShowRewardViewView(RewarsViewMsg msg) {
        if (rewardView == null || !rewardView.gameObject.activeSelf)
        {
            UIManager.Instance.LoadUI("Prefabs/Reward/RewardView", (ui) => {
                UIManager.Instance.ResetUILocalPosition(ui, this.transform);
                rewardView = ui.GetComponent<RewardView>();
                rewardView.Init(msg);
            });
        }
        else
        {
            rewardView.Init(msg);
        }
    }

    /// <summary>
    /// On first open and on later events alike, the OperateInfo goes to CurrentIndex.
    /// </summary>
    private void ShowOrRefreshQuickKeyView(OperateInfo data) {
        if (keyView == null || !keyView.gameObject.activeSelf)
        {
            UIManager.Instance.LoadUI("Prefabs/Package/SetQuickKeyView", (ui) => {
                UIManager.Instance.ResetUILocalPosition(ui, this.transform);
                keyView = ui.GetComponent<SetQuickKeyView>();
                keyView.CurrentIndex(data);
            });
        }
        else
        {
            keyView.CurrentIndex(data);
        }
    }

    /// <summary>
    /// Options refresh only an open quick-key panel; the message is dropped otherwise.
    /// </summary>
    private void RefreshQuickViewOptions(QuickOptionsMsg msg) {
        if (keyView != null && keyView.gameObject.activeSelf){
            keyView.InitOptionsInfo(msg);
        }
    }
    private void RefreshQuickViewKeys() {
    }
}

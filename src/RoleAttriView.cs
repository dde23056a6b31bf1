/*
 * Drives the role panel. Four tab buttons each send a request through a proxy, and the answer
 * comes back through HandleEvent, which opens or refreshes one child view placed under midTran. A
 * child view is loaded asynchronously through UIManager the first time and reused while it stays
 * active; each load callback first clears the previously open child so only one fills the middle
 * area. ShowChooseButton highlights the chosen tab before its content arrives. Closing returns
 * this panel to UIManager's pool after its child views are pooled or destroyed, and gold and
 * diamond texts follow equip and money messages.
 */
using UnityEngine;
using UnityEngine.UI;

public class RoleAttriView : MVCBehavior
{
    /// <summary>
    /// Pool key for UIManager.Enqueue when this panel is put away.
    /// </summary>
    public const string PrefabPath = "Prefabs/Package/RoleAttriView";

    public Button closeButton;
    /// <summary>
    /// Badge shown while the per-account attribute-point flag in PlayerPrefs is nonzero.
    /// </summary>
    public Image addImage;
    public Text goldText;
    public Text diamondText;

    public Button attackAttButton;
    public Button skillAttButton;
    public Button equipAttButton;
    public Button otherButton;

    /// <summary>
    /// Parent transform for the tab child views, passed to ResetUILocalPosition.
    /// </summary>
    public Transform midTran;

    public Image attackAttImg;
    public Image skillAttImg;
    public Image equipAttImg;
    public Image otherImg;

    /// <summary>
    /// Reset to NONE on every enable; ShowChooseButton stores it only when given ATTACK_VIEW_TYPE,
    /// and Close reads it to decide whether to refresh scene operates.
    /// </summary>
    private OperateType markType;

    public Text roleEquip;
    public Text roleAttri;
    public Text learnSkill;
    public Text setQuick;
    public Text otherTitle;

    private enum OperateType
    { 
        NONE,
        ATTACK_VIEW_TYPE,
        SKILL_VIEW_TYPE,
        EQUIP_VIEW_TYPE,
        QUICK_SET_VIEW_TYPE,
    }

    /// <summary>
    /// Current equip child view; HiddenOtherChildView nulls it after pooling, so the next equip
    /// request loads one again.
    /// </summary>
    public RoleEquipView myEquipView;

    /// <summary>
    /// Returns true for the events it acts on, except the attribute-point event, which acts and
    /// still returns false, the same value as unrecognised events.
    /// </summary>
    public override bool HandleEvent(GameEventType eventtype, object data)
    {
        bool result = true;

        switch (eventtype)
        {
            case GameEventType.GAME_REFRESH_BODY_EQUIP_INFO_EVENT:
                RefreshBodyEquips(data as UnWearEquipMsg);
                break;

            case GameEventType.GAME_ROLE_HIDE_ROLE_POINT:
                addImage.gameObject.SetActive(false);
                break;

            case GameEventType.GAME_PLAYER_REVIEW_ATTRI_INFO_EVENT:
                ShowPlayerReviewAttriView(data as PlayerStateMsg);
                break;

            case GameEventType.GAME_PLAYER_ATTRI_POINT_INFO_EVENT:
                ShowPointView(data as AttriPointMsg);
                // The badge is re-read from PlayerPrefs after the point view opens, so it reflects
                // the stored flag at that moment.
                FlushAddImageRoleAttriView();
                result = false;
                break;

            case GameEventType.GAME_PLAYER_SHOW_LEARN_SKILL_VIEW_EVENT:
                CrateLearnSkillView(data as SkillShowLearnMsg);
                break;

            case GameEventType.GAME_REFRESH_SKILL_LIST_VIEW_EVENT:
                RefreshSkillList(data as LearnSkillMsg);
                break;

            case GameEventType.NOTIFY_REFRESH_MONEY_INFO_EVENT:
                NotifyMoneyChangeMsg tmpMoneyMsg = data as NotifyMoneyChangeMsg;
                diamondText.text = tmpMoneyMsg.diamondNumber;
                goldText.text = tmpMoneyMsg.goldNumber;
                break;

            case GameEventType.GAME_CLOSE_ROLEATTRIVIEW_EVENT:
                // Pools the panel directly, without the child cleanup and sound that Close
                // performs.
                UIManager.Instance.Enqueue(PrefabPath, gameObject);
                break;

            case GameEventType.GAME_SHOW_PRESTAGE_INTRO_INFO_VIEW_EVENT:
                ShowPrestageIntroView(data as PrestageIntroMsg);
                break;

            case GameEventType.GAME_SHOW_ATT_POINT:
                FlushAddImageRoleAttriView();
                break;

            default:
                result = false;
                break;
        }
        return result;
    }

    private void FlushAddImageRoleAttriView() 
    {
        // The key is "hasAttPoint " plus the account, so each account keeps its own flag; a
        // missing key or 0 hides the badge, any other int shows it.
        if (PlayerPrefs.HasKey("hasAttPoint " + UserData.Instance.Account) && PlayerPrefs.GetInt("hasAttPoint " + UserData.Instance.Account)!= 0)
        {
            addImage.gameObject.SetActive(true);
        }
        else
        {
            addImage.gameObject.SetActive(false);
        }
    }

    protected override void OnEnable()
    {
        // Cleared before base.OnEnable so a panel reused from the pool starts with no tab
        // recorded.
        markType = OperateType.NONE;
        base.OnEnable();

        if (PlayerPrefs.HasKey("hasAttPoint " + UserData.Instance.Account) && PlayerPrefs.GetInt("hasAttPoint " + UserData.Instance.Account)!= 0)
        {
            addImage.gameObject.SetActive(true);
            // Raised only when the flag is set; this class's own GAME_SHOW_ATT_POINT case
            // re-applies the same badge check.
            EventCenter.HandleGameEvent(GameEventType.GAME_SHOW_ATT_POINT, null);
        }
        else
        {
            addImage.gameObject.SetActive(false);
        }
    }

    void Awake()
    {
        // Listeners are added once in Awake, so reuse through OnEnable does not stack duplicate
        // handlers.
        closeButton.onClick.AddListener(Close);
        attackAttButton.onClick.AddListener(() => { AttackAttri(); });
        skillAttButton.onClick.AddListener(() => { SkillAttri(); });
        equipAttButton.onClick.AddListener(() => { EquipAttri(); });
        otherButton.onClick.AddListener(() => { ShowPrestageIntroAction(); });
    }

    void Start()
    {
        // Labels are localized once in Start, not on each enable.
        roleEquip.text = Localization.Instance["Role"];
        roleAttri.text = Localization.Instance["Attri"];
        learnSkill.text = Localization.Instance["lifeSkill"];
        setQuick.text = Localization.Instance["Quick"];
        otherTitle.text = Localization.Instance["prestageIntroTitle"];
    }

    void Close()
    {
        SoundManager.Instance.playTouchButtonSound();
        // Children go first so pooled or destroyed child views are not left attached to the pooled
        // panel.
        HiddenOtherChildView();
        if (markType == OperateType.QUICK_SET_VIEW_TYPE)
        {
            ProxyManager.Instance.RetrieveProxy<SceneInfoProxy>().RefreshOperates();
        }
        UIManager.Instance.Enqueue(PrefabPath, gameObject);
    }

    private void Add()
    {
        SoundManager.Instance.playTouchButtonSound();
        ProxyManager.Instance.RetrieveProxy<PlayerStateAttriProxy>().RequestAttriPointInfo();
    }

    /// <summary>
    /// Each tab handler only sends a request; the visible change happens when the matching event
    /// returns through HandleEvent.
    /// </summary>
    private void AttackAttri()
    {
        SoundManager.Instance.playTouchButtonSound();
        ProxyManager.Instance.RetrieveProxy<PlayerStateAttriProxy>().RequestPlayerReviewAttri(UserData.Instance.UserUniqueID);
    }

    private void SkillAttri()
    {
        SoundManager.Instance.playTouchButtonSound();
        ProxyManager.Instance.RetrieveProxy<PlayerStateAttriProxy>().RequestShowLearnSkillInfo();
    }

    private void EquipAttri()
    {
        SoundManager.Instance.playTouchButtonSound();
        ProxyManager.Instance.RetrieveProxy<EquipPackageProxy>().RequestEquipedEquipInfo(UserData.Instance.UserUniqueID);
    }

    private void QuickKeyAction()
    {
        SoundManager.Instance.playTouchButtonSound();
        ProxyManager.Instance.RetrieveProxy<EquipPackageProxy>().RequestQuickKeyInfo();
    }

    private void ShowPrestageIntroAction()
    {
        SoundManager.Instance.playTouchButtonSound();
        ProxyManager.Instance.RetrieveProxy<CommunicationProxy>().RequestLookPrestageIntro();
    }
    //-----------------------------------------------------
    private void ShowChooseButton(OperateType type, Button Btn, Image Img)
    {
        if (type == OperateType.ATTACK_VIEW_TYPE)
        {
            markType = type;
        }
        otherButton.enabled = equipAttButton.enabled = skillAttButton.enabled = attackAttButton.enabled = true;
        otherImg.enabled = equipAttImg.enabled = skillAttImg.enabled = attackAttImg.enabled = false;
        otherButton.transform.localScale = equipAttButton.transform.localScale = skillAttButton.transform.localScale = attackAttButton.transform.localScale = Vector3.one;

        Btn.enabled = false;
        Img.enabled = true;
        Btn.transform.localScale = Vector3.one * 1.1f;
    }

    /// <summary>
    /// Only non-null, active children are touched; equip, state and prestage views go back to their
    /// pools, while the render camera and learn-skill view are destroyed, and each reference is
    /// nulled so the next request reloads.
    /// </summary>
    private void HiddenOtherChildView()
    {
        if (myEquipView != null && myEquipView.gameObject.activeSelf)
        {
            UIManager.Instance.Enqueue(RoleEquipView.PrefabPath, myEquipView.gameObject);
            myEquipView = null;
        }
        if (stateView != null && stateView.gameObject.activeSelf)
        {
            UIManager.Instance.Enqueue("Prefabs/CityView/PlayerStateView", stateView.gameObject);
            stateView = null;
        }
        if (heroCamer != null && heroCamer.gameObject.activeSelf)
        {
            Destroy(heroCamer.gameObject);
            heroCamer = null;
        }
        if (learnSkillView != null && learnSkillView.gameObject.activeSelf)
        {
            Destroy(learnSkillView.gameObject);
            learnSkillView = null;
        }

        if (prestageView != null && prestageView.gameObject.activeSelf)
        {
            // Before pooling, all kind items are grayed and the first is highlighted, so a reused
            // prestage view starts on its first kind; this assumes at least one item exists.
            var tmpItems = prestageView.GetComponentsInChildren<PrestageKindItem>();
            for (int i = 0; i < tmpItems.Length; ++i)
            {
                tmpItems[i].SetGrayState();
            }
            tmpItems[0].SetHight();
            UIManager.Instance.Enqueue("Prefabs/Communication/PrestageIntroView", prestageView.gameObject);
            prestageView = null;
        }
    }

    /// <summary>
    /// Render camera for the hero model, loaded alongside the equip view and destroyed rather than
    /// pooled.
    /// </summary>
    HeroRenderCamera heroCamer;

    public void InitEquipView(PlayerAttriMsg msg)
    {
        // Currency texts come from the equip message here, as well as from money notifications.
        diamondText.text = msg.zuanshishu;
        goldText.text = msg.huangjinshu;
        ShowChooseButton(OperateType.EQUIP_VIEW_TYPE, equipAttButton, equipAttImg);

        if (myEquipView == null || !myEquipView.gameObject.activeSelf)
        {
            UIManager.Instance.LoadUI(RoleEquipView.PrefabPath, ui =>
            {
                // Runs before myEquipView is reassigned, so it clears the previous tab's child,
                // not the view just loaded.
                HiddenOtherChildView();
                myEquipView = ui.GetComponent<RoleEquipView>();
                UIManager.Instance.ResetUILocalPosition(ui, midTran);
                myEquipView.Init(msg);
            });
        }
        else 
        {
            myEquipView.Init(msg);
        }

        // The camera is loaded through ModelManager independently of the equip view, so either may
        // finish first.
        if (heroCamer == null || !heroCamer.gameObject.activeSelf)
        {
            ModelManager.Instance.AsynLoadModel("Prefabs/Package/HeroRenderCamera", model =>
            {
                heroCamer = model.GetComponent<HeroRenderCamera>();
                heroCamer.InitCityPlayer();
            });
        }
    }

    private void RefreshBodyEquips(UnWearEquipMsg msg)
    {
        diamondText.text = msg.zuanshishu;
        goldText.text = msg.huangjinshu;
        // Needs myEquipView set; this overload of RoleEquipView.Init only updates the
        // worn-equipment panel.
        myEquipView.Init(msg);
    }

    PlayerStateView stateView;

    private void ShowPlayerReviewAttriView(PlayerStateMsg msg)
    {
        ShowChooseButton(OperateType.ATTACK_VIEW_TYPE, attackAttButton, attackAttImg);
        // Same load-or-reuse pattern as the equip tab, keyed on stateView being present and
        // active.
        if (stateView == null || !stateView.gameObject.activeSelf)
        {
            UIManager.Instance.LoadUI("Prefabs/CityView/PlayerStateView", ui =>
            {
                HiddenOtherChildView();
                UIManager.Instance.ResetUILocalPosition(ui, midTran);
                stateView = ui.GetComponent<PlayerStateView>();
                stateView.Init(msg);
            });
        }
        else 
        {
            stateView.Init(msg);
        }
    }

    /// <summary>
    /// Placed relative to the panel itself rather than midTran, and HiddenOtherChildView never
    /// touches it, so it stays open across tab changes.
    /// </summary>
    ArrangePointView pointView;

    private void ShowPointView(AttriPointMsg msg)
    {
        if (pointView == null || !pointView.gameObject.activeSelf)
        {
            UIManager.Instance.LoadUI("Prefabs/CityView/ArrangePointView", ui =>
            {
                UIManager.Instance.ResetUILocalPosition(ui, transform);
                pointView = ui.GetComponent<ArrangePointView>();
                pointView.Init(msg);
            });
        }
        else 
        {
            pointView.Init(msg);
        }
    }

    ShowLearnSkillView learnSkillView;

    private void CrateLearnSkillView(SkillShowLearnMsg msg)
    {
        ShowChooseButton(OperateType.SKILL_VIEW_TYPE, skillAttButton, skillAttImg);
        if (learnSkillView == null || !learnSkillView.gameObject.activeSelf)
        {
            UIManager.Instance.LoadUI("Prefabs/Package/ShowLearnSkillView", ui => 
            {
                HiddenOtherChildView();
                UIManager.Instance.ResetUILocalPosition(ui, midTran);
                learnSkillView = ui.GetComponent<ShowLearnSkillView>();
                learnSkillView.Init(msg);
            });
        }
        else 
        {
            learnSkillView.Init(msg);
        }
    }

    private void RefreshSkillList(LearnSkillMsg msg)
    {
        // Needs learnSkillView already open from the skill tab.
        learnSkillView.RefreshSkillList(msg);
    }

    PrestageIntroView prestageView;

    private void ShowPrestageIntroView(PrestageIntroMsg msg)
    {
        // The prestage tab uses QUICK_SET_VIEW_TYPE with otherButton and otherImg.
        ShowChooseButton(OperateType.QUICK_SET_VIEW_TYPE, otherButton, otherImg);
        if (prestageView == null || !prestageView.gameObject.activeSelf)
        {
            UIManager.Instance.LoadUI("Prefabs/Communication/PrestageIntroView", ui => 
            {
                HiddenOtherChildView();
                UIManager.Instance.ResetUILocalPosition(ui, midTran);
                prestageView = ui.GetComponent<PrestageIntroView>();
                prestageView.Init(msg);
            });
        }
        else 
        {
            prestageView.Init(msg);
        }
    }
}

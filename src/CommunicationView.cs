/*
 * Hosts a tabbed panel (tasks, shop, life skills, user settings) and loads each tab's content into
 * a child view placed under midTran. A tab click plays a sound and asks CommunicationProxy for
 * data. The reply comes back as a game event through HandleEvent, which opens or refreshes the
 * matching child view and updates the gold and diamond labels. The four child-view fields share
 * one rule: whenever a new child view finishes loading, HiddenOtherChildView first returns every
 * active child to UIManager and clears its field, so at most one child is held at a time. Close
 * runs the same cleanup before returning the panel itself.
 */
using UnityEngine;
using UnityEngine.UI;


public class CommunicationView : MVCBehavior
{
    public const string PrefabPath = @"Prefabs/Communication/CommunicationView";
    public Button closeButton;
    public Transform midTran;
    public Button taskButton;
    public Button shopCityButton;
    public Button lifeSkillButton;
    public Button userSetButton;
    public Image taskImage;
    public Image shopCityImage;
    public Image lifeSkillImage;
    public Image usersetImage;
    public Text taskTitle;
    public Text lifeSkillTitle;
    public Text shopCityTitle;
    public Text UserSetTitle;
    public Text goldText;
    public Text diamondText;


    /// <summary>
    /// Holds the last selected tab, but ShowChooseButton writes it only for TASK_VIEW_TYPE, so
    /// selecting any other tab leaves the earlier value in place.
    /// </summary>
    private SelectType markType;

    enum SelectType
    {
        NONE,
        TASK_VIEW_TYPE,
        PRESTAGE_VIEW_TYPE,
        SKILLINTRO_VIEW_TYPE,
        RMBSHOP_VIEW_TYPE,
        USER_SET_VIEW_TYPE,   
    }

    CommunicationProxy communProxy;
    /// <summary>
    /// Fetches the proxy from ProxyManager on first use and caches it. Later reads return the
    /// cached instance without a lookup.
    /// </summary>
    CommunicationProxy mCommuProxy { get { if (communProxy == null) { communProxy = ProxyManager.Instance.RetrieveProxy<CommunicationProxy>(); } return communProxy; } }


    /// <summary>
    /// References to the currently shown child views. Each field is either null or the one view
    /// loaded most recently, and HiddenOtherChildView sets it back to null when it returns that
    /// view to UIManager.
    /// </summary>
    public TaskListView tasklistview;
    RmbShopCityView rmbShopView = null;
    PrestageIntroView prestageView = null;
    LifeSkillIntroView introSkillView = null;
    UserSetView userSetView = null;

    /// <summary>
    /// Routes each known event to its handler and returns true. Any event not listed falls to the
    /// default case and returns false. Payloads are cast with "as", so a payload of the wrong type
    /// reaches the handler as null.
    /// </summary>
    public override bool HandleEvent(GameEventType eventtype, object data)
    {
        bool flag = true;
        switch (eventtype)
        {
            case GameEventType.GAME_SHOW_RMB_SHOP_CITY_VIEW_EVENT:
                ShowRmbShopCityView(data as ShopCityMsg);
                break;
            case GameEventType.GAME_SHOW_REFRESH_TASK_LIST_EVENT:
                RefreshTaskList(data as TaskDropMsg);
                break;
            case GameEventType.GAME_SHOW_PRESTAGE_INTRO_INFO_VIEW_EVENT:
                ShowPrestageIntroView(data as PrestageIntroMsg);
                break;
            case GameEventType.GAME_SHOW_INTRO_LIFE_SKILL_VIEW_EVENT:
                ShowLifeSkillIntroView(data as LifeSkillGatherMadeMsg);
                break;
            case GameEventType.GAME_REFRESH_INTRO_SKILL_DETAIL_VIEW_EVENT:
                RefreshLifeSkillInfo(data as IntroSkillDetailMsg);
                break;

            case GameEventType.GAME_SHOW_USER_SET_VIEW_EVENT:
                ShowUserSetView(data as UserSetMsg);
                break;
            case GameEventType.GAME_REFRESH_USER_VIEW_EVENT:
                // Here data is typed object, so this call binds to the ShowUserSetView(object)
                // overload. The call above, with "as UserSetMsg", binds to the typed overload.
                ShowUserSetView(data);
                break;
            case GameEventType.NOTIFY_REFRESH_MONEY_INFO_EVENT:
                HandleRefresh(data as NotifyMoneyChangeMsg);
                break;
               
            default: 
                flag = false;
                break;
        }
        return flag;
    }
    /// <summary>
    /// A null message is ignored, so the labels keep their old values. ShowGold does the same job
    /// for a TaskListMsg.
    /// </summary>
    void HandleRefresh(NotifyMoneyChangeMsg msg)
    {
        if (msg != null) {
            goldText.text = msg.goldNumber;
            diamondText.text = msg.diamondNumber;
        }
    }

    void Awake()
    {
        // Each tab button only sends a request. The matching view appears later, when the proxy's
        // reply arrives as an event in HandleEvent.
        closeButton.onClick.AddListener(Close);
        taskButton.onClick.AddListener(TaskListAction);
        shopCityButton.onClick.AddListener(ShopCityAction);
        lifeSkillButton.onClick.AddListener(ShowLifeSkillIntro);
        userSetButton.onClick.AddListener(ShowUserSetAction);
    }

    void Start()
    {
        // Fills the tab captions from Localization, using fixed keys.
        this.taskTitle.text = Localization.Instance["taskListTitle"];
        this.lifeSkillTitle.text = Localization.Instance["lifeSkillTitle"];
        this.shopCityTitle.text = Localization.Instance["rmbShopTitle"];
        this.UserSetTitle.text = Localization.Instance["userSetTitle"];
    }

    /// <summary>
    /// Public entry for setting the currency labels from a task-list message. Like HandleRefresh,
    /// it skips a null message.
    /// </summary>
    public void ShowGold(TaskListMsg msg)
    {
        if (msg != null) {
            goldText.text = msg.goldNum;
            diamondText.text = msg.diamondNum;
        }
    }
    /// <summary>
    /// Child views are returned first so none stays pooled under a closed parent. Only then is this
    /// panel handed to UIManager.Enqueue under its own PrefabPath.
    /// </summary>
    private void Close()
    {
        SoundManager.Instance.playTouchButtonSound();
        HiddenOtherChildView();
        UIManager.Instance.Enqueue(PrefabPath, gameObject);
    }
    private void TaskListAction()
    {
        SoundManager.Instance.playTouchButtonSound();
        mCommuProxy.RequestTaskList();
    }
    private void ShopCityAction()
    {
        SoundManager.Instance.playTouchButtonSound();
        mCommuProxy.RequestRmbShopCity();
    }
    private void ShowPrestageIntroAction()
    {
        SoundManager.Instance.playTouchButtonSound();
        mCommuProxy.RequestLookPrestageIntro();
    }
    private void ShowLifeSkillIntro()
    {
        SoundManager.Instance.playTouchButtonSound();
        mCommuProxy.RequestMakeSkillInfo();
         
    }
    private void ShowUserSetAction()
    {
        SoundManager.Instance.playTouchButtonSound();
        mCommuProxy.RequestUserSetView();
    }
    /// <summary>
    /// Only views that are non-null and active are returned to UIManager, each under its own prefab
    /// path. Each returned view's field is then set to null. For the task list, the detail panel,
    /// when present, is returned before the list.
    /// </summary>
    void HiddenOtherChildView()
    {
        if (tasklistview != null && tasklistview.gameObject.activeSelf) {
            if (tasklistview.detail != null) {
                UIManager.Instance.Enqueue("Prefabs/Task/TaskDetailView", tasklistview.detail.gameObject);
            }
            UIManager.Instance.Enqueue("Prefabs/Task/TaskListView", tasklistview.gameObject);
            tasklistview = null;
        }
        if (rmbShopView != null && rmbShopView.gameObject.activeSelf) {
            UIManager.Instance.Enqueue("Prefabs/Communication/RmbShopCityView", rmbShopView.gameObject);
            rmbShopView = null;
        }
        if (prestageView != null && prestageView.gameObject.activeSelf) {
            // Before returning the prestage view, every PrestageKindItem is greyed and then the
            // first is highlighted, so the view starts with the first kind selected the next time
            // it is reused.
            PrestageKindItem[] items = prestageView.GetComponentsInChildren<PrestageKindItem>();
            for (int n = 0; n < items.Length; n++)
            {
                items[n].SetGrayState();
            }
            items[0].SetHight();
            UIManager.Instance.Enqueue("Prefabs/Communication/PrestageIntroView", prestageView.gameObject);
            prestageView = null;
        }
        if (introSkillView != null && introSkillView.gameObject.activeSelf)
        {
            UIManager.Instance.Enqueue("Prefabs/Communication/LifeSkillIntroView", introSkillView.gameObject);
            introSkillView = null;      
        }
        if (userSetView != null && userSetView.gameObject.activeSelf) {
            UIManager.Instance.Enqueue("Prefabs/Communication/UserSetView", userSetView.gameObject);
            userSetView = null;
        }
    }
    /// <summary>
    /// Selects the task tab, then either loads a new TaskListView or re-initialises the one already
    /// active. This method is public and is not reached through HandleEvent.
    /// </summary>
    public void ShowTaskListView(TaskListMsg msg)
    {
        ShowChooseButton(SelectType.TASK_VIEW_TYPE);
        if (tasklistview == null || !tasklistview.gameObject.activeSelf) {
            // Inside the load callback, HiddenOtherChildView runs before tasklistview is assigned,
            // so it clears the other children without touching the view just loaded.
            UIManager.Instance.LoadUI("Prefabs/Task/TaskListView", delegate(GameObject ui) {
                HiddenOtherChildView();
                UIManager.Instance.ResetUILocalPosition(ui, midTran);
                tasklistview = ui.GetComponent<TaskListView>();
                // On a fresh load, a null msg leaves the new list un-initialised.
                if (msg != null) {
                    tasklistview.Init(msg);
                }
            });
        } else {
            tasklistview.Init(msg);
        }
    }
    /// <summary>
    /// Drops are applied only to an active task list. With no list showing, the message is
    /// discarded.
    /// </summary>
    void RefreshTaskList(TaskDropMsg dropMsg)
    {
        if (tasklistview != null && tasklistview.gameObject.activeSelf) {
            tasklistview.RefreshTaskList(dropMsg);
        }
    }
    /// <summary>
    /// Follows the same load-or-reuse pattern as ShowTaskListView, but passes data to Init on both
    /// paths without checking it.
    /// </summary>
    public void ShowRmbShopCityView(ShopCityMsg data)
    {
        ShowChooseButton(SelectType.RMBSHOP_VIEW_TYPE);
        if (rmbShopView == null || !rmbShopView.gameObject.activeSelf) {
            UIManager.Instance.LoadUI("Prefabs/Communication/RmbShopCityView", delegate(GameObject ui) {
                HiddenOtherChildView();
                UIManager.Instance.ResetUILocalPosition(ui, midTran);
                rmbShopView = ui.GetComponent<RmbShopCityView>();
                rmbShopView.Init(data);
            });
        } else {
            rmbShopView.Init(data);
        }
    }
    void ShowPrestageIntroView(PrestageIntroMsg msg)
    {
        ShowChooseButton(SelectType.PRESTAGE_VIEW_TYPE);
        if (prestageView == null || !prestageView.gameObject.activeSelf) {
            UIManager.Instance.LoadUI("Prefabs/Communication/PrestageIntroView", delegate(GameObject ui) {
                HiddenOtherChildView();
                UIManager.Instance.ResetUILocalPosition(ui, midTran);
                prestageView = ui.GetComponent<PrestageIntroView>();
                prestageView.Init(msg);
            });
        } else {
            prestageView.Init(msg);
        }
    }
    /// <summary>
    /// Life-skill content is set through InitSkillInfos. A later detail message arrives separately,
    /// through RefreshLifeSkillInfo.
    /// </summary>
    void ShowLifeSkillIntroView(LifeSkillGatherMadeMsg msg)
    {
        ShowChooseButton(SelectType.SKILLINTRO_VIEW_TYPE);
        if (introSkillView == null || !introSkillView.gameObject.activeSelf) {
            UIManager.Instance.LoadUI("Prefabs/Communication/LifeSkillIntroView", delegate(GameObject ui) {
                HiddenOtherChildView();
                UIManager.Instance.ResetUILocalPosition(ui, midTran);
                introSkillView = ui.GetComponent<LifeSkillIntroView>();
                introSkillView.InitSkillInfos(msg);
                });
        } else {
            introSkillView.InitSkillInfos(msg);
        }
    }
   
    /// <summary>
    /// Detail info is applied only while the life-skill view is active, otherwise the message is
    /// dropped.
    /// </summary>
    private void RefreshLifeSkillInfo(IntroSkillDetailMsg msg)
    {
        if (introSkillView != null && introSkillView.gameObject.activeSelf) {
            introSkillView.InitSkillDetailInfo(msg);
        }
    }

    private void ShowUserSetView(UserSetMsg msg)
    {
        ShowChooseButton(SelectType.USER_SET_VIEW_TYPE);
        if (userSetView == null || !userSetView.gameObject.activeSelf) {
            UIManager.Instance.LoadUI("Prefabs/Communication/UserSetView", delegate(GameObject ui) {
                HiddenOtherChildView();
                UIManager.Instance.ResetUILocalPosition(ui, midTran);
                userSetView = ui.GetComponent<UserSetView>();
                userSetView.Init(msg);
            });
        } else
        {
            userSetView.Init(msg);
        }
    }
    /// <summary>
    /// The refresh path for the user settings view. Unlike the typed overload, it leaves tab
    /// highlighting unchanged and passes the raw payload to HandleRefresh rather than Init.
    /// </summary>
    private void ShowUserSetView(object msg) {
        if (userSetView == null || !userSetView.gameObject.activeSelf) {
            UIManager.Instance.LoadUI("Prefabs/Communication/UserSetView", delegate(GameObject ui) {
                HiddenOtherChildView();
                UIManager.Instance.ResetUILocalPosition(ui, midTran);
                userSetView = ui.GetComponent<UserSetView>();
                userSetView.HandleRefresh(msg);
            });
        } else {
            userSetView.HandleRefresh(msg);
        }
    }

    /// <summary>
    /// Marks one tab as selected. The selected tab's button is disabled so it cannot be clicked
    /// again, its highlight image is shown and it is scaled to 1.1. The other three tabs are reset
    /// to normal.
    /// </summary>
    void ShowChooseButton(SelectType type)
    {
        if(type == SelectType.TASK_VIEW_TYPE)
        {
            markType = type;
        }
        // Every tab is reset first, so that only the tab chosen below stays highlighted, whichever
        // tab was highlighted before.
        taskButton.enabled = true;
        taskImage.enabled = false;
        taskButton.transform.localScale = Vector3.one;
        lifeSkillButton.enabled = true;
        lifeSkillImage.enabled = false;
        lifeSkillButton.transform.localScale = Vector3.one;
        shopCityButton.enabled = true;
        shopCityImage.enabled = false;
        shopCityButton.transform.localScale = Vector3.one;
        userSetButton.enabled = true;
        usersetImage.enabled = false;
        userSetButton.transform.localScale = Vector3.one;
        switch (type)
        {
            case SelectType.TASK_VIEW_TYPE:
                taskButton.enabled = false;
                taskImage.enabled = true;
                taskButton.transform.localScale = new Vector3(1.1f,1.1f,1.1f);
                break;
            // The prestage type has no tab of its own, so all four tabs are left in their normal
            // state.
            case SelectType.PRESTAGE_VIEW_TYPE:
                break;
            case SelectType.SKILLINTRO_VIEW_TYPE:
                lifeSkillButton.enabled = false;
                lifeSkillImage.enabled = true;
                lifeSkillButton.transform.localScale = new Vector3(1.1f, 1.1f, 1.1f);
                break;
            case SelectType.RMBSHOP_VIEW_TYPE:
                shopCityButton.enabled = false;
                shopCityImage.enabled = true;
                shopCityButton.transform.localScale = new Vector3(1.1f, 1.1f, 1.1f);
                break;
            case SelectType.USER_SET_VIEW_TYPE:
                userSetButton.enabled = false;
                usersetImage.enabled = true;
                userSetButton.transform.localScale = new Vector3(1.1f, 1.1f, 1.1f);
                break;
            default: break;
        }
    }


}

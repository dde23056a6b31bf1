/*
 * Start screen of the login flow. Awake plays music and requests a server state page. A successful
 * reply is parsed again as a TipMsg, and when its version differs from DataManager's current
 * version a version notice event is raised before the tips event. HandleEvent turns those events
 * into the SystemTips and ServerTips popups, and turns server-list and ping events into
 * ExitUserView refreshes. The start button opens the account chooser when no token is saved;
 * otherwise it requests the server list, whose finish event opens ExitUserView.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public class LoginOptionView : MVCBehavior
{
    public Text StartGameText;
    public Text AccountLoginText;
    private string currentVersion;

    public static bool gochangeRole = false;

    public Button StartGameBtn;
    public Button AccountLoginBtn;
    private ExitUserView ExitUserView;
    private bool isNew;
    private ChooseAccountView ChooseAccountView;
    private ServerTips serTips;
    private VersionTips versiontips;

    public override bool HandleEvent(GameEventType eventtype, object data)
    {
        bool ret = false;

        switch (eventtype)
        {
            case GameEventType.GAME_REQUEST_SERVERTIP_FINISH_EVENT:
                ret = true;
                ShowTips(data as TipMsg);
                break;
            case GameEventType.GAME_REQUEST_SERVERTIP_EVENT:
                ret = true;
                ShowVersionRefresh(data as TipMsg);
                break;
            case GameEventType.GAME_REQUEST_SERVERLIST_FINISH_EVENT:
                ret = true;
                ShowExitUserView();
                break;
            case GameEventType.GAME_ORDER_BY_PING_EVENT:
                ret = true;
                ShowOrderByPing();
                break;
            default:
                break;
        }
        return ret;
    }

    void ShowExitUserView()
    {
        // A held view that has been deactivated counts as gone, so a new one is loaded; otherwise
        // the current one is refreshed.
        if (this.ExitUserView == null || !this.ExitUserView.gameObject.activeSelf)
        {
            UIManager.Instance.LoadUI("Prefabs/LoginViews/ExitUserView", (GameObject ob) =>
            {
                UIManager.Instance.ResetUILocalPosition(ob, this.transform);
                this.ExitUserView = ob.GetComponent<ExitUserView>();
                this.ExitUserView.ShowExitUsers();
            });
        }
        else
        {
            this.ExitUserView.ShowExitUsers();
        }
    }

    void ShowOrderByPing()
    {
        // Pings that finish before the role list has loaded leave the ordering to ShowExitUserView.
        if (ExitUserView != null && ExitUserView.gameObject.activeSelf)
        {
            this.ExitUserView.ShowOrderByPing();
        }
    }

    protected override void OnEnable()
    {
        // Clears WalkerProxy's logged-in flag each time this view is enabled, before the base
        // class's own OnEnable runs.
        ProxyManager.Instance.RetrieveProxy<WalkerProxy>().mIsLogined = false;
        base.OnEnable();
    }

    void Awake()
    {
        SoundManager.Instance.PlayGroundMusic("Init");
        NetManager.Instance.HttpWAPGetRequest("http://game.example:8080/html/unity7/tips.jsp", QueryServerStateCallBack);
    }

    void Start()
    {
        StartGameBtn.onClick.AddListener(StartGameAction);
        AccountLoginBtn.onClick.AddListener(AccountLoginAction);
        StartGameText.text = Localization.Instance["gameStart"];
        AccountLoginText.text = Localization.Instance["accountlogin"];
        currentVersion = DataManager.Instance.currentVersion;
    }

    void StartGameBtnInvoke()
    {
        StartGameBtn.interactable = true;
    }
    void StartGameAction()
    {
        SoundManager.Instance.playTouchButtonSound();
        StartGameBtn.interactable = false;
        // The button is disabled and turned back on two seconds later through Invoke, which finds
        // the method by its name, so renaming StartGameBtnInvoke breaks the re-enable.
        Invoke("StartGameBtnInvoke", 2);
        // PlayerPrefs.GetString returns an empty string for a missing key, so a missing token
        // takes the account chooser branch.
        if (PlayerPrefs.GetString("tokenValue") == null || PlayerPrefs.GetString("tokenValue") == string.Empty)
        {
            if (this.ChooseAccountView == null || !this.ChooseAccountView.gameObject.activeSelf)
            {
                UIManager.Instance.LoadUI("Prefabs/LoginViews/ChooseAccountView", (GameObject ob) =>
                {
                    UIManager.Instance.ResetUILocalPosition(ob, this.transform);
                    this.ChooseAccountView = ob.GetComponent<ChooseAccountView>();
                });
            }
        }
        else
        {
            // With a token saved the server list is requested, and
            // GAME_REQUEST_SERVERLIST_FINISH_EVENT, when handled, opens ExitUserView.
            AccountManager.Instance.RequestServerList();

        }
    }

    void AccountLoginBtnInvoke()
    {
        AccountLoginBtn.interactable = true;
    }
    void AccountLoginAction()
    {
        SoundManager.Instance.playTouchButtonSound();
        AccountLoginBtn.interactable = false;
        // Uses the same two-second lock as the start button; this path opens the account chooser
        // whether or not a token exists, unless a chooser is already active.
        Invoke("AccountLoginBtnInvoke", 2);
        if (this.ChooseAccountView == null || !this.ChooseAccountView.gameObject.activeSelf)
        {
            UIManager.Instance.LoadUI("Prefabs/LoginViews/ChooseAccountView", (GameObject ob) =>
            {
                UIManager.Instance.ResetUILocalPosition(ob, this.transform);
                this.ChooseAccountView = ob.GetComponent<ChooseAccountView>();
            });
        }
    }

    void ShowTips(TipMsg msg)
    {
        if (serTips == null || !serTips.gameObject.activeSelf)
        {
            // Moving this view to the first sibling draws it behind its siblings, and the popup is
            // placed under the same parent.
            this.transform.SetAsFirstSibling();
            UIManager.Instance.LoadUI("Prefabs/Common/ServerTips", (ob) =>
            {
                UIManager.Instance.ResetUILocalPosition(ob, this.transform.parent);
                serTips = ob.GetComponent<ServerTips>();
                serTips.Init(msg);
            });
        }
        else
        {
            this.transform.SetAsFirstSibling();
            serTips.Init(msg);
        }
    }

    void ShowVersionRefresh(TipMsg msg)
    {
        if (versiontips == null || !versiontips.gameObject.activeSelf)
        {
            this.transform.SetAsFirstSibling();
            UIManager.Instance.LoadUI("Prefabs/Common/SystemTips", (ob) =>
            {
                UIManager.Instance.ResetUILocalPosition(ob, this.transform.parent);
                versiontips = ob.GetComponent<VersionTips>();
                versiontips.Init(msg);
            });
        }
        else
        {
            this.transform.SetAsFirstSibling();
            versiontips.Init(msg);
        }
    }


    private void QueryServerVersionCallBack(string content)
    {
        TipMsg msg = new TipMsg(content);
        if (msg.Succeed)
        {
            ViewUtil.HiddenHttpWaitingView();
            // A null version counts as current. A mismatch, for example a server 1.2 against a
            // local 1.1, raises the version notice first, and the tips event follows in both
            // cases; isNew records which case occurred.
            if (msg.version != null && msg.version != currentVersion)
            {
                isNew = false;
                EventCenter.HandleGameEvent(GameEventType.GAME_REQUEST_SERVERTIP_EVENT, msg);
            }
            else
            {
                isNew = true;
            }
            EventCenter.HandleGameEvent(GameEventType.GAME_REQUEST_SERVERTIP_FINISH_EVENT, msg);
        }
    }

    private void QueryServerStateCallBack(string content)
    {
        // The same content is parsed twice: first as an AccountServerState to check overall
        // success, then as a TipMsg for the version and tips.
        AccountServerState msg = new AccountServerState(content);
        if (msg.Succeed)
        {
            ViewUtil.HiddenHttpWaitingView();
            QueryServerVersionCallBack(content);
        }
        else
        {
            // On failure the reply's RetDesc is shown in the SystemTips popup.
            ShowVersionRefresh2(msg.RetDesc);
        }
    }

    /// <summary>
    /// Mirrors ShowVersionRefresh but passes the popup a plain message string.
    /// </summary>
    void ShowVersionRefresh2(string content)
    {
        if (versiontips == null || !versiontips.gameObject.activeSelf)
        {
            this.transform.SetAsFirstSibling();
            UIManager.Instance.LoadUI("Prefabs/Common/SystemTips", (ob) =>
            {
                UIManager.Instance.ResetUILocalPosition(ob, this.transform.parent);
                versiontips = ob.GetComponent<VersionTips>();
                versiontips.Init(content);
            });
        }
        else
        {
            this.transform.SetAsFirstSibling();
            versiontips.Init(content);
        }
    }
}

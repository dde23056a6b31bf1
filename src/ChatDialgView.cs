/*
 * Chat window with world, private and system tabs drawn from one ChatProxy's lists. A tab action
 * shows the matching child view, sets the tab button images, records the tab in mCType and
 * refreshes that view from the proxy. HandleEvent receives the refresh events and redraws only
 * when their tab is the current one, so a hidden tab is brought up to date from the proxy when it
 * is next selected. Each time the window is enabled it reopens on the world tab.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChatDialgView : MVCBehavior
{
    public const string PrefabPath = "Prefabs/Communication/ChatDialgView";

    public Button worldButton;
    public Image worldHeighImage;
    public Button privateButton;
    public Button systemButton;
    public Button showEquipBtn;
    public Image privateHeighImage;
    public Image systemHeighImage;
    public Button closeButton;
    public PublicChatView publicChatView;
    public PrivateChatView privateChatView;
    public SystemChatView systemChatView;
    /// <summary>
    /// Cache filled on first use by mCommuProxy; read it through that property rather than
    /// directly.
    /// </summary>
    private ChatProxy commuProxy;


    /// <summary>
    /// Current tab; the Refresh* handlers compare against it to decide whether an incoming event
    /// gets drawn.
    /// </summary>
    private ChatType mCType;

    public RectTransform thisRectTran;

    public Image BKImage;
    private bool isbigtype = false;

    /// <summary>
    /// Canvas width used for the full-screen size; it is 1920 until Start replaces it with the
    /// width of the first Canvas found.
    /// </summary>
    float Canvaswidth = 1920;

    void Start()
    {
        Canvaswidth = GameObject.FindObjectOfType<Canvas>().GetComponent<RectTransform>().sizeDelta.x;
        worldButton.onClick.AddListener(PublicChatAction);
        privateButton.onClick.AddListener(PrivateChatAction);
        systemButton.onClick.AddListener(SystemChatAction);
        closeButton.onClick.AddListener(CloseAction);
        showEquipBtn.onClick.AddListener(OpenEquipAction);
    }

    /// <summary>
    /// Fetches the ChatProxy from ProxyManager once and returns the cached instance afterwards.
    /// </summary>
    private ChatProxy mCommuProxy
    {
        get
        {
            if (commuProxy == null)
            {
                commuProxy = ProxyManager.Instance.RetrieveProxy<ChatProxy>();
            }
            return commuProxy;
        }
    }

    void SystemChatAction()
    {
        SoundManager.Instance.playTouchButtonSound();
        mCType = ChatType.SYSTEM_TYPE;
        privateChatView.gameObject.SetActive(false);
        publicChatView.gameObject.SetActive(false);
        systemChatView.gameObject.SetActive(true);

        systemButton.image.enabled = false;
        systemHeighImage.enabled = true;

        worldButton.image.enabled = false;
        worldHeighImage.enabled = true;

        privateButton.image.enabled = true;
        privateHeighImage.enabled = false;

        systemChatView.Refresh(mCommuProxy.systemPublicChatList);
    }

    void PublicChatAction()
    {
        SoundManager.Instance.playTouchButtonSound();
        mCType = ChatType.PUBLIC_TYPE;
        privateChatView.gameObject.SetActive(false);
        systemChatView.gameObject.SetActive(false);
        publicChatView.gameObject.SetActive(true);

        worldButton.image.enabled = true;
        worldHeighImage.enabled = false;

        privateButton.image.enabled = true;
        privateHeighImage.enabled = false;

        systemButton.image.enabled = true;
        systemHeighImage.enabled = false;

        publicChatView.Refresh(mCommuProxy.wholePublicChatList);
    }

    private void NoticeFriendOnline(object data)
    {
        // The event payload is an account name; any other type becomes null through the as cast.
        string account = data as string;
        privateChatView.NoticeSomeoneOnline(account);

    }

    void ChangeType()//切换类型
    {

        if (isbigtype)
        {
            SmallType();
        }
        else
        {
            BigType();
        }
        isbigtype = !isbigtype;

    }

    void SmallType() //小屏幕
    {
        //背景颜色
        BKImage.color = new Color32(255, 255, 255, 155);
        //大小
        thisRectTran.sizeDelta = new Vector2(680f, 1080f);

        //刷新类型显示
        RefashType();
    }

    void BigType()//全屏幕
    {
        //背景颜色
        BKImage.color = new Color32(255, 255, 255, 255);
        //大小
        thisRectTran.sizeDelta = new Vector2(Canvaswidth, 1080);

        //刷新类型显示
        RefashType();
    }

    void RefashType()//类型转换刷新
    {

        switch (mCType)
        {
            case ChatType.PUBLIC_TYPE:
                PublicChatAction();
                break;
            case ChatType.PRIVATE_TYPE:
                privateChatView.ClearChild();
                PrivateChatAction();
                break;
            case ChatType.SYSTEM_TYPE:
                SystemChatAction();
                break;
        }
    }

    void PrivateChatAction()
    {
        SoundManager.Instance.playTouchButtonSound();
        ProxyManager.Instance.RetrieveProxy<ChatProxy>().isPrivateChatnotFriendList = true;
        mCType = ChatType.PRIVATE_TYPE;
        privateChatView.gameObject.SetActive(true);
        systemChatView.gameObject.SetActive(false);
        publicChatView.gameObject.SetActive(false);

        worldButton.image.enabled = false;
        privateButton.image.enabled = false;

        worldHeighImage.enabled = true;
        privateHeighImage.enabled = true;

        systemButton.image.enabled = true;
        systemHeighImage.enabled = false;
        // An empty cached private list triggers a server request named after redPointType.qqs. The
        // view is still drawn now from the current list, and later data reaches it through refresh
        // events.
        if (mCommuProxy.wholePrivateChatList.Count == 0)
        {
            NetManager.Instance.SendBusinessContent(redPointType.qqs.ToString(), true);
            privateChatView.Refresh(mCommuProxy.wholePrivateChatList);
        }
        else
        {
            privateChatView.Refresh(mCommuProxy.wholePrivateChatList);
        }
    }

    void CloseAction()
    {
        SoundManager.Instance.playTouchButtonSound();
        UIManager.Instance.Enqueue(PrefabPath, this.gameObject);
    }

    void OpenEquipAction()
    {
        NetManager.Instance.SendBusinessContent("tie", true);
        SoundManager.Instance.playTouchButtonSound();
        // Disables the button for 5 seconds so the request cannot be repeated at once; Invoke
        // finds ActiveBtn by name, so renaming that method silently breaks the re-enable.
        showEquipBtn.interactable = false;
        Invoke("ActiveBtn", 5);
    }

    void ActiveBtn()
    {
        showEquipBtn.interactable = true;
    }

    protected override void OnEnable()
    {
        // Resets to the world tab and plays the touch sound each time the window is shown, before
        // the base class enable logic runs.
        PublicChatAction();
        base.OnEnable();
    }

    /// <summary>
    /// Returns true for the four chat and friend-online events handled here and false for every
    /// other event type.
    /// </summary>
    public override bool HandleEvent(GameEventType eventtype, object data)
    {
        bool Handle = true;
        switch (eventtype)
        {
            case GameEventType.GAME_REFRESH_PUBLIC_CHAT_VIEW_EVENT:
                RefreshPublicChat();
                break;
            case GameEventType.GAME_REFRESH_PRIVATE_CHAT_VIEW_EVENT:
                RefreshPrivateChat(data);
                break;
            case GameEventType.GAME_REFRESH_SYSTEM_CHAT_VIEW_EVENT:
                RefreshSystemChat();
                break;
            case GameEventType.GAME_REFRESH_FRIEND_ONLINE_EVENT:
                NoticeFriendOnline(data);
                break;
            default:
                Handle = false;
                break;
        }
        return Handle;
    }

    void RefreshPublicChat()
    {
        // Events that arrive while another tab is open are dropped; switching tabs pulls the full
        // list again.
        if (mCType == ChatType.PUBLIC_TYPE)
        {
            publicChatView.Refresh(mCommuProxy.wholePublicChatList);
        }
    }

    void RefreshPrivateChat(object data)
    {
        PrivateChatInfo msg = data as PrivateChatInfo;
        // The message is null when data is not a PrivateChatInfo; it is passed with the full list
        // only while the private tab is open.
        if (mCType == ChatType.PRIVATE_TYPE)
        {
            privateChatView.Refresh(mCommuProxy.wholePrivateChatList, msg);
        }
    }

    void RefreshSystemChat()
    {
        if (mCType == ChatType.SYSTEM_TYPE)
        {
            systemChatView.Refresh(mCommuProxy.systemPublicChatList);
        }
    }

    /// <summary>
    /// Values stored in mCType; a new chat kind also needs its own action method and a matching
    /// check in the Refresh handlers.
    /// </summary>
    enum ChatType
    {
        PUBLIC_TYPE,
        PRIVATE_TYPE,
        SYSTEM_TYPE,
    }
}

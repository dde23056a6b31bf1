/*
 * Runs the user settings screen, which shows server, role id, gold, diamonds, name, level, hero
 * icon and difficulty. TitleandValue and ButtonandValue group a label with its value text or
 * button so they can be set in the inspector. Awake sets the localized labels, Start wires the
 * buttons, and Init fills the values from the message and UserData. Init also marks the current
 * difficulty in levelSetItems. The difficulty buttons raise GAME_SHOW_TIP_EVENT with 0, 1 or 2.
 * HandleEvent passes that event and the refresh event to HandleRefresh, which changes the screen
 * only for a UserSetLevelMsg.
 */
using UnityEngine;
using UnityEngine.UI;
using LitJson;

[System.Serializable]
public class TitleandValue
{
    public Text Title;
    public Text Value;
}
[System.Serializable]
public class ButtonandValue
{
    public Button btn;
    public Text btntitle;
}
public class UserSetView : MVCBehavior
{
    public const string PrefabPath = "Prefabs/Communication/UserSetView";

    public Text chooseSettext;

    public TitleandValue server;

    public TitleandValue roleid;

    public ButtonandValue swichrole;

    public Text languagetext;

    public TitleandValue cuttentlevel;

    public ButtonandValue putongji;

    public ButtonandValue emengji;

    public ButtonandValue diyuji;

    public Text goldText;

    public Text diamondText;

    public LevelSetItem[] levelSetItems;

    public UserSetMsg uMsg;

    public Image myIcon;

    public Text nameText;

    public Text levelText;

    /// <summary>
    /// The current difficulty, counted from 1; Init uses num - 1 as an index into levelSetItems.
    /// </summary>
    int num;

    /// <summary>
    /// Returning true tells the caller that the event was consumed; all other events return false.
    /// </summary>
    public override bool HandleEvent(GameEventType eventtype, object data)
    {
        bool isConsume = false;
        switch (eventtype)
        {
            case GameEventType.GAME_REFRESH_USER_VIEW_EVENT:
            // The tip event carries an int or null, and HandleRefresh's casts turn those into
            // null, so this screen does not change for them.
            case GameEventType.GAME_SHOW_TIP_EVENT:
                HandleRefresh(data);
                isConsume = true;
                break;
            default:
                break;
        }

        return isConsume;
    }

    public void HandleRefresh(object data)
    {
        // The data is tried as each message type in turn with as, so unknown or null data falls
        // through and does nothing.
        UserSetLevelMsg levelMsg = data as UserSetLevelMsg;
        if (levelMsg != null)
        {
            cuttentlevel.Value.text = levelMsg.currentLevel;
        }

        UserResetMsg resetMsg = data as UserResetMsg;
        if (resetMsg != null)
        {
        }
    }

    void Awake()
    {
        swichrole.btntitle.text = Localization.Instance["changerole"];
        cuttentlevel.Title.text = Localization.Instance["leveldesc"];
        putongji.btntitle.text = Localization.Instance["ordinaryBtn"];
        emengji.btntitle.text = Localization.Instance["nightMareBtn"];
        diyuji.btntitle.text = (Localization.Instance["hellBtn"]);
        server.Title.text = (Localization.Instance["curSer"]);
        roleid.Title.text = (Localization.Instance["playerId"]);
        chooseSettext.text = (Localization.Instance["userSetTitle"]);
        languagetext.text = (Localization.Instance["language"]);

    }

    // Use this for initialization
    void Start()
    {
        swichrole.btn.onClick.AddListener(changeRoleAction);
        putongji.btn.onClick.AddListener(ordinaryAction);
        emengji.btn.onClick.AddListener(nightBtnAction);
        diyuji.btn.onClick.AddListener(hellBtnAction);
    }
    /// <summary>
    /// Sends "sglv n" for every item whose button is disabled, where n counts from 1, so the second
    /// item sends "sglv 2". It then raises the tip event with no payload.
    /// </summary>
    void makeSureAction()
    {
        SoundManager.Instance.playTouchButtonSound();
        for (int i = 0; i < levelSetItems.Length; i++)
        {
            if (!levelSetItems[i].levelSetButton.enabled)
            {
                string level = (i + 1).ToString();
                ProxyManager.Instance.RetrieveProxy<SembleNotifyProxy>().RequestCommond(string.Format("sglv {0}", level));
            }
        }

        EventCenter.HandleGameEvent(GameEventType.GAME_SHOW_TIP_EVENT, null);
    }
    void ordinaryAction()
    {
        SoundManager.Instance.playTouchButtonSound();
        // The payloads 0, 1 and 2 match the ordinary, nightmare and hell buttons.
        EventCenter.HandleGameEvent(GameEventType.GAME_SHOW_TIP_EVENT, 0);
    }
    void hellBtnAction()
    {
        SoundManager.Instance.playTouchButtonSound();
        EventCenter.HandleGameEvent(GameEventType.GAME_SHOW_TIP_EVENT, 2);
    }

    void nightBtnAction()
    {
        SoundManager.Instance.playTouchButtonSound();
        EventCenter.HandleGameEvent(GameEventType.GAME_SHOW_TIP_EVENT, 1);
    }
    /// <summary>
    /// Changes the role action.
    /// </summary>
    void changeRoleAction()
    {
        Debug.LogWarning("changeRoleAction");
        SoundManager.Instance.playTouchButtonSound();
        // The static flag is set before the login scene loads so the login view can see that a
        // role change was asked for.
        LoginOptionView.gochangeRole = true;
        LoadSceneUtil.LoadScene("login");

    }
    /// <summary>
    /// Resets the pass word action.
    /// </summary>
    void ResetPassWordAction()
    {
        SoundManager.Instance.playTouchButtonSound();
        EventCenter.HandleGameEvent(GameEventType.GAME_SHOW_RESET_PASSWORD_VIEW_EVENT, null);
    }

    /// <summary>
    /// Changes the account.
    /// </summary>
    void ChangeAccountAction()
    {
        Debug.LogWarning("ChangeAccountAction");
        SoundManager.Instance.playTouchButtonSound();
        LoadSceneUtil.LoadScene("login");
    }
    /// <summary>
    /// Inits the UI.
    /// </summary>
    /// <param name="msg">Message.</param>
    public void Init(UserSetMsg msg)
    {
        uMsg = msg;
        // The role id shown is the business id string joined directly to the account string.
        roleid.Value.text = UserData.Instance.mSData.BusinessID + UserData.Instance.Account;
        num = uMsg.currentlevelNum;
        goldText.text = msg.goldNumber;
        diamondText.text = msg.diamondNumber;
        cuttentlevel.Value.text = msg.currentLevel;
        nameText.text = UserData.Instance.UserName;
        levelText.text = UserData.Instance.Level.ToString();
        myIcon.enabled = false;
        // The hero icon stays hidden until its texture has loaded.
        ResourceUtil.AsynLoadObject(this, UserData.Instance.playerHeroInfo.HeroIconPath, (UnityEngine.Object texture) =>
       {
           var tempTex = texture as Texture2D;
           Sprite sprite = Sprite.Create(tempTex, new Rect(0.0f, 0.0f, tempTex.width, tempTex.height), new Vector2(0.5f, 0.5f));
           myIcon.sprite = sprite;
           myIcon.enabled = true;
           
           });
    
        server.Value.text = UserData.Instance.mSData.BusinessName;
     
        // Every item is reset first so that only the current difficulty is marked. With num 3,
        // item 2 is highlighted and cannot be clicked. num must be between 1 and the length of
        // levelSetItems.
        for (int i = 0; i < levelSetItems.Length; i++)
        {
            levelSetItems[i].heighImage.gameObject.SetActive(false);
            levelSetItems[i].levelSetButton.interactable = true;
        }

        levelSetItems[num - 1].heighImage.gameObject.SetActive(true);
        levelSetItems[num - 1].levelSetButton.interactable = false;
    }
}

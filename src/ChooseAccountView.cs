/*
 * Shows a login chooser that either opens the account login or registration view, or signs in
 * through a third-party platform using ShareSDK. Each platform button plays a sound, shows a
 * waiting view and asks ShareSDK to authorize. On success, AuthResultHandle requests user info for
 * the same platform. GetUserInfoResultHandle then turns the platform's data into JSON, and
 * ThirdTypeLogin reads the user ID from it and posts that ID to the login server. Awake must run
 * before Start, because Start and every button handler use the ShareSDK component that Awake
 * fetches.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using LitJson;
using System;
using cn.sharesdk.unity3d;


public class ChooseAccountView : MonoBehaviour
{
    /// <summary>
    /// This path is also the key under which this view is handed back to UIManager.Enqueue when it
    /// closes, switches to another login view or sends a third-party login.
    /// </summary>
    public const string PrefabPath = "Prefabs/LoginViews/ChooseAccountView";
    //关闭界面按钮
    public Button closeButton;
    public Text Title;
    public Text Desc;
    //微信登录按钮
    public Button WeChatLoginBtn;
    public Text WeChatLoginBtnText;
    //账号登录按钮
    public Button AccountLoginBtn;
    public Text AccountLoginBtnText;
    //账号注册按钮
    public Button RegisterAccountBtn;
    public Text RegisterAccountBtnText;
    //推特登录按钮
    public Button twitterLoginBtn;
    //分享 shareSDK
    private ShareSDK shareSdk;

    //QQ登录
    public Button QQLoginBtn;
    public Text QQLoginBtnText;

    //Facebook登录
    public Button FacebookLoginBtn;

    //GooglePlus登录
    public Button GoogleLoginBtn;

    ShareSDKImpl sdkImpl;
    //sharesdk结束

    //游戏当前版本
    string currentVersion;


    //向服务器传递的openid参数
    //谷歌
    string GooglePlusopenidKey = "userID";
    //微信
    string WeChatopenidKey = "openid";
    //QQ参数
    string QQopenidKey = "userID";
    //Facebook参数
    string FacebookopenidKey = "userID";
    //推特参数
    string TwitteropenidKey = "userID";

    /// <summary>
    /// Needs a ShareSDK component on the same GameObject; without one, GetComponent returns null
    /// and the first += throws.
    /// </summary>
    void Awake()
    {
        shareSdk = shareSdk = this.GetComponent<ShareSDK>();
        shareSdk.shareHandler += ShareResultHandle;
        shareSdk.authHandler += AuthResultHandle;
        shareSdk.showUserHandler += GetUserInfoResultHandle;
    }


    // Use this for initialization
    void Start()
    {
        AccountLoginBtnText.text = Localization.Instance["accountlogin"];//12246账号
        RegisterAccountBtnText.text = Localization.Instance["newtraces"];//新痕迹

        currentVersion = DataManager.Instance.currentVersion;
        this.closeButton.onClick.AddListener(this.CloseButtonAction);
        Title.text = Localization.Instance["accountmanager"];
        Desc.text = Localization.Instance["enterTypeDesc"];
        this.AccountLoginBtn.onClick.AddListener(this.AccountLogin);
        this.RegisterAccountBtn.onClick.AddListener(this.RegisterAccount);
        this.WeChatLoginBtn.onClick.AddListener(this.WeChatLogin);
        this.QQLoginBtn.onClick.AddListener(this.QQLogin);
        this.FacebookLoginBtn.onClick.AddListener(this.FacebookLogin);
        this.GoogleLoginBtn.onClick.AddListener(this.GooglePlusLogin);
        this.twitterLoginBtn.onClick.AddListener(this.TwitterLogin);
        //ShareSDK Data
        // 判断平台是否可用
        shareSdk.IsClientValid(PlatformType.WeChat);
        shareSdk.IsClientValid(PlatformType.QQ);
        shareSdk.IsClientValid(PlatformType.Facebook);
        shareSdk.IsClientValid(PlatformType.GooglePlus);
    }

    void AccountLogin()
    {
        SoundManager.Instance.playTouchButtonSound();
        // The input view is placed under this view's parent only after it loads, and this view is
        // enqueued in the same callback, so the two views swap in one step.
        UIManager.Instance.LoadUI("Prefabs/LoginViews/LoginInputView", delegate (GameObject ob)
        {
            UIManager.Instance.ResetUILocalPosition(ob, this.transform.parent);
            UIManager.Instance.Enqueue(PrefabPath, this.gameObject);
        });
    }

    void RegisterAccount()
    {
        SoundManager.Instance.playTouchButtonSound();
        UIManager.Instance.LoadUI("Prefabs/LoginViews/RegInputView",delegate(GameObject ui) {
            UIManager.Instance.ResetUILocalPosition (ui, this.transform.parent);
            UIManager.Instance.Enqueue(PrefabPath, this.gameObject);
        });
    }

    void CloseButtonAction()
    {
        SoundManager.Instance.playTouchButtonSound();
        UIManager.Instance.Enqueue(ChooseAccountView.PrefabPath, this.gameObject);
    }


    //微信登录
    void WeChatLogin()
    {
        // The waiting view stays up until AuthResultHandle reports a failure or cancel, or
        // GetUserInfoResultHandle runs.
        SoundManager.Instance.playTouchButtonSound();
        ViewUtil.ShowHttpWaitingView();
        shareSdk.Authorize(PlatformType.WeChat);

    }

    //QQ登录
    public void QQLogin()
    {
        SoundManager.Instance.playTouchButtonSound();
        ViewUtil.ShowHttpWaitingView();
        shareSdk.Authorize(PlatformType.QQ);//QQ登录授权

    }

    //GooglePlus登录
    public void GooglePlusLogin()
    {
        SoundManager.Instance.playTouchButtonSound();
        ViewUtil.ShowHttpWaitingView();
        shareSdk.Authorize(PlatformType.GooglePlus);

    }

    //Facebook登录
    public void FacebookLogin()
    {
        SoundManager.Instance.playTouchButtonSound();
        ViewUtil.ShowHttpWaitingView();
        shareSdk.Authorize(PlatformType.Facebook);
    }

    //Twitter登录
    public void TwitterLogin()
    {
        SoundManager.Instance.playTouchButtonSound();
        ViewUtil.ShowHttpWaitingView();
        shareSdk.Authorize(PlatformType.Twitter);

    }


    /// <summary>
    /// The five LoadData methods differ only in the JSON key they pass: WeChat reads "openid" and
    /// the other platforms read "userID".
    /// </summary>
    public void WeChatLoadData(string savedData)
    {
        ThirdTypeLogin(savedData, WeChatopenidKey);
    }
    public void QQLoadData(string savedData)
    {
        ThirdTypeLogin(savedData, QQopenidKey);
    }

    public void FacebookLoadData(string savedData)
    {
        ThirdTypeLogin(savedData, FacebookopenidKey);
    }

    public void TwitterLoadData(string savedData)
    {
        ThirdTypeLogin(savedData, TwitteropenidKey);
    }
    public void GooglePlusLoadData(string savedData)
    {
        ThirdTypeLogin(savedData, GooglePlusopenidKey);
    }

    public void ThirdTypeLogin(string savedData, string openidKey)
    {
        try
        {
            // Example: savedData {"openid":"a b"} with key "openid" puts openid=a%20b in the URL
            // query, while the form field carries the unescaped "a b".
            JsonData slf = JsonMapper.ToObject(savedData);
            string URL = string.Format("http://login.example:6060/api/user/wechat?openid={0}", Uri.EscapeDataString(slf[openidKey].ToString()));
            Dictionary<string, string> dict = new Dictionary<string, string>();
            dict.Add("openid", slf[openidKey].ToString());

            // AccountManager.ToAuth2 is passed as the handler for the server's response; this
            // method does not wait for it.
            NetManager.Instance.POSThttpWebRequest(URL, dict, AccountManager.Instance.ToAuth2, null);
            // The 30-day expiry is measured from local time when the request is sent, not when the
            // server answers.
            AccountManager.Instance.TokenExpTime = DateTime.Now.AddDays(30f);
            // The view is dismissed right after the request is issued, whatever the server
            // returns.
            UIManager.Instance.Enqueue(PrefabPath, this.gameObject);
        }
        catch (Exception e)
        {

            // If parsing, the key lookup or the request setup throws, nothing further is done: no
            // expiry is set and the view stays open.
            Debug.LogError(e);
        }

    }

    #region SharesdkResult
    // 授权登录的回调
    private void AuthResultHandle(int reqID, ResponseState state, PlatformType type, Hashtable data)
    {
        // On success the waiting view is left showing, because the user-info request that follows
        // still has to complete.
        if (state == ResponseState.Success)
        {

            ViewUtil.ShowSuccFloatTip(Localization.Instance["welcome2"]);//欢迎回来2

            shareSdk.GetUserInfo(type);
        }
        else if (state == ResponseState.Fail)
        {
            // Failure and cancel both hide the waiting view here, because no user-info request
            // follows them; a state matching none of the three branches leaves it showing.
            Debug.LogError(type + "授权登录的回调Fail stack" + data["stack"] + " errormsg " + data["msg"]);
            ViewUtil.HiddenHttpWaitingView();

            ViewUtil.ShowFloatTip(Localization.Instance["sharesdkflost1"]);//授权失败
        }
        else if (state == ResponseState.Cancel)
        {
            Debug.LogError(type + "授权登录的回调Cancel");
            ViewUtil.HiddenHttpWaitingView();
            ViewUtil.ShowFloatTip(Localization.Instance["sharesdkflost2"]);//授权被取消
        }
    }


    // 获取用户资料的回调
    private void GetUserInfoResultHandle(int reqID, ResponseState state, PlatformType type, Hashtable data)
    {
        // The waiting view is hidden before the state is checked, so it closes on success, failure
        // and cancel alike.
        ViewUtil.HiddenHttpWaitingView();
        if (state == ResponseState.Success)
        {
            // WeChat is the only case that serializes the callback's own data; the other listed
            // platforms serialize the stored auth info from GetAuthInfo.
            switch (type)
            {
                case PlatformType.QQ:
                    QQLoadData(MiniJSON.jsonEncode(shareSdk.GetAuthInfo(PlatformType.QQ)));
                    break;
                case PlatformType.WeChat:
                    WeChatLoadData(MiniJSON.jsonEncode(data));
                    break;
                case PlatformType.GooglePlus:
                    GooglePlusLoadData(MiniJSON.jsonEncode(shareSdk.GetAuthInfo(type)));
                    break;
                case PlatformType.Facebook:
                    FacebookLoadData(MiniJSON.jsonEncode(shareSdk.GetAuthInfo(type)));
                    break;
                case PlatformType.Twitter:
                    TwitterLoadData(MiniJSON.jsonEncode(shareSdk.GetAuthInfo(type)));
                    break;
                // Any platform not listed above gets no login request, even when the call
                // succeeds.
                default:
                    break;
            }
        }
        else if (state == ResponseState.Fail)
        {
            // Unlike an authorization failure, a failure here is only logged; the player sees no
            // tip and the view stays open.
            Debug.LogError(type + "获取用户信息的回调Fail stack" + data["stack"] + " errormsg " + data["msg"]);
        }
        else if (state == ResponseState.Cancel)
        {
            Debug.LogError(type + "获取用户信息的回调Cancel");
        }

    }

    // 分享结果输出
    private void ShareResultHandle(int reqID, ResponseState state, PlatformType type, Hashtable data)
    {
        if (state == ResponseState.Success)
        {
        }
        else if (state == ResponseState.Fail)
        {
        }
        else if (state == ResponseState.Cancel)
        {
        }

    }
    #endregion
}

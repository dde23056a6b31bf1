/*
 * NetManager is a scene singleton that owns two newline-framed socket connections, a business one
 * and a walk (TB) one, plus several HTTP request helpers. Each socket fills its packageList, and
 * that list is read under a lock. Update drains both lists on the main thread, deserializes each
 * string and dispatches it through EventCenter, resetting that connection's silence timer.
 * FixedUpdate sends a heartbeat on each enabled connection every 5 seconds and treats 10 seconds
 * without incoming messages as a dropped link. The HTTP helpers run as coroutines on this
 * component, and except for the fire-and-forget PUT, responses that arrive reach their callbacks
 * through HttpNet.HandleContent.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using LitJson;
using UnityEngine;

public class NetManager : MonoBehaviour
{

    #region 单例属性
    private static NetManager instance = null;
    public static NetManager Instance
    {
        get
        {
            // When no NetManager has woken yet, DontDestroy.LoadDontDestroy is called first. The
            // field that is returned stays null unless that call led a NetManager's Awake to run.
            if (instance == null)
            {
                DontDestroy.LoadDontDestroy();
            }
            return instance;
        }
    }
    void Awake()
    {
        // Nothing checks for duplicates, so the NetManager that wakes last becomes the instance.
        instance = this;
    }
    #endregion

    #region HTTP相关
    public void HttpWAPGetRequest(string url, Action<string> callback)
    {
        StartCoroutine(HttpNet.RequestGetHttp(url, callback));
    }

    public void postWeatherByCity(string url, Dictionary<string, string> postDic, Action<string> callback)
    {
        StartCoroutine(Post(url, postDic, callback));
    }

    /// <summary>
    /// The yield waits for the WWW transfer to finish. On failure the callback is not called; the
    /// user only sees the waiting view hidden and the network tip.
    /// </summary>
    IEnumerator Post(string url, Dictionary<string, string> post, Action<string> callback)
    {
        WWWForm form = new WWWForm();

        //循环添加post提交字段
        foreach (KeyValuePair<string, string> post_arg in post)
        {
            form.AddField(post_arg.Key, post_arg.Value);
        }
        WWW www = new WWW(url, form);

        yield return www;
        Debug.Log("进度 " + www.progress);
        if (string.IsNullOrEmpty(www.error))
        {
            HttpNet.HandleContent(www.text, callback);
        }
        else
        {
            //访问服务器失败
            ViewUtil.HiddenNetWaitingView();
            ViewUtil.ShowFloatTip(Localization.Instance["floatText6"]);
            Debug.LogError(www.error);
        }
    }
    public void HttpWAPPostRequest(string url, WWWForm form, Action<string> callback)
    {
        // The url must hold a {0} placeholder, which is replaced by the business server address;
        // any other brace in it makes string.Format throw.
        url = string.Format(url, UserData.Instance.mSData.BusinessIP);
        StartCoroutine(HttpNet.RequestPostHttp(url, form, callback));
    }

    /// <summary>
    /// Asks the HTTP service which walk port belongs to the current business server, and stores the
    /// reply through QuerywalkCallback.
    /// </summary>
    public void HttpGetPort()
    {
        var post = new Dictionary<string, string>();
        post.Add("ip", UserData.Instance.mSData.BusinessIP);
        post.Add("port", UserData.Instance.mSData.BusinessPort.ToString());
        postWeatherByCity("http://game-server.example:8080/html/unity7/duankou.jsp", post, QuerywalkCallback);
    }
    protected void QuerywalkCallback(string getdata)
    {
        // The reply body must be a plain integer; otherwise int.Parse throws and WalkPort keeps
        // its old value.
        UserData.Instance.mSData.WalkPort = int.Parse(getdata);
        Debug.LogError("我的端口1  "+ UserData.Instance.mSData.WalkPort);
    }
    public void HttpCommondRequest(string commond, Action<string> callback)
    {
        Debug.Log("指令  :" + commond);
        WWWForm form = new WWWForm();
        // The command travels as a single UTF-8 form field named info to game.jsp on the business
        // host.
        form.AddField("info", commond, System.Text.Encoding.UTF8);
        string uri = string.Format("http://{0}/unity7/game.jsp", UserData.Instance.mSData.BusinessIP);
        StartCoroutine(HttpNet.RequestPostHttp(uri, form, callback));
    }
    #endregion

    #region socket相关
    private BusinessSocket businessSocket;
    public WalkSocket walkSocket;

    /// <summary>
    /// Closes both sockets when the application quits.
    /// </summary>
    void OnApplicationQuit()
    {
        if (businessSocket != null)
            businessSocket.Close();
        if (walkSocket != null)
            walkSocket.Close();
    }

    /// <summary>
    /// 连接业务服务器
    /// </summary>
    public void ConnectBusinessServer(string ip, int port)
    {
        // The finally block creates the new socket even when closing the old one throws, so a
        // reconnect is never lost to a failed Close.
        if (businessSocket != null)
        {
            try
            {
                businessSocket.Close();
                businessSocket = null;
            }
            catch (Exception e)
            {
                Debug.Log("重连catch方法" + e);
            }
            finally
            {
                Debug.Log("new BusinessSocket");
                businessSocket = new BusinessSocket(ip, port);
            }
        }
        else
        {
            Debug.Log("new BusinessSocket");
            businessSocket = new BusinessSocket(ip, port);
        }
    }
    /// <summary>
    /// 连接TB服务器
    /// </summary>
    public void ConnectWalkServer(string ip, int port)
    {
        // The old room's login and heartbeat end with its connection: nothing goes out on the new
        // one before it has connected and logged in again (WalkerProxy).
        ProxyManager.Instance.RetrieveProxy<WalkerProxy>().mIsLogined = false;
        // Clearing this flag makes FixedUpdate stop both sending hwb and counting walk silence
        // until it is set again.
        UserData.Instance.IsCheckWalkHeart = false;
        if (walkSocket != null)
        {
            try
            {
                walkSocket.Close();
                walkSocket = null;
            }
            catch (Exception e)
            {
                Debug.Log("重连catch方法" + e);
            }
            finally
            {
                Debug.Log("new WalkSocket");
                walkSocket = new WalkSocket(ip, port);
            }
        }
        else
        {
            Debug.Log("new WalkSocket");
            walkSocket = new WalkSocket(ip, port);
        }
    }
    public void SendBusinessContent(string contente, bool log = true)
    {
        if (log)
        {
            Debug.LogError(string.Format("本次发给服务器的指令:  {0}", contente));
        }
        // A trailing newline frames each message, so "hb" goes out as "hb\n".
        // ConnectBusinessServer must have run first, because businessSocket is null until then.
        businessSocket.AyncSendMessage(Encoding.UTF8.GetBytes(string.Format("{0}\n", contente)));
    }
    public void SendWalkContent(string contente, bool log = true)
    {
        if (log)
        {
            Debug.LogError(string.Format("本次发给TB服务器的指令:  {0}", contente));
        }
        walkSocket.AyncSendMessage(Encoding.UTF8.GetBytes(string.Format("{0}\n", contente)));
    }
    /// <summary>
    /// Uses the same newline framing as SendWalkContent but calls the socket's synchronous send.
    /// </summary>
    public void SendSyncWalk(string content)
    {
        walkSocket.SyncSend(Encoding.UTF8.GetBytes(string.Format("{0}\n", content)));
    }
    #endregion

    /// <summary>
    /// marktime and marktime2 hold the Time.time of the last heartbeat sent, while timer and timer2
    /// count seconds since a message last arrived on the business and walk sockets.
    /// </summary>
    private float marktime;
    private float timer;
    private float timer2;
    private float marktime2;
    void Update()
    {
        // RemoveAt(i) followed by i-- keeps i at 0, so the list is drained from the front until
        // Count is 0, including messages added during the loop. For three queued strings, index 0
        // is removed three times. Dispatch happens outside the lock, so handlers never hold it.
        if (businessSocket!=null && businessSocket.packageList.Count > 0)
        {
            for (int i = 0; i < businessSocket.packageList.Count; i++)
            {
                string str;
                lock (businessSocket.packageList)
                {
                    str = businessSocket.packageList[i];
                    businessSocket.packageList.RemoveAt(i);
                }
                i--;
                IMsg msg = DeserializeMsg.Deserialize(str);
                EventCenter.HandleNetEvent(msg);
                // Any received message counts as proof the link is alive, not only heartbeat
                // replies.
                timer = 0;
            }
        }
        if (walkSocket != null && walkSocket.packageList.Count > 0)
        {
            for (int i = 0; i < walkSocket.packageList.Count; i++)
            {
                string str;
                lock (walkSocket.packageList)
                {
                    str = walkSocket.packageList[i];
                    walkSocket.packageList.RemoveAt(i);
                }
                i--;
                IMsg msg = DeserializeMsg.Deserialize(str);
                EventCenter.HandleNetEvent(msg);
                timer2 = 0;
            }
        }
    }
    void FixedUpdate()
    {
        // While a reconnect is in progress, heartbeats and timeout counting are both paused.
        if (UserData.Instance.IsReConnect)
        {
            return;
        }
        // marktime starts at 0, so once the flag is set after the first 5 seconds, a heartbeat
        // goes out on the next step and then every 5 seconds. A step at 12.3 with marktime 7.2
        // sends one.
        if (UserData.Instance.IsCheckHeart && Time.time - marktime > 5)
        {
            marktime = Time.time;
            Instance.SendBusinessContent("hb", false);
        }
        if (UserData.Instance.IsCheckWalkHeart && Time.time - marktime2 > 5)
        {
            marktime2 = Time.time;
            Instance.SendWalkContent("hwb", true);
        }
        if (UserData.Instance.IsCheckWalkHeart)
        {
            // The walk timeout is 10 seconds of steps with no walk message. It stops the walk
            // heartbeat and calls ReportTbMove instead of raising a drop event.
            timer2 += Time.deltaTime;
            if (timer2 > 10)
            {
                timer2 = 0;
                UserData.Instance.IsCheckWalkHeart = false;
                ProxyManager.Instance.RetrieveProxy<WalkerProxy>().ReportTbMove();
                Debug.LogError("我同步掉线，默默链接");
            }
        }

        if (UserData.Instance.IsCheckHeart)
        {
            // Ten seconds without a business message disables the business heartbeat and raises
            // BUSI_SERVER_DROP_LINE_EVENT once; it runs again only after IsCheckHeart is set
            // again.
            timer += Time.deltaTime;
            if (timer > 10)
            {
                timer = 0;
                UserData.Instance.IsCheckHeart = false;
                EventCenter.HandleGameEvent(GameEventType.BUSI_SERVER_DROP_LINE_EVENT, null);

            }
        }
    }
    public IEnumerator GEThttpWebRequest(string url, string token, Action<string> callback)
    {
        ViewUtil.ShowHttpWaitingView();
        HttpWebRequest request = WebRequest.Create(url) as HttpWebRequest;
        request.Method = "GET";
        request.Headers.Add("Authorization", "Basic " + token);
        // Yielding one frame lets the waiting view appear before GetResponse blocks the main
        // thread.
        yield return null;
        HttpWebResponse res;
        try
        {
            res = request.GetResponse() as HttpWebResponse;
        }
        catch (WebException wx)
        {
            // A WebException that carries a response, such as an error status, is still read as
            // content; one without a response leaves res null for NoResponse.
            res = (HttpWebResponse)wx.Response;
        }
        if (NoResponse(res)) yield break;
        StreamReader sr = new StreamReader(res.GetResponseStream(), Encoding.UTF8);
        string content = sr.ReadToEnd();
        sr.Close();

        Debug.LogError(content);
        ViewUtil.HiddenHttpWaitingView();
        // The body becomes "false" when it holds the unauthorized marker, has no double quote at
        // all, or holds a "message" key. Authcallback relies on that value.
        if (content.Contains("未授权")
            || !content.Contains("\"")
            || content.Contains("\"message\":"))
        {
            content = "false";
        }

        HttpNet.HandleContent(content, callback);
    }

    /// <summary>
    /// 发起post请求
    /// 
    /// </summary>
    /// <param name="token">账号没有的用空</param>
    public void POSThttpWebRequest(string url, Dictionary<string, string> Dic, Action<string> callback,string token=null)
    {
        StartCoroutine(POSThttpWebRequestIE(url, Dic, callback, token));
    }
    /// <summary>
    /// Each call gets a new CookieContainer, so no cookies carry over between requests. A null
    /// token sends no Authorization header.
    /// </summary>
    IEnumerator POSThttpWebRequestIE(string url, Dictionary<string, string> Dic, Action<string> callback, string token)
    {
        ViewUtil.ShowHttpWaitingView();
        HttpWebRequest request = WebRequest.Create(url) as HttpWebRequest;
        CookieContainer cookieContainer = new CookieContainer();
        request.CookieContainer = cookieContainer;
        request.AllowAutoRedirect = true;
        request.MaximumResponseHeadersLength = 1024;
        request.Method = "POST";
        if (token != null)
            request.Headers.Add("Authorization", "Basic " + token);
        
        request.AllowAutoRedirect = true;
        request.MaximumResponseHeadersLength = 1024;
        request.ContentType = "application/json";
        // The dictionary is sent as a flat JSON object, so {user: a} goes out as {"user":"a"}.
        string jsonstring = JsonMapper.ToJson(Dic);
        byte[] jsonbyte = System.Text.Encoding.UTF8.GetBytes(jsonstring);
        yield return null;
        HttpWebResponse res;
        try
        {
            // The request stream is opened inside the try block, so a connection failure while
            // writing also ends in the catch and then in NoResponse.
            Stream postStream = request.GetRequestStream();
            postStream.Write(jsonbyte, 0, jsonbyte.Length);
            postStream.Close();
            res = request.GetResponse() as HttpWebResponse;
        }
        catch (WebException wx)
        {
            res = (HttpWebResponse)wx.Response;
        }
        if (NoResponse(res)) yield break;
        StreamReader sr = new StreamReader(res.GetResponseStream(), Encoding.UTF8);
        string content = sr.ReadToEnd();
        sr.Close();
        ViewUtil.HiddenHttpWaitingView();
        Debug.Log(content);
        HttpNet.HandleContent(content, callback);
    }

    public IEnumerator PUThttpWebRequest(string postUrl,Dictionary<string,string> Dic, Action<string> callback)
    {
        ViewUtil.ShowHttpWaitingView();
        HttpWebRequest request = WebRequest.Create(postUrl) as HttpWebRequest;
        request.Method = "PUT";
        // This uses the Basic credential that GetTokenAndToAuth saved in PlayerPrefs; before that
        // runs, the header carries only "Basic ".
        request.Headers.Add("Authorization", "Basic " + PlayerPrefs.GetString("tokenValue"));
        request.ContentType = "application/xml";
        string jsonstring = JsonMapper.ToJson(Dic);
        byte[] jsonbyte = System.Text.Encoding.UTF8.GetBytes(jsonstring);
        yield return null;

        HttpWebResponse res;
        try
        {
            Stream postStream = request.GetRequestStream();
            postStream.Write(jsonbyte, 0, jsonbyte.Length);
            postStream.Close();
            res = request.GetResponse() as HttpWebResponse;
        }
        catch (WebException wx)
        {
            res = (HttpWebResponse)wx.Response;
        }
        if (NoResponse(res)) yield break;
        StreamReader sr = new StreamReader(res.GetResponseStream(), Encoding.UTF8);
        string content = sr.ReadToEnd();
        sr.Close();
        ViewUtil.HiddenHttpWaitingView();
        HttpNet.HandleContent(content, callback);
    }
    public IEnumerator PUThttpWebRequestNoResponse(string postUrl,Dictionary<string,string> Dic)
    {
        HttpWebRequest request = WebRequest.Create(postUrl) as HttpWebRequest;
        request.Method = "PUT";
        request.Headers.Add("Authorization", "Basic " + PlayerPrefs.GetString("tokenValue"));
        request.ContentType = "application/xml";
        string jsonstring = JsonMapper.ToJson(Dic);
        byte[] jsonbyte = System.Text.Encoding.UTF8.GetBytes(jsonstring);
        // Here the request stream is opened before the yield and outside any try block, so a
        // connection failure throws out of the coroutine.
        Stream postStream = request.GetRequestStream();
        postStream.Write(jsonbyte, 0, jsonbyte.Length);
        postStream.Close();

        yield return null;
        // The request goes out only when its response is asked for; nothing waits for it.
        try
        {
            // The response is closed unread, which releases its connection.
            request.GetResponse().Close();
        }
        catch (WebException wx)
        {
            if (wx.Response != null) wx.Response.Close();
        }
    }

    /// <summary>
    /// A request that got no answer at all (no connection, a time-out) hides the waiting view and
    /// shows the network failure tip, as HttpNet does; its callback is not called.
    /// </summary>
    static bool NoResponse(HttpWebResponse res)
    {
        if (res != null)
        {
            return false;
        }
        ViewUtil.HiddenHttpWaitingView();
        ViewUtil.ShowFloatTip(Localization.Instance["floatText6"]);
        return true;
    }

    /// <summary>
    /// 登录成功返回token
    /// </summary>
    public void GetTokenAndToAuth(string msg)
    {
        // msg must be a JSON object with a token field.
        JsonData data = JsonMapper.ToObject(msg);
        if (!string.IsNullOrEmpty(data["token"].ToString()))
        {
            //账号 : 密码
            string parameter = data["token"].ToString() + ':';
            //base64Encode
            string authValue = Convert.ToBase64String(Encoding.Default.GetBytes(parameter));
     
            // The credential is stored before authenticating so that later PUT requests can read
            // it.
            PlayerPrefs.SetString("tokenValue", authValue);
            string authUri= string.Format("http://game-server.example:6060/api/user/auth");
            StartCoroutine(GEThttpWebRequest(authUri, authValue, Authcallback));
        }
        else
        {
            Debug.LogWarning("Msg " + msg);
        }
    }

    /// <summary>
    /// "false" is the failure value produced by GEThttpWebRequest. A parse error is only logged,
    /// and CurrentRoleMsg changes only when the reply carries a login_role.
    /// </summary>
    static void Authcallback(string authBack)
    {
        if (authBack != "false")
        {
            try
            {
                HasLoginGetRole haslogin = JsonMapper.ToObject<HasLoginGetRole>(authBack);
                if (haslogin.login_role != null)
                {
                    Debug.LogWarning(haslogin.id + "  " + haslogin.born + "  " + haslogin.login_role.name + "  " + haslogin.login_role.user_id);
                    UserData.Instance.CurrentRoleMsg = haslogin.login_role;
                }
            }
            catch (Exception e)
            {
                Debug.LogWarning("Exceptionidborn " + e + e.ToString() + "\n");
            }
        }
    }

}

/*
 * Runs the account side of login: it fetches the server list with the token saved in PlayerPrefs,
 * filters it by the NetUrl settings, and makes one empty role bucket per kept server id. It then
 * fetches the account's roles into those buckets and raises GAME_REQUEST_SERVERLIST_FINISH_EVENT.
 * If more than one server is kept, it also pings each server from its own coroutine. The last ping
 * to finish sorts ServerList2 by ping time and raises GAME_ORDER_BY_PING_EVENT. Login, register
 * and role requests hand their replies to the caller's callback or to the token checks at the
 * bottom.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using LitJson;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
/// <summary>
/// 账号管理类
/// </summary>
public class AccountManager : MonoBehaviour
{
    private static AccountManager instance = null;
    /// <summary>
    /// instance is only assigned in Awake. This getter therefore returns non-null only after
    /// DontDestroy.LoadDontDestroy, or an earlier load, has woken an AccountManager.
    /// </summary>
    public static AccountManager Instance
    {
        get
        {
            if (instance == null)
            {
                DontDestroy.LoadDontDestroy();
            }
            return instance;
        }
    }



    /// <summary>
    /// ServerlistCount holds the size of the filtered server list. pingDoneCount counts finished
    /// ping coroutines and is reset to 0 by SetServerList2.
    /// </summary>
    int ServerlistCount = 0;
    int pingDoneCount = 0;
    /// <summary>
    /// Set to 30 days after this object is created; nothing in this class changes it afterwards.
    /// </summary>
    public DateTime TokenExpTime = DateTime.Now.AddDays(30);
    public List<ServerInfo2> ServerList2 { get; private set; }

    /// <summary>
    /// Keys are the ids of the servers kept by servercallback, and only servercallback adds or
    /// removes keys. getRoleListcallBack just refills the values of keys that already exist.
    /// </summary>
    public Dictionary<int, List<RoleMsg>> GetSomeoneServerRoleDic = new Dictionary<int, List<RoleMsg>>();

    void Awake()
    {
        instance = this;
    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    private void getRoleList()
    {
        string token = PlayerPrefs.GetString("tokenValue");

        string url = string.Format("http://game-server.example:6060/api/role");
        StartCoroutine(NetManager.Instance.GEThttpWebRequest(url, token, getRoleListcallBack));
    }

    /// <summary>
    /// "false" is the failure reply. In that case RoleListBack stays empty and the code below
    /// empties every bucket.
    /// </summary>
    private void getRoleListcallBack(string getRoleListBack)
    {
        List<RoleMsg> RoleListBack = new List<RoleMsg>();
        if (getRoleListBack != "false")
        {
            RoleListBack = JsonMapper.ToObject<List<RoleMsg>>(getRoleListBack);
        }

        // Keys are copied first because assigning dictionary entries while enumerating its Keys
        // collection can invalidate that enumeration.
        List<int> temp = new List<int>();
        foreach (var key in GetSomeoneServerRoleDic.Keys)
        {
            temp.Add(key);
        }
        for (int i = 0; i < temp.Count; i++)
        {
            GetSomeoneServerRoleDic[temp[i]] = new List<RoleMsg>();
        }
        // Roles whose server_id has no bucket are dropped. With kept servers {3, 5} and roles on
        // servers 3, 3 and 7, bucket 3 gets two roles, bucket 5 stays empty and the role on 7 is
        // discarded.
        for (int i = 0; i < RoleListBack.Count; i++)
        {
            if (GetSomeoneServerRoleDic.ContainsKey(RoleListBack[i].server_id))
            {
                GetSomeoneServerRoleDic[RoleListBack[i].server_id].Add(RoleListBack[i]);
            }
        }

        // Raised on both success and failure, so listeners may see empty buckets.
        EventCenter.HandleGameEvent(GameEventType.GAME_REQUEST_SERVERLIST_FINISH_EVENT, GameChooseMode.Single);
    }

    private void GetRoleMsg(RoleMsg role)
    {
        Debug.LogWarning("GetRoleMsg:");
        if (role.message != null)
        {
            Debug.LogWarning("role.message:" + role.message);
        }

    }

    /// <summary>
    /// name, server_id and hero_type go both into the query string and into the POST form map,
    /// along with the stored token.
    /// </summary>
    public void createRole(string Rolename, string server_id, string hero_type, Action<string> createRolecallback)
    {
        string token = PlayerPrefs.GetString("tokenValue");

        string url = string.Format("http://game-server.example:6060/api/role?name={0}&server_id={1}&hero_type={2}", Rolename, server_id, hero_type);

        Dictionary<string, string> mapParam = new Dictionary<string, string>();
        mapParam.Add("name", Rolename);
        mapParam.Add("server_id", server_id);
        mapParam.Add("hero_type", hero_type);

        NetManager.Instance.POSThttpWebRequest(url, mapParam, createRolecallback, token);
    }

    public void getServerlist()
    {
        string token = PlayerPrefs.GetString("tokenValue");
        string url = string.Format("http://game-server.example:6060/api/server");
        StartCoroutine(NetManager.Instance.GEThttpWebRequest(url, token, servercallback));
    }

    /// <summary>
    /// Filtering depends on both NetUrl modes; CompareType.less means num &lt;= limit. With nums
    /// 1200, 8500 and 9000: newly/official keeps 1200 and 8500, and newly/test keeps 9000.
    /// Old/official keeps servers above 1000, old/test keeps those at or below 1000, and All keeps
    /// the list as received. Any other accManagerType leaves the list empty.
    /// </summary>
    private void servercallback(string serverlistBack)
    {
        List<ServerInfo2> TempList = new List<ServerInfo2>();
        if (serverlistBack != "false")
        {
            List<ServerInfo2> serverMsgs = JsonMapper.ToObject<List<ServerInfo2>>(serverlistBack).ToList();
            if (NetUrl.accManagerType == AccManagerType.newly)
            {
                if (NetUrl.ServerType == ServerType.OfficialServer)
                {//官方
                    TempList = getServerlists(TempList, serverMsgs, 8500, CompareType.less);
                }
                else if (NetUrl.ServerType == ServerType.TestServer)
                {//测试
                    TempList = getServerlists(TempList, serverMsgs, 8500, CompareType.greater);
                }
                else if (NetUrl.ServerType == ServerType.All)
                {//所有
                    TempList = serverMsgs;
                }
            }
            else if (NetUrl.accManagerType == AccManagerType.Old)
            {
                if (NetUrl.ServerType == ServerType.OfficialServer)
                {//官方
                    TempList = getServerlists(TempList, serverMsgs, 1000, CompareType.greater);
                }
                else if (NetUrl.ServerType == ServerType.TestServer)
                {//测试
                    TempList = getServerlists(TempList, serverMsgs, 1000, CompareType.less);
                }
                else if (NetUrl.ServerType == ServerType.All)
                {//所有
                    TempList = serverMsgs;
                }
            }


            // The buckets are rebuilt only when a response arrives. On "false" the old keys remain
            // while ServerList2 becomes empty.
            GetSomeoneServerRoleDic.Clear();
            for (int i = 0; i < TempList.Count; i++)
            {
                // Add throws if the response lists the same server id twice.
                GetSomeoneServerRoleDic.Add(TempList[i].id, new List<RoleMsg>());
            }
        }
        ServerlistCount = TempList.Count;
        ServerList2 = TempList;


        // No servers shows the account view and a tip. One server only fetches roles. Two or more
        // also starts the ping sort, which runs alongside the role request.
        if (ServerlistCount > 0)
        {
            getRoleList();
            if (ServerlistCount > 1)
            {
                SetServerList2();
            }
        }
        else
        {//服务器为空
            UIManager.Instance.LoadUI("Prefabs/LoginViews/ChooseAccountView", (ob) =>
            {
                // A LoginOptionView must exist in the scene, because its transform is
                // dereferenced.
                UIManager.Instance.ResetUILocalPosition(ob, FindObjectOfType<LoginOptionView>().gameObject.transform);
            });
            ViewUtil.ShowFloatTip(Localization.Instance ["sharesdkflost3"]);
        }
    }
    private void SetServerList2()
    {
        pingDoneCount = 0;

        for (int i = 0; i < ServerList2.Count; i++)
        {
            StartCoroutine(pingIP(i));
        }
    }
    /// <summary>
    /// The server object is taken by index when the coroutine starts, then the coroutine polls once
    /// per frame until the ping completes. Coroutines run on the main thread, so the counter
    /// increments do not interleave. orderby is stable: pings of 40, 15 and 40 ms give the order
    /// 15, then the first 40, then the second 40.
    /// </summary>
    IEnumerator pingIP(int i)
    {
        Debug.LogError(i);
        ServerInfo2 pinged = ServerList2[i];
        UnityEngine.Ping ping = new UnityEngine.Ping(pinged.ip);
        while (!ping.isDone)
        {
            yield return null;
        }
        pinged.pingtime = ping.time;
        pingDoneCount++;
        if (pingDoneCount == ServerList2.Count)
        {
            var finalQuery = from server in ServerList2
                             orderby server.pingtime
                             select server;
            ServerList2 = finalQuery.ToList();
            EventCenter.HandleGameEvent(GameEventType.GAME_ORDER_BY_PING_EVENT, null);
        }
    }
    /// <summary>
    /// Clearing first means readers see an empty list until servercallback replaces it. Clear
    /// empties the list object in place, so any reference a caller already holds is emptied too.
    /// </summary>
    public void RequestServerList()
    {
        if (ServerList2 == null)
        {
            ServerList2 = new List<ServerInfo2>();
        }
        ServerList2.Clear();
        //发送获取服务器列表请求.
        Instance.getServerlist();
    }
    /// <summary>
    /// Linear search by id. If no id matches, index stays 0 and the first server is returned. An
    /// empty list throws ArgumentOutOfRangeException.
    /// </summary>
    public ServerInfo2 GetServerInfo2ByID(int id)
    {
        int index = 0;
        for (int i = 0; i < ServerList2.Count; i++)
        {
            if (ServerList2[i].id == id)
            {
                index = i;
                break;
            }
        }
        return ServerList2[index];
    }
    /// <summary>
    /// Appends the matching entries of TempList to Serverlists and returns that same list. greater
    /// keeps num &gt; numtemp; any other value keeps num &lt;= numtemp.
    /// </summary>
    private List<ServerInfo2> getServerlists(List<ServerInfo2> Serverlists, List<ServerInfo2> TempList, int numtemp, CompareType compareType)
    {
        if (compareType == CompareType.greater)
        {
            for (int i = 0; i < TempList.Count; i++)
            {
                if (TempList[i].num > numtemp)
                {
                    Serverlists.Add(TempList[i]);
                }
            }
        }
        else
        {
            for (int i = 0; i < TempList.Count; i++)
            {
                if (TempList[i].num <= numtemp)
                {
                    Serverlists.Add(TempList[i]);
                }
            }
        }

        return Serverlists;
    }

    /// <summary>
    /// A fire-and-forget PUT: no callback, and no token is passed.
    /// </summary>
    public void ChangeLevelOfCharacter(string role_id, string level)
    {
        string url = string.Format("http://game-server.example:6060/api/role?role_id={0}&level={1}", role_id, level);
        Dictionary<string, string> mapParam = new Dictionary<string, string>();
        mapParam.Add("role_id", role_id);
        mapParam.Add("level", level);
        StartCoroutine(NetManager.Instance.PUThttpWebRequestNoResponse(url, mapParam));
    }

    /// <summary>
    /// POSTs one key/value pair for the role. ChangeRolecallback ignores the reply.
    /// </summary>
    private void ChangeRole(string role_id, string key, string value)
    {
        string url = string.Format("http://game-server.example:6060/api/role/login?role_id={0}", role_id);
        Dictionary<string, string> mapParam = new Dictionary<string, string>
        {
            { key, value }
        };
        Debug.LogWarning(url);
        NetManager.Instance.POSThttpWebRequest(url, mapParam, ChangeRolecallback, PlayerPrefs.GetString("tokenValue"));
    }

    private void ChangeRolecallback(string msg)
    {

    }

    //Register
    public void Register(string username, string password, Action<string> Registercallback)
    {
        string url = string.Format("http://game-server.example:6060/api/user/passwd?username={0}&password={1}", Uri.EscapeDataString(username), Uri.EscapeDataString(password));

        Dictionary<string, string> mapParam = new Dictionary<string, string>();
        mapParam.Add("username", username);
        mapParam.Add("password", password);

        NetManager.Instance.POSThttpWebRequest(url, mapParam, Registercallback, null);
    }

    /// <summary>
    /// A PUT to the same path that Register POSTs to. The reply goes to the caller's callback, not
    /// to the private GameLogincallback below.
    /// </summary>
    public void GameLogin(string username, string password, Action<string> GameLogincallback)
    {
        Debug.LogWarning("\"");
        string url = string.Format("http://game-server.example:6060/api/user/passwd?username={0}&password={1}", Uri.EscapeDataString(username), Uri.EscapeDataString(password));

        Dictionary<string, string> mapParam = new Dictionary<string, string>();
        mapParam.Add("username", username);
        mapParam.Add("password", password);

        StartCoroutine(NetManager.Instance.PUThttpWebRequest(url, mapParam, GameLogincallback));
    }
    /// <summary>
    /// A reply counts as a token when it contains a double quote, has no "message" key and is not
    /// the literal login-failure text. Anything else is shown as a tip. A null msg throws here,
    /// unlike the two checks below.
    /// </summary>
    private static void GameLogincallback(string msg)
    {
        if (msg.Contains("\"") && !msg.Contains("\"message\":") && msg != "登录失败")
        {
            NetManager.Instance.GetTokenAndToAuth(msg);
        }
        else
        {
            ViewUtil.ShowFloatTip(msg);
        }
    }

    /// <summary>
    /// Same token check with a null guard. On success it also requests the server list, which reads
    /// the token from PlayerPrefs.
    /// </summary>
    public void ToAuth2(string msg)
    {
        if (msg != null && msg.Contains("\"") && !msg.Contains("\"message\":"))
        {
            NetManager.Instance.GetTokenAndToAuth(msg);

            Instance.RequestServerList();
        }
        else
        {
            ViewUtil.ShowFloatTip(msg);
        }
    }

    private static void ThirdLogincallback(string msg)
    {
        if (msg != null && msg.Contains("\"") && !msg.Contains("\"message\":"))
        {
            NetManager.Instance.GetTokenAndToAuth(msg);
        }
        else
        {
            ViewUtil.ShowFloatTip(msg);
        }
    }
}



/// <summary>
/// Filled from the server JSON by LitJson. num is compared with the filter limits in
/// servercallback, and pingtime stays 0 until pingIP writes the measured time.
/// </summary>
public class ServerInfo2
{
    public int port;
    public string name;
    public double born;
    public int num;
    public string ip;
    public int id;

    public int pingtime = 0;
}
/// <summary>
/// server_id picks this role's bucket in GetSomeoneServerRoleDic.
/// </summary>
public class RoleMsg
{
    public string name;
    public int id;
    public double born;
    public int user_id;
    public int server_id;
    public int level;
    public int hero_type;
    public string message;
}

public class login_role : RoleMsg
{

}

public class HasLoginGetRole
{
    public login_role login_role;
    public int id;
    public double born;
}

public class WechatUser
{
    public string country;

    public string province;

    public string headimgurl;

    public string unionid;

    public string openid;

    public string nickname;

    public string city;

    public int sex;

    public string language;

    public string[] privilege;
}

public class QQUser
{
    public string refresh_token;
    public string openID;
    public int expiresIn;
    public string userGender;
    public string tokenSecret;
    public string userID;
    public string unionID;

    public long expiresTime;
    public string userName;
    public string token;

    public string userIcon;
}

public class GooglePlusUser
{
    public string refresh_token;
    public long expiresIn;
    public string userGender;
    public string tokenSecret;
    public string userID;
    public string unionID;

    public long expiresTime;
    public string userName;
    public string openID;
    public string userIcon;
    public string token;
}

/// <summary>
/// Adds no members and reuses every QQUser field.
/// </summary>
public class facebookUser : QQUser
{

}

/*
 * Shows one row in the list of earlier characters and logs in as that character when the row is
 * clicked. UpdateItemView takes either a RoleMsg or an ExitUserInfo. It shows the name, level and
 * hero icon, and for a RoleMsg it also shows the birth date in place of the server name.
 * CellButtonAction copies the server and account fields from whichever object was stored into
 * UserData, then asks LoginProxy for a login. A RoleMsg uses LoginType.New with an account made
 * from the role id, and an ExitUserInfo uses LoginType.Old with its stored credentials.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using LitJson;

public class ExitUserItem : UIMultiScrollIndex
{
    private ExitUserInfo uInfo;
    private RoleMsg roleMsg;
    public Image iconImage;
    public Text uNameText;
    public Text serverName;
    public Button cellButton;
    public Text uLevel;
    GameObject exitobj;
    /// <summary>
    /// Starts as an empty instance and is replaced by the server lookup when a RoleMsg is shown;
    /// CellButtonAction reads its name, ip, port and id.
    /// </summary>
    ServerInfo2 serverInfo2 = new ServerInfo2();

    void Awake()
    {
        cellButton.onClick.AddListener(CellButtonAction);
    }
    
    public override void UpdateItemView(object data)
    {
        if (data is RoleMsg)
        {
            roleMsg = data as RoleMsg;
            serverInfo2 = AccountManager.Instance.GetServerInfo2ByID(roleMsg.server_id);
            // An empty or null name is shown as the fixed placeholder text.
            uNameText.text = string.Format("{0}", string.IsNullOrEmpty(roleMsg.name) ? "未命名" : roleMsg.name);
            uLevel.text = (roleMsg.level).ToString();
            PlayerHeroInfo temppHeroInfo = DataManager.Instance.RetrivePlayerHeroInfo(roleMsg.hero_type);
            // The same icon path is loaded twice: once as a Texture2D for the sprite and once as a
            // GameObject kept in exitobj.
            Texture2D tempTex = ResourceUtil.SyncLoadObject(temppHeroInfo.HeroIconPath) as Texture2D;
            exitobj = ResourceUtil.SyncLoadObject(temppHeroInfo.HeroIconPath) as GameObject;
            Sprite tempSprite = Sprite.Create(tempTex, new Rect(0.0f, 0.0f, tempTex.width, tempTex.height), new Vector2(0.5f, 0.5f));
            iconImage.sprite = tempSprite;
            iconImage.enabled = true;
            // Only the first ten characters of born are read, as seconds since the Unix epoch, so
            // 1500000000123 becomes 1500000000. A value with fewer than ten characters makes
            // Substring throw.
            long bornI = long.Parse(roleMsg.born.ToString().Substring(0,10));
            // The epoch is moved into local time first, so the date shown is local.
            DateTime startTime = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
            DateTime dt = startTime.AddSeconds(bornI);
            serverName.text = "born: " + dt.ToString("yyyy-MM-dd");
        }
        else if (data is ExitUserInfo)
        {
            uInfo = data as ExitUserInfo;
            uNameText.text = string.Format("{0}", string.IsNullOrEmpty(uInfo.UserName) ? "未命名" : uInfo.UserName);
            uLevel.text = (uInfo.Level).ToString();
            serverName.text = uInfo.ServerName;
            PlayerHeroInfo temppHeroInfo = DataManager.Instance.RetrivePlayerHeroInfo(uInfo.HeroIndex);
            Texture2D tempTex = ResourceUtil.SyncLoadObject(temppHeroInfo.HeroIconPath) as Texture2D;
            exitobj = ResourceUtil.SyncLoadObject(temppHeroInfo.HeroIconPath) as GameObject;
            Sprite tempSprite = Sprite.Create(tempTex, new Rect(0.0f, 0.0f, tempTex.width, tempTex.height), new Vector2(0.5f, 0.5f));
            iconImage.sprite = tempSprite;
            iconImage.enabled = true;
        }
    }

    void CellButtonAction()
    {
        SoundManager.Instance.playTouchButtonSound();
        // roleMsg is checked first, so a row holding a RoleMsg always logs in as a new-type
        // account.
        if (roleMsg != null)
        {
            UserData.Instance.mSData.BusinessName = serverInfo2.name;
            UserData.Instance.mSData.BusinessIP = serverInfo2.ip;
            Debug.LogError("BusinessIP"+UserData.Instance.mSData.BusinessIP);
            UserData.Instance.mSData.BusinessPort = serverInfo2.port;
            UserData.Instance.mSData.BusinessID = serverInfo2.id.ToString();
            // The account is the role id padded with zeros to seven digits, so id 42 gives
            // "0000042". The password is then set to the same string.
            UserData.Instance.SetAccount(string.Format(roleMsg.id.ToString().PadLeft(7, '0')));
            UserData.Instance.Password = UserData.Instance.Account;
            UserData.Instance.UserName = roleMsg.name;
            UserData.Instance.CurrentRoleMsg = roleMsg;
            ProxyManager.Instance.RetrieveProxy<LoginProxy>().RequestExitUserLogin(LoginType.New, UserData.Instance.Account, UserData.Instance.Password);
        }
        else if (uInfo != null)
        {
            // An ExitUserInfo carries its own server address, WalkIP and credentials, so nothing
            // is looked up here.
            UserData.Instance.mSData.BusinessName = uInfo.ServerName;
            Debug.LogError("BusinessIP" + UserData.Instance.mSData.BusinessIP);
            UserData.Instance.mSData.BusinessIP = uInfo.ServerIP;
            UserData.Instance.mSData.BusinessPort = uInfo.ServerPort;
            UserData.Instance.mSData.BusinessID = uInfo.ServerID;
            UserData.Instance.mSData.WalkIP = uInfo.WalkIP;
            UserData.Instance.UserName = uInfo.UserName;
            ProxyManager.Instance.RetrieveProxy<LoginProxy>().RequestExitUserLogin(LoginType.Old, uInfo.Account, uInfo.Password);
        }
    }
}

/// <summary>
/// Logs a role in on the business server and enters the game. The login ("dl account password
/// type") or register ("zc account password") line goes out once the connection is made; the
/// reply carries the command that enters the game, and the enter-game reply names the scene to
/// load. A reconnect sends the login again; its reply (9) closes the reconnect prompt.
/// </summary>
public class LoginProxy : INetEvent
{
    public EnterGameMsg EGameMsg { get; private set; }

    private string waitingCommand;

    public string Name
    {
        get { return "LoginProxy"; }
    }

    public void RequestExitUserLogin(LoginType type, string account, string password)
    {
        Connect(string.Format("dl {0} {1} {2}", account, password, (int)type));
    }

    public void RequestRegisterUsr(string account, string password)
    {
        Connect(string.Format("zc {0} {1}", account, password));
    }

    private void Connect(string command)
    {
        waitingCommand = command;
        ViewUtil.ShowNetWaitingView();
        NetManager.Instance.ConnectBusinessServer(UserData.Instance.mSData.BusinessIP, UserData.Instance.mSData.BusinessPort);
    }

    public bool HandleEvent(IMsg msg)
    {
        switch (msg.MsgID)
        {
            case NetMessageType.RET_SOCKET_CONNECT_SUC_ID:
                UserData.Instance.IsCheckHeart = true;
                UserData.Instance.IsReConnect = false;
                if (waitingCommand != null)
                {
                    NetManager.Instance.SendBusinessContent(waitingCommand);
                    waitingCommand = null;
                }
                return true;
            case NetMessageType.RET_SIMULATE_TIP_SHOW_RECONNECT_UI_ID:
                // The connection failed; a login that waited for it is given up.
                if (waitingCommand != null)
                {
                    waitingCommand = null;
                    ViewUtil.HiddenNetWaitingView();
                    ViewUtil.ShowFloatTip(Localization.Instance["floatText6"]);
                    EventCenter.HandleGameEvent(GameEventType.REFRESH_RECONNECT_FAIL_SREULT_ID, null);
                }
                return false;
            case NetMessageType.REQ_RELOGIN_EXIT_ACCOUNT_ID:
                // The reconnected role is logged in again: the prompt closes, or shows the failure.
                ViewUtil.HiddenNetWaitingView();
                EventCenter.HandleGameEvent(msg.Succeed ? GameEventType.CLOSE_RELOGIN_TIP_UI_EVENT : GameEventType.REFRESH_RECONNECT_FAIL_SREULT_ID, null);
                return true;
            case NetMessageType.REQ_LOGIN_EXIT_ACCOUNT_ID:
                EnterGame(msg, ((ExitUserLoginMsg)msg).EnterGameCommond);
                return true;
            case NetMessageType.REQ_REGISTER_ACCOUNT_ID:
                EnterGame(msg, ((RegisterMsg)msg).EnterGameCommond);
                return true;
            case NetMessageType.REQ_ENTER_GAME_ID:
                ViewUtil.HiddenNetWaitingView();
                if (msg.Succeed)
                {
                    EGameMsg = (EnterGameMsg)msg;
                    SaveExitUser();
                    LoadSceneUtil.LoadScene(EGameMsg.SInfo.SceneID);
                }
                else
                {
                    ViewUtil.ShowFloatTip(msg.RetDesc);
                }
                return true;
        }
        return false;
    }

    /// <summary>
    /// The scene that the enter-game reply named has loaded and can place the room's players: the
    /// walk server is connected, and the room login follows the connection (WalkerProxy).
    /// </summary>
    public void ConnectWalkServer()
    {
        if (UserData.Instance.mSData.WalkPort != 0)
        {
            NetManager.Instance.ConnectWalkServer(UserData.Instance.mSData.WalkIP, UserData.Instance.mSData.WalkPort);
        }
    }

    /// <summary>
    /// A login or register reply: on success its command enters the game, otherwise its text is
    /// shown.
    /// </summary>
    private void EnterGame(IMsg msg, CommandInfo enterGameCommond)
    {
        if (msg.Succeed && enterGameCommond != null)
        {
            NetManager.Instance.SendBusinessContent(enterGameCommond.Command);
        }
        else
        {
            ViewUtil.HiddenNetWaitingView();
            ViewUtil.ShowFloatTip(msg.RetDesc);
        }
    }

    /// <summary>
    /// Keeps the role that entered the game in the saved list, so it can log in again from there.
    /// </summary>
    private void SaveExitUser()
    {
        UserData user = UserData.Instance;
        ExitUserProxy proxy = ProxyManager.Instance.RetrieveProxy<ExitUserProxy>();
        ExitUserInfo info = proxy.ExitUserList.Find(u => u.Account == user.Account && u.ServerID == user.mSData.BusinessID);
        if (info == null)
        {
            info = new ExitUserInfo();
            proxy.ExitUserList.Add(info);
        }
        info.Account = user.Account;
        info.Password = user.Password;
        info.UserName = user.UserName;
        info.Level = user.CurrentRoleMsg.level;
        info.HeroIndex = user.HeroIndex;
        info.ServerID = user.mSData.BusinessID;
        info.ServerName = user.mSData.BusinessName;
        info.ServerIP = user.mSData.BusinessIP;
        info.ServerPort = user.mSData.BusinessPort;
        info.WalkIP = user.mSData.WalkIP;
        proxy.SaveWholeUserInfo();
    }
}

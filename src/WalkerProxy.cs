using UnityEngine;

/// <summary>
/// The client side of the walk (position sync) server. Once connected it logs the player into the
/// room ("wl playerID roomID"), reports where the player walks ("wm x*y*z") and turns the other
/// players' entries, moves and exits, and the player's own exit, into game events.
/// </summary>
public class WalkerProxy : INetEvent
{
    public bool mIsLogined;

    public string Name
    {
        get { return "WalkerProxy"; }
    }

    public bool HandleEvent(IMsg msg)
    {
        switch (msg.MsgID)
        {
            case NetMessageType.RET_CONNECT_WALK_SERVER_RESULT_ID:
                mIsLogined = msg.Succeed;
                UserData.Instance.IsCheckWalkHeart = msg.Succeed;
                if (msg.Succeed)
                {
                    NetManager.Instance.SendWalkContent(string.Format("wl {0} {1}", UserData.Instance.UserUniqueID, UserData.Instance.CurrentRoomID));
                }
                return true;
            case NetMessageType.RET_QUERY_WALK_OTHER_PLAYER_INFO_ID:
                EventCenter.HandleGameEvent(GameEventType.GAME_NOTIFY_NETPLAYER_ENTER_EVENT, msg);
                return true;
            case NetMessageType.RET_NOTIFY_OTHER_INFO_ID:
                EventCenter.HandleGameEvent(GameEventType.GAME_NOTIFY_NETPLAYER_MOVE_EVENT, msg);
                return true;
            case NetMessageType.RET_NOTIFY_OTHER_EXIT_ID:
                EventCenter.HandleGameEvent(GameEventType.GAME_NOTIFY_NETPLAYER_EXIT_EVENT, msg);
                return true;
            case NetMessageType.RET_NOTIFY_MY_EXIT_ID:
                EventCenter.HandleGameEvent(GameEventType.GAME_NOTIFY_I_EXIT_SHOW_DLG_EVENT, msg);
                return true;
        }
        return false;
    }

    /// <summary>
    /// The player walked to the position.
    /// </summary>
    public void ReportMove(Vector3 position)
    {
        if (mIsLogined)
        {
            NetManager.Instance.SendWalkContent(string.Format("wm {0}*{1}*{2}", position.x, position.y, position.z), false);
        }
    }

    /// <summary>
    /// The walk server went silent: connect to it again, quietly (which ends the old login); the login
    /// follows the connection.
    /// </summary>
    public void ReportTbMove()
    {
        NetManager.Instance.ConnectWalkServer(UserData.Instance.mSData.BusinessIP, UserData.Instance.mSData.WalkPort);
    }
}

/// <summary>
/// The client side of the walk (position sync) server: it knows whether that connection is up.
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
        if (msg.MsgID == NetMessageType.RET_CONNECT_WALK_SERVER_RESULT_ID)
        {
            mIsLogined = msg.Succeed;
            UserData.Instance.IsCheckWalkHeart = msg.Succeed;
            return true;
        }
        return false;
    }

    /// <summary>
    /// The walk server went silent: connect to it again, quietly.
    /// </summary>
    public void ReportTbMove()
    {
        mIsLogined = false;
        NetManager.Instance.ConnectWalkServer(UserData.Instance.mSData.BusinessIP, UserData.Instance.mSData.WalkPort);
    }
}

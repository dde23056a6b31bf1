/// <summary>
/// The requests of the communication menus: other players (equipment, attributes, goods on sale,
/// friendship), the friend list, tasks, shops, prestige, life skills, gems and settings. Each only
/// sends its command; the screen opens when the reply's event arrives. The command texts are
/// chosen here, none being shown by a caller, except "qqs", which the friend list button sends
/// itself. The replies to adding and deleting a friend come back here, to the other player's view
/// and the friend list.
/// </summary>
public class CommunicationProxy : INetEvent
{
    public string Name
    {
        get { return "CommunicationProxy"; }
    }

    public void RequestEquipedEquipInfo(string playerID)
    {
        Send("ckzb " + playerID);
    }

    public void RequestLookOnSale(string playerID)
    {
        Send("ckgs " + playerID);
    }

    public void RequestAddFriend(string playerID)
    {
        Send("jhy " + playerID);
    }

    public void RequestRemoveFriend(string playerID)
    {
        Send("schy " + playerID);
    }

    public void RequestPlayerReviewAttri(string playerID)
    {
        Send("cksx " + playerID);
    }

    public void RequestTaskList()
    {
        Send("rwlb");
    }

    /// <summary>
    /// The reply opens the friend list, not the private chat (see ChatProxy).
    /// </summary>
    public void RequestFriendList()
    {
        ProxyManager.Instance.RetrieveProxy<ChatProxy>().isPrivateChatnotFriendList = false;
        Send(redPointType.qqs.ToString());
    }

    public void RequestRmbShopCity()
    {
        Send("sc");
    }

    public void RequestLookPrestageIntro()
    {
        Send("sw");
    }

    public void RequestMakeSkillInfo()
    {
        Send("zzjn");
    }

    public void RequestGatherSkillInfo()
    {
        Send("cjjn");
    }

    public void LookGemForgeInfo()
    {
        Send("bsdz");
    }

    public void RequestEquipGemListInfo()
    {
        Send("bsxq");
    }

    public void RequestUserSetView()
    {
        Send("sz");
    }

    private void Send(string cmd)
    {
        NetManager.Instance.SendBusinessContent(cmd);
    }

    public bool HandleEvent(IMsg msg)
    {
        switch (msg.MsgID)
        {
            case NetMessageType.RET_ADD_FRIEND_INFO_ID:
            case NetMessageType.RET_DELETE_FRIEND_INFO_ID:
                if (msg.Succeed)
                {
                    EventCenter.HandleGameEvent(GameEventType.GAME_REFRESH_OTHER_EQUIP_ADD_REMOVE_STATE_EVENT, msg);
                    EventCenter.HandleGameEvent(GameEventType.GAME_REFRESH_OTHER_EQUIP_ADD_AND_REMOVE_STATE_EVENT, msg);
                }
                else if (!string.IsNullOrEmpty(msg.RetDesc))
                {
                    ViewUtil.ShowFloatTip(msg.RetDesc);
                }
                return true;
        }
        return false;
    }
}

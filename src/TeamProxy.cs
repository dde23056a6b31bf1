using System.Collections.Generic;

/// <summary>
/// The player's team. teamInfoList holds the other members; it is one list, changed in place, so
/// that views may keep it. The team list message replaces it, raises the team list event with it
/// and tells whether the player leads. An invitation and a member's details open their views; the
/// walk server's teammate mark goes to the player's head bar. The answers to an invite (sent,
/// refused, accepted) and the tip notices show their text.
/// </summary>
public class TeamProxy : INetEvent
{
    public readonly List<TeamInfo> teamInfoList = new List<TeamInfo>();

    public string Name
    {
        get { return "TeamProxy"; }
    }

    public bool IsTeammate(string id)
    {
        for (int i = 0; i < teamInfoList.Count; i++)
        {
            if (teamInfoList[i].teamMateID == id)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Command chosen here: "zdyq playerID" (team invite); InviteView and TeamManagerView send the
    /// answers and the leader's orders in the same form.
    /// </summary>
    public void RequestInviteFriend(string playerID)
    {
        NetManager.Instance.SendBusinessContent("zdyq " + playerID);
    }

    public bool HandleEvent(IMsg msg)
    {
        switch (msg.MsgID)
        {
            case NetMessageType.RET_INVITEVIEW_INFO_ID:
                EventCenter.HandleGameEvent(GameEventType.GAME_SHOW_INVITEVIEW_EVENT, msg);
                return true;
            case NetMessageType.RET_REFRESH_TEAMLIST_ID:
                RefreshTeam((TeamListMsg)msg);
                return true;
            case NetMessageType.RET_TEAM_MANAGER_ID:
                EventCenter.HandleGameEvent(GameEventType.GAME_SHOW_TEAMMANGER_VIEW_EVENT, msg);
                return true;
            case NetMessageType.NOTIFY_PLAYER_TEAMMATE_TAG_ID:
                EventCenter.HandleGameEvent(GameEventType.GAME_REFRESH_MPLAYER_TEAMTAG_EVENT, ((NotifyPlayerTeammateTagMsg)msg).isTeam);
                return true;
            case NetMessageType.RET_INVITE_SUC_INFO_ID:
            case NetMessageType.RET_REFUSE_INFO_ID:
            case NetMessageType.RET_ACCEPT_INFO_ID:
            case NetMessageType.NOTIFY_SHOW_TIP_DESC_ID:
            case NetMessageType.NOTIFY_SHOW_TEAMTIP_DESC_ID:
                if (!string.IsNullOrEmpty(msg.RetDesc))
                {
                    ViewUtil.ShowFloatTip(msg.RetDesc);
                }
                return true;
        }
        return false;
    }

    private void RefreshTeam(TeamListMsg msg)
    {
        bool meHeader = false;
        teamInfoList.Clear();
        foreach (TeamInfo info in msg.teamList)
        {
            if (info.teamMateID == UserData.Instance.UserUniqueID)
            {
                meHeader = info.isHeader;
            }
            else
            {
                teamInfoList.Add(info);
            }
        }
        EventCenter.HandleGameEvent(GameEventType.GAME_SHOW_ACCEPT_INVITE_EVENT, teamInfoList);
        EventCenter.HandleGameEvent(GameEventType.GAME_SHOW_ISMEHEADER_EVENT, meHeader);
    }
}

/// <summary>
/// The character's own figures: the status panel, attribute points, skills to learn, the quick
/// bar and its choices, and level, hit points, mana and experience as they change. Each request
/// is a line to the business server; each reply raises the game event that its screen waits for,
/// and a failed reply shows its text instead.
/// </summary>
public class PlayerStateAttriProxy : INetEvent
{
    public string Name
    {
        get { return "PlayerStateAttriProxy"; }
    }

    /// <summary>
    /// "jdck": the points to spend and the attributes they go to (212).
    /// </summary>
    public void RequestAttriPointInfo()
    {
        NetManager.Instance.SendBusinessContent("jdck");
    }

    /// <summary>
    /// "cksx id": a player's status panel (210).
    /// </summary>
    public void RequestPlayerReviewAttri(string playerUniqueID)
    {
        NetManager.Instance.SendBusinessContent(string.Format("cksx {0}", playerUniqueID));
    }

    /// <summary>
    /// "jnck": the hero's skills and which can be learned (218).
    /// </summary>
    public void RequestShowLearnSkillInfo()
    {
        NetManager.Instance.SendBusinessContent("jnck");
    }

    /// <summary>
    /// A skill's learn command, as the skill list gave it (220).
    /// </summary>
    public void RequestLearnSkillInfo(string command)
    {
        NetManager.Instance.SendBusinessContent(command);
    }

    /// <summary>
    /// The reset command of the point panel: every point spent comes back (216).
    /// </summary>
    public void ResetPoints(string command)
    {
        NetManager.Instance.SendBusinessContent(command);
    }

    /// <summary>
    /// The confirm command of the point panel with the new points of strength, agility,
    /// intelligence and stamina: "command li min zhi nai" (214).
    /// </summary>
    public void SurePoints(string command, int li, int min, int zhi, int nai)
    {
        NetManager.Instance.SendBusinessContent(string.Format("{0} {1} {2} {3} {4}", command, li, min, zhi, nai));
    }

    public bool HandleEvent(IMsg msg)
    {
        object data = msg;
        GameEventType type;
        switch (msg.MsgID)
        {
            case NetMessageType.RET_PLAYER_REVIEW_ATTRI_INFO_ID:
                type = GameEventType.GAME_PLAYER_REVIEW_ATTRI_INFO_EVENT;
                break;
            // Spending and resetting answer with the point panel as it now stands.
            case NetMessageType.RET_PLAYER_POINT_ATTRI_INFO_ID:
            case NetMessageType.RET_PLAYER_SET_ATT_POINT_ID:
            case NetMessageType.RET_PLAYER_RESET_POINT_ID:
                type = GameEventType.GAME_PLAYER_ATTRI_POINT_INFO_EVENT;
                break;
            case NetMessageType.RET_SKILL_SHOW_LEARN_ID:
                type = GameEventType.GAME_PLAYER_SHOW_LEARN_SKILL_VIEW_EVENT;
                break;
            case NetMessageType.RET_LEARN_SKILL_ID:
                type = GameEventType.GAME_REFRESH_SKILL_LIST_VIEW_EVENT;
                break;
            // The quick keys, as asked for or as just set, are the skill bar's slots.
            case NetMessageType.RET_FIGHT_OPERATES_INFO_ID:
            case NetMessageType.RET_QUERY_QUICK_KEYBORAD_INFO_ID:
            case NetMessageType.RET_SURE_SET_QUICK_ID:
                type = GameEventType.GAME_SHOW_OPERATE_BUTTONS_EVENT;
                break;
            case NetMessageType.RET_QUICK_OPTIONS_ID:
                type = GameEventType.GAME_REFRESH_QUICK_VIEW_OPTIONS_EVENT;
                break;
            case NetMessageType.NOTIFY_LAN_CHANGE_ID:
                type = GameEventType.GAME_REFRESH_OWN_LAN_EVENT;
                break;
            case NetMessageType.NOTIFY_EXP_CHANGE_ID:
                type = GameEventType.GAME_REFRESH_OWN_EXP_EVENT;
                break;
            case NetMessageType.NOTIFY_LV_UP_ID:
                type = GameEventType.GAME_REFRESH_PLAYER_LEVEL_INFO_EVENT;
                break;
            // The hit points come as the experience does; the head view's bar takes the share.
            case NetMessageType.NOTIFY_MY_HP_CHANGED_ID:
            case NetMessageType.NOTIFY_WALK_SERVER_PLAYER_HP_ID:
                type = GameEventType.GAME_REFRESH_OWN_HP_EVENT;
                data = ((NotifyExpChangeMsg)msg).currentExp;
                break;
            default:
                return false;
        }
        if (msg.Succeed)
        {
            EventCenter.HandleGameEvent(type, data);
        }
        else if (!string.IsNullOrEmpty(msg.RetDesc))
        {
            ViewUtil.ShowFloatTip(msg.RetDesc);
        }
        return true;
    }
}

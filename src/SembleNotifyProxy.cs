/// <summary>
/// Sends a plain command to the business server: a request the screens make by its text, or the
/// command that a server message or an NPC's head function carries. The replies to those commands
/// (NPC talks, tasks and their guide, mail, rankings, rewards, settings, red points) raise the game
/// events that their screens wait for; a failed reply shows its text instead.
/// </summary>
public class SembleNotifyProxy : INetEvent
{
    public string Name
    {
        get { return "SembleNotifyProxy"; }
    }

    public void RequestCommond(string cmd)
    {
        NetManager.Instance.SendBusinessContent(cmd);
    }

    public void RequestNpcFuncCommon(string command)
    {
        NetManager.Instance.SendBusinessContent(command);
    }

    public bool HandleEvent(IMsg msg)
    {
        object data = msg;
        GameEventType type;
        switch (msg.MsgID)
        {
            case NetMessageType.RET_TASK_LIST_ID:
                type = GameEventType.GAME_SHOW_TASK_LIST_VIEW_EVENT;
                break;
            case NetMessageType.RET_TASK_DETAIL_INFO_ID:
                // The task's targets point the guide arrow.
                if (msg.Succeed && ((TaskDetailMsg)msg).detailInfo.taskTargetMsg != null)
                {
                    EventCenter.HandleGameEvent(GameEventType.GAME_TASKGUIDE_CREATE_TALKVIEW_EVENT, ((TaskDetailMsg)msg).detailInfo.taskTargetMsg);
                }
                type = GameEventType.GAME_SHOW_TASK_DETAIL_VIEW_EVENT;
                break;
            case NetMessageType.RET_TASK_STATE_INFO_ID:
                type = GameEventType.GAME_TASKGUIDE_CREATE_TALKVIEW_EVENT;
                break;
            // An NPC's talk: its words, a task to take or hand in, or the naming.
            case NetMessageType.RET_NPC_GUID_TALK_ID:
            case NetMessageType.RET_NPC_GUID_NEXT_ID:
            case NetMessageType.RET_NPC_GUID_NAMED_ID:
            case NetMessageType.RET_TASK_RECEIVE_TASK_ID:
            case NetMessageType.RET_TASK_COMMIT_TASK_ID:
                type = GameEventType.GAME_NPC_CREATE_TALKVIEW_EVENT;
                break;
            case NetMessageType.RET_TASK_DROP_TASK_ID:
                type = GameEventType.GAME_SHOW_REFRESH_TASK_LIST_EVENT;
                break;
            case NetMessageType.RET_OPEN_EMAILVIEW_ID:
                type = GameEventType.GAME_SHOW_EMAILLISTVIEW_EVENT;
                break;
            case NetMessageType.RET_READ_EMAIL_ID:
                type = GameEventType.GAME_READ_EMAIL_DETIAL_EVENT;
                break;
            case NetMessageType.RET_GET_EMAIL_REWARD_ID:
                type = GameEventType.GAME_HAVEREAD_EMAIL_DETIAL_EVENT;
                break;
            case NetMessageType.RET_LOOK_RANKLISTVIEW_ID:
                type = GameEventType.GAME_SHOW_RANKLIST_VIEW_EVENT;
                break;
            case NetMessageType.RET_LOOK_ACHIEVEMENT_ID:
                type = GameEventType.GAME_SHOW_ACHIEVEMENT_EVENT;
                break;
            case NetMessageType.RET_LOOK_REWARD_ID:
                type = GameEventType.GAME_SHOW_REWARDVIEW_EVENT;
                break;
            case NetMessageType.RET_LOOK_REWARD_BOX_ID:
                type = GameEventType.GAME_SHOW_REWARD_BOX_DETAIL_EVENT;
                data = ((RewardBoxDetailMsg)msg).Box;
                break;
            case NetMessageType.RET_REWARD_SECOND_CONFORM:
                type = GameEventType.GAME_SHOW_REWARD_SECOND_CONFORM_EVENT;
                break;
            case NetMessageType.RET_REWARD_SECOND_CONFORM_BACK:
                type = GameEventType.GAME_SHOW_REWARD_SECOND_CONFORM_BACK_EVENT;
                break;
            case NetMessageType.RET_TRIGGER_HOT_POINT_ID:
                type = GameEventType.GAME_TRIGGER_HOT_POINT_EVENT;
                break;
            case NetMessageType.RET_INTRO_USER_SET_INFO_ID:
                type = GameEventType.GAME_SHOW_USER_SET_VIEW_EVENT;
                break;
            // A new difficulty is told in the level tip and shown on the settings page.
            case NetMessageType.RET_INTFO_SET_CHANGE_INFO_ID:
                if (msg.Succeed)
                {
                    EventCenter.HandleGameEvent(GameEventType.GAME_REFRESHSHOW_TIP_EVENT, msg);
                }
                type = GameEventType.GAME_REFRESH_USER_VIEW_EVENT;
                break;
            case NetMessageType.RET_INTFO_SET_RESET_INFO_ID:
                type = GameEventType.GAME_REFRESH_USER_VIEW_EVENT;
                break;
            case NetMessageType.RET_NOTIFY_RED_POINT:
                type = GameEventType.GAME_MANAGE_SOMEONE_RED_POINT;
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

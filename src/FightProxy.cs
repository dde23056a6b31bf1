/// <summary>
/// The fight on the business server: it sends the player's attacks, hits and potions, and turns
/// the server's fight messages into the game events that the scene's units and the skill bar wait
/// for.
/// </summary>
public class FightProxy : INetEvent
{
    public string Name
    {
        get { return "FightProxy"; }
    }

    public bool HandleEvent(IMsg msg)
    {
        switch (msg.MsgID)
        {
            case NetMessageType.NOTIFY_NORMAL_HURT_RESULT_ID:
            case NetMessageType.NOTIFY_UPDATE_SKILL_HURT_ID:
                EventCenter.HandleGameEvent(GameEventType.GAME_NOTIFY_UPDATE_HURT_EVENT, msg);
                return true;
            case NetMessageType.NOTIFY_MONSTER_HP_ID:
                EventCenter.HandleGameEvent(GameEventType.GAME_SHOW_OTHER_HURTEFFECT_EVENT, msg);
                return true;
            case NetMessageType.RET_NORMAL_ATTACK_ID:
                // The player's normal attack: it starts the common cooldown, or names a target
                // that has left the scene.
                if (msg.Succeed)
                {
                    EventCenter.HandleGameEvent(GameEventType.GAME_REFRESH_ONE_OPERATE_EVENT, null);
                }
                else
                {
                    EventCenter.HandleGameEvent(GameEventType.GAME_REMOVE_SCENE_NOHAVE_OTHERS, msg);
                }
                return true;
            case NetMessageType.NOTIFY_UPDATE_NORMAL_ATTACK_ID:
                EventCenter.HandleGameEvent(GameEventType.GAME_NOTIFY_UPDATE_ATTACK_EVENT, msg);
                return true;
            case NetMessageType.NOTIFY_OTHERPLAYER_JUMP:
                EventCenter.HandleGameEvent(GameEventType.GAME_NOTIFY_JUMP_EVENT, msg);
                return true;
            case NetMessageType.NOTIFY_NEAR_CAN_ATTACK_ID:
            case NetMessageType.NOTIFY_FAR_CAN_ATTACK_ID:
                EventCenter.HandleGameEvent(GameEventType.GAME_NOTIFY_CAN_ATTACK_EVENT, msg);
                return true;
            case NetMessageType.RET_USE_SKILL_BUFF_RESULT_ID:
                EventCenter.HandleGameEvent(GameEventType.GAME_REFRESH_ONE_OPERATE_EVENT, msg);
                return true;
            case NetMessageType.NOTIFY_UPDATE_USE_BUFF_ID:
                EventCenter.HandleGameEvent(GameEventType.GAME_PLAY_DRINK_ACTION_EVENT, msg);
                return true;
            case NetMessageType.NOTIFY_UPDATE_USE_SKILL_ID:
                EventCenter.HandleGameEvent(GameEventType.GAME_PLAY_SKILL_EVENT, msg);
                return true;
            case NetMessageType.RET_EAT_BUFF_RESULT_ID:
                if (msg.Succeed)
                {
                    EventCenter.HandleGameEvent(GameEventType.GAME_SHOW_EAT_BUFF_EFFECT_EVENT, msg);
                }
                EventCenter.HandleGameEvent(GameEventType.GAME_REFRESH_OPERATE_ICON_NUMBER_EVENT, msg);
                return true;
            case NetMessageType.SELF_CANT_MOVE:
                EventCenter.HandleGameEvent(GameEventType.SELF_CANT_OPERATES, msg);
                return true;
            case NetMessageType.RET_PLAYER_DIED_ID:
                // The notice names the player who died, as a leaving player's notice does.
                EventCenter.HandleGameEvent(GameEventType.GAME_PLAYER_DIED_EVENT, ((NotifyNetPlayerExitMsg)msg).exitAccount);
                return true;
        }
        return false;
    }

    /// <summary>
    /// A command as its caller built it ("{operateCommand} {targetId}", "et {index}").
    /// </summary>
    public void RequestInfo(string cmd)
    {
        NetManager.Instance.SendBusinessContent(cmd);
    }

    /// <summary>
    /// The player's skill hit the targets ("a*b*"): "jnk targets|skillID".
    /// </summary>
    public void RequestSkillHurt(string targetIds, string skillID)
    {
        NetManager.Instance.SendBusinessContent(string.Format("jnk {0}|{1}", targetIds, skillID));
    }

    /// <summary>
    /// The player's normal attack hit the target: "ptk targetID".
    /// </summary>
    public void RequestNormalHurt(string targetID)
    {
        NetManager.Instance.SendBusinessContent(string.Format("ptk {0}", targetID));
    }

    /// <summary>
    /// A monster's missile hit the player: "fgk attackerID".
    /// </summary>
    public void RequestFarMonsterHurt(string attackerID)
    {
        NetManager.Instance.SendBusinessContent(string.Format("fgk {0}", attackerID));
    }

    /// <summary>
    /// The player drank the potion of the quick slot: "ey slotIndex".
    /// </summary>
    public void RequestEatYao(int slotIndex)
    {
        NetManager.Instance.SendBusinessContent(string.Format("ey {0}", slotIndex));
    }

    /// <summary>
    /// The player says something to those near: "lt text".
    /// </summary>
    public void RequestChat(string text)
    {
        NetManager.Instance.SendBusinessContent(string.Format("lt {0}", text));
    }
}

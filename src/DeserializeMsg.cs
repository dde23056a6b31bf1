/// <summary>
/// Turns a payload from the business or walk server ("id|flag|desc|fields...") into the message
/// class of its id; an id that no class claims becomes a CommonMsg.
/// </summary>
public class DeserializeMsg
{
    public static IMsg Deserialize(string content)
    {
        string[] cts = content.Trim().Split('|');
        NetMessageType type = (NetMessageType)int.Parse(cts[0]);
        switch (type)
        {
            case NetMessageType.REQ_SERVERTIP_ID:
                return new TipMsg(content.Trim());
            case NetMessageType.REQ_LOGIN_EXIT_ACCOUNT_ID:
                return new ExitUserLoginMsg(cts);
            case NetMessageType.REQ_REGISTER_ACCOUNT_ID:
                return new RegisterMsg(cts);
            case NetMessageType.REQ_REGISTER_ACCOUNT_CANLOGIN:
                return new RegisterLoginMsg(cts);
            case NetMessageType.REQ_ENTER_GAME_ID:
                return new EnterGameMsg(cts);
            case NetMessageType.PACKAGE_DROP_PACKAGE_GOODS_ID:
                return new DropGoodsMsg(cts);
            case NetMessageType.RET_FUMO_SUC_INFO_ID:
                return new FuMoReturnMsg(cts);
            case NetMessageType.NOTIFY_NORMAL_HURT_RESULT_ID:
            case NetMessageType.NOTIFY_UPDATE_SKILL_HURT_ID:
                return new NotifyUpdateHurtMsg(cts);
            case NetMessageType.NOTIFY_MONSTER_HP_ID:
                return new NotifyMonsterHpMsg(cts);
            case NetMessageType.RET_NORMAL_ATTACK_ID:
                return new RetNormalAttackMsg(cts);
            case NetMessageType.NOTIFY_UPDATE_NORMAL_ATTACK_ID:
            case NetMessageType.NOTIFY_OTHERPLAYER_JUMP:
                return new NotifyUpdateAttackMsg(cts);
            case NetMessageType.NOTIFY_NEAR_CAN_ATTACK_ID:
            case NetMessageType.NOTIFY_FAR_CAN_ATTACK_ID:
                return new NotifyCanAttackMsg(cts);
            case NetMessageType.RET_USE_SKILL_BUFF_RESULT_ID:
                return new RetUseSkillBuffResultMsg(cts);
            case NetMessageType.NOTIFY_UPDATE_USE_BUFF_ID:
                return new NotifyUpdateUseBuffMsg(cts);
            case NetMessageType.NOTIFY_UPDATE_USE_SKILL_ID:
                return new NotifyUpdateUseSkillMsg(cts);
            case NetMessageType.RET_EAT_BUFF_RESULT_ID:
                return new RetEatBuffResultMsg(cts);
            case NetMessageType.SELF_CANT_MOVE:
                return new SelfCantMoveMsg(cts);
            case NetMessageType.RET_QUERY_WALK_OTHER_PLAYER_INFO_ID:
                return new TongbuFlushMsg(cts);
            case NetMessageType.RET_NOTIFY_OTHER_INFO_ID:
                return new NotifyNetPlayerMsg(cts);
            case NetMessageType.RET_NOTIFY_OTHER_EXIT_ID:
                return new NotifyNetPlayerExitMsg(cts);
            case NetMessageType.REQ_QUERY_PLAYER_ICON_ID:
                return new PlayerIconMsg(cts);
            case NetMessageType.REQ_QUERY_NPCS_ID:
                return new SceneNpcsMsg(cts);
            case NetMessageType.RET_QUERY_SCENE_MONSTERS_ID:
                return new MonsterMsg(cts);
            case NetMessageType.REQ_QUERY_SCENE_DOORS_ID:
                return new SceneDoorsMsg(cts);
            case NetMessageType.RET_QUERY_SCENE_HOT_POINTS_ID:
                return new SceneTransitPointMsg(cts);
            case NetMessageType.REQ_QUERY_SCENE_GOODS_ID:
                return new SceneGoodsMsg(cts);
            case NetMessageType.RET_NOTIFY_SCENE_NPC_ID:
                return new NotifyNpcMsg(cts);
            case NetMessageType.RET_NOTIFY_SCENE_MONSTER_ID:
                return new NotifyMonsterMsg(cts);
            case NetMessageType.RET_NOTIFY_SCENE_GOODS_ID:
                return new NotifyGoodsMsg(cts);
            case NetMessageType.RET_NOTIFY_MONSTER_MOVE_ID:
                return new NotifyMonsterMoveMsg(cts);
            case NetMessageType.NOTIFY_NEW_MONSTER_GENERTATE_ID:
                return new NotifyMonsterBornMsg(cts);
            case NetMessageType.RET_TRIGGER_NPC_ID:
                return new NpcTriggerkMsg(cts);
            default:
                return new CommonMsg(cts);
        }
    }
}

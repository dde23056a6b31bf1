/// <summary>
/// Takes the replies of the crafting screens (forge skills, refining, gems, enchanting and life
/// skills) and raises the game event that opens or refreshes each screen. A failed reply shows its
/// text instead; a successful one shows its text, if it has one, as a success tip.
/// </summary>
public class ForgeProxy : INetEvent
{
    public string Name
    {
        get { return "ForgeProxy"; }
    }

    public bool HandleEvent(IMsg msg)
    {
        switch (msg.MsgID)
        {
            case NetMessageType.RET_LIFE_SKILL_FUNC_ID:
                return Raise(GameEventType.GAME_SHOW_FORGE_SKILL_VIEW_EVENT, msg);
            case NetMessageType.RET_LIFE_SKILL_DETAIL_ID:
            case NetMessageType.RET_LIFE_MAKE_GOODS_ID:
            case NetMessageType.RET_LIFE_LEARN_SKILL_ID:
                return Raise(GameEventType.GAME_SHOW_FORGE_SKILL_DETAIL_EVENT, msg);
            case NetMessageType.RET_LIFE_SKILL_UPDATALEVEL_ID:
            case NetMessageType.RET_EQUIP_GEM_SECOND_CONFIRM_INFO_ID:
                return Raise(GameEventType.GAME_SHOW_SECOND_CONFIRM_VIEW_EVENT, msg);
            case NetMessageType.RET_LIFE_SKILL_ORIGIN_LIST_ID:
                return Raise(GameEventType.GAME_SHOW_LIFE_ORIN_SKILL_LIST_EVENT, msg);
            case NetMessageType.RET_LIFE_SKILL_ORIGIN_DETAIL_ID:
                return Raise(GameEventType.GAME_SHOW_ONE_LIFE_SKILL_ORIGIN_VENT, msg);
            case NetMessageType.RET_INTRO_LIFE_SKILL_INTRO_MSG:
                return Raise(GameEventType.GAME_SHOW_INTRO_LIFE_SKILL_VIEW_EVENT, msg);
            case NetMessageType.RET_INTRO_SKILL_DETAIL_INFO_MSG:
                return Raise(GameEventType.GAME_REFRESH_INTRO_SKILL_DETAIL_VIEW_EVENT, msg);
            case NetMessageType.RET_JINGLIAN_EQUIP_RIGHT_ID:
                return Raise(GameEventType.GAME_SHOW_JINGLIAN_RIGHT_VIEW_VIEW_EVENT, msg);
            case NetMessageType.RET_JINGLIAN_EQUIP_LEFT_ID:
                return Raise(GameEventType.GAME_SHOW_JINGLIAN_LEFT_VIEW_VIEW_EVENT, msg);
            case NetMessageType.RET_JINGLIAN_RESULT_ID:
                // The refining screen shows the result's text itself, failed or not.
                EventCenter.HandleGameEvent(GameEventType.GAME_JINGLIAN_RESULT_EVENT, msg);
                return true;
            case NetMessageType.RET_FORGE_GEM_LIST_INFO_ID:
            case NetMessageType.RET_FORGE_GEM_RETURN_INFO_ID:
                return Raise(GameEventType.GAME_SHOW_GEM_FORGE_VIEW_EVENT, msg);
            case NetMessageType.RET_EQUIP_GEM_LIST_RETURN_INFO_ID:
                return Raise(GameEventType.GAME_SHOW_GEM_EQUIP_VIEW_EVENT, msg);
            case NetMessageType.RET_EQUIP_GEM_TO_HOLD_INFO_ID:
            case NetMessageType.RET_EQUIP_GEM_TO_EXIST_HOLD_INFO_ID:
                return Raise(GameEventType.GAME_EQUIP_GEM_SUC_REFRESH_PANEL_EVENT, msg);
            case NetMessageType.RET_FUMO_WEAPON_LIST_INFO_ID:
                return Raise(GameEventType.GAME_SHOW_FUMO_WEAPON_LIST_VEIW_EVENT, msg);
            case NetMessageType.RET_FUMO_SUC_INFO_ID:
                // The enchantment used up its scroll: the open package takes it off.
                return Raise(GameEventType.GAME_REFRESH_PACKAGE_GOODS_EVENT, msg);
        }
        return false;
    }

    static bool Raise(GameEventType type, IMsg msg)
    {
        if (!msg.Succeed)
        {
            if (!string.IsNullOrEmpty(msg.RetDesc))
            {
                ViewUtil.ShowFloatTip(msg.RetDesc);
            }
            return true;
        }
        if (!string.IsNullOrEmpty(msg.RetDesc))
        {
            ViewUtil.ShowSuccFloatTip(msg.RetDesc);
        }
        EventCenter.HandleGameEvent(type, msg);
        return true;
    }
}

/// <summary>
/// Takes the reputation replies (the overview, the reputation shop, a medal's detail and an
/// exchange) and raises the game event of the screen that shows each. A failed reply shows its
/// text instead; a successful exchange shows its text as a success tip.
/// </summary>
public class PrestageProxy : INetEvent
{
    public string Name
    {
        get { return "PrestageProxy"; }
    }

    public bool HandleEvent(IMsg msg)
    {
        GameEventType type;
        switch (msg.MsgID)
        {
            case NetMessageType.RET_INTRO_PRESTAGE_INFO_ID:
                type = GameEventType.GAME_SHOW_PRESTAGE_INTRO_INFO_VIEW_EVENT;
                break;
            case NetMessageType.RET_PRESTAGE_SHOP_ID:
                type = GameEventType.GAME_SHOW_PRESTAGE_SHOP_VIEW;
                break;
            case NetMessageType.RET_PRESTAGE_GOLD_INFO_ID:
                type = GameEventType.GAME_SHOW_GAMBLE_GOLD_INFO;
                break;
            case NetMessageType.RET_EXCHANGE_GOODS_ID:
                // The reputation shop refreshes its gold and medal counts from the exchange.
                type = GameEventType.GAME_REFRESH_PACKAGE_PANLE_EVENT;
                break;
            default:
                return false;
        }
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

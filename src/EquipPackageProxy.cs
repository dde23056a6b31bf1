/// <summary>
/// The package, the worn equipment, the shops, the auction house, the warehouse and the repair
/// smith. Requests go out as command lines; each reply is handed to the screens as the game event
/// that they wait for, the message itself its data.
/// </summary>
public class EquipPackageProxy : INetEvent
{
    public string Name
    {
        get { return "EquipPackageProxy"; }
    }

    /// <summary>
    /// The whole package ("op"; "op zb", "op dj" ... filter it by kind).
    /// </summary>
    public void RequestPackageInfo()
    {
        NetManager.Instance.SendBusinessContent("op");
    }

    /// <summary>
    /// Asks to expand the bag; the offer comes back for confirmation, which sends "bgck". The command
    /// is chosen in the form of the other stores' ("pmc", "gsc").
    /// </summary>
    public void RequestExpandPackage()
    {
        NetManager.Instance.SendBusinessContent("bgc");
    }

    /// <summary>
    /// The player's hang-sale stall with the bag beside it ("gs", chosen: the stall's commands are
    /// "gsc", "fgs", "cgs").
    /// </summary>
    public void RequestHangSaleInfo()
    {
        NetManager.Instance.SendBusinessContent("gs");
    }

    /// <summary>
    /// The player's own auctions with the bag beside it ("pm", chosen: the auction's slots are
    /// expanded with "pmc").
    /// </summary>
    public void RequestHangSaleEquip()
    {
        NetManager.Instance.SendBusinessContent("pm");
    }

    /// <summary>
    /// The auction house's list, opening on its first tab, the equipment ("auc zb", as that tab sends).
    /// </summary>
    public void RequestAuctionInfo()
    {
        NetManager.Instance.SendBusinessContent("auc zb");
    }

    /// <summary>
    /// A player's attributes and worn equipment ("lc id", as RoleEquipView asks again after a change).
    /// </summary>
    public void RequestEquipedEquipInfo(string playerID)
    {
        NetManager.Instance.SendBusinessContent(string.Format("lc {0}", playerID));
    }

    /// <summary>
    /// The quick-key bar's slots ("kj", chosen).
    /// </summary>
    public void RequestQuickKeyInfo()
    {
        NetManager.Instance.SendBusinessContent("kj");
    }

    /// <summary>
    /// The potions that a quick key can hold ("kjo yao", chosen).
    /// </summary>
    public void QueryYaoOpertionsInfo()
    {
        NetManager.Instance.SendBusinessContent("kjo yao");
    }

    /// <summary>
    /// The skills that a quick key can hold ("kjo skill", chosen).
    /// </summary>
    public void QuerySkillOpertionsInfo()
    {
        NetManager.Instance.SendBusinessContent("kjo skill");
    }

    /// <summary>
    /// Puts the chosen potion or skill on the slot ("kjs slot id type", chosen).
    /// </summary>
    public void SureChooseOption(int slotIndex, string optionID, string type)
    {
        NetManager.Instance.SendBusinessContent(string.Format("kjs {0} {1} {2}", slotIndex, optionID, type));
    }

    /// <summary>
    /// A refused answer reaches no screen (Raise holds it back) and shows its reason instead.
    /// </summary>
    public bool HandleEvent(IMsg msg)
    {
        bool handled = Route(msg);
        if (handled && !msg.Succeed && !string.IsNullOrEmpty(msg.RetDesc))
        {
            ViewUtil.ShowFloatTip(msg.RetDesc);
        }
        return handled;
    }

    private static void Raise(GameEventType type, IMsg msg)
    {
        if (msg.Succeed)
        {
            EventCenter.HandleGameEvent(type, msg);
        }
    }

    private static bool Route(IMsg msg)
    {
        switch (msg.MsgID)
        {
            case NetMessageType.RET_PLAYER_ATTRIBUTION_INFO_ID:
                Raise(GameEventType.GAME_PLAYER_ATTRI_INFO_EVENT, msg);
                return true;
            case NetMessageType.RET_PACKAGE_GOODS_INFO_ID:
                Raise(GameEventType.GAME_SHOW_PACKAGE_EVENT, msg);
                return true;
            case NetMessageType.RET_CANSHOW_GOODS_INFO_ID:
                Raise(GameEventType.GAME_CANSHOW_PACKAGE_EVENT, msg);
                return true;
            case NetMessageType.NOTIFY_MONEY_CHANGE_ID:
                Raise(GameEventType.NOTIFY_REFRESH_MONEY_INFO_EVENT, msg);
                return true;

            // What a goods in the bag becomes when used, worn, dropped, sold or bought.
            case NetMessageType.RET_WEAR_OTHER_EQUIP_ID:
            case NetMessageType.RET_WEAR_WEAPON_ID:
                Raise(GameEventType.GAME_REFRESH_PACKAGE_GOODS_EVENT, msg);
                Raise(GameEventType.GAME_REFRESH_WEAREQUIP_EVENT, msg);
                return true;
            case NetMessageType.RET_UNWEAR_EQUIPMENT_ID:
                Raise(GameEventType.GAME_REFRESH_BODY_EQUIP_INFO_EVENT, msg);
                Raise(GameEventType.GAME_REFRESH_PACKAGE_GOODS_EVENT, msg);
                return true;
            case NetMessageType.RET_EAT_PROP_ID:
            case NetMessageType.RET_DRINK_PROP_ID:
                Raise(GameEventType.GAME_REFRESH_PACKAGE_GOODS_EVENT, msg);
                Raise(GameEventType.GAME_REFRESH_PROPDOODSDETAILVIEW_GOODS_COUNT_EVENT, msg);
                return true;
            case NetMessageType.PACKAGE_DROP_PACKAGE_GOODS_ID:
            case NetMessageType.RET_OPEN_GIFT_BOX_ID:
            case NetMessageType.PACKAGE_DECOMPOSE_EQUIP_ID:
            case NetMessageType.PACKAGE_SELL_PROP_GOODS_ID:
            case NetMessageType.VULCAN_SHOP_BUY_GOODS_ID:
                Raise(GameEventType.GAME_REFRESH_PACKAGE_GOODS_EVENT, msg);
                return true;
            // A bought listing leaves the stall's list and the auction house's.
            case NetMessageType.RET_BUY_HANGSALE:
                Raise(GameEventType.GAME_REFRESH_PACKAGE_GOODS_EVENT, msg);
                Raise(GameEventType.GAME_REFRESH_ONAUCTIONSHOP_GOODS_EVENT, msg);
                return true;
            case NetMessageType.PACKAGE_AUTHOR_EQUIPEMT_ID:
                Raise(GameEventType.GAME_HANGSALE_PACKAGE_GOODS_EVENT, msg);
                return true;

            // Detail windows.
            case NetMessageType.PACKAGE_LOOK_EQUIP_DETAIL_ID:
            case NetMessageType.LOOK_SHOP_EQUIP_DETAIL_ID:
            case NetMessageType.LOOK_SHOP_PACKAGE_EQUIP_DETAIL_ID:
                Raise(GameEventType.GAME_SHOW_EQUIP_DETAIL_VIEW, msg);
                return true;
            case NetMessageType.LOOK_OTHER_ONSALE_EQUIP_GOODS_ID:
                Raise(GameEventType.GAME_SHOW_ONSALWE_EQUIP_DETAIL_VIEW, msg);
                return true;
            case NetMessageType.LOOK_CANSALE_EQUIP_DETAIL_ID:
            case NetMessageType.LOOK_CANAUCTION_EQUIP_DETAIL_ID:
                Raise(GameEventType.GAME_CANSALE_EQUIP_DETAIL_VIEW, msg);
                return true;
            case NetMessageType.RET_OPEN_WAREHOUSE_PACKAGEEQUIP_ID:
            case NetMessageType.RET_OPEN_WAREHOUSE_EQUIP_ID:
                Raise(GameEventType.GAME_CANFR_EQUIP_DETAIL_VIEW, msg);
                return true;
            case NetMessageType.PACKAGE_PROP_GOODS_DETAIL_ID:
            case NetMessageType.LOOK_SHOP_PACKAGE_PROP_DETAIL_GOODS_ID:
                Raise(GameEventType.GAME_SHOW_PROP_GOODS_DETAIL_VIEW, msg);
                return true;
            case NetMessageType.LOOK_OTHER_ONSALE_PROP_GOODS_ID:
                Raise(GameEventType.GAME_SHOW_ONSALE_PROP_GOODS_DETAIL_VIEW, msg);
                return true;
            case NetMessageType.LOOK_CANSALE_PROP_DETAIL_GOODS_ID:
            case NetMessageType.LOOK_CANAUCTION_PROP_DETAIL_GOODS_ID:
                Raise(GameEventType.GAME_CANSALE_PROP_GOODS_DETAIL_VIEW, msg);
                return true;
            case NetMessageType.RET_OPEN_WAREHOUSE_PACKAGEGOODS_ID:
            case NetMessageType.RET_OPEN_WAREHOUSE_GOODS_ID:
                Raise(GameEventType.GAME_CANFR_GOODS_DETAIL_VIEW, msg);
                return true;
            case NetMessageType.LOOK_SHOP_PROP_DETAIL_ID:
            case NetMessageType.RET_LOOK_RMB_GOODS_INFO_ID:
                Raise(GameEventType.GAME_SHOW_SHOP_GOODS_DETAIL_VIEW, msg);
                return true;
            case NetMessageType.RET_LOOK_PRESTAGE_EQUIP_ID:
                Raise(GameEventType.GAME_SHOW_PRESTAGE_EQUIPMENT_DETAIL_VIEW, msg);
                return true;

            // Confirmations.
            case NetMessageType.RET_BIND_EQUIP_SECOND_CONFIRM_ID:
            case NetMessageType.RET_WEAR_EQUIP_SECOND_CONFIRM_ID:
            case NetMessageType.PACKAGE_SELL_OR_DROP_GOODS_SECOND_CONFIRM_ID:
            case NetMessageType.PACKAGE_DECOMPOSE_SECOND_CONFIRM_ID:
            case NetMessageType.RET_COMMONSHOP_SELL_SECOND_CONFIRM_ID:
                Raise(GameEventType.GAME_SHOW_SECOND_CONFIRM_VIEW_EVENT, msg);
                return true;
            case NetMessageType.HANGSALE_SECOND_CONFIRM_ID:
            case NetMessageType.AUCTION_SECOND_CONFIRM_ID:
                Raise(GameEventType.GAME_SHOW_HANGSALE_INPUT_VIEW_EVENT, msg);
                return true;
            case NetMessageType.RET_EXTEND_WAREHOUSE_ID:
                Raise(GameEventType.GAME_SHOW_EXPENDWARE_VIEW_EVENT, msg);
                return true;
            case NetMessageType.RET_EXTEND_AFTER_WAREHOUSE_NUM_ID:
                Raise(GameEventType.GAME_EXPENDWARE_DONE_VIEW_EVENT, msg);
                return true;

            // Shops, the stall, the auction house and the warehouse.
            case NetMessageType.RET_HANGSALE_GOOD_ID:
            case NetMessageType.RET_VULCAN_SHOP_ID:
            case NetMessageType.RET_GAMBKE_SHOP_ID:
            case NetMessageType.RET_SUNDRY_SHOP_ID:
                Raise(GameEventType.GAME_SHOW_COMMON_SHOP_VIEW, msg);
                return true;
            case NetMessageType.RET_Cancel_HANGSALE:
                Raise(GameEventType.GAME_CANCEL_ONSALESHOP_GOODS_EVENT, msg);
                Raise(GameEventType.GAME_CANCEL_ONAUCTIONSHOP_GOODS_EVENT, msg);
                Raise(GameEventType.GAME_REFRESH_CANSALEPACKAGE_GOODS_EVENT, msg);
                Raise(GameEventType.GAME_HANGSALE_PACKAGE_GOODS_EVENT, msg);
                return true;
            case NetMessageType.RET_OTHER_ONSALE_LIST_ID:
                Raise(GameEventType.GAME_SHOW_ONSALELIST_SHOP_VIEW, msg);
                return true;
            case NetMessageType.RET_AUCTIONSALE_GOOD_ID:
                Raise(GameEventType.GAME_SHOW_MYAUCTION_SHOP_VIEW, msg);
                return true;
            case NetMessageType.RET_LOOK_AUCTION_VIEW_ID:
                Raise(GameEventType.GAME_SHOW_AUCTION_SHOP_VIEW, msg);
                return true;
            case NetMessageType.RER_LOOK_AUCTION_EQUIP_ID:
                Raise(GameEventType.GAME_SHOW_AUCTIONLISTVIEW_EVENT, msg);
                return true;
            case NetMessageType.RET_OPEN_WAREHOUSE_ID:
                Raise(GameEventType.GAME_SHOW_WAREHOUSE_SHOP_VIEW, msg);
                return true;
            // Goods put into the warehouse, or listed in the auction house, where they take a place.
            case NetMessageType.RET_EQUIP_INPUT_WAREHOUSE_ID:
                Raise(GameEventType.GAME_REFRESH_ONSALESHOP_GOODS_EVENT, msg);
                Raise(GameEventType.GAME_REFRESH_CANSALEPACKAGE_GOODS_EVENT, msg);
                Raise(GameEventType.GAME_REFRESH_ONAUCTIONSHOP_GOODS_EVENT, msg);
                return true;
            case NetMessageType.RET_EQUIP_OUTPUT_WAREHOUSE_ID:
                Raise(GameEventType.GAME_CANCEL_ONSALESHOP_GOODS_EVENT, msg);
                Raise(GameEventType.GAME_REFRESH_CANSALEPACKAGE_GOODS_EVENT, msg);
                return true;

            // The repair smith.
            case NetMessageType.RET_VULCAN_ALLFIX_ID:
                Raise(GameEventType.GAME_VULCAN_FIX_VIEW, msg);
                return true;
            case NetMessageType.RET_VULCAN_FIX_ID:
            case NetMessageType.RET_VULCAN_QUIPFIX_ID:
                Raise(GameEventType.GAME_FIX_EQUIPMENT_INFO, msg);
                return true;

            // The premium shop and the boxes found in the scene.
            case NetMessageType.RET_RMB_SHOP_INFO_ID:
                Raise(GameEventType.GAME_SHOW_RMB_SHOP_CITY_VIEW_EVENT, msg);
                return true;
            // A purchase or a gold exchange (285 reads as 283) tells what it bought.
            case NetMessageType.RET_BUY_RMB_SHOP_GOODS_ID:
                if (msg.Succeed && !string.IsNullOrEmpty(msg.RetDesc))
                {
                    ViewUtil.ShowSuccFloatTip(msg.RetDesc);
                }
                return true;
            case NetMessageType.RET_GOODS_OPEN_BOX_ID:
                Raise(GameEventType.GAME_SHOW_GRAB_GOODS_LIST_VIEW, msg);
                return true;
            default:
                return false;
        }
    }
}

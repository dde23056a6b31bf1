/// <summary>
/// Turns a payload from the business or walk server ("id|flag|desc|fields...") into the message
/// class of its id; an id that no class claims becomes a CommonMsg.
/// </summary>
public class DeserializeMsg
{
    /// <summary>
    /// Splits the trimmed payload on '|' and picks a message class by the number in the first
    /// field. All constructors but two get the whole split array, so index 0 is still the id, 1 the
    /// success flag and 2 the text. For example "  12|1|done|a^b \n" trims to "12|1|done|a^b" and
    /// splits into ["12","1","done","a^b"]. (NetMessageType)12 then selects the class, or CommonMsg
    /// if no case names it.
    /// </summary>
    public static IMsg Deserialize(string content)
    {
        // Trim acts on the whole payload only, so whitespace at its ends (a trailing newline, say)
        // is dropped while inner fields keep theirs. Split keeps empty fields, so "7||" gives
        // three entries, the last two empty. Null content throws here, and empty content yields
        // one empty field.
        string[] cts = content.Trim().Split('|');
        // int.Parse throws a FormatException when the first field is empty or not a whole number,
        // and an OverflowException beyond the int range; the exception leaves this method. The
        // cast to the enum never checks the value, so an unknown number is kept as it is and
        // reaches the default branch.
        NetMessageType type = (NetMessageType)int.Parse(cts[0]);
        // Every case returns at once. Several ids stacked on one return share the same class,
        // which must read cts[0] itself to know which reply it holds, as EmailListMsg and
        // ForgeSkillDetailMsg do.
        switch (type)
        {
            case NetMessageType.REQ_SERVERTIP_ID:
                // TipMsg, and TaskTargetMsg further down, are the only classes handed the trimmed
                // text instead of the split fields, so they parse the whole string themselves, id
                // included.
                return new TipMsg(content.Trim());
            case NetMessageType.REQ_RELOGIN_EXIT_ACCOUNT_ID:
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
            // Other players' attack updates and their jumps share NotifyUpdateAttackMsg.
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
            // NotifyNetPlayerExitMsg serves two ids: this player-died reply and the
            // other-player-exit notice below.
            case NetMessageType.RET_PLAYER_DIED_ID:
                return new NotifyNetPlayerExitMsg(cts);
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
            // The four NPC talk, naming and task receive or commit replies all build NpcTalkMsg,
            // while the next-step talk has NpcTaskTalkMsg.
            case NetMessageType.RET_NPC_GUID_TALK_ID:
            case NetMessageType.RET_NPC_GUID_NAMED_ID:
            case NetMessageType.RET_TASK_RECEIVE_TASK_ID:
            case NetMessageType.RET_TASK_COMMIT_TASK_ID:
                return new NpcTalkMsg(cts);
            case NetMessageType.RET_NPC_GUID_NEXT_ID:
                return new NpcTaskTalkMsg(cts);
            case NetMessageType.NOTIFY_LV_UP_ID:
                return new NotifyLvUpMsg(cts);
            case NetMessageType.NOTIFY_LAN_CHANGE_ID:
                return new NotifyLanChangeMsg(cts);
            // The exp change, own hp change and walk-server player hp notices all build
            // NotifyExpChangeMsg from the same split fields.
            case NetMessageType.NOTIFY_EXP_CHANGE_ID:
            case NetMessageType.NOTIFY_MY_HP_CHANGED_ID:
            case NetMessageType.NOTIFY_WALK_SERVER_PLAYER_HP_ID:
                return new NotifyExpChangeMsg(cts);
            // The fight operates info, the quick keyboard info and the quick-set reply share
            // QueryFightOperateMsg.
            case NetMessageType.RET_FIGHT_OPERATES_INFO_ID:
            case NetMessageType.RET_QUERY_QUICK_KEYBORAD_INFO_ID:
            case NetMessageType.RET_SURE_SET_QUICK_ID:
                return new QueryFightOperateMsg(cts);
            case NetMessageType.RET_NOTIFY_RED_POINT:
                return new UIRedPointMsg(cts);
            case NetMessageType.RET_PLAYER_REVIEW_ATTRI_INFO_ID:
                return new PlayerStateMsg(cts);
            // AttriPointMsg serves the point view and the replies to setting and resetting points.
            case NetMessageType.RET_PLAYER_POINT_ATTRI_INFO_ID:
            case NetMessageType.RET_PLAYER_SET_ATT_POINT_ID:
            case NetMessageType.RET_PLAYER_RESET_POINT_ID:
                return new AttriPointMsg(cts);
            case NetMessageType.RET_SKILL_SHOW_LEARN_ID:
                return new SkillShowLearnMsg(cts);
            case NetMessageType.RET_LEARN_SKILL_ID:
                return new LearnSkillMsg(cts);
            case NetMessageType.RET_QUICK_OPTIONS_ID:
                return new QuickOptionsMsg(cts);
            case NetMessageType.RET_INTRO_USER_SET_INFO_ID:
                return new UserSetMsg(cts);
            case NetMessageType.RET_INTFO_SET_CHANGE_INFO_ID:
                return new UserSetLevelMsg(cts);
            case NetMessageType.RET_INTFO_SET_RESET_INFO_ID:
                return new UserResetMsg(cts);
            case NetMessageType.RET_OPEN_EMAILVIEW_ID:
                return new EmailListMsg(cts);
            case NetMessageType.RET_READ_EMAIL_ID:
                return new EmailDetailMsg(cts);
            case NetMessageType.RET_GET_EMAIL_REWARD_ID:
                return new HaveReadMsg(cts);
            case NetMessageType.RET_LOOK_RANKLISTVIEW_ID:
                return new RankListMsg(cts);
            case NetMessageType.RET_LOOK_ACHIEVEMENT_ID:
                return new AchievementMsg(cts);
            case NetMessageType.RET_LOOK_REWARD_ID:
                return new RewarsViewMsg(cts);
            case NetMessageType.RET_LOOK_REWARD_BOX_ID:
                return new RewardBoxDetailMsg(cts);
            case NetMessageType.RET_REWARD_SECOND_CONFORM_BACK:
                return new RewardConformBackMsg(cts);
            case NetMessageType.RET_REWARD_SECOND_CONFORM:
                return new RewardConformMsg(cts);
            case NetMessageType.RET_TRIGGER_HOT_POINT_ID:
                return new TriggerHotPointMsg(cts);
            case NetMessageType.RET_TASK_DROP_TASK_ID:
                return new TaskDropMsg(cts);
            case NetMessageType.RET_TASK_LIST_ID:
                return new TaskListMsg(cts);
            case NetMessageType.RET_TASK_DETAIL_INFO_ID:
                return new TaskDetailMsg(cts);
            case NetMessageType.RET_TASK_STATE_INFO_ID:
                // Like TipMsg, TaskTargetMsg parses the trimmed text itself.
                return new TaskTargetMsg(content.Trim());
            case NetMessageType.RET_PLAYER_ATTRIBUTION_INFO_ID:
                return new PlayerAttriMsg(cts);
            // Package goods and showable goods share PackageMsg.
            case NetMessageType.RET_PACKAGE_GOODS_INFO_ID:
            case NetMessageType.RET_CANSHOW_GOODS_INFO_ID:
                return new PackageMsg(cts);
            case NetMessageType.NOTIFY_MONEY_CHANGE_ID:
                return new NotifyMoneyChangeMsg(cts);
            case NetMessageType.RET_WEAR_OTHER_EQUIP_ID:
            case NetMessageType.RET_WEAR_WEAPON_ID:
                return new WearEquipmentMsg(cts);
            case NetMessageType.RET_UNWEAR_EQUIPMENT_ID:
                return new UnWearEquipMsg(cts);
            case NetMessageType.RET_EAT_PROP_ID:
            case NetMessageType.RET_DRINK_PROP_ID:
                return new UsePropMsg(cts);
            case NetMessageType.RET_OPEN_GIFT_BOX_ID:
                return new OpenGiftBoxMsg(cts);
            case NetMessageType.PACKAGE_DECOMPOSE_EQUIP_ID:
                return new DecomposeEquipMsg(cts);
            case NetMessageType.PACKAGE_SELL_PROP_GOODS_ID:
                return new SellGoodsMsg(cts);
            case NetMessageType.VULCAN_SHOP_BUY_GOODS_ID:
                return new BuyGoodsMsg(cts);
            case NetMessageType.RET_BUY_HANGSALE:
                return new BuyOnSaleGoodsMsg(cts);
            // Cancelling a hanging sale and taking equipment out of the warehouse both build
            // CancelOnSaleGoodsMsg, and putting it in builds OnSaleGoodsMsg, so these shop classes
            // also carry warehouse replies.
            case NetMessageType.RET_Cancel_HANGSALE:
            case NetMessageType.RET_EQUIP_OUTPUT_WAREHOUSE_ID:
                return new CancelOnSaleGoodsMsg(cts);
            case NetMessageType.RET_EQUIP_INPUT_WAREHOUSE_ID:
                return new OnSaleGoodsMsg(cts);
            // Every way of looking at one piece of equipment (package, shop, another player's
            // sale, sale or auction pick, warehouse) yields EquipmentDetailMsg. The prop-goods
            // counterparts that follow yield PropDetailMsg.
            case NetMessageType.PACKAGE_AUTHOR_EQUIPEMT_ID:
            case NetMessageType.PACKAGE_LOOK_EQUIP_DETAIL_ID:
            case NetMessageType.LOOK_SHOP_EQUIP_DETAIL_ID:
            case NetMessageType.LOOK_SHOP_PACKAGE_EQUIP_DETAIL_ID:
            case NetMessageType.LOOK_OTHER_ONSALE_EQUIP_GOODS_ID:
            case NetMessageType.LOOK_CANSALE_EQUIP_DETAIL_ID:
            case NetMessageType.LOOK_CANAUCTION_EQUIP_DETAIL_ID:
            case NetMessageType.RET_OPEN_WAREHOUSE_PACKAGEEQUIP_ID:
            case NetMessageType.RET_OPEN_WAREHOUSE_EQUIP_ID:
                return new EquipmentDetailMsg(cts);
            case NetMessageType.PACKAGE_PROP_GOODS_DETAIL_ID:
            case NetMessageType.LOOK_SHOP_PACKAGE_PROP_DETAIL_GOODS_ID:
            case NetMessageType.LOOK_OTHER_ONSALE_PROP_GOODS_ID:
            case NetMessageType.LOOK_CANSALE_PROP_DETAIL_GOODS_ID:
            case NetMessageType.LOOK_CANAUCTION_PROP_DETAIL_GOODS_ID:
            case NetMessageType.RET_OPEN_WAREHOUSE_PACKAGEGOODS_ID:
            case NetMessageType.RET_OPEN_WAREHOUSE_GOODS_ID:
                return new PropDetailMsg(cts);
            // Shop prop detail and RET_LOOK_RMB_GOODS_INFO_ID share ShopGoodsDetailMsg.
            case NetMessageType.LOOK_SHOP_PROP_DETAIL_ID:
            case NetMessageType.RET_LOOK_RMB_GOODS_INFO_ID:
                return new ShopGoodsDetailMsg(cts);
            case NetMessageType.RET_LOOK_PRESTAGE_EQUIP_ID:
                return new PrestageGoodsDetailMsg(cts);
            // SecondConfirmMsg is built here for the confirm steps of binding, wearing, selling or
            // dropping, decomposing and shop selling. It is built again below for the life-skill
            // level-up and gem confirm ids. The hanging-sale and auction confirms use
            // HangSaleSecondConfirmMsg instead.
            case NetMessageType.RET_BIND_EQUIP_SECOND_CONFIRM_ID:
            case NetMessageType.RET_WEAR_EQUIP_SECOND_CONFIRM_ID:
            case NetMessageType.PACKAGE_SELL_OR_DROP_GOODS_SECOND_CONFIRM_ID:
            case NetMessageType.PACKAGE_DECOMPOSE_SECOND_CONFIRM_ID:
            case NetMessageType.RET_COMMONSHOP_SELL_SECOND_CONFIRM_ID:
                return new SecondConfirmMsg(cts);
            case NetMessageType.HANGSALE_SECOND_CONFIRM_ID:
            case NetMessageType.AUCTION_SECOND_CONFIRM_ID:
                return new HangSaleSecondConfirmMsg(cts);
            case NetMessageType.RET_EXTEND_WAREHOUSE_ID:
            case NetMessageType.RET_EXTEND_AFTER_WAREHOUSE_NUM_ID:
                return new ExpendWareMsg(cts);
            // All these shop, sale and list views, the warehouse included, share CommonShopMsg.
            case NetMessageType.RET_HANGSALE_GOOD_ID:
            case NetMessageType.RET_VULCAN_SHOP_ID:
            case NetMessageType.RET_GAMBKE_SHOP_ID:
            case NetMessageType.RET_SUNDRY_SHOP_ID:
            case NetMessageType.RET_AUCTIONSALE_GOOD_ID:
            case NetMessageType.RET_OPEN_WAREHOUSE_ID:
            case NetMessageType.RET_OTHER_ONSALE_LIST_ID:
                return new CommonShopMsg(cts);
            case NetMessageType.RET_LOOK_AUCTION_VIEW_ID:
                return new AuctionViewMsg(cts);
            case NetMessageType.RER_LOOK_AUCTION_EQUIP_ID:
                return new AuctionShopMsg(cts);
            // RET_VULCAN_ALLFIX_ID has VulcanFixMsg, while the single and equip fix replies share
            // FixEquipmentMsg.
            case NetMessageType.RET_VULCAN_ALLFIX_ID:
                return new VulcanFixMsg(cts);
            case NetMessageType.RET_VULCAN_FIX_ID:
            case NetMessageType.RET_VULCAN_QUIPFIX_ID:
                return new FixEquipmentMsg(cts);
            case NetMessageType.RET_RMB_SHOP_INFO_ID:
                return new ShopCityMsg(cts);
            // The two buy replies of the RMB shop share BuyGambleGoodsMsg.
            case NetMessageType.RET_BUY_RMB_SHOP_GOODS_ID:
            case NetMessageType.RET_BUY_RMB_EXCHANGE_GOLD_ID:
                return new BuyGambleGoodsMsg(cts);
            case NetMessageType.RET_GOODS_OPEN_BOX_ID:
                return new GoodsOpenBoxMsg(cts);
            // Touching goods of each kind (prop, box, ore, medicine, fish) gives GoodsTriggerMsg,
            // while the pick-up replies that follow give PickUpGoodsMsg.
            case NetMessageType.RET_GOODS_TRIGGER_PROP_ID:
            case NetMessageType.RET_GOODS_TRIGGER_BOX_ID:
            case NetMessageType.RET_GOODS_TRIGGER_ORE_ID:
            case NetMessageType.RET_GOODS_TRIGGER_MEDICINE_ID:
            case NetMessageType.RET_GOODS_TRIGGER_FISH_ID:
                return new GoodsTriggerMsg(cts);
            // Ore, herbs and fish are taken as goods are picked up.
            case NetMessageType.RET_GOODS_PICKUP_ID:
            case NetMessageType.RET_GOODS_PICK_ORE_ID:
            case NetMessageType.RET_GOODS_PICK_MEDICINE_ID:
            case NetMessageType.RET_GOODS_PICK_FISH_ID:
                return new PickUpGoodsMsg(cts);
            // The forge's skill list builds ForgeMsg. The detail, make and learn replies share
            // ForgeSkillDetailMsg, which keeps the id from cts[0] to tell them apart.
            case NetMessageType.RET_LIFE_SKILL_FUNC_ID:
                return new ForgeMsg(cts);
            case NetMessageType.RET_LIFE_SKILL_DETAIL_ID:
            case NetMessageType.RET_LIFE_MAKE_GOODS_ID:
            case NetMessageType.RET_LIFE_LEARN_SKILL_ID:
                return new ForgeSkillDetailMsg(cts);
            case NetMessageType.RET_LIFE_SKILL_UPDATALEVEL_ID:
            case NetMessageType.RET_EQUIP_GEM_SECOND_CONFIRM_INFO_ID:
                return new SecondConfirmMsg(cts);
            case NetMessageType.RET_LIFE_SKILL_ORIGIN_LIST_ID:
                return new LifeSkillListMsg(cts);
            case NetMessageType.RET_LIFE_SKILL_ORIGIN_DETAIL_ID:
                return new LifeSkillDetailMsg(cts);
            case NetMessageType.RET_INTRO_LIFE_SKILL_INTRO_MSG:
                return new LifeSkillGatherMadeMsg(cts);
            case NetMessageType.RET_INTRO_SKILL_DETAIL_INFO_MSG:
                return new IntroSkillDetailMsg(cts);
            case NetMessageType.RET_JINGLIAN_EQUIP_RIGHT_ID:
                return new JinglianMsg(cts);
            case NetMessageType.RET_JINGLIAN_EQUIP_LEFT_ID:
                return new JinglianDetailMsg(cts);
            case NetMessageType.RET_JINGLIAN_RESULT_ID:
                return new JinglianResult(cts);
            // The gem list and gem return replies both build ForgeGemListMsg.
            case NetMessageType.RET_FORGE_GEM_LIST_INFO_ID:
            case NetMessageType.RET_FORGE_GEM_RETURN_INFO_ID:
                return new ForgeGemListMsg(cts);
            case NetMessageType.RET_EQUIP_GEM_LIST_RETURN_INFO_ID:
                return new EquipGemViewMsg(cts);
            case NetMessageType.RET_FUMO_WEAPON_LIST_INFO_ID:
                return new FuMoWeaponListMsg(cts);
            case NetMessageType.RET_INTRO_PRESTAGE_INFO_ID:
                return new PrestageIntroMsg(cts);
            case NetMessageType.RET_PRESTAGE_SHOP_ID:
                return new PrestageShopMsg(cts);
            case NetMessageType.RET_PRESTAGE_GOLD_INFO_ID:
                return new PrestageGoldInfoMsg(cts);
            case NetMessageType.RET_EXCHANGE_GOODS_ID:
                return new ExchangeGoodsMsg(cts);
            // Public, image, text and sound chat notices all become SingleChatInfo; only private
            // chat has its own class.
            case NetMessageType.NOTIFY_PUBLIC_CHAT_MESSAGE_ID:
            case NetMessageType.NOTIFY_IMAGE_CHAT_MESSAGE_ID:
            case NetMessageType.NOTIFY_TEXT_CHAT_MESSAGE_ID:
            case NetMessageType.NOTIFY_SOUND_CHAT_MESSAGE_ID:
                return new SingleChatInfo(cts);
            case NetMessageType.NOTIFY_PRIVATE_CHAT_MESSAGE_ID:
                return new PrivateChatInfo(cts);
            case NetMessageType.NOTIFY_CHAT_CONTENT_ID:
                return new NotifyChatContentMsg(cts);
            case NetMessageType.RET_MY_FRIEND_LIST_INFO_ID:
                return new FriendListMsg(cts);
            // Adding and deleting a friend give the same RetAddOrDeleteFriendMsg.
            case NetMessageType.RET_ADD_FRIEND_INFO_ID:
            case NetMessageType.RET_DELETE_FRIEND_INFO_ID:
                return new RetAddOrDeleteFriendMsg(cts);
            case NetMessageType.RET_INVITEVIEW_INFO_ID:
                return new InviteViewMsg(cts);
            case NetMessageType.RET_REFRESH_TEAMLIST_ID:
                return new TeamListMsg(cts);
            case NetMessageType.RET_TEAM_MANAGER_ID:
                return new TeamManagerViewMsg(cts);
            case NetMessageType.NOTIFY_PLAYER_TEAMMATE_TAG_ID:
                return new NotifyPlayerTeammateTagMsg(cts);
            // Any id without a case, whether a number outside the enum or a listed value not
            // handled above, becomes CommonMsg. So once the id parses, this method never returns
            // null.
            default:
                return new CommonMsg(cts);
        }
    }
}

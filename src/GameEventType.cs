/// <summary>
/// Lists the event identifiers passed as the first argument of IGameEvent.HandleEvent. The data
/// argument beside it is a plain object, so the enum fixes no payload type, and each sender and
/// handler must agree on the payload for each event. No member has an explicit value, so the
/// compiler numbers them from 0 in declaration order, with no gaps across blank lines or comment
/// banners, up to 233 for the last member. Handlers tell events apart only by these values, so
/// near-identical names are still unrelated events.
/// </summary>
public enum GameEventType
{
    /// <summary>
    /// Being first, this member is 0, which is also default(GameEventType): a field or array
    /// element of this type that was never assigned reads as this event, not as an empty or missing
    /// one.
    /// </summary>
    BUSI_SERVER_DROP_LINE_EVENT,//业务服务器掉线
    CLOSE_RELOGIN_TIP_UI_EVENT,//关闭service显示的ui界面
    REFRESH_RECONNECT_FAIL_SREULT_ID, //刷新重新连接的结果

    /// <summary>
    /// Counting runs straight through blank lines: this member is 3, GAME_SELECT_SERVER_EVENT is 5,
    /// and GAME_REQUEST_SERVERTIP_FINISH_EVENT is 6 despite the two blank lines before it.
    /// </summary>
    GAME_LOGIN_CHOOSE_HERO_EVENT,//读取前一个人物的缓存信息,初始化相关的那个人物图片和信息
    GAME_REQUEST_SERVERLIST_FINISH_EVENT,//请求服务器列表完成通知事件
    GAME_SELECT_SERVER_EVENT,//点击服务器列表的事件


    /// <summary>
    /// This member (6) and GAME_REQUEST_SERVERTIP_EVENT (7) are different values, so a handler that
    /// tests for one of them is not reached by the other.
    /// </summary>
    GAME_REQUEST_SERVERTIP_FINISH_EVENT,
    GAME_REQUEST_SERVERTIP_EVENT,
    GAME_CHOOSE_SERVER_EVENT,
    GAME_ORDER_BY_PING_EVENT,
    //++++++++++++++++++++++++// 地图相关
    GAME_CITY_PLEASE_REFRESH_WHOLE_INFO_EVENT,//请求请地图里面的信息
    /// <summary>
    /// The banner comment above takes no value: the member before this line is 10 and this one is
    /// 11. Inserting a member anywhere earlier in the list adds one to the value of this and every
    /// following member, while appending after the last member leaves all existing values as they
    /// are.
    /// </summary>
    GAME_CITY_REFRESH_ICON_INFO_EVENT,//刷新地图的工具条信息
    GAME_CITY_REFRESH_NPCS_INFO_EVENT,//刷新制定地, 图里面的NPCS
    GAME_CITY_REFRESH_MONSTERS_EVENT,//刷新制定地, 图里面的怪物
    GAME_CITY_REFRESH_OTHER_PLAYER_EVENT,//刷新制定地, 图里面的其他玩家
    GAME_CITY_REFRESH_DOORS_EVENT,//刷新地图的不同出口
    GAME_CITY_REFRESH_TRANSIT_POINT_EVENT,//刷新地图的传送门位置
    GAME_CITY_REFRESH_GOODS_EVENT,
    GAME_CITY_REMOVE_GOODS_EVENT,
    GAME_CURRENT_HAVE_TASK_STATE,
    GAME_GET_CURRENTSCENE_ALL_DOORS_AND_HOT_EVENT, //里面的人物所有事件
    //++++++++++++++++++++++++// 角色相关
    GAME_PLAYER_ATTRI_INFO_EVENT, //角色属性面板显示战斗属性
    GAME_PLAYER_ONSALE_INFO_EVENT,//角色属性面板显示, 上架商店
    GAME_PLAYER_REVIEW_ATTRI_INFO_EVENT, //角色属性面板显示回顾属性属性
    GAME_PLAYER_ATTRI_POINT_INFO_EVENT,
    GAME_PLAYER_SHOW_LEARN_SKILL_VIEW_EVENT, //点击回顾属性文本, 弹出技能的面板
    GAME_REFRESH_SKILL_LIST_VIEW_EVENT, //刷新可以待学习的技能列表
    NOTIFY_REFRESH_MONEY_INFO_EVENT,
    //++++++++++++++++++++++++// 快捷键设置相关
    GAME_SHOW_QUICK_KEY_VIEW_EVENT,
    GAME_REFRESH_QUICK_VIEW_OPTIONS_EVENT,
    GAME_REFRESH_QUICK_VIEW_KEYS_EVENT,
    //++++++++++++++++++++++++// 添加头顶的redblue优先攻击， 频道， 和右边的TargetIcon
    GAME_TOP_NAME_CREATE_EVENT,//创建头顶的对象
    GAME_TOP_NPC_STATE_CREATE_EVENT,// 创建头顶图标和聊天表情
    GAME_RIGHT_NPC_STATE_CREATE_EVENT,
    GAME_TOP_CREATE_SCENE_GOODS_STATE_EVENT,
    GAME_REMOVE_SCENE_GOODS_EVENT,
    /// <summary>
    /// GAME_TOP_NPC_STATE_HIDDEN_EVENT (36) and GAME_RIGHT_NPC_STATE_HIDDEN_EVENT (37) are separate
    /// values, so a handler that reacts to both needs a case for each.
    /// </summary>
    GAME_TOP_NPC_STATE_HIDDEN_EVENT,// 隐藏头顶图标和聊天表情
    GAME_RIGHT_NPC_STATE_HIDDEN_EVENT,
    GAME_TOP_GOODS_STATE_HIDDEN_EVENT,
    GAME_TOP_NPC_STATE_CHAT_REMOVE_EVENT,// 头顶图标消失的时候
    //++++++++++++++++++++++++// 对话界面
    GAME_NPC_CREATE_TALKVIEW_EVENT,// npc聊条的时候显示的界面
    GAME_TASKGUIDE_CREATE_TALKVIEW_EVENT,// 显示任务对话
    GAME_TASKGUIDE_HIDDEN_TALKVIEW_EVENT,
    GAME_NPC_HIDDEN_TALKVIEW_EVENT,
    //++++++++++++++++++++++++// 左上角这个
    GAME_REFRESH_PLAYER_NAME_EVENT,// 刷新player的名字
    /// <summary>
    /// GAME_REFRESH_PLAYER_NAME_EVENT just above is 44 and this one is 45; sharing the word NAME
    /// does not make them the same event.
    /// </summary>
    GAME_REFRESH_LEFT_NAME_EVENT,// 左上角刷新名字
    GAME_NPC_TALK_WITH_PLAYER_EVENT,// 人物和npc进行对话
    GAME_SHOW_CHAT_DIALOG_EVENT,
    GAME_SHOW_ENTRANCE_VIEW_EVENT,
    GAME_SHOW_CHAT_CONTENT_EVENT,
    GAME_SHOW_MALE_ANIMATOR_EVENT,
    GAME_SHOW_FEMALE_ANIMATOR_EVENT,
    GAME_REFRESH_PLAYER_LEVEL_INFO_EVENT,
    GAME_SHOW_TASK_LIST_VIEW_EVENT,
    GAME_SHOW_REFRESH_TASK_LIST_EVENT,
    GAME_SHOW_TASK_DETAIL_VIEW_EVENT,
    EEEEEEEEEEEEEEEEEEEEE,
    GAME_REFRESH_ACHIEVE_LIST_EVENT,
    GAME_GOT_PACKAGE_INFO_EVENT,// 拿到背包中的信息 // 关闭界面
    GAME_GOT_VALCAN_SHOP_INFO_EVENT,//拿到铁匠铺的信息
    GAME_GOT_EQUIPMENT_DETAIL_EVENT,
    GAME_GOT_PROP_DETAIL_EVENT,
    GAME_GOT_DROP_GOODS_INFO_EVENT,
    GAME_VULCAN_FIX_VIEW,
    GAME_FIX_EQUIPMENT_INFO,
    // +++++++++++++++++++++++ 精炼界面的消息定义 +++++++++++++++++++++
    GAME_SHOW_HAVERAIR_EVENT,
    // +++++++++++++++++++++++ 小摊的界面 +++++++++++++++++++++
    GAME_SHOW_COMMON_SHOP_VIEW,// 显示普通摊位
    GAME_SHOW_MYAUCTION_SHOP_VIEW,// 显示我的拍卖
    GAME_SHOW_WAREHOUSE_SHOP_VIEW,// 显示库房摊位
    GAME_SHOW_ONSALELIST_SHOP_VIEW,//显示上架摊位
    GAME_SHOW_SHOP_GOODS_DETAIL_VIEW,//显示小摊物品详情
    GAME_SHOW_EQUIP_DETAIL_VIEW,
    GAME_SHOW_PROP_GOODS_DETAIL_VIEW,
    GAME_SHOW_ONSALWE_EQUIP_DETAIL_VIEW,
    GAME_SHOW_ONSALE_PROP_GOODS_DETAIL_VIEW,
    GAME_CANSALE_EQUIP_DETAIL_VIEW,
    GAME_CANSALE_PROP_GOODS_DETAIL_VIEW,
    GAME_CANFR_EQUIP_DETAIL_VIEW,
    GAME_CANFR_GOODS_DETAIL_VIEW,
    //==========================关闭界面事件=============================
    GAME_CLOSE_VIEW_EVENT,
    /// <summary>
    /// GAME_CLOSE_VIEW_EVENT above is 79, this member is 80 and GAME_CLOSE_ROLEATTRIVIEW_EVENT is
    /// 81, so each closing event must be matched on its own.
    /// </summary>
    GAME_CLOSE_THISVIEW_EVENT, //关闭加新手指引
    GAME_CLOSE_ROLEATTRIVIEW_EVENT,
    // ==========================各种界面的状态事件==============================
    GAME_SHOW_SECOND_CONFIRM_VIEW_EVENT,
    GAME_SHOW_HANGSALE_INPUT_VIEW_EVENT,
    GAME_BUY_VULCAN_GOODS_EVENT,
    GAME_REFRESH_PACKAGE_PANLE_EVENT,
    GAME_SHOW_PACKAGE_EVENT,
    GAME_CANSHOW_PACKAGE_EVENT,
    GAME_SHOW_OTHER_ONSALELIST_EVENT,
    GAME_REFRESH_ONSALESHOP_GOODS_EVENT,
    GAME_REFRESH_ONAUCTIONSHOP_GOODS_EVENT,
    GAME_CANCEL_ONSALESHOP_GOODS_EVENT,
    GAME_CANCEL_ONAUCTIONSHOP_GOODS_EVENT,
    GAME_REFRESH_BODY_EQUIP_INFO_EVENT,
    GAME_REFRESH_CANSALEPACKAGE_GOODS_EVENT,
    GAME_REFRESH_PACKAGE_GOODS_EVENT,
    GAME_REFRESH_WEAREQUIP_EVENT,
    GAME_HANGSALE_PACKAGE_GOODS_EVENT,
    GAME_REFRESH_GAMBLE_SHOP_MONEY_INFO,//显示修改赌坊显示本金
          //==============发送显示状态的事件需相关的数据到前台,让其根据数据进行显示
    GAME_SHOW_PRESTAGE_SHOP_VIEW,
    GAME_SHOW_GAMBLE_GOLD_INFO,
    GAME_SHOW_PRESTAGE_EQUIPMENT_DETAIL_VIEW,
    GAME_SHOW_GRAB_GOODS_LIST_VIEW,
    // +++++++++++++++++++++++ 出口事件 房屋事件相关 +++++++++++++++++++++++
    GAME_TRIGGER_ROOM_EVENT,
    GAME_PLAYER_KILLED_MONSTER_EVENT,
    // +++++++++++++++++++++++ 热点事件相关 +++++++++++++++++++++++
    GAME_TRIGGER_HOT_POINT_EVENT,
    GAME_CLOSE_HOT_POINT_VIEW_EVENT,
    GAME_HANDLE_TMP_PLAYER_DIEAD_EVENT,
    GAME_RESTORE_PLAYER_POSITION_EVENT,
    // +++++++++++++++++++++++ 锻造技能相关事件 属性转移相关的事件+++++++++++++++++++++++
    GAME_SHOW_FORGE_SKILL_VIEW_EVENT,
    GAME_SHOW_JINGLIAN_RIGHT_VIEW_VIEW_EVENT,
    GAME_SHOW_JINGLIAN_LEFT_VIEW_VIEW_EVENT,
    GAME_JINGLIAN_RESULT_EVENT,
    GAME_SHOW_AUCTION_SHOP_VIEW,//拍卖场
    GAME_SHOW_AUCTIONLISTVIEW_EVENT,
    GAME_SHOW_ACHIEVEMENT_EVENT,// 成就界面的事件
    //++++++++++++++++++++++++++++++++寻宝时间+++++++++++++++++++++++++++++++
    GAME_SHOW_REWARDVIEW_EVENT,
    GAME_SHOW_REWARD_BOX_DETAIL_EVENT,//寻宝宝箱细节的事件
    GAME_SHOW_REWARD_SECOND_CONFORM_EVENT,//二次确认的事件(放弃寻宝)
    GAME_SHOW_REWARD_SECOND_CONFORM_BACK_EVENT,//二次确认的反馈事件
    //+++++++++++++++++++++++++++++++++个人邮件列表+++++++++++++++++++++++++
    GAME_SHOW_EMAILLISTVIEW_EVENT,
    GAME_READ_EMAIL_DETIAL_EVENT,
    GAME_HAVEREAD_EMAIL_DETIAL_EVENT,
    // +++++++++++++++++++++++ 锻造技能组件 新增事件 +++++++++++++++++++++++
    GAME_SHOW_FORGE_SKILL_DETAIL_EVENT,
    //===========================生活技能相关的事件+++++++++++++++++++++
    GAME_SHOW_LIFE_ORIN_SKILL_LIST_EVENT,
    GAME_SHOW_ONE_LIFE_SKILL_ORIGIN_VENT,
    //++++++++++++++++++++++++ 服务器发消息显示取回宝物的界面
    GAME_SHOW_FUMO_WEAPON_LIST_VEIW_EVENT,
    //++++++++++++++++++++++++ 如果物品是可以叠加的，对物品个数做相应的刷新
    GAME_REFRESH_PROPDOODSDETAILVIEW_GOODS_COUNT_EVENT,
    // 清理时间
    NOTIFY_SCENE_NPC_REMOVE_EVENT,// 清理npc
    NOTIFY_SCENE_MONSTER_REMOVE_EVENT,// 清理怪物
    NOTIFY_REMOVE_NPC_FROM_DIC_EVENT,// 清理npc 字典
    NOTIFY_REMOVE_NPC_WHICH_USEHOTPOINT_EVENT,// 清理和热点关联的npc
    NOTIFY_SCENE_GOODS_REMOVE_EVENT,// 清理地上的物品(服务器自动清理)
    NOTIFY_MONSTER_MOVE_EVENT,//怪物移动
    NOTIFY_NEW_MONSTER_BORN_EVENT,
    // 最后清理完了,要通知giud,用于战斗开怪
    GAME_REMOVE_SCENE_NOHAVE_OTHERS,  
    //++++++++++++++++++++++++// 寻找事件相关 + 怪物血量刷新
    NOTIFY_CREATE_MyPickMoneyMonster_EVENT,// 创建自动寻物小怪
    //++++++++++++++++++++++++++玩家+其他玩家+++++++++++++++++++++++++++++++++++++++++++++

    GAME_NOTIFY_NETPLAYER_ENTER_EVENT,//通知其他玩家进入
    GAME_NOTIFY_NETPLAYER_MOVE_EVENT,// 通知网络玩家移动
    GAME_NOTIFY_REFRESH_PLAYER_TEAMTAG_EVENT,// 刷新player组队图标
    GAME_REFRESH_MPLAYER_TEAMTAG_EVENT,// 刷新其他玩家的队伍标签

    GAME_NOTIFY_NETPLAYER_EXIT_EVENT,//通知其他玩家退出
    /// <summary>
    /// GAME_CLEAR_ALL_OTHER_PLAYER_EVENT through GAME_CLEAR_ALL_GOODS_EVENT take 142 to 145, and
    /// GAME_CLEAR_ALL_NETPLAYER_OMONSTER_EVENT takes 147. Raising that last one does not by itself
    /// match handlers written for the first four.
    /// </summary>
    GAME_CLEAR_ALL_OTHER_PLAYER_EVENT,
    GAME_CLEAR_ALL_MONSTER_EVENT,
    GAME_CLEAR_ALL_FOLLOW_EVENT,
    GAME_CLEAR_ALL_GOODS_EVENT,
    GAME_NOTIFY_I_EXIT_SHOW_DLG_EVENT,//我跳转到中间过度地图的消息事件
    GAME_CLEAR_ALL_NETPLAYER_OMONSTER_EVENT,// 删除游戏的怪物、NPC、goods、 playerother 出去马上读条
    GAME_CHECK_VALID_ENEMY_EVENT,// 检测切换目标,切换目标判断有效性
    GAME_NOTIFY_UPDATE_ATTACK_EVENT,
    GAME_NOTIFY_UPDATE_HURT_EVENT,
    GAME_NOTIFY_JUMP_EVENT,
    GAME_SHOW_CUT_BLOOD_NUMBER_EVENT,// 根据伤血量创建cutblood
    GAME_SHOW_SELECT_TARGET_ICON_EVENT,
    GAME_SHOW_FOLLOW_ICON_EVENT,
    GAME_HIDDEN_FOLLOW_ICON_EVENT,
    GAME_CHECK_HIDDEN_TARGET_ICON_EVENT,
    GAME_CHECK_HIDDEN_FOLLOW_ICON_EVENT,
    GAME_HIDDEN_TARGET_ICON_EVENT,
    GAME_REFRESH_TARGET_HP_EVENT,
    GAME_RESET_TARGET_EVENT,
    //++++++++++++++++++++++++++++++ 战斗流程相关 ++++++++++++++++++++++++++++++++++++++
    GAME_SHOW_EAT_BUFF_EFFECT_EVENT,
    GAME_PLAY_SKILL_EVENT, // 使用技能
    /// <summary>
    /// This member (163) and GAME_REPORT_CALCULATE_VFX_HURT_EVENT (164) are distinct, so code that
    /// waits on one of them is not reached when the other is raised.
    /// </summary>
    GAME_REPORT_CALCULATE_HURT_EVENT,//战斗流程文件,吃物,播放技能动画到完成发送计算伤害
    GAME_REPORT_CALCULATE_VFX_HURT_EVENT,// 播放技能特效完毕, 通知计算伤害
                                         //===================死亡事件 和 有价值目标的寻找  针对我的目标== ======= 跟随了谁
    GAME_PLAYER_DIED_EVENT, // 播放死亡动画
    GAME_REFRESH_OTHER_PLAYER_HP_EVENT,
    GAME_SHOW_OTHER_HURTEFFECT_EVENT,
    GAME_CHAOFENG_VFX_EVENT,
    GAME_REFRESH_OWN_HP_EVENT,
    GAME_REFRESH_OWN_EXP_EVENT,
    GAME_REFRESH_OWN_LAN_EVENT,
    GAME_NOTIFY_CAN_ATTACK_EVENT,
    //................... 点击人物身上的操作事件，如交易、买卖装备、跟随等
    GAME_SHOW_OPERATE_BUTTONS_EVENT, // 显示操作图标
    GAME_SHOW_OPERATE_CHATBUTTON_EVENT,
    GAME_REFRESH_ONE_OPERATE_EVENT,// 刷新单个操作按钮
    GAME_SHIELD_SKILL_OPERATE_EVENT,
    GAME_SHIELD_YAO_OPERATE_EVENT,  //摇晃按钮 button覆盖
    SELF_CANT_MOVE,
    SELF_CANT_OPERATES,  //玩家不能欻的摇晃按钮 button覆盖
    GAME_TOUCH_OPERATE_BUTTON_EVENT,
    GAME_CHANGE_TARGET_EVENT,
    //++++++++++++++++++++++++联动的热点刷新的事件 ++++++++++++++++++++++++
    GAME_REFRESH_LAN_QUICKKEY_EVENT,
    //++++++++++++++++++++++++选择的好友的效果 ++++++++++++++++++++++++
    GAME_REPORT_ADDHP_VFX_CHOOSEFRIEND_EVENT,
    //++++++++++++++++++++++++进入城市 播放喝药特效---------
    GAME_PLAY_DRINK_ACTION_EVENT,
    GAME_REFRESH_OPERATE_ICON_NUMBER_EVENT,
    /// <summary>
    /// This member and GAME_REFRESH_OTHER_EQUIP_ADD_AND_REMOVE_STATE_EVENT differ by one word, yet
    /// they are unrelated values, 186 and 187, so a case for one never matches the other.
    /// </summary>
    GAME_REFRESH_OTHER_EQUIP_ADD_REMOVE_STATE_EVENT,
    GAME_REFRESH_OTHER_EQUIP_ADD_AND_REMOVE_STATE_EVENT,
    //++++++++++++++++++++++++++++++ 聊天相关的 ++++++++++++++
    GAME_SHOW_FRIEND_LIST_VIEW_EVENT,
    //公用聊天频道
    GAME_REFRESH_PUBLIC_CHAT_VIEW_EVENT,
    //私人聊天频道
    GAME_REFRESH_PRIVATE_CHAT_VIEW_EVENT,
    //系统聊天频道
    GAME_REFRESH_SYSTEM_CHAT_VIEW_EVENT,
    //玩家上下线
    GAME_REFRESH_FRIEND_ONLINE_EVENT,
    //刷新聊天的按钮
    GAME_REFRESH_CHAT_BUTTON_VIEW_EVENT,
    GAME_LOOK_BIG_IMAGE_EVENT,
    //刷新前台赌币图片
    GAME_REFRESH_PRCHAT_BUTTON_VIEW_EVENT,
    //显示金币商城界面
    GAME_SHOW_RMB_SHOP_CITY_VIEW_EVENT,
    // 今天测试资料片的新UI ,聊天面板 +++++++++++++++++++++++++++++++++++++
    GAME_SHOW_PRESTAGE_INTRO_INFO_VIEW_EVENT,
    GAME_SHOW_INTRO_LIFE_SKILL_VIEW_EVENT,
    GAME_REFRESH_INTRO_SKILL_DETAIL_VIEW_EVENT,
    // +++++++++++++++++++++++++++++++++++++ 配置相关 ++++++++++++++++++++++++++++++++++++
    GAME_SHOW_USER_SET_VIEW_EVENT,
    GAME_REFRESH_USER_VIEW_EVENT,
    GAME_SHOW_BIND_VIEW_EVENT,
    GAME_SHOW_RESET_PASSWORD_VIEW_EVENT,
    GAME_SHOW_RESET_PASSWORD_TIP_EVENT,
    GAME_SHOW_CHANGE_ACCOUNT_VIEW_EVENT,
    GAME_SHOW_CHANGE_LANGUAGE_VIEW_EVENT,
    GAME_SHOW_TIP_EVENT,
    GAME_REFRESHSHOW_TIP_EVENT,
    // +++++++++++++++++++++++++++++++++++++ new GEM +++++++++++++++++++++++++++++++++++++
    GAME_SHOW_GEM_FORGE_VIEW_EVENT,
    GAME_SHOW_GEM_EQUIP_VIEW_EVENT,
    GAME_EQUIP_GEM_SUC_REFRESH_PANEL_EVENT,
    GAME_SHOW_EXPENDWARE_VIEW_EVENT,
    GAME_EXPENDWARE_DONE_VIEW_EVENT,
    //能花币抽宝物
    GAME_SHOW_RANKLIST_VIEW_EVENT,
    // ++++++++++++++++隧道挖矿的事件++++++++++
    GAME_SHOW_DIG_COURSE_VIEW_EVENT,
    GAME_PAUSE_DIG_COURSE_EVENT,
    GAME_OPEN_BOX_EVENT,
    /// <summary>
    /// GAME_CITY_REMOVE_BOX_EVENT is 218 and sits far from the map group near the top, where
    /// GAME_CITY_REMOVE_GOODS_EVENT is 18. A shared prefix does not place members together in the
    /// numbering.
    /// </summary>
    GAME_CITY_REMOVE_BOX_EVENT,
    // ++++++++++++++++组队相关的++++++++++++++++++++
    GAME_SHOW_INVITEVIEW_EVENT,
    GAME_SHOW_ACCEPT_INVITE_EVENT,
    GAME_SHOW_TEAMMANGER_VIEW_EVENT,
    GAME_SHOW_ISMEHEADER_EVENT,
    /// <summary>
    /// Showing and hiding are separate members, 223 and 224 here, rather than one event with a flag
    /// in the data argument. The someone red point members below follow the same pairing at 225/226
    /// and 227/228.
    /// </summary>
    GAME_SHOW_BOSS_RED_POINT,
    GAME_HIDE_BOSS_RED_POINT,

    GAME_MANAGE_SOMEONE_RED_POINT,
    GAME_MANAGE_HIDE_SOMEONE_RED_POINT,

    GAME_SHOW_SOMEONE_RED_POINT,
    GAME_HIDE_SOMEONE_RED_POINT,

    GAME_SHOW_ATT_POINT,//cityview点人物,显示属性或技能的着色器包围盒,消失的事件响应
    GAME_CITYVIEW_HIDE_ATT_POINT,
    GAME_ROLE_HIDE_ATT_POINT,
    GAME_ROLE_HIDE_ROLE_POINT,
    /// <summary>
    /// The last member is 233. Casting any other int, such as 234 or -1, to GameEventType compiles
    /// and runs without error, but it yields an unnamed value that Enum.IsDefined reports as false
    /// and that no case label naming a member matches.
    /// </summary>
    GAME_SHOW_TASKMAP_EVENT
}

/// <summary>
/// Identifiers shared with the game server; a value must match the server's number, so renumbering
/// or reusing a value breaks the protocol.
/// </summary>
public enum NetMessageType
{
    RET_SOCKET_CONNECT_SUC_ID = 0,
    NOTIFY_SHOW_TIP_DESC_ID = 1,
    RET_CLOSE_RECONNECT_UI_ID = 2,
    RET_HEART_TICK_EVENT_ID = 3,
    RET_SIMULATE_TIP_SHOW_RECONNECT_UI_ID = 4,
    NOTIFY_SHOW_TEAMTIP_DESC_ID = 5,
    RET_WALKHEART_TICK_EVENT_ID = 6,

    //登录
    REQ_RELOGIN_EXIT_ACCOUNT_ID = 9, //重连  
    REQ_LOGIN_EXIT_ACCOUNT_ID = 10,  //登录账号请求
    REQ_REGISTER_ACCOUNT_ID = 11, //注册账号请求
    REQ_REGISTER_ACCOUNT_CANLOGIN = 12, //返回可登录的信息

    NOTIFY_LV_UP_ID = 19,  //玩家升级
    NOTIFY_MY_HP_CHANGED_ID = 20,  //HP值改变
    NOTIFY_MONSTER_HP_ID = 21,  //怪物擦玩家 的生命值
    NOTIFY_LAN_CHANGE_ID = 22, //LAN值改变
    NOTIFY_EXP_CHANGE_ID = 23,  //EXP改变
    NOTIFY_CHAT_CONTENT_ID = 24, //聊天内容

    RET_PLAYER_ATTRIBUTION_INFO_ID = 31,  //玩家属性信息
    RET_PLAYER_BODY_EQUIP_INFO_ID = 33,  //装备的信息
    RET_PACKAGE_GOODS_INFO_ID = 35,  //背包物品列表
    PACKAGE_LOOK_EQUIP_DETAIL_ID = 36,  //背包查看装备详情
    PACKAGE_PROP_GOODS_DETAIL_ID = 37,  //背包查看物品详情
    RET_WEAR_OTHER_EQUIP_ID = 38,  //穿装备
    RET_BIND_EQUIP_SECOND_CONFIRM_ID = 39, //绑定装备二次确的
    RET_WEAR_WEAPON_ID = 40, //穿武器
    RET_WEAR_EQUIP_SECOND_CONFIRM_ID = 41, //穿装备
    RET_UNWEAR_EQUIPMENT_ID = 42, //从身上卸下装备
    PACKAGE_DROP_PACKAGE_GOODS_ID = 43, //从包裹中丢弃物品
    PACKAGE_SELL_OR_DROP_GOODS_SECOND_CONFIRM_ID = 44, //丢弃物品是二次验证
    RET_OPEN_GIFT_BOX_ID = 45, //打开礼包
    RET_USE_JUANZHOU_ID = 46, //使用卷轴
    PACKAGE_DECOMPOSE_EQUIP_ID = 47, //分解装备
    PACKAGE_DECOMPOSE_SECOND_CONFIRM_ID = 48, //分解装备提示

    RET_CONNECT_WALK_SERVER_RESULT_ID = 49,  //定点位置连接服务器
    RET_ENTER_WALK_ROOM_ID = 50, //已经在房间中！！！
    /// <summary>
    /// Members without an explicit value count up from the previous one, so these run 51 through
    /// 59; inserting a line here shifts every value after it.
    /// </summary>
    RET_QUERY_WALK_OTHER_PLAYER_INFO_ID,
    RET_UPDATE_MY_INFO_ID, //请求更新我的资料
    RET_NOTIFY_OTHER_INFO_ID, //通知其他人数据
    RET_NOTIFY_OTHER_EXIT_ID,//别人退出
    RET_NOTIFY_MY_EXIT_ID,//我退出
    NOTIFY_WALK_SERVER_PLAYER_HP_ID,//血量更新 玩家自己描述数据
    RET_NOTIFY_PLAYER_NEW_AREA_ID, //玩家进入任务区域触发(每房间唯一消息)
    NOTIFY_PLAYER_TEAMMATE_TAG_ID, //标记队友
    NOTIFY_PLAYER_USE_HOT_POINT_ID,//玩家使用了热点
    NOTIFY_END_FIGHT_STATE_ID,//停止走战斗
    NOTIFY_START_FIGHT_STATE_ID,//开始走战斗
    RET_NOTIFY_PLAYER_NEW_AREA, //第一次自己进入区域
    /// <summary>
    /// This is 59, so the next explicit block at 70 leaves a gap that later implicit members could
    /// fill up to 69.
    /// </summary>
    RET_NOTIFY_HAVE_AREA_TASK, //第二次自己进入区域 
    // 攻击
    RET_FIGHT_OPERATES_INFO_ID = 70, //点击攻击 

    //战斗
    NOTIFY_NORMAL_HURT_RESULT_ID = 80, //伤害结果
    RET_NORMAL_ATTACK_ID = 83,  //攻击
    NOTIFY_UPDATE_NORMAL_ATTACK_ID = 84,  //自己的攻击动画
    NOTIFY_NEAR_CAN_ATTACK_ID = 85,//近程可以攻击敌方怪物
    NOTIFY_FAR_CAN_ATTACK_ID = 86,//远程可以攻击敌方怪物
    NOTIFY_OTHERPLAYER_JUMP = 87,//怪物可以攻击自己
    NOTYFY_UPDATE_FARATTACK_ID = 88,//远程攻击
    NOTIFY_UPDATE_SKILL_HURT_ID = 91,//使用技能掉血

    RET_USE_SKILL_BUFF_RESULT_ID = 93,//buff结果
    NOTIFY_UPDATE_USE_BUFF_ID = 94, //使用buff
    NOTIFY_UPDATE_USE_SKILL_ID = 95, //使用技能动画
    RET_EAT_BUFF_RESULT_ID = 96, //药品结果

    SELF_CANT_MOVE = 97,

    //请求交易
    REQ_COMMON_ID = 100,//请求摊位列表
    RET_CANSHOW_GOODS_INFO_ID = 101,//摊位列表
    CANSHOW_LOOK_EQUIP_DETAIL_ID = 102,//查看摊位装备详情
    CANSHOW_LOOK_GOODS_DETAIL_ID = 103,//查看摊位物品详情
    NOTIFY_WORLD_CANSHOW_GOODS_ID = 104,//世界频道广播通为
    LOOK_OTHER_SHOW_EQUIP_GOODS_ID = 105,//查看其他摊位装备详情
    LOOK_OTHER_SHOW_GOODS_ID = 106,//查看其他摊位物品详情
    //摊位出售
    RET_OTHER_ONSALE_LIST_ID = 110,//装备摊位列表
    LOOK_OTHER_ONSALE_EQUIP_GOODS_ID = 120,//查看别人摆摊装备详情
    LOOK_OTHER_ONSALE_PROP_GOODS_ID = 121,//查看别人摆摊物品详情
    RET_BUY_HANGSALE = 122,
    RET_Cancel_HANGSALE = 123,
    RET_HANGSALE_GOOD_ID = 135,//自己摆摊
    RET_AUCTIONSALE_GOOD_ID = 136,//自己拍卖
    RET_VIEWUTIL_SHOWFLOATTIP = 137,
    HANGSALE_SECOND_CONFIRM_ID = 138,//摆摊二次确认
    LOOK_CANSALE_EQUIP_DETAIL_ID = 139,//查看自已装备
    LOOK_CANSALE_PROP_DETAIL_GOODS_ID = 140,//查看可摆摊物品详情
    NOTIFY_WORLD_ONSALE_GOODS_ID = 141,//广播摆摊商品
    AUCTION_SECOND_CONFIRM_ID = 144,//拍卖二次确认
    LOOK_CANAUCTION_EQUIP_DETAIL_ID = 146,//查看可拍卖装备
    LOOK_CANAUCTION_PROP_DETAIL_GOODS_ID = 148,//查看可摆摊物品详情
    RET_NOTIFY_RED_POINT = 150,//红点系统
    RET_NOTIFY_FLOATTIPS = 160,//飘字

    PACKAGE_AUTHOR_EQUIPEMT_ID = 200,//授权使用 领取奖励
    RET_EAT_PROP_ID = 202, //吃消耗品
    RET_DRINK_PROP_ID = 203, //喝饮料
    RET_PLAYER_REVIEW_ATTRI_INFO_ID = 210, //查看人物信息
    RET_PLAYER_POINT_ATTRI_INFO_ID = 212, //加点属性返回
    RET_PLAYER_SET_ATT_POINT_ID = 214, //设置加点回包
    RET_PLAYER_RESET_POINT_ID = 216, //重置加点
    RET_SKILL_SHOW_LEARN_ID = 218, //学习技能列表
    RET_LEARN_SKILL_ID = 220,//点击学习技能
    RET_QUERY_QUICK_KEYBORAD_INFO_ID = 222,//查询快捷栏详情
    NOTIFY_MONEY_CHANGE_ID = 225, //金币变更通知
    RET_QUICK_OPTIONS_ID = 226,//请求快捷栏选项小图标
    RET_SURE_SET_QUICK_ID = 230,//点击确认设置快捷栏设置
    RET_VULCAN_SHOP_ID = 232,//铁匠商店列表
    LOOK_SHOP_EQUIP_DETAIL_ID = 234,//铁匠查看装备详情
    LOOK_SHOP_PROP_DETAIL_ID = 235,//铁匠查看物品详情
    VULCAN_SHOP_BUY_GOODS_ID = 237,//铁匠购买
    LOOK_SHOP_PACKAGE_EQUIP_DETAIL_ID = 239,//商店查看包裹物品装备详情
    LOOK_SHOP_PACKAGE_PROP_DETAIL_GOODS_ID = 240,//商店查看包裹详情
    PACKAGE_SELL_PROP_GOODS_ID = 242,//出售物品
    RET_COMMONSHOP_SELL_SECOND_CONFIRM_ID = 243,//商店出售二次确认
    RET_VULCAN_FIX_ID = 245,//一件修复
    RET_VULCAN_QUIPFIX_ID = 246,//装备修复
    RET_VULCAN_ALLFIX_ID = 247,//全部修复
    RET_GAMBKE_SHOP_ID = 249,//赌博商店查看
    RET_GAMBLE_SHOP_EQUIP_DETAIL_ID = 251,//查看装备详情
    RET_BUY_GAMBLE_GOODS_ID = 253, //购买物品
    RET_PRESTAGE_SHOP_ID = 255, //声望商店查看
    RET_PRESTAGE_GOLD_INFO_ID = 257,//查看金币与声望信息
    RET_EXCHANGE_PRESTAGE_ID = 259,//兑换声望
    RET_LOOK_PRESTAGE_EQUIP_ID = 261, //声望兑换查看装备详情
    RET_EXCHANGE_GOODS_ID = 263,//声望兑换
    RET_MY_FRIEND_LIST_INFO_ID = 265,//查看好友列表
    RET_DELETE_FRIEND_CONFIRM_INFO_ID = 269,//删除好友二次确认
    RET_DELETE_FRIEND_INFO_ID = 270,//删除好友
    RET_ADD_FRIEND_INFO_ID = 272, //加好友
    NOTIFY_PUBLIC_CHAT_MESSAGE_ID = 274,//世界聊天返回
    NOTIFY_IMAGE_CHAT_MESSAGE_ID = 275,//图片聊天返回
    NOTIFY_PRIVATE_CHAT_MESSAGE_ID = 276,//附近聊天
    /// <summary>
    /// Values here are not in source order: 278 and 280 sit between 276 and 279, so look up by
    /// value, not position.
    /// </summary>
    NOTIFY_TEXT_CHAT_MESSAGE_ID = 278,//悄悄话聊天
    NOTIFY_SOUND_CHAT_MESSAGE_ID = 280,//声音聊天
    /// <summary>
    /// 279 falls between the chat members 278 and 280; a new chat member must not take it.
    /// </summary>
    RET_RMB_SHOP_INFO_ID = 279,//健值商城列表
    RET_LOOK_RMB_GOODS_INFO_ID = 281,//健值商城查看
    RET_BUY_RMB_SHOP_GOODS_ID = 283,//商城购买物品
    RET_BUY_RMB_EXCHANGE_GOLD_ID = 285, //兑换金币
    RET_INTRO_PRESTAGE_INFO_ID = 287, //查看当前名望详情
    RET_INTRO_LIFE_SKILL_INTRO_MSG = 289, //返回人物生活技能简介
    RET_INTRO_SKILL_DETAIL_INFO_MSG = 291, //返回技能详细返回
    RET_INTRO_SKILL_EQUIP_DETAIL_INFO_ID = 293, //返回技能装备详情查看
    RET_INTRO_SKILL_PROP_DETAIL_INFO_ID = 295, //返回技能道具查看
    RET_INTRO_USER_SET_INFO_ID = 297, //返回设置简介详细信息
    RET_INTRO_LEVEL_SET_INFO_ID = 299, //返回设置等级列表
    RET_INTFO_SET_CHANGE_INFO_ID = 301,//设置改变后简介
    RET_INTFO_SET_RESET_INFO_ID = 303, //设置重置后简介
    RET_FORGE_GEM_LIST_INFO_ID = 307, //收到请求背包物品列表
    RET_LOOK_GEM_DETAIL_INFO_ID = 309, //收到请求背包物品列表
    RET_FORGE_GEM_RETURN_INFO_ID = 311, //收到客户端锻造返回
    RET_EQUIP_GEM_LIST_RETURN_INFO_ID = 313, //装备宝石返回列表
    RET_SHOW_WEAPON_DETAIL_INFO_ID = 315, //装备宝石装备详情
    RET_SHOW_GEM_DETAIL_INFO_ID = 317, //身上装备宝石详情
    RET_EQUIP_GEM_TO_HOLD_INFO_ID = 319, //宝石镶嵌请求
    RET_EQUIP_GEM_SECOND_CONFIRM_INFO_ID = 321, //二次确认回包
    RET_EQUIP_GEM_TO_EXIST_HOLD_INFO_ID = 323, //宝石替换已有孔
    RET_FUMO_WEAPON_LIST_INFO_ID = 330, //附魔返回
    RET_FUMO_WEAPON_DETAIL_INFO_ID = 332, //请求附魔详情
    RET_USER_TAKEPHOTO_INFO_ID = 333,//收到请求拍照
    RET_FUMO_SUC_INFO_ID = 334, //附魔成功

    RET_OPEN_WAREHOUSE_ID = 341,//打开仓库 
    RET_OPEN_WAREHOUSE_PACKAGEEQUIP_ID = 342, //查看背包物品列表
    RET_OPEN_WAREHOUSE_PACKAGEGOODS_ID = 343,//查看背包物品列表
    RET_EQUIP_INPUT_WAREHOUSE_ID = 344, //装备存入仓库
    RET_OPEN_WAREHOUSE_EQUIP_ID = 345, //打开仓库装备界面
    RET_OPEN_WAREHOUSE_GOODS_ID = 346, //打开仓库物品界面
    RET_EQUIP_OUTPUT_WAREHOUSE_ID = 347, //从仓库领取物品
    RET_EXTEND_WAREHOUSE_ID = 348, //请求扩展 弹出二次确认信息
    RET_EXTEND_AFTER_WAREHOUSE_NUM_ID = 349, //扩展后的最新格子数量

    RET_LOOK_AUCTION_VIEW_ID = 351, //查看拍卖信息

    /// <summary>
    /// The RER prefix is part of the member name as it stands; renaming it breaks every reference.
    /// </summary>
    RER_LOOK_AUCTION_EQUIP_ID = 352, //查看拍卖行装备信息

    RET_OPEN_EMAILVIEW_ID = 360, //打开邮件信息
    RET_READ_EMAIL_ID = 362, //查看邮件详情
    RET_GET_EMAIL_REWARD_ID = 364, //领取邮件附件奖励
    RET_LOOK_RANKLISTVIEW_ID = 365, //查看排行榜详情

    RET_LOOK_ACHIEVEMENT_ID = 366, //查看成就详情
    RET_LOOK_REWARD_ID = 367, //查看领取奖励时间
    RET_LOOK_REWARD_BOX_ID = 368, //领取奖励盒子
    RET_REWARD_SECOND_CONFORM_BACK = 369,//返回信息二次确认
    RET_REWARD_SECOND_CONFORM = 370, //请求领取奖励二次确认

    /// <summary>
    /// The team block is not in numeric order (410 and 408 appear after 413); each value stays
    /// unique within the block.
    /// </summary>
    RET_REQUEST_TEAM_ID = 400, //请求入队伍
    RET_INVITE_SUC_INFO_ID = 401, //邀请消息发送成功
    RET_INVITEVIEW_INFO_ID = 403, //请求我的防守
    RET_REFUSE_INFO_ID = 405, //拒绝邀请入对方防守
    RET_ACCEPT_INFO_ID = 407, //接受入对方队伍
    RET_REFRESH_TEAMLIST_ID = 409, //更换防守队
    RET_ACCEPT_OLD_INFO_ID = 411, //请求加入历史队伍
    RET_TEAM_MANAGER_ID = 413, //请求队伍管理界面
    /// <summary>
    /// 410 is a team message, while 409 and 411 sit on either side of it in a different order
    /// below.
    /// </summary>
    RET_BECOME_HEADER_ID = 410, //设置队长
    RET_BELEAVE_TEAM_ID = 408, //踢出队伍
    RET_PROMOTION_TEAM_ID = 415, //提升队长
    RET_TAKEOUT_TEAM_ID = 417, //申请取出收藏队伍
    RET_LEAVE_TEAM_ID = 419, //离开队伍
    RET_DISSOLVE_TEAM_ID = 421, //解散队伍

    RET_BUY_DIAMOND_ID = 648,//请求购买钻石

    //回复
    RET_BACK_JUANZHOU_XINSHOUCUN_ID = 997,
    RET_SCENE_POINT_BACK_XINSHOUCUN_ID = 998,

    //登陆消息类型


    REQ_SERVERLIST_ID = 1000,
    REQ_NEW_PORT_ID = 1001,





    //请求服务器公告
    REQ_SERVERTIP_ID = 1500,

    /// <summary>
    /// Login and scene messages from here use a separate thousand-based range.
    /// </summary>
    REQ_ENTER_GAME_ID = 2000,

    //请求玩家头像信息
    REQ_QUERY_PLAYER_ICON_ID = 2001,


    /// <summary>
    /// npc消息
    /// </summary>
    //请求当前场景Npc信息
    REQ_QUERY_NPCS_ID = 2002,


    /// <summary>
    /// 场景相关消息
    /// </summary> 


    RET_QUERY_SCENE_MONSTERS_ID = 2003,
    RET_QUERY_SCENE_OTHER_PLAYERS_ID = 2004,
    REQ_QUERY_SCENE_DOORS_ID = 2005,
    RET_QUERY_SCENE_HOT_POINTS_ID = 2006,
    REQ_QUERY_SCENE_GOODS_ID = 2007,


    RET_NOTIFY_SCENE_NPC_ID = 2017,
    RET_NOTIFY_SCENE_MONSTER_ID = 2018,
    RET_NOTIFY_SCENE_GOODS_ID = 2019,

    RET_NOTIFY_REFRESH_GOODS_ID = 2029,

    //怪物行走
    RET_NOTIFY_MONSTER_MOVE_ID = 2038,

    NOTIFY_NEW_MONSTER_GENERTATE_ID = 2039,

    REQ_QUERY_SCENE_COPYDOORS_ID = 2085,
    

    //技能
    RET_LIFE_SKILL_UPDATALEVEL_ID = 3002,
    RET_LIFE_SKILL_FUNC_ID = 3003,
    RET_LIFE_SKILL_DETAIL_ID = 3004,
    RET_LIFE_MAKE_GOODS_ID = 3005,
    RET_LIFE_LEARN_SKILL_ID = 3006,
    RET_LIFE_SKILL_ORIGIN_LIST_ID = 3007,
    RET_LIFE_SKILL_ORIGIN_DETAIL_ID = 3008,



    RET_JINGLIAN_EQUIP_RIGHT_ID = 4003, //精炼装备显示
    RET_JINGLIAN_EQUIP_LEFT_ID = 4004, //精炼装备查看详情
    RET_JINGLIAN_RESULT_ID = 4005, //精炼结果

    //铁匠
    RET_FIX_EQUIP_ID = 5001, //修理装备 一件修理
    RET_FIX_ALL_EQUIP_ID = 5002, //修理装备 全部修理
    RET_UNWEAR_OTHER_EQUIP_ID = 6203, //卸下装备
    
    //杂货
    RET_SUNDRY_SHOP_ID = 6300, //杂货商店

    RET_PLAYER_DIED_ID = 6400, //玩家死亡
    RET_PLAYER_MEDIED_ID = 6401, //玩家满血

    RET_TRIGGER_HOT_POINT_ID = 6500,

    RET_REFRESH_ROOM_LIST_ID = 7000, //请求刷新房间列表

    /// <summary>
    /// Task and NPC messages use values above 20000, which must fit the width the server reads them
    /// with.
    /// </summary>
    RET_TRIGGER_NPC_ID = 20020, //触发一个npc
    RET_NPC_GUID_TALK_ID = 20021, //请求对话

    RET_NPC_GUID_NEXT_ID = 20022, //进入下一对话
    RET_NPC_GUID_NAMED_ID = 20023, //打赏npc

    NOTIFY_REFRESH_SCENE_INFO_ID = 20024, //刷新场景对象信息

    NOTIFY_TIP_TASK_PROCESS = 20025, //任务完成tips
    NOTIFY_UPLEVEL_TIPS = 20026, //公会等级提升tips

    //任务
    RET_TASK_REWARD_EQUIP_GOODS_DETAIL_ID = 20030, //任务奖励装备
    RET_TASK_REWARD_PROP_GOODS_DETAIL_ID = 20031, //查看详情
    RET_TASK_RECEIVE_TASK_ID = 20033, //领取任务
    RET_TASK_DROP_TASK_ID = 20035, //放弃任务
    RET_TASK_COMMIT_TASK_ID = 20037, //提交任务
    RET_TASK_LIST_ID = 20040, //任务列表
    RET_TASK_DETAIL_INFO_ID = 20042, //任务详情
    RET_TASK_STATE_INFO_ID = 20043, //任务状态信息

    //宝箱
    RET_WAREHOUSW_TRIGGER_ID = 20070,
    RET_GOODS_TRIGGER_PROP_ID = 20071, //宝箱道具
    RET_GOODS_TRIGGER_BOX_ID = 20072, //宝箱道具
    RET_GOODS_TRIGGER_ORE_ID = 20073, //采矿道具
    RET_GOODS_TRIGGER_MEDICINE_ID = 20074, //药草道具
    RET_GOODS_TRIGGER_FISH_ID = 20075, //钓鱼道具

    RET_GOODS_PICKUP_ID = 20081, //通知捡取道具
    RET_GOODS_OPEN_BOX_ID = 20082, //通知开启宝箱
    RET_GOODS_PICK_ORE_ID = 20083,
    RET_GOODS_PICK_MEDICINE_ID = 20084, //通知种草
    RET_GOODS_PICK_FISH_ID = 20085, //通知钓鱼

    /// <summary>
    /// This is the last member, so a member added after it needs a comma on this line.
    /// </summary>
    RET_FLOAT_WORD = 20086  //通知世界飘字


}

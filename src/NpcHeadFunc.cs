/// <summary>
/// npc头部功能
/// </summary>
public enum NpcHeadFunc
{
    TALK_TYPE = 0, //对话型
    SUNDRY_TYPE = 1, //杂货
    EQUIP_FIX_TYPE = 2,  //装备修理
    NOTHING_TYPE = 3, //空类型
    EQUIP_SHOP_TYPE = 4, //铁匠
    GAMBLE_SHOP_TYPE = 5,  //赌博
    PRESTIGE_TYPE = 6, //声望
    JEWELRY_TYPE = 7, //宝石
    FEFINE_TYPE = 8, //附魔
    ATTACK_TYPE = 9,//攻击怪物
    EASTER_TYPE = 10, //复活
    DICER_TYPE = 11,//赌神
    LEVEL_GIDT_TYPE = 12, //等级礼官
    DUANZAO_LEVEL_TYPE = 13, //锻造等级
    TAKE_IT_TYPE = 14, //取回收藏队伍
    AUCTION_SHOP_TYPE = 15, //拍卖
    JINGLIAN_LEVEL_TYPE = 16, //精炼npc
    WAREHOUSE_TYPE = 20, //仓库人
    NONE_STATE_TYPE = 31,//无任务状态
    NO_RECEIVE_TASK_TYPE = 33, //不可领取任务
    CAN_RECEIVE_TASK_TYPE = 34, //可以领取任务
    NO_COMMIT_TASK_TYPE = 35, //未提交任务
    CAN_COMMIT_TASK_TYPE = 36, //可以提交任务
    JAR_TYPE = 49, //宝箱
    MINE_TYPE = 50,//采矿
    MEDICIAN_TYPE = 51, //药草
    FISH_TYPE = 52,  //钓鱼
    GIFT_BOX_TYPE = 53, //礼包
    SPECIAL_DOOR_TYPE = 54, //特殊传送门
    HAOHUA_IMAGE = 37, //bound of the head icons: only task states show over a head
    SHOP_GIFT_BOX = 50, //bound of the function requests: gathering and gift boxes follow
}

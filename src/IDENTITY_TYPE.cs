using UnityEngine;
/// <summary>
/// GameObject类型,哪几大类,配合rule的ID判断使用+在GameObject里面保存的属性
/// </summary>
public enum IDENTITY_TYPE
{
    /// <summary>
    /// 地图上用来触发的点，如切换地图点，切换出口点
    /// </summary>
    AG_FUNCTION_TYPE  = 0,
    /// <summary>
    /// 玩家自己
    /// </summary>
    AG_PLAYER_OWNER_TYPE = 1,
    /// <summary>
    /// 玩家自己之外的玩家
    /// </summary>
    AG_PLAYER_OTHER_TYPE = 2,
    /// <summary>
    /// 自己的敌人
    /// </summary>
    AG_PLAYER_ENEMY_TYPE = 3,
    /// <summary>
    /// 自己的朋友
    /// </summary>
    AG_PLAYER_FRIEND_TYPE=4,
     /// <summary>
     /// 玩家的友好阵营的NPC
     /// </summary>
    AG_NPC_NORAML_TYPE = 5,
    /// <summary>
    /// 玩家的非敌对阵营的Boss类型
    /// </summary>
    AG_NPC_BOSS_TYPE = 6,
   
}

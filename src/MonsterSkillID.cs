using UnityEngine;
    /// <summary>
    ///增加技能ID的枚举
    ///当添加新的技能的时候请在下面添加枚举  
    /// </summary>
public enum MonsterSkillID
{
    /// <summary>
    /// The values start at 0, so a default-initialised field reads as npc_chongfeng. The header
    /// asks for new skills to be added below, which keeps the existing values unchanged.
    /// </summary>
    npc_chongfeng = 0,//攻击------------冒白眼
    gwtz = 1,//感悟天赞-----------门派技能  
    mabijian = 2,//马贝剑-------------门派技能
    dazhiwuding = 3//大智雾定------------门派技能
}

using UnityEngine;
/// <summary>
/// 装备的主属性类型枚举
/// </summary>
public enum MainPropType
{
    /// <summary>
    /// The values 1 to 4 match the numbered main attribute slots, and zero is not a member.
    /// </summary>
    MAIN_ONE_TYPE = 1,//主属性1
    MAIN_TWO_TYPE = 2,//主属性2
    MAIN_THR_TYPE = 3,//主属性3
    MAIN_FOU_TYPE = 4,//主属性4
};

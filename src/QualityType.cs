/// <summary>
/// 品质类型
/// </summary>
public enum QualityType
{
    /// <summary>
    /// Values start at 1, so the default value 0 of an unset field matches no member.
    /// </summary>
    QUALITY_ONE_TYPE = 1, //白
    QUALITY_TWO_TYPE = 2, //绿
    QUALITY_THR_TYPE = 3, //蓝
    QUALITY_FOU_TYPE = 4, //橙--幻影
    QUALITY_FIV_TYPE = 5, //红--传说
    QUALITY_SIX_TYPE = 6, //紫
    QUALITY_SEV_TYPE = 7, //其他
    QUALITY_EIG_TYPE = 8,
    QUALITY_NIN_TYPE = 9,
}

/// <summary>
///  宝石镶嵌的类型枚举
/// </summary>
public enum GemSDColorType
{
    GEM_NONE_TYPE = 0,//无
    GEM_RED_TYPE = 1,//红色
    GEM_YELLOW_TYPE = 2,//黄色
    GEM_BLUE_TYPE = 3,//蓝色
    /// <summary>
    /// Zero is a named member here, so a default-initialised field reads as no gem colour.
    /// </summary>
    GEM_WHITE_TYPE = 4//白色
};

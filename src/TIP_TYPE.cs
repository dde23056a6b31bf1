public enum TIP_TYPE
{
    /// <summary>
    /// 0 is the default tip style.
    /// </summary>
    TIP_NORMAL = 0, //橘黄色坦白字
    TIP_GREEN = 1, //绿色框背景字
}

/// <summary>
/// 道具类型，双悬浮窗口
/// </summary>
public enum PropStType
{
    /// <summary>
    /// 0 is the none kind, so an unset field reads as no type.
    /// </summary>
    PROP_ST_NONE_TYPE = 0,  //无
    PROP_ST_MATERIAL_TYPE = 1,  //材料
    PROP_ST_BOOK_TYPE = 2, //书籍
    PROP_ST_FOOD_TYPE = 3,//食物
    PROP_ST_SUNDRIES_TYPE = 4 //杂项
}

/// <summary>
/// 悬浮窗口类型
/// </summary>
public enum PropViewType
{
    /// <summary>
    /// The values 0 to 3 pick which detail window to open.
    /// </summary>
    PropGoodsDetailView = 0, //道具类
    OnSalePropGoodsDetailView = 1, //摆摊记录详情界面
    CanSalePropGoodsDetailView = 2, //可摆摊道具列表详情界面
    WareHousePropGoodsDetailView = 3 //仓库道具列表详情界面
}

/// <summary>
/// Which equipment detail window is open; it picks the operate buttons the window builds.
/// </summary>
public enum EquipViewType
{
    EquipDetailView = 0, //背包装备详情
    OnSaleEquipDetailView = 1, //摆摊记录装备详情
    WareHouseEquipDetailView = 2, //仓库装备详情
    PrestageEquipDetailView = 3 //声望兑换装备详情
}

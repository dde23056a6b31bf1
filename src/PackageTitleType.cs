/// <summary>
/// 包裹标题类型
/// </summary>
public enum PackageTitleType
{
    /// <summary>
    /// The values 0 to 4 follow the order of the tabs.
    /// </summary>
    PACKAGE_TITLE_ROLE = 0,  //角色标题
    PACKAGE_TITLE_EQUIP = 1,  //装备
    PACKAGE_TITLE_PROP = 2, //道具
    PACKAGE_TITLE_SKILL = 3,//技能
    PACKAGE_TITLE_SHOP = 4 //商店
}

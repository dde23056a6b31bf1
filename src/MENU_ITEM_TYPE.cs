using UnityEngine;
/// <summary>
/// 菜单项，设置，背包等
/// </summary>
public enum MENU_ITEM_TYPE
{
    /// <summary>
    /// Numbering starts at 1, so zero is no menu item.
    /// </summary>
    MENU_SETTING = 1, //设置
    MENU_PACKAGE = 2,//背包
}

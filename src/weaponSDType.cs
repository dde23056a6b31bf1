public enum WeaponSDType
{
    /// <summary>
    /// 0 is the unknown weapon, so an unset value reads as unknown.
    /// </summary>
    WP_NONE_TYPE = 0, //未知 
    WP_MAIN_TYPE = 1, //男
}

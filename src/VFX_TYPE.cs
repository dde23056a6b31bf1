public enum VFX_TYPE
{
    /// <summary>
    /// The values 0 to 2 name the three effect kinds.
    /// </summary>
    VFX_SWORD_TYPE = 0, //刀光
    VFX_FLY_WEAPON_TYPE = 1, //飞出去的武器
    VFX_FALL_VFX_TYPE = 2 //落下的特效
}

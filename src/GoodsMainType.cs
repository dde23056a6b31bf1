/// <summary>
/// Numbers four goods categories 1 to 4; default value 0 has no name.
/// </summary>
public enum GoodsMainType
{
    EQUIPEMT_TYPE = 1,
    WEAPON_TYPE = 2,
    GEM_TYPE = 3,
    PROP_TYPE = 4

}

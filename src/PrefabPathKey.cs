/// <summary>
/// Asset paths, without file extensions, for prefabs and visual effects loaded by path, grouped
/// into common, effect, target circle, spawn, blood and task entries. HurtBloodPrefabPath and
/// RecoverBloodPrefabPath equal the literals ViewUtil passes for its blood and recovery effects.
/// </summary>
public class PrefabPathKey
{
    public const string DontDestroyPath = "Prefabs/Common/Game/DontDestroy";
    public const string AttriTextPath = "Prefabs/Common/Game/DontDestroy";

    public const string DoorPrefabPath = "Prefabs/Effects/door_Effect_to_0Vallage";
    public const string TransitPointPrefabPath = "Prefabs/Effects/transitPoint";

    public const string TargetCirclePrefabPath = "Prefabs/Common/Target/Circle_Target";
    public const string OwnCirclePrefabPath = "Prefabs/Common/Target/Circle_Own";

    public const string PlayerBornCirclePath = "VFX/MagicEffectsLightningVol01/fx_magic_lightning_summon_blue";

    public const string HurtBloodPrefabPath = "VFX/RFX_Resources/Prefabs/Fx/2_RFX_HitBlood2";
    public const string RecoverBloodPrefabPath = "VFX/FX Quest/_Mobile/Prefabs/M_3D_Recovery_03";

    public const string guidePrefabPath = "Prefabs/Task/Guide";
}

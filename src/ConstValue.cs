/// <summary>
/// String constants for tags, scene names, an animator parameter, a map config folder and other
/// lookups shared across the game; several repeat ConstTag's values, such as EnemyTag and
/// PlayerTag. LoadSceneName names the intermediate scene that LoadSceneUtil.LoadScene opens before
/// the real target.
/// </summary>
public class ConstValue
{
    public const string EnemyTag = "EnemyTag";
    public const string PlayerTag = "Player";
    public const string NetPlayer = "NetPlayer";
    public const string CityNpc = "CityNpc";
    public const string PlayerTr = "Player2";
    public const string VFXPositionParentName = "VFXPositionParentName";
    public const string AnimatorParameterName = "ParameterValue";
    public const string LoginSceneName = "LoginScene";
    public const string VillageSceneName = "Village";
    public const string OutVillSceneName = "OutVillage";
    public const string TavernSceneName = "Tavern";
    public const string LoadSceneName = "LoadScene";
    public const string FightSceneName = "FightScene";
    public const string MapConfigPath = "MapConfigs/";
    public const string activeMonster1 = "bird";
    public const string activeMonster2 = "beast";
    public const string activeMonster3 = "jhh";
}

/// <summary>
/// Tag strings for comparing GameObject tags; MonsterTag's value is "EnemyTag".
/// </summary>
public class ConstTag
{
    public const string PlayerTag = "Player";
    public const string NetPlayerTag = "NetPlayer";
    public const string MonsterTag = "EnemyTag";
    public const string WallTag = "Wall";
}

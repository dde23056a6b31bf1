/// <summary>
/// Who a chat line is from: the system, a player, or the system speaking under a name.
/// </summary>
public enum ChatNameType
{
    system,
    playerName,
    systemName,
}

/// <summary>
/// Sent with the event that the server list has loaded.
/// </summary>
public enum GameChooseMode
{
    Single,
}

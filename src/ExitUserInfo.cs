/// <summary>
/// An account that has logged in on this device, saved so that it can log in again from the list.
/// </summary>
public class ExitUserInfo
{
    public string Account { get; set; }
    public string Password { get; set; }
    public string UserName { get; set; }
    public int Level { get; set; }
    public int HeroIndex { get; set; }
    public string ServerID { get; set; }
    public string ServerName { get; set; }
    public string ServerIP { get; set; }
    public int ServerPort { get; set; }
    public string WalkIP { get; set; }
}

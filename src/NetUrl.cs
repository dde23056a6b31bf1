/// <summary>
/// Which servers of the server list the client offers.
/// </summary>
public class NetUrl
{
    public static AccManagerType accManagerType = AccManagerType.newly;
    public static ServerType ServerType = ServerType.OfficialServer;
}

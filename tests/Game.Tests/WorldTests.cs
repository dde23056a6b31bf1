using UnityEngine;
using Xunit;

public class WorldTests
{
    [Fact]
    public void PlayerLogsIntoTheWalkServerAndReportsWhereItWalks()
    {
        using (var server = new GameServerProcess("tcp {tcp0} wl => 50|1|"))
        {
            Play.Start("login");
            UserData.Instance.SetUserUniqueID("p1");
            UserData.Instance.CurrentRoomID = "r7";
            NetManager.Instance.ConnectWalkServer("127.0.0.1", server.TcpPorts[0]);
            Play.Until(() => server.Printed("< wl p1 r7"));

            CityPlayer player = new GameObject("player").AddComponent<CityPlayer>();
            player.transform.position = new Vector3(3, 0, 4);
            Play.Until(() => server.Printed("< wm 3*0*4"));
        }
    }
}

/// <summary>
/// The reply to a settings reset (303); the settings page takes it as a refresh and reads nothing
/// from it.
/// </summary>
public class UserResetMsg : IMsg
{
    private NetMessageType netType = NetMessageType.RET_INTFO_SET_RESET_INFO_ID;

    public UserResetMsg(string[] cts)
    {
        if (cts.Length > 0 && !string.IsNullOrEmpty(cts[0]))
        {
            netType = (NetMessageType)int.Parse(cts[0]);
        }
        if (cts.Length > 1 && !string.IsNullOrEmpty(cts[1]))
        {
            Succeed = int.Parse(cts[1]) != 0;
        }
        if (cts.Length > 2 && !string.IsNullOrEmpty(cts[2]))
        {
            RetDesc = cts[2];
        }
    }

    public NetMessageType MsgID { get { return netType; } }
    public bool Succeed { get; set; }
    public string RetDesc { get; set; }
}

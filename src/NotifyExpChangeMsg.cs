/// <summary>
/// The player's experience changed (23): field 3 "current^max"; currentExp is the share of the
/// level's experience, 0 to 1, that the head view's bar shows. The player's own hit points (20
/// from the business server, 56 from the walk server) come in the same form.
/// </summary>
public class NotifyExpChangeMsg : IMsg
{
    private NetMessageType netType = NetMessageType.NOTIFY_EXP_CHANGE_ID;

    public NotifyExpChangeMsg(string[] cts)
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
        if (cts.Length > 3 && !string.IsNullOrEmpty(cts[3]))
        {
            string[] exp = cts[3].Split('^');
            if (exp.Length > 1 && !string.IsNullOrEmpty(exp[1]) && float.Parse(exp[1]) > 0)
            {
                currentExp = float.Parse(exp[0]) / float.Parse(exp[1]);
            }
        }
    }

    public NetMessageType MsgID { get { return netType; } }
    public bool Succeed { get; set; }
    public string RetDesc { get; set; }

    public float currentExp { get; private set; }
}

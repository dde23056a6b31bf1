/// <summary>
/// The local player is held (stunned, frozen...): for how many seconds, and what is locked.
/// </summary>
public class SelfCantMoveMsg : IMsg
{
    private NetMessageType netType = NetMessageType.SELF_CANT_MOVE;

    public SelfCantMoveMsg(string[] cts)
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
            RetDesc = Localization.Instance.contentKeyValueDic.ContainsKey(cts[2]) ? Localization.Instance[cts[2]] : cts[2];
        }
        if (cts.Length > 3 && !string.IsNullOrEmpty(cts[3]))
        {
            // freezetimer is parsed with the current culture and stays 0 when field 3 is missing
            // or empty.
            freezetimer = float.Parse(cts[3]);
        }
        if (cts.Length > 4 && !string.IsNullOrEmpty(cts[4]))
        {
            // Casting an int to an enum does not check it against the members, so a number with no
            // named member is kept as it is; a missing field leaves opstate at the enum's zero
            // value.
            opstate = (OperationState)int.Parse(cts[4]);
        }
    }

    public NetMessageType MsgID
    {
        get { return netType; }
    }

    public bool Succeed { get; set; }

    public string RetDesc { get; set; }

    public float freezetimer { get; private set; }

    public OperationState opstate { get; private set; }
}

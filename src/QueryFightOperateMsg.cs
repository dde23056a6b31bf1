/// <summary>
/// The quick bar's slots (70): field 3 holds one OperateInfo record a slot, '^'-separated, in the
/// order of the bar's icons; an empty record is an empty slot.
/// </summary>
public class QueryFightOperateMsg : IMsg
{
    private NetMessageType netType = NetMessageType.RET_FIGHT_OPERATES_INFO_ID;

    public QueryFightOperateMsg(string[] cts)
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
        string[] slots = cts.Length > 3 ? cts[3].Split('^') : new string[0];
        operates = new OperateInfo[slots.Length];
        for (int i = 0; i < slots.Length; i++)
        {
            operates[i] = new OperateInfo(slots[i]);
        }
    }

    public NetMessageType MsgID { get { return netType; } }
    public bool Succeed { get; set; }
    public string RetDesc { get; set; }

    public OperateInfo[] operates { get; private set; }
}

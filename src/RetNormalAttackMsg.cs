/// <summary>
/// An attack named a unit that is no longer in the scene.
/// </summary>
public class RetNormalAttackMsg : IMsg
{
    private NetMessageType netType = NetMessageType.RET_NORMAL_ATTACK_ID;

    public RetNormalAttackMsg(string[] cts)
    {
        // Field 0, when present, replaces the default type, and field 1 counts as success when its
        // number is nonzero, so "0" fails and "2" succeeds.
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
            // otherID is the unit's ID as sent, kept as a string and null when field 3 is missing
            // or empty.
            otherID = cts[3];
        }
    }

    public NetMessageType MsgID
    {
        get { return netType; }
    }

    public bool Succeed { get; set; }

    public string RetDesc { get; set; }

    public string otherID { get; private set; }
}

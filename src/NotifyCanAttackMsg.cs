/// <summary>
/// The server lets a monster attack a target, near (85) or from afar (86).
/// </summary>
public class NotifyCanAttackMsg : IMsg
{
    /// <summary>
    /// Default id; cts[0] overwrites it, so the same class reports, through MsgID, whichever attack
    /// id the server sent.
    /// </summary>
    private NetMessageType netType = NetMessageType.NOTIFY_NEAR_CAN_ATTACK_ID;

    public NotifyCanAttackMsg(string[] cts)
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
            // RetDesc holds the localized text when the field is a known key, and the raw field
            // otherwise.
            RetDesc = Localization.Instance.contentKeyValueDic.ContainsKey(cts[2]) ? Localization.Instance[cts[2]] : cts[2];
        }
        // The attacker and target ids are kept as strings; an empty or missing field leaves them
        // null, which a handler has to expect.
        if (cts.Length > 3 && !string.IsNullOrEmpty(cts[3]))
        {
            attackerID = cts[3];
        }
        if (cts.Length > 4 && !string.IsNullOrEmpty(cts[4]))
        {
            targetId = cts[4];
        }
    }

    public NetMessageType MsgID
    {
        get { return netType; }
    }

    public bool Succeed { get; set; }

    public string RetDesc { get; set; }

    public string attackerID { get; private set; }

    public string targetId { get; private set; }
}

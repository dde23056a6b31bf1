/// <summary>
/// A team invitation for this player: the inviter's id and name.
/// </summary>
public class InviteViewMsg : IMsg
{
    /// <summary>
    /// Default message id, replaced by the number in cts[0] when one is sent; MsgID returns
    /// whichever value is set.
    /// </summary>
    private NetMessageType type = NetMessageType.RET_INVITEVIEW_INFO_ID;

    public string inviterID { get; private set; }

    public string inviterName { get; private set; }

    public InviteViewMsg(string[] cts)
    {
        if (cts.Length > 0 && !string.IsNullOrEmpty(cts[0]))
        {
            type = (NetMessageType)int.Parse(cts[0]);
        }
        if (cts.Length > 1 && !string.IsNullOrEmpty(cts[1]))
        {
            Succeed = int.Parse(cts[1]) != 0;
        }
        if (cts.Length > 2 && !string.IsNullOrEmpty(cts[2]))
        {
            // Unlike most replies, this text is kept as sent, with no localization lookup.
            RetDesc = cts[2];
        }
        // Inviter id and name are taken even when empty, so an empty field gives an empty string,
        // and only a missing field leaves null.
        if (cts.Length > 3)
        {
            inviterID = cts[3];
        }
        if (cts.Length > 4)
        {
            inviterName = cts[4];
        }
    }

    public NetMessageType MsgID
    {
        get { return type; }
    }

    public bool Succeed { get; set; }

    public string RetDesc { get; set; }
}

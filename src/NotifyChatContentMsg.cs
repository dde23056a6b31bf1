/// <summary>
/// What an NPC, monster or player says, shown in a bubble over its head: speaker id, then the text.
/// </summary>
public class NotifyChatContentMsg : IMsg
{
    private NetMessageType type = NetMessageType.NOTIFY_CHAT_CONTENT_ID;

    public string npcID { get; private set; }

    public string content { get; private set; }

    public NotifyChatContentMsg(string[] cts)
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
            RetDesc = cts[2];
        }
        if (cts.Length > 3)
        {
            npcID = cts[3];
        }
        if (cts.Length > 4)
        {
            content = cts[4];
        }
    }

    public NetMessageType MsgID
    {
        get { return type; }
    }

    public bool Succeed { get; set; }

    public string RetDesc { get; set; }
}

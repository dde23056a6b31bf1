/// <summary>
/// Reply to adding (RET_ADD_FRIEND_INFO_ID) or deleting (RET_DELETE_FRIEND_INFO_ID) a friend: the
/// tip text (a localization key or plain text) and the friend's id.
/// </summary>
public class RetAddOrDeleteFriendMsg : IMsg
{
    private NetMessageType type;

    public string tipContent { get; private set; }

    public string friendID { get; private set; }

    public RetAddOrDeleteFriendMsg(string[] cts)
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
            if (Localization.Instance.contentKeyValueDic.ContainsKey(cts[2]))
            {
                tipContent = Localization.Instance[cts[2]];
            }
            else
            {
                tipContent = cts[2];
            }
            RetDesc = tipContent;
        }
        if (cts.Length > 3)
        {
            friendID = cts[3];
        }
    }

    public NetMessageType MsgID
    {
        get { return type; }
    }

    public bool Succeed { get; set; }

    public string RetDesc { get; set; }
}

/// <summary>
/// Turns a payload from the business or walk server ("id|flag|desc|fields...") into the message
/// class of its id; an id that no class claims becomes a CommonMsg.
/// </summary>
public class DeserializeMsg
{
    public static IMsg Deserialize(string content)
    {
        string[] cts = content.Trim().Split('|');
        NetMessageType type = (NetMessageType)int.Parse(cts[0]);
        switch (type)
        {
            case NetMessageType.REQ_SERVERTIP_ID:
                return new TipMsg(content.Trim());
            default:
                return new CommonMsg(cts);
        }
    }
}

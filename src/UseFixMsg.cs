/// <summary>
/// Parses a repair-use reply. Field 0 sets the reported message type, field 1 the success flag,
/// field 2 a localization key for the description, and field 3 the ID stored as fixJZID.
/// </summary>
public class UseFixMsg : IMsg
{
    public NetMessageType MsgID
    {
        get { return netType; }
    }

    /// <summary>
    /// 网络消息类型
    /// </summary>
    public NetMessageType netType { get; set; }

    /// <summary>
    /// 是否成功
    /// </summary>
    public bool Succeed { get; set; }

    /// <summary>
    /// 返回描述
    /// </summary>
    public string RetDesc { get; set; }

    public string fixJZID { get; set; }

    public UseFixMsg(string[] cts)
    {
        if (cts.Length > 0 && !string.IsNullOrEmpty(cts[0]))
        {
            netType = (NetMessageType)int.Parse(cts[0]);
        }
        if (cts.Length > 1 && !string.IsNullOrEmpty(cts[1]))
        {
            // Any nonzero number counts as success.
            Succeed = int.Parse(cts[1]) != 0;
        }
        if (cts.Length > 2 && !string.IsNullOrEmpty(cts[2]))
        {
            // Field 2 is always treated as a key, so the description is whatever Localization
            // returns for it.
            RetDesc = Localization.Instance[cts[2]];
        }
        if (cts.Length > 3 && !string.IsNullOrEmpty(cts[3]))
        {
            fixJZID = cts[3];
        }
        //1|1|498|donglizhuijiezhi_zheng
    }
}

/// <summary>
/// Parses a server reply into a message. cts[0] replaces the default RET_USER_TAKEPHOTO_INFO_ID
/// type, and a nonzero cts[1] sets Succeed. cts[2] to cts[5] fill RetDesc, dllUrl, iamgeUrl and key
/// in that order. Missing or empty fields leave their property unset, and a non-integer in cts[0]
/// or cts[1] makes int.Parse throw.
/// </summary>
public class UserTakePhotoMsg : IMsg
{
    private NetMessageType netType = NetMessageType.RET_USER_TAKEPHOTO_INFO_ID;

    public UserTakePhotoMsg(string[] cts)
    {
        if (cts.Length > 0 && !string.IsNullOrEmpty(cts[0]))
        {
            netType = (NetMessageType)int.Parse(cts[0]);
        }

        if (cts.Length > 1 && !string.IsNullOrEmpty(cts[1]))
        {
            Succeed = int.Parse(cts[1]) == 0 ? false : true;
        }

        if (cts.Length > 2 && !string.IsNullOrEmpty(cts[2]))
        {
            RetDesc = cts[2];
        }

        if (cts.Length > 3 && !string.IsNullOrEmpty(cts[3]))
        {
            dllUrl = cts[3];
        }

        if (cts.Length > 4 && !string.IsNullOrEmpty(cts[4]))
        {
            iamgeUrl = cts[4];
        }

        if (cts.Length > 5 && !string.IsNullOrEmpty(cts[5]))
        {
            key = cts[5];
        }
    }


    public NetMessageType MsgID
    {
        get { return netType; }
    }

    public string RetDesc { get; set; }

    public bool Succeed { get; set; }

    /// <summary>
    /// dll的包地址
    /// </summary>
    public string dllUrl { get; private set; }

    /// <summary>
    /// dll模型的截图地址
    /// </summary>
    public string iamgeUrl { get; private set; }

    /// <summary>
    /// 当前玩家传进来的模型的主键Key
    /// </summary>
    public string key { get; private set; }
}

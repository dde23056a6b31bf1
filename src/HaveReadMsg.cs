/// <summary>
/// 已读邮件
/// </summary>
public class HaveReadMsg : IMsg
{
    #region
    /// <summary>
    /// 已读邮件发送消息类型
    /// </summary>
    private NetMessageType netType;
    #endregion

    #region Constructor Method
    /// <summary>
    /// 处理返回消息体
    /// </summary>
    /// <param name="cts"></param>
    public HaveReadMsg(string[] cts)
    {
        // Fields 0 to 3 hold the message type, the success flag, the return text and the mail id.
        // Unlike the other replies, the return text is kept raw and is not looked up in
        // Localization.
        if (cts.Length > 0 && !string.IsNullOrEmpty(cts[0]))
        {
            netType = (NetMessageType)int.Parse(cts[0]);
        }
        if (cts.Length > 1 && !string.IsNullOrEmpty(cts[1]))
        {
            // A nonzero value means success. Non-numeric input makes int.Parse throw.
            Succeed = int.Parse(cts[1]) == 0 ? false : true;
        }
        if (cts.Length > 2 && !string.IsNullOrEmpty(cts[2]))
        {
            RetDesc = cts[2];
        }
        if (cts.Length > 3 && !string.IsNullOrEmpty(cts[3]))
        {
            // The id is stored as sent and stays null when the field is missing or empty.
            mailId = cts[3];
        }

    }
    #endregion
    #region implement interface
    public NetMessageType MsgID
    {
        // This returns field 0, or the enum's default value when that field was absent.
        get { return netType; }
    }

    public bool Succeed
    {
        get;
        set;
    }

    public string RetDesc
    {
        get;
        set;
    }
    #endregion
    #region Properties
    /// <summary>
    /// 邮件id
    /// </summary>
    public string mailId
    {
        get;
        set;
    }
    #endregion
}

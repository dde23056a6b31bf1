/// <summary>
/// 装备详情
/// </summary>
public class EquipmentDetailMsg : IMsg
{
    /// <summary>
    /// 当前装备详情
    /// </summary>
    public CommonEquipInfo mainEquipMsg;
    /// <summary>
    /// 对比装备详情
    /// </summary>
    public CommonEquipInfo compareEquipMsg;
    /// <summary>
    /// 指令列表
    /// </summary>
    public System.Collections.Generic.List<CommandInfo> cmdList {get;set;}
    /// <summary>
    /// 消息类型
    /// </summary>
    private NetMessageType messageType = NetMessageType.REQ_COMMON_ID;

    /// <summary>
    /// Fields 0 to 2 hold the message type, the success flag and the return text. Field 3 is the
    /// main equipment, field 4 holds the '^'-separated commands and field 5 is the equipment to
    /// compare against. mainEquipMsg is read while the commands are built, so field 3 is expected
    /// whenever field 4 is present.
    /// </summary>
    public EquipmentDetailMsg(string[] cts)
    {
        if (cts.Length > 0 && !string.IsNullOrEmpty(cts[0]))
        {
            messageType = (NetMessageType)(int.Parse(cts[0]));
        }
        if (cts.Length > 1 && !string.IsNullOrEmpty(cts[1]))
        {
            Succeed = int.Parse(cts[1])==0?false:true;
        }
        if (cts.Length > 2 && !string.IsNullOrEmpty(cts[2]))
        {
            if (Localization.Instance.contentKeyValueDic.ContainsKey(cts[2]))
                RetDesc = Localization.Instance[cts[2]];
            else
                RetDesc = cts[2];
        }
        if (cts.Length > 3 && !string.IsNullOrEmpty(cts[3]))
        {
            mainEquipMsg = new CommonEquipInfo(cts[3]);
        }
        // The list is created up front, so it is empty and never null when field 4 is absent.
        cmdList = new System.Collections.Generic.List<CommandInfo>();
        if (cts.Length > 4 && !string.IsNullOrEmpty(cts[4]))
        {
            string[] tempStr = cts[4].Split('^');
            for (int i = 0; i < tempStr.Length; i++)
            {
                if (!string.IsNullOrEmpty(tempStr[i]))
                {
                    // Each entry has the form "command~label". For example, "x~Sell" becomes
                    // CommandInfo("x <equipID>", "Sell").
                    string[] tempStr1 = tempStr[i].Split('~');
                    if (!string.IsNullOrEmpty(tempStr1[0]) && (tempStr1[0].Contains("cgs") || tempStr1[0].Contains("cgso") || tempStr1[0].Contains("auqgs")))
                    {
                        // For commands containing the listed substrings, the command text is split
                        // on spaces and needs at least five parts. When parts 3 and 4 are
                        // non-empty, part 4 becomes the main equipment's sellDesc and its count is
                        // set to "1".
                        string[] memo = tempStr1[0].Split(' ');
                        if (!string.IsNullOrEmpty(memo[3]) && !string.IsNullOrEmpty(memo[4]))
                        {
                            mainEquipMsg.sellDesc = memo[4];
                            mainEquipMsg.count = "1";
                        }
                    }
                    cmdList.Add(new CommandInfo(string.Format("{0} {1}", tempStr1[0],mainEquipMsg.equipID), tempStr1[1]));
                }
            }
        }
        if (cts.Length > 5 && !string.IsNullOrEmpty(cts[5]))
        {
            // This stays null when field 5 is missing or empty.
            compareEquipMsg = new CommonEquipInfo(cts[5]);
        }
    }
    #region Interface
    public NetMessageType MsgID
    {
        get { return messageType; }
    }

    public bool Succeed { get; set; }

    public string RetDesc { get; set; }
    #endregion
}

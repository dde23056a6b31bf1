/// <summary>
///进入地下室  
/// </summary>
public class EnterMonosterRoomMsg : IMsg
{

    public EnterMonosterRoomMsg(string content)
    {
        // This constructor receives the raw string and splits it on '|' itself. Slot 0 is never
        // read, because MsgID is fixed.
        string[] contents = content.Split('|');
        if (contents.Length > 1 && !string.IsNullOrEmpty(contents[1]))
        {
            Succeed = int.Parse(contents[1]) == 0 ? false : true;
        }
        if (contents.Length > 2 && !string.IsNullOrEmpty(contents[2]))
        {
            if (Localization.Instance.contentKeyValueDic.ContainsKey(contents[2]))
            {
                RetDesc = Localization.Instance[contents[2]];
            }
            else
                RetDesc = contents[2];
        }
        // The list is created even when field 3 is absent, so callers get an empty list instead of
        // null.
        monosterRoomList = new System.Collections.Generic.List<MonosterRoom>();
        if (contents.Length > 3 && !string.IsNullOrEmpty(contents[3]))
        {
            string[] monosterRoomStr = contents[3].Split('^');
            // Rooms are '^'-separated and empty entries are skipped. For example, "a^^b" yields
            // two rooms.
            for (int i = 0; monosterRoomStr != null && i < monosterRoomStr.Length; i++)
            {
                if (!string.IsNullOrEmpty(monosterRoomStr[i]))
                {
                    MonosterRoom monosterRoom = new MonosterRoom(monosterRoomStr[i]);
                    monosterRoomList.Add(monosterRoom);
                }
            }
        }
    }



    #region implement interface
    /// <summary>
    /// 发送消息类型
    /// </summary>
    public NetMessageType MsgID
    {
        // The message type is constant and does not come from the payload.
        get { return NetMessageType.REQ_COMMON_ID; }
    }

    public bool Succeed { get; set; }

    public string RetDesc { get; set; }

    #endregion

    /// <summary>
    /// 房间列表
    /// </summary>
    public System.Collections.Generic.List<MonosterRoom> monosterRoomList { get; private set; }
}

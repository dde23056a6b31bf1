/*
 * Parses a fight result reply, either from raw text split on pipes or from fields already split.
 * Both constructors share Init. Field 0 replaces the default RET_EAT_BUFF_RESULT_ID type, and
 * fields 1 to 3 give the success flag, the description and the player ID.
 */
using System;
/// <summary>
/// 炼气后的打架结果
/// </summary>
public class TmpFightResult : IMsg
{

    private NetMessageType messageType = NetMessageType.RET_EAT_BUFF_RESULT_ID;

    public NetMessageType MsgID
    {
        get { return messageType; }
    }
    /// <summary>
    /// 是否成功
    /// </summary>
    public bool Succeed { get; set; }
    /// <summary>
    /// 返回文本
    /// </summary>
    public string RetDesc { get; set; }
    /// <summary>
    /// 玩家ID
    /// </summary>
    public string playerID { get; private set; }

    public TmpFightResult(string content)
    {
        string[] contents = content.Split('|');
        Init(contents);
    }

    public TmpFightResult(string[] cts)
    {
        Init(cts);
    }

    private void Init(string[] cts)
    {
        if (cts.Length > 0 && !string.IsNullOrEmpty(cts[0]))
        {
            messageType = (NetMessageType)int.Parse(cts[0]);
        }
        if (cts.Length > 1 && !string.IsNullOrEmpty(cts[1]))
        {
            // Only exactly 1 counts as success; "2" gives false here.
            Succeed = int.Parse(cts[1]) == 1;
        }
        if (cts.Length > 2 && !string.IsNullOrEmpty(cts[2]))
        {
            RetDesc = cts[2];
        }
        if (cts.Length > 3 && !string.IsNullOrEmpty(cts[3]))
        {
            playerID = cts[3];
        }
    }
}

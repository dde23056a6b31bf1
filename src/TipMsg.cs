/*
 * Parses a server tip reply straight from the raw pipe-delimited text. It carries the newest
 * version and the minimum version the client must have. The message type starts as
 * REQ_SERVERTIP_ID and is replaced by field 0 when that field is present.
 */
using System;

public class TipMsg : IMsg
{
    private NetMessageType messageID = NetMessageType.REQ_SERVERTIP_ID;

    public NetMessageType MsgID
    {
        get { return messageID; }
    }

    /// <summary>
    /// 是否成功
    /// </summary>
    public bool Succeed { get; set; }

    /// <summary>
    /// 返回描述
    /// </summary>
    public string RetDesc { get; set; }

    /// <summary>
    /// 最新的大版本
    /// </summary>
    public string version { get; set; }

    /// <summary>
    /// 客户端的强制更新版本
    /// </summary>
    public string minVersion { get; set; }

    /// <summary>
    /// 构造函数
    /// </summary>
    /// <param name="content"></param>
    public TipMsg(string content)
    {
        string[] cts = content.Split('|');
        if (cts.Length > 0 && !string.IsNullOrEmpty(cts[0]))
        {
            messageID = (NetMessageType)int.Parse(cts[0]);
        }
        if (cts.Length > 1 && !string.IsNullOrEmpty(cts[1]))
        {
            Succeed = int.Parse(cts[1]) != 0;
        }
        if (cts.Length > 2 && !string.IsNullOrEmpty(cts[2]))
        {
            RetDesc = cts[2];
        }
        if (cts.Length > 3 && !string.IsNullOrEmpty(cts[3]))
        {
            version = cts[3];
        }
        if (cts.Length > 4 && !string.IsNullOrEmpty(cts[4]))
        {
            // The minimum version is stored already wrapped in a Unity rich-text color tag, so it
            // is display text and not a value to compare. For example, "2.1" becomes
            // "<color=...>2.1</color>".
            minVersion = string.Format("<color=#a223e3>{0}</color>", cts[4]);
        }
    }
}

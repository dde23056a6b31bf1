/*
 * Parses a hot point trigger reply into a success flag, a description and a list of commands. It
 * accepts raw pipe-delimited text or a pre-split array, and both paths go through a shared Init.
 * The message type is fixed, so field 0 is never read.
 */
using System;
using System.Collections.Generic;

public class TriggerHotPointMsg : IMsg
{
    public NetMessageType MsgID
    {
        get { return NetMessageType.RET_TRIGGER_HOT_POINT_ID; }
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
    /// 副本列表
    /// </summary>
    public List<CommandInfo> copyList { get; private set; }


    public TriggerHotPointMsg(string content)
    {
        string[] cts = content.Split('|');
        Init(cts);
    }

    public TriggerHotPointMsg(string[] cts)
    { 
        Init(cts);
    }

    private void Init(string[] cts)
    {
        if (cts.Length > 1 && !string.IsNullOrEmpty(cts[1]))
        {
            Succeed = int.Parse(cts[1]) != 0;
        }
        if (cts.Length > 2 && !string.IsNullOrEmpty(cts[2]))
        {
            RetDesc = cts[2];
        }
        // The list is created before field 3 is checked, so copyList is empty rather than null
        // when no entries arrive. Empty caret entries are skipped, and CommandInfo splits each
        // other entry on tildes.
        copyList = new List<CommandInfo>();
        if (cts.Length > 3 && !string.IsNullOrEmpty(cts[3]))
        {
            string[] bookCts = cts[3].Split('^');
            for (int i = 0; i < bookCts.Length; i++)
            {
                if (!string.IsNullOrEmpty(bookCts[i]))
                {
                    copyList.Add(new CommandInfo(bookCts[i], '~'));
                }
            }
        }
    }
}

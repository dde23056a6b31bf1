/*
 * Parses a take-out reply. The message type comes from field 0, so one class can carry several
 * reply types. Field 2 is either a single localization key or a key and an argument joined by a
 * caret, and the argument is formatted into the key's text. Field 3 is the ID that was taken out.
 */
using System;
using UnityEngine;

public class TakeOutMsg : IMsg
{
    private NetMessageType netType;

    public NetMessageType MsgID
    {
        get { return netType; }
    }

    /// <summary>
    /// 是否成功
    /// </summary>
    public bool Succeed { get; set; }

    /// <summary>
    /// 返回提示
    /// </summary>
    public string RetDesc { get; set; }

    /// <summary>
    /// 取出的ID
    /// </summary>
    public string takeOutID { get; set; }

    /// <summary>
    /// 构造方法
    /// </summary>
    /// <param name="cts"></param>
    public TakeOutMsg(string[] cts)
    {
        if (cts.Length > 0 && !string.IsNullOrEmpty(cts[0]))
        {
            // Field 0 sets the type that MsgID reports; when it is missing, the enum default is
            // reported.
            netType = (NetMessageType)int.Parse(cts[0]);
        }
        //1|1|1802|cj_23
        if (cts.Length > 1 && !string.IsNullOrEmpty(cts[1]))
        {
            Succeed = int.Parse(cts[1]) != 0;
        }
        if (cts.Length > 2 && !string.IsNullOrEmpty(cts[2]))
        {
            string[] retcts = cts[2].Split('^');
            // With one part, a known key is localized and an unknown one is shown as it arrived.
            if (retcts.Length == 1 && !string.IsNullOrEmpty(retcts[0]))
            {
                if (Localization.Instance.contentKeyValueDic.ContainsKey(retcts[0]))
                {
                    RetDesc = Localization.Instance[retcts[0]];
                }
                else
                {
                    RetDesc = retcts[0];
                }
            }
            // With two parts, the first is a format key and the second fills {0}. For example,
            // "k^5" where k maps to "Got {0}" gives "Got 5". If the second part is itself a known
            // key, its localized text is inserted instead. Three or more parts match neither case
            // and leave RetDesc null.
            if (retcts.Length == 2 && !string.IsNullOrEmpty(retcts[1]))
            {
                if (Localization.Instance.contentKeyValueDic.ContainsKey(retcts[1]))
                {
                    RetDesc = string.Format(Localization.Instance[retcts[0]], Localization.Instance[retcts[1]]);
                }
                else
                {
                    RetDesc = string.Format(Localization.Instance[retcts[0]], retcts[1]);
                }
            }
        }
        if (cts.Length > 3 && !string.IsNullOrEmpty(cts[3]))
        {
            takeOutID = cts[3];
        }
    }
}

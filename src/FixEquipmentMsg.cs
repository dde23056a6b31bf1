/*
 * Parses an equipment repair reply into a message type, a success flag, a message text, money and
 * diamond amounts, and one FixCellInfo per '^'-separated entry. The constructor only delegates to
 * Init.
 */
using UnityEngine;
using System.Collections.Generic;

public class FixEquipmentMsg : IMsg
{
    NetMessageType nettype = NetMessageType.RET_VULCAN_QUIPFIX_ID;
    public NetMessageType MsgID
    {
        get
        {
            return nettype;
        }
    }

    public string RetDesc
    {
        get;
        set;
    }
    public bool Succeed
    {
        get;
        set;
    }
    public string money { get; private set; }
    public string diamond { get; private set; }
    public List<FixCellInfo> fixEveryInfo { get; private set; }
    public string ID { get; set; }
    public FixEquipmentMsg(string[] cts)
    {
        Init(cts);
    }
    void Init(string[] cts)
    {
        // 协议id
        if (cts.Length > 0 && !string.IsNullOrEmpty(cts[0]))
        {
            nettype = (NetMessageType)int.Parse(cts[0]);
        }
        // 成功失败
        if (cts.Length > 1 && !string.IsNullOrEmpty(cts[1]))
        {
            // Any non-zero number counts as success.
            Succeed = int.Parse(cts[1]) == 0 ? false : true;
        }
        // 成功失败提示
        if (cts.Length > 2 && !string.IsNullOrEmpty(cts[2]))
        {
            string[] desc = cts[2].Split('^');
            // A single part is localized when it is a known key and used raw otherwise.
            if (desc.Length == 1 && !string.IsNullOrEmpty(desc[0]))
            {
                if (Localization.Instance.contentKeyValueDic.ContainsKey(desc[0]))
                {
                    RetDesc = Localization.Instance[desc[0]];
                }
                else
                {
                    RetDesc = desc[0];
                }
            }
            // Two parts mean a localized format string plus one argument, which is localized if it
            // is a known key. For example, "k^v" fills the text for v into format k when v is a
            // key, and the literal "v" otherwise. Three or more parts leave RetDesc unset.
            if (desc.Length == 2 && !string.IsNullOrEmpty(desc[1]) && !string.IsNullOrEmpty(desc[0]))
            {
                if (Localization.Instance.contentKeyValueDic.ContainsKey(desc[1]))
                {
                    RetDesc = string.Format(Localization.Instance[desc[0]], Localization.Instance[desc[1]]);
                }
                else
                {
                    RetDesc = string.Format(Localization.Instance[desc[0]], desc[1]);
                }
            }
        }
        // 修理花费的钱币
        if (cts.Length > 3 && !string.IsNullOrEmpty(cts[3]))
        {
            // The first '^' part is the money amount and the second is the diamond amount, both
            // kept as raw text.
            string[] moneyInfo = cts[3].Split('^');
            if (moneyInfo.Length > 0 && !string.IsNullOrEmpty(moneyInfo[0]))
            {
                money = moneyInfo[0];
            }
            if (moneyInfo.Length > 1 && !string.IsNullOrEmpty(moneyInfo[1]))
            {
                diamond = moneyInfo[1];
            }
        }

        // 分别的信息
        fixEveryInfo = new List<FixCellInfo>();
        // The list is created before this check, so it is empty rather than null when field 4 is
        // absent. Empty entries are skipped.
        if (cts.Length > 4 && !string.IsNullOrEmpty(cts[4]))
        {
            string[] info = cts[4].Split('^');
            for (int i = 0; i < info.Length; i++)
            {
                if (!string.IsNullOrEmpty(info[i]))
                {
                    fixEveryInfo.Add(new FixCellInfo(info[i]));
                }
            }
        }
    }
}

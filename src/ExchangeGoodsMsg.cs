/*
 * Parses the reply to a goods exchange from a field array whose index 0 is skipped. It sets a
 * success flag, a localized message, gold and diamond values, and up to four PrestageGoldInfo
 * entries. MsgID is fixed regardless of the input.
 */
using UnityEngine;

/// <summary>
/// 出售物品返回信息
/// </summary>
public class ExchangeGoodsMsg : IMsg
{
    // 协议号
    public NetMessageType MsgID
    {
        get
        {
            return NetMessageType.RET_EXCHANGE_GOODS_ID;
        }
    }
    public bool Succeed
    {
        get;
        set;
    }
    //成功失败信息
    public string RetDesc
    {
        get;
        set;
    }
    // 金币信息
    public string gold { get; private set; }
    public string diamond { get; private set; }
    public PrestageGoldInfo[] goldInfos { get; private set; }
    public ExchangeGoodsMsg(string[] cts)
    {
        if (cts.Length > 1 && !string.IsNullOrEmpty(cts[1]))
        {
            // Any non-zero number counts as success. A missing field leaves Succeed false.
            Succeed = int.Parse(cts[1]) == 0 ? false : true;
        }

        // 成功失败提示
        if (cts.Length > 2 && !string.IsNullOrEmpty(cts[2]))
        {
            // On success, the first '^' part is a localized format string and the second part is a
            // localization key whose text fills it.
            string[] desc = cts[2].Split('^');
            if (Succeed)
            {
                RetDesc = string.Format(Localization.Instance[desc[0]], Localization.Instance[desc[1]]);
            }
            else
            {
                if (desc.Length > 0 && !string.IsNullOrEmpty(desc[0]))
                {
                    RetDesc = Localization.Instance[desc[0]];
                }
                // On failure with two or more parts, every non-empty part is localized and
                // concatenated, replacing the single-key result. For example, "a^b" yields the
                // text for a followed by the text for b.
                if (desc.Length > 1)
                {
                    string str = null;
                    for (int i = 0; i < desc.Length; i++)
                    {
                        if (!string.IsNullOrEmpty(desc[i]))
                        {
                            str += Localization.Instance[desc[i]];
                        }
                    }
                    Debug.Log(str);
                    RetDesc = str;
                }

            }
        }
        // 金币信息
        if (cts.Length > 3 && !string.IsNullOrEmpty(cts[3]))
        {
            string[] moneyInfo = cts[3].Split('^');
            if (moneyInfo.Length > 0 && !string.IsNullOrEmpty(moneyInfo[0]))
            {
                gold = moneyInfo[0];
            }
            if (moneyInfo.Length > 1 && !string.IsNullOrEmpty(moneyInfo[1]))
            {
                diamond = moneyInfo[1];
            }
        }
        // Always an array of four slots. Positions with no data stay null, and parts beyond the
        // fourth are ignored.
        goldInfos = new PrestageGoldInfo[4];
        if (cts.Length > 4 && !string.IsNullOrEmpty(cts[4]))
        {
            string[] moneyInfo = cts[4].Split('^');
            for (int i = 0; i < 4 && i < moneyInfo.Length; i++)
            {
                if (!string.IsNullOrEmpty(moneyInfo[i]))
                {
                    goldInfos[i] = new PrestageGoldInfo(moneyInfo[i]);
                }
            }
        }
    }
}

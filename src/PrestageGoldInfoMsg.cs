/// <summary>
/// Reply to a tap on a medal: [3] the medal's id, [4] the exchange it offers, if any.
/// </summary>
public class PrestageGoldInfoMsg : IMsg
{
    public NetMessageType MsgID
    {
        get { return NetMessageType.RET_PRESTAGE_GOLD_INFO_ID; }
    }
    public bool Succeed { get; set; }
    public string RetDesc { get; set; }

    public string goldID { get; private set; }
    public ExchangeInfo exchangeInfo { get; private set; }

    public PrestageGoldInfoMsg(string[] cts)
    {
        if (cts.Length > 1 && !string.IsNullOrEmpty(cts[1]))
        {
            // Nonzero counts as success; a missing flag leaves false.
            Succeed = int.Parse(cts[1]) == 0 ? false : true;
        }
        if (cts.Length > 2 && !string.IsNullOrEmpty(cts[2]))
        {
            RetDesc = Localization.Instance.contentKeyValueDic.ContainsKey(cts[2]) ? Localization.Instance[cts[2]] : cts[2];
        }
        if (cts.Length > 3 && !string.IsNullOrEmpty(cts[3]))
        {
            // The medal id is kept as sent, and stays null when empty.
            goldID = cts[3];
        }
        if (cts.Length > 4 && !string.IsNullOrEmpty(cts[4]))
        {
            // The whole field goes to ExchangeInfo. When no exchange is sent the field is empty
            // and exchangeInfo stays null, so a caller checks it before showing an exchange.
            exchangeInfo = new ExchangeInfo(cts[4]);
        }
    }
}

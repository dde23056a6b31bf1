/// <summary>
/// Reply that an enchantment succeeded: field 3 is the package slot id of the scroll it used up.
/// </summary>
public class FuMoReturnMsg : IMsg
{
    public FuMoReturnMsg(string[] cts)
    {
        if (cts.Length > 1 && !string.IsNullOrEmpty(cts[1]))
        {
            Succeed = int.Parse(cts[1]) != 0;
        }
        if (cts.Length > 2 && !string.IsNullOrEmpty(cts[2]))
        {
            RetDesc = Localization.Instance.contentKeyValueDic.ContainsKey(cts[2]) ? Localization.Instance[cts[2]] : cts[2];
        }
        if (cts.Length > 3 && !string.IsNullOrEmpty(cts[3]))
        {
            juanzhouID = cts[3];
        }
    }

    public NetMessageType MsgID
    {
        get { return NetMessageType.RET_FUMO_SUC_INFO_ID; }
    }

    public bool Succeed { get; set; }

    public string RetDesc { get; set; }

    public string juanzhouID { get; private set; }
}

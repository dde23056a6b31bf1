/// <summary>
/// Result of a refine attempt: [1] flag, [2] the text shown, [3] the command that asks for the
/// item's detail again (may be absent on failure).
/// </summary>
public class JinglianResult : IMsg
{
    public NetMessageType MsgID
    {
        get { return NetMessageType.RET_JINGLIAN_RESULT_ID; }
    }
    public bool Succeed { get; set; }
    public string RetDesc { get; set; }

    public string RefreshCommand { get; private set; }

    public JinglianResult(string[] cts)
    {
        if (cts.Length > 1 && !string.IsNullOrEmpty(cts[1]))
        {
            Succeed = int.Parse(cts[1]) == 0 ? false : true;
        }
        if (cts.Length > 2 && !string.IsNullOrEmpty(cts[2]))
        {
            RetDesc = Localization.Instance.contentKeyValueDic.ContainsKey(cts[2]) ? Localization.Instance[cts[2]] : cts[2];
        }
        if (cts.Length > 3 && !string.IsNullOrEmpty(cts[3]))
        {
            RefreshCommand = cts[3];
        }
    }
}

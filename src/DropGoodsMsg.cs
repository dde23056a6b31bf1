/// <summary>
/// Reply to dropping a goods from the package: field 3 is the dropped slot's id.
/// </summary>
public class DropGoodsMsg : IMsg
{
    public DropGoodsMsg(string[] cts)
    {
        // Field 1 is the result code: any nonzero number, such as 1 or -1, counts as success, and
        // a missing or empty field leaves Succeed false.
        if (cts.Length > 1 && !string.IsNullOrEmpty(cts[1]))
        {
            Succeed = int.Parse(cts[1]) != 0;
        }
        // Field 2 is shown as its Localization text when it is a known key, and as sent otherwise.
        if (cts.Length > 2 && !string.IsNullOrEmpty(cts[2]))
        {
            RetDesc = Localization.Instance.contentKeyValueDic.ContainsKey(cts[2]) ? Localization.Instance[cts[2]] : cts[2];
        }
        if (cts.Length > 3 && !string.IsNullOrEmpty(cts[3]))
        {
            dropedGoodsID = cts[3];
        }
    }

    public NetMessageType MsgID
    {
        get { return NetMessageType.PACKAGE_DROP_PACKAGE_GOODS_ID; }
    }

    public bool Succeed { get; set; }

    public string RetDesc { get; set; }

    public string dropedGoodsID { get; private set; }
}

/// <summary>
/// Parses a pick-up-goods reply, either from a raw '|'-separated string or from fields already
/// split. Index 1 is a success flag where nonzero means success, 2 a result text and 3 the picked
/// goods id. Both constructors share Init.
/// </summary>
public class PickUpGoodsMsg : IMsg{
    public PickUpGoodsMsg(string content)
    {
        // Splitting here produces the same field layout the array constructor receives; index 0 is
        // not read.
        string[] cts = content.Split(new char[]{'|'});
        Init(cts);
    }
    public PickUpGoodsMsg(string[] cts)
    {
        Init(cts);
    }
    #region IMsg implementation
    public NetMessageType MsgID {
        get {
            return NetMessageType.RET_GOODS_PICKUP_ID;
        }
    }
    public bool Succeed {
        get;
        set;
    }
    public string RetDesc {
        get;
        set;
    }
    #endregion
    public string GoodsID{get;private set;}

    private void Init(string[] cts)
    {
        if (cts.Length > 1 && !string.IsNullOrEmpty(cts[1]) )
        {
            this.Succeed = int.Parse(cts[1]) != 0;
        }
        if (cts.Length > 2&& !string.IsNullOrEmpty(cts[2]) )
        {
            // The result text is either one key or text, translated when it is a key, or a
            // "format^argument" pair whose argument is translated when it is a key. Any other item
            // count leaves RetDesc unset.
            string[] ctArr = cts[2].Split(new char[] {'^'});
            if (ctArr.Length == 1 && !string.IsNullOrEmpty(ctArr[0]))
            {
                if (Localization.Instance.contentKeyValueDic.ContainsKey(ctArr[0]))
                {
                    this.RetDesc = Localization.Instance[ctArr[0]];
                }
                else
                {
                    RetDesc = ctArr[0];
                }
            }

            if (ctArr.Length == 2 && !string.IsNullOrEmpty(ctArr[1]) && !string.IsNullOrEmpty(ctArr[0]))
            {
                if (Localization.Instance.contentKeyValueDic.ContainsKey(ctArr[1]))
                {
                    this.RetDesc = string.Format(Localization.Instance[ctArr[0]],
                        Localization.Instance[ctArr[1]]);
                }
                else
                {
                    RetDesc = string.Format(Localization.Instance[ctArr[0]],
                        ctArr[1]);
                }
            }
        }
        if(cts.Length > 3&& !string.IsNullOrEmpty(cts[3]) )
        {
            GoodsID = cts[3] ;
        }
    }
}

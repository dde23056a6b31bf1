using System.Collections.Generic;

/// <summary>
/// 通知开启宝箱 (RET_GOODS_OPEN_BOX_ID): the box opened in the scene (field 3) and what was found in
/// it (field 4, '^'-separated goods).
/// </summary>
public class GoodsOpenBoxMsg : IMsg
{
    public GoodsOpenBoxMsg(string[] cts)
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
            sGoodsID = cts[3];
        }
        if (cts.Length > 4 && !string.IsNullOrEmpty(cts[4]))
        {
            foreach (string goods in cts[4].Split('^'))
            {
                if (!string.IsNullOrEmpty(goods))
                {
                    goodsList.Add(new GrabGoods(goods));
                }
            }
        }
    }

    public NetMessageType MsgID
    {
        get { return NetMessageType.RET_GOODS_OPEN_BOX_ID; }
    }

    public bool Succeed { get; set; }

    public string RetDesc { get; set; }

    public string sGoodsID { get; private set; }

    public List<GrabGoods> goodsList = new List<GrabGoods>();
}

/// <summary>
/// One goods found in a box, given by its name key.
/// </summary>
public class GrabGoods
{
    public GrabGoods(string content)
    {
        GoodsName = Localization.Instance.contentKeyValueDic.ContainsKey(content) ? Localization.Instance[content] : content;
    }

    public string GoodsName { get; private set; }
}

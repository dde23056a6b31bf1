using System.Collections.Generic;

/// <summary>
/// 健值商城列表 (RET_RMB_SHOP_INFO_ID): the goods on offer, the gold-for-diamond exchanges, the
/// diamond packs, and whether diamonds can be bought now (field 6, "0" while the store is under
/// maintenance). Each list is '^'-separated, each entry '~'-separated.
/// </summary>
public class ShopCityMsg : IMsg
{
    public ShopCityMsg(string[] cts)
    {
        if (cts.Length > 1 && !string.IsNullOrEmpty(cts[1]))
        {
            Succeed = int.Parse(cts[1]) != 0;
        }
        if (cts.Length > 2 && !string.IsNullOrEmpty(cts[2]))
        {
            RetDesc = Localization.Instance.contentKeyValueDic.ContainsKey(cts[2]) ? Localization.Instance[cts[2]] : cts[2];
        }
        foreach (string goods in Entries(cts, 3))
        {
            shopGooodsList.Add(new CityShopGoodsInfo(goods));
        }
        foreach (string exchange in Entries(cts, 4))
        {
            exchangeGoldList.Add(new ExchangeGoldInfo(exchange));
        }
        foreach (string rmbGoods in Entries(cts, 5))
        {
            rmbGoodsList.Add(new RMBGoodsInfo(rmbGoods));
        }
        if (cts.Length > 6 && !string.IsNullOrEmpty(cts[6]))
        {
            Candiamond = int.Parse(cts[6]) != 0;
        }
    }

    private static IEnumerable<string> Entries(string[] cts, int field)
    {
        if (cts.Length > field && !string.IsNullOrEmpty(cts[field]))
        {
            foreach (string entry in cts[field].Split('^'))
            {
                if (!string.IsNullOrEmpty(entry))
                {
                    yield return entry;
                }
            }
        }
    }

    public NetMessageType MsgID
    {
        get { return NetMessageType.RET_RMB_SHOP_INFO_ID; }
    }

    public bool Succeed { get; set; }

    public string RetDesc { get; set; }

    public List<CityShopGoodsInfo> shopGooodsList = new List<CityShopGoodsInfo>();

    public List<ExchangeGoldInfo> exchangeGoldList = new List<ExchangeGoldInfo>();

    public List<RMBGoodsInfo> rmbGoodsList = new List<RMBGoodsInfo>();

    public bool Candiamond { get; private set; }
}

/// <summary>
/// One goods of the cash shop: id, grade, level limit, icon/name key, look command, price and the
/// seconds left on the offer.
/// </summary>
public class CityShopGoodsInfo
{
    public CityShopGoodsInfo(string content)
    {
        string[] cts = content.Split('~');
        string id = cts[0];
        if (cts.Length > 1 && !string.IsNullOrEmpty(cts[1]))
        {
            NameAndGrade grades = NumberStringTranslateUtil.RetriveNameAndGradeIcon(int.Parse(cts[1]));
            gradeIcon = grades.GradePath;
        }
        if (cts.Length > 2 && !string.IsNullOrEmpty(cts[2]))
        {
            limitLevel = cts[2];
        }
        if (cts.Length > 3 && !string.IsNullOrEmpty(cts[3]))
        {
            iconPath = string.Format("ICON/{0}", cts[3]);
            name = Localization.Instance.contentKeyValueDic.ContainsKey(cts[3]) ? Localization.Instance[cts[3]] : cts[3];
        }
        if (cts.Length > 4 && !string.IsNullOrEmpty(cts[4]))
        {
            // As in the other shops, the look command is the action followed by the goods id.
            lookCmd = string.Format("{0} {1}", cts[4], id);
        }
        if (cts.Length > 5 && !string.IsNullOrEmpty(cts[5]))
        {
            price = cts[5];
        }
        if (cts.Length > 6 && !string.IsNullOrEmpty(cts[6]))
        {
            limitTime = cts[6];
        }
    }

    public string iconPath { get; private set; }
    public string gradeIcon { get; private set; }
    public string name { get; private set; }
    public string lookCmd { get; private set; }
    public string limitLevel { get; private set; }
    public string price { get; private set; }
    public string limitTime { get; private set; }
}

/// <summary>
/// One gold-for-diamond offer: the command that buys it, the gold it gives and its price in diamonds.
/// </summary>
public class ExchangeGoldInfo
{
    public ExchangeGoldInfo(string content)
    {
        string[] cts = content.Split('~');
        command = cts[0];
        if (cts.Length > 1)
        {
            goldNumber = cts[1];
        }
        if (cts.Length > 2)
        {
            price = cts[2];
        }
    }

    public string command { get; private set; }
    public string goldNumber { get; private set; }
    public string price { get; private set; }
}

/// <summary>
/// One diamond pack: its icon and the diamonds it gives. The pack is bought through the store by its
/// place in the list (zs_1 ... zs_6), not by this data.
/// </summary>
public class RMBGoodsInfo
{
    public RMBGoodsInfo(string content)
    {
        string[] cts = content.Split('~');
        goodsIcon = cts[0];
        if (cts.Length > 1)
        {
            diamondNumber = cts[1];
        }
    }

    public string goodsIcon { get; private set; }
    public string diamondNumber { get; private set; }
}

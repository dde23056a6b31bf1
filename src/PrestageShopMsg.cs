/*
 * Parses the reputation shop reply, reading the '|'-split array by fixed position. It yields
 * money, the player's reputation race, grade and value, the medals, an optional exchange and the
 * goods for sale. Medal records go to PrestageGoldInfo and goods records to ShopGoods, each loop
 * skipping empty '^' entries, while the exchange field goes whole to ExchangeInfo. goldInfos and
 * goodsList are always created; exchangeCmd stays null when no exchange is sent.
 */
using System.Collections.Generic;

/// <summary>
/// The reputation shop. Fields after splitting on '|': [1] flag, [2] text, [3] gold^diamond,
/// [4] raceID^gradeKey^reputation percent, [5] the medals joined by '^', [6] the exchange on
/// offer (may be absent), [7] the goods, shop records joined by '^'.
/// </summary>
public class PrestageShopMsg : IMsg
{
    public NetMessageType MsgID
    {
        get { return NetMessageType.RET_PRESTAGE_SHOP_ID; }
    }
    public bool Succeed { get; set; }
    public string RetDesc { get; set; }

    public string gold { get; private set; }
    public string diamond { get; private set; }
    public string prestageRace { get; private set; }
    public string prestageGrade { get; private set; }
    public float prestageNumber { get; private set; }
    public PrestageGoldInfo[] goldInfos { get; private set; }
    public ExchangeInfo exchangeCmd { get; private set; }
    public List<ShopGoods> goodsList { get; private set; }

    public PrestageShopMsg(string[] cts)
    {
        if (cts.Length > 1 && !string.IsNullOrEmpty(cts[1]))
        {
            // Nonzero counts as success.
            Succeed = int.Parse(cts[1]) == 0 ? false : true;
        }
        if (cts.Length > 2 && !string.IsNullOrEmpty(cts[2]))
        {
            RetDesc = Localization.Instance.contentKeyValueDic.ContainsKey(cts[2]) ? Localization.Instance[cts[2]] : cts[2];
        }
        if (cts.Length > 3 && !string.IsNullOrEmpty(cts[3]))
        {
            string[] money = cts[3].Split('^');
            if (money.Length > 0)
            {
                // Money parts are taken even when empty; e.g. "100^" gives gold "100" and diamond
                // an empty string.
                gold = money[0];
            }
            if (money.Length > 1)
            {
                diamond = money[1];
            }
        }
        if (cts.Length > 4 && !string.IsNullOrEmpty(cts[4]))
        {
            string[] prestage = cts[4].Split('^');
            if (prestage.Length > 0 && !string.IsNullOrEmpty(prestage[0]))
            {
                prestageRace = prestage[0];
            }
            if (prestage.Length > 1 && !string.IsNullOrEmpty(prestage[1]))
            {
                // The grade key is localized with no raw-text fallback, while the race stays a raw
                // id.
                prestageGrade = Localization.Instance[prestage[1]];
            }
            if (prestage.Length > 2 && !string.IsNullOrEmpty(prestage[2]))
            {
                // The reputation value is parsed as a float, e.g. "62.5" gives 62.5, and stays 0
                // when absent.
                prestageNumber = float.Parse(prestage[2]);
            }
        }
        List<PrestageGoldInfo> golds = new List<PrestageGoldInfo>();
        if (cts.Length > 5 && !string.IsNullOrEmpty(cts[5]))
        {
            string[] goldContent = cts[5].Split('^');
            for (int i = 0; i < goldContent.Length; i++)
            {
                if (!string.IsNullOrEmpty(goldContent[i]))
                {
                    golds.Add(new PrestageGoldInfo(goldContent[i]));
                }
            }
        }
        // Collected in a list first and then turned into an array, so goldInfos is an empty array,
        // never null, when no medals are sent.
        goldInfos = golds.ToArray();
        if (cts.Length > 6 && !string.IsNullOrEmpty(cts[6]))
        {
            exchangeCmd = new ExchangeInfo(cts[6]);
        }
        goodsList = new List<ShopGoods>();
        if (cts.Length > 7 && !string.IsNullOrEmpty(cts[7]))
        {
            string[] goods = cts[7].Split('^');
            for (int i = 0; i < goods.Length; i++)
            {
                if (!string.IsNullOrEmpty(goods[i]))
                {
                    goodsList.Add(new ShopGoods(goods[i]));
                }
            }
        }
    }
}

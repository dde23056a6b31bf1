/*
 * Parses the gem-setting reply into two lists of PackageGoodsInfo, filling each from its own
 * '^'-joined field through AddGoods. cts[0] is never read, because the id is fixed.
 */
using System.Collections.Generic;

/// <summary>
/// The gem-setting panel: [3] the equipment that takes gems and [4] the gems in the backpack, each
/// a '^'-joined list of package goods records.
/// </summary>
public class EquipGemViewMsg : IMsg
{
    public NetMessageType MsgID
    {
        // Constant, so this class reports the same id whatever cts[0] holds.
        get { return NetMessageType.RET_EQUIP_GEM_LIST_RETURN_INFO_ID; }
    }
    public bool Succeed { get; set; }
    public string RetDesc { get; set; }

    /// <summary>
    /// Both lists start empty, so an absent field leaves an empty list rather than null.
    /// </summary>
    public List<PackageGoodsInfo> equipGoodsList = new List<PackageGoodsInfo>();
    public List<PackageGoodsInfo> gemGoodsList = new List<PackageGoodsInfo>();

    public EquipGemViewMsg(string[] cts)
    {
        if (cts.Length > 1 && !string.IsNullOrEmpty(cts[1]))
        {
            Succeed = int.Parse(cts[1]) == 0 ? false : true;
        }
        if (cts.Length > 2 && !string.IsNullOrEmpty(cts[2]))
        {
            RetDesc = cts[2];
        }
        if (cts.Length > 3 && !string.IsNullOrEmpty(cts[3]))
        {
            AddGoods(equipGoodsList, cts[3]);
        }
        if (cts.Length > 4 && !string.IsNullOrEmpty(cts[4]))
        {
            AddGoods(gemGoodsList, cts[4]);
        }
    }

    /// <summary>
    /// Adds one PackageGoodsInfo per non-empty '^' entry; "a^^b^" gives two items.
    /// </summary>
    void AddGoods(List<PackageGoodsInfo> list, string content)
    {
        string[] goods = content.Split('^');
        for (int i = 0; i < goods.Length; i++)
        {
            if (!string.IsNullOrEmpty(goods[i]))
            {
                list.Add(new PackageGoodsInfo(goods[i]));
            }
        }
    }
}

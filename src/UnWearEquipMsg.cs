/*
 * Parses the reply to taking off a piece of equipment into the player's refreshed profile and
 * stats, currency totals, the removed item's ID and an optional extra item record. Field 3 holds
 * caret-separated groups read by position: identity, combat stats and attributes, gold and
 * diamonds, and then the removed ID. The first three groups are each split on tildes. Field 4,
 * when present, is handed whole to PackageGoodsInfo. Missing parts leave their properties null.
 */
using System;
using UnityEngine;

public class UnWearEquipMsg : IMsg
{
    public NetMessageType MsgID
    {
        get { return NetMessageType.RET_UNWEAR_EQUIPMENT_ID; }
    }

    /// <summary>
    /// 是否成功
    /// </summary>
    public bool Succeed { get; set; }

    /// <summary>
    /// 返回描述
    /// </summary>
    public string RetDesc { get; set; }

    /// <summary>
    /// 玩家的ID
    /// </summary>
    public string playerID { get; private set; }

    /// <summary>
    /// 玩家的名字
    /// </summary>
    public string playerName { get; private set; }

    /// <summary>
    /// 玩家等级
    /// </summary>
    public string playerLevel { get; private set; }

    /// <summary>
    /// 门派名称
    /// </summary>
    public string factionName { get; private set; }

    /// <summary>
    /// 玩家的攻击力
    /// </summary>
    public string playerAttack { get; private set; }

    /// <summary>
    /// 玩家的防御力
    /// </summary>
    public string playerDefense { get; private set; }

    /// <summary>
    /// 玩家的生命值
    /// </summary>
    public string playerCurrentLife { get; private set; }

    /// <summary>
    /// 力量
    /// </summary>
    public string liliang { get; private set; }

    /// <summary>
    /// 敏捷
    /// </summary>
    public string minjie { get; private set; }

    /// <summary>
    /// 智力
    /// </summary>
    public string zhili { get; private set; }

    /// <summary>
    /// 耐力
    /// </summary>
    public string naili { get; private set; }

    /// <summary>
    /// 拥有黄金数
    /// </summary>
    public string huangjinshu { get; private set; }

    /// <summary>
    /// 拥有的钻石数
    /// </summary>
    public string zuanshishu { get; private set; }

    /// <summary>
    /// 卸下的装备ID
    /// </summary>
    public string unWearID { get; private set; }

    /// <summary>
    /// 没有位置可放，额外获取到的装备
    /// </summary>
    public PackageGoodsInfo gotGoods { get; private set; }

    public UnWearEquipMsg(string[] cts)
    {
        if (cts.Length > 1 && !string.IsNullOrEmpty(cts[1]))
        {
            // Any nonzero flag counts as success.
            Succeed = int.Parse(cts[1]) != 0;
        }
        if (cts.Length > 2 && !string.IsNullOrEmpty(cts[2]))
        {
            // The description is kept as sent and is not passed through Localization.
            RetDesc = cts[2];
        }
        if (cts.Length > 3 && !string.IsNullOrEmpty(cts[3]))
        {
            // Groups are positional, so an empty group that keeps its delimiter still holds its
            // slot. For example, "^^100~5^x" gives gold 100, diamonds 5 and removed ID "x".
            string[] contents = cts[3].Split('^');

            if (!string.IsNullOrEmpty(contents[0]))
            {
                // The identity order is ID, name, level and faction name.
                string[] mainContents = contents[0].Split('~');
                if (mainContents.Length > 0 && !string.IsNullOrEmpty(mainContents[0]))
                {
                    playerID = mainContents[0];
                }
                if (mainContents.Length > 1 && !string.IsNullOrEmpty(mainContents[1]))
                {
                    playerName = mainContents[1];
                }
                if (mainContents.Length > 2 && !string.IsNullOrEmpty(mainContents[2]))
                {
                    playerLevel = mainContents[2];
                }
                if (mainContents.Length > 3 && !string.IsNullOrEmpty(mainContents[3]))
                {
                    factionName = mainContents[3];
                }
            }
            if (!string.IsNullOrEmpty(contents[1]))
            {
                // Seven values in order: attack, defense and current life, followed by liliang,
                // minjie, zhili and naili.
                string[] mainContents = contents[1].Split('~');
                if (mainContents.Length > 0 && !string.IsNullOrEmpty(mainContents[0]))
                {
                    playerAttack = mainContents[0];
                }
                if (mainContents.Length > 1 && !string.IsNullOrEmpty(mainContents[1]))
                {
                    playerDefense = mainContents[1];
                }
                if (mainContents.Length > 2 && !string.IsNullOrEmpty(mainContents[2]))
                {
                    playerCurrentLife = mainContents[2];
                }
                if (mainContents.Length > 3 && !string.IsNullOrEmpty(mainContents[3]))
                {
                    liliang = mainContents[3];
                }
                if (mainContents.Length > 4 && !string.IsNullOrEmpty(mainContents[4]))
                {
                    minjie = mainContents[4];
                }
                if (mainContents.Length > 5 && !string.IsNullOrEmpty(mainContents[5]))
                {
                    zhili = mainContents[5];
                }
                if (mainContents.Length > 6 && !string.IsNullOrEmpty(mainContents[6]))
                {
                    naili = mainContents[6];
                }
            }
            if (!string.IsNullOrEmpty(contents[2]))
            {
                // Gold comes before diamonds, split on a tilde.
                string[] mainContents = contents[2].Split('~');
                if (mainContents.Length > 0 && !string.IsNullOrEmpty(mainContents[0]))
                {
                    huangjinshu = mainContents[0];
                }
                if (mainContents.Length > 1 && !string.IsNullOrEmpty(mainContents[1]))
                {
                    zuanshishu = mainContents[1];
                }
            }
            // The removed item's ID is the whole fourth group and is not split further.
            if (contents.Length > 3 && !string.IsNullOrEmpty(contents[3]))
            {
                unWearID = contents[3];
            }
        }
        if (cts.Length > 4 && !string.IsNullOrEmpty(cts[4]))
        {
            // When field 4 is absent or empty, gotGoods stays null.
            gotGoods = new PackageGoodsInfo(cts[4]);
        }
    }
}

/*
 * Parses the smithy repair view reply into several parts: currency totals, a repair-all command
 * and its cost, per-slot repair entries, a player profile with stats, and twelve equipped slots.
 * The constructor hands off to Init, which reads fields 0 to 9 by position. Field 6 holds
 * caret-separated groups for identity, stats and currency, each split on tildes. Field 9 decides
 * ownership: when present, it carries a friend flag and marks the smithy as someone else's, and
 * when absent, the smithy is the player's own.
 */
using System;
using System.Collections.Generic;

public class VulcanFixMsg : IMsg
{
    /// <summary>
    /// This starts as RET_VULCAN_ALLFIX_ID and is replaced by field 0 when that field is present.
    /// </summary>
    private NetMessageType messageID = NetMessageType.RET_VULCAN_ALLFIX_ID;

    public NetMessageType MsgID
    {
        get { return messageID; }
    }
    /// <summary>
    /// 是否成功
    /// </summary>
    public bool Succeed { get; set; }
    public string RetDesc { get; set; }

    public string money { get; private set; }
    public string diamond { get; private set; }

    /// <summary>
    /// 一键修理消耗的命令
    /// </summary>
    public CommandInfo fixAllCmd { get; private set; }

    /// <summary>
    /// The repair-all cost text, taken from the second caret part of field 4.
    /// </summary>
    public string fixAllSpend { get; private set; }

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
    public string level { get; private set; }

    /// <summary>
    /// 门派名称
    /// </summary>
    public string factionName { get; private set; }

    /// <summary>
    /// 玩家的攻击力
    /// </summary>
    public string attackNumber { get; private set; }

    /// <summary>
    /// 玩家的防御力
    /// </summary>
    public string defenseNumber { get; private set; }

    /// <summary>
    /// 玩家的生命值
    /// </summary>
    public string currentLife { get; private set; }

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
    /// 当前英雄ID
    /// </summary>
    public int heroIndex { get; private set; }

    /// <summary>
    /// 装备的装备
    /// </summary>
    public EquipedEquipInfo[] vucanEquip { get; private set; }

    /// <summary>
    /// 每一个修理项目的信息
    /// </summary>
    public List<FixCellInfo> fixCellList { get; private set; }

    /// <summary>
    /// 是否为好友
    /// </summary>
    public bool isMyFriend { get; set; }

    /// <summary>
    /// 是否是玩家的自身铁匠铺
    /// </summary>
    public bool IsOwner { get; private set; }

    public VulcanFixMsg(string[] cts)
    {
        // All parsing happens in Init, in field order.
        Init(cts);
    }

    private void Init(string[] cts)
    {
        if (cts.Length > 0 && !string.IsNullOrEmpty(cts[0]))
        {
            messageID = (NetMessageType)int.Parse(cts[0]);
        }
        if (cts.Length > 1 && !string.IsNullOrEmpty(cts[1]))
        {
            // Any nonzero number counts as success.
            Succeed = int.Parse(cts[1]) != 0;
        }
        if (cts.Length > 2 && !string.IsNullOrEmpty(cts[2]))
        {
            // A known key is localized; unknown text is shown as it arrived.
            if (Localization.Instance.contentKeyValueDic.ContainsKey(cts[2]))
            {
                RetDesc = Localization.Instance[cts[2]];
            }
            else
            {
                RetDesc = cts[2];
            }
        }
        if (cts.Length > 3 && !string.IsNullOrEmpty(cts[3]))
        {
            // Field 3 is money and then diamonds, so "500^20" gives money 500 and diamond 20.
            string[] contents = cts[3].Split('^');
            if (contents.Length > 0 && !string.IsNullOrEmpty(contents[0]))
            {
                money = contents[0];
            }
            if (contents.Length > 1 && !string.IsNullOrEmpty(contents[1]))
            {
                diamond = contents[1];
            }
        }
        if (cts.Length > 4 && !string.IsNullOrEmpty(cts[4]))
        {
            string[] contents = cts[4].Split('^');
            if (contents.Length > 0 && !string.IsNullOrEmpty(contents[0]))
            {
                // The repair-all command uses CommandInfo's single-argument constructor, not the
                // tilde-splitting form used for command lists in other replies.
                fixAllCmd = new CommandInfo(contents[0]);
            }
            if (contents.Length > 1 && !string.IsNullOrEmpty(contents[1]))
            {
                fixAllSpend = contents[1];
            }
        }
        // The list is always created. One FixCellInfo is added for each non-empty caret part, in
        // reply order, and empty parts are skipped.
        fixCellList = new List<FixCellInfo>();
        if (cts.Length > 5 && !string.IsNullOrEmpty(cts[5]))
        {
            string[] contents = cts[5].Split('^');
            //遍历每一个格子
            for (int i = 0; i < contents.Length; i++)
            {
                if (!string.IsNullOrEmpty(contents[i]))
                {
                    FixCellInfo fixCell = new FixCellInfo(contents[i]);
                    fixCellList.Add(fixCell);
                }
            }
        }
        if (cts.Length > 6 && !string.IsNullOrEmpty(cts[6]))
        {
            string[] contents = cts[6].Split('^');
            if (contents.Length > 0 && !string.IsNullOrEmpty(contents[0]))
            {
                // The identity order here is ID, hero index, name, level and faction, so the hero
                // index is second.
                string[] cts0 = contents[0].Split('~');
                if (cts0.Length > 0 && !string.IsNullOrEmpty(cts0[0]))
                {
                    playerID = cts0[0];
                }
                if (cts0.Length > 1 && !string.IsNullOrEmpty(cts0[1]))
                {
                    heroIndex = int.Parse(cts0[1]);
                }
                if (cts0.Length > 2 && !string.IsNullOrEmpty(cts0[2]))
                {
                    playerName = cts0[2];
                }
                if (cts0.Length > 3 && !string.IsNullOrEmpty(cts0[3]))
                {
                    level = cts0[3];
                }
                if (cts0.Length > 4 && !string.IsNullOrEmpty(cts0[4]))
                {
                    factionName = cts0[4];
                }
            }
            if (contents.Length > 1 && !string.IsNullOrEmpty(contents[1]))
            {
                // Stats come in the order attack, defense, current life, liliang, minjie, zhili
                // and naili.
                string[] cts0 = contents[1].Split('~');
                if (cts0.Length > 0 && !string.IsNullOrEmpty(cts0[0]))
                {
                    attackNumber = cts0[0];
                }
                if (cts0.Length > 1 && !string.IsNullOrEmpty(cts0[1]))
                {
                    defenseNumber = cts0[1];
                }
                if (cts0.Length > 2 && !string.IsNullOrEmpty(cts0[2]))
                {
                    currentLife = cts0[2];
                }
                if (cts0.Length > 3 && !string.IsNullOrEmpty(cts0[3]))
                {
                    liliang = cts0[3];
                }
                if (cts0.Length > 4 && !string.IsNullOrEmpty(cts0[4]))
                {
                    minjie = cts0[4];
                }
                if (cts0.Length > 5 && !string.IsNullOrEmpty(cts0[5]))
                {
                    zhili = cts0[5];
                }
                if (cts0.Length > 6 && !string.IsNullOrEmpty(cts0[6]))
                {
                    naili = cts0[6];
                }
            }
            if (contents.Length > 2 && !string.IsNullOrEmpty(contents[2]))
            {
                // Gold comes before diamonds.
                string[] cts0 = contents[2].Split('~');
                if (cts0.Length > 0 && !string.IsNullOrEmpty(cts0[0]))
                {
                    huangjinshu = cts0[0];
                }
                if (cts0.Length > 1 && !string.IsNullOrEmpty(cts0[1]))
                {
                    zuanshishu = cts0[1];
                }
            }
        }
        if (cts.Length > 7 && !string.IsNullOrEmpty(cts[7]))
        {
            string[] cts0 = cts[7].Split('~');
            // Field 7 replaces the hero index taken from field 6 with its second tilde part, so
            // "x~3" sets heroIndex to 3.
            heroIndex = int.Parse(cts0[1]);
        }
        // The array always has twelve slots, and slots with no data stay null instead of making
        // the array shorter. Each slot is built with playerID, so field 6 must be parsed before
        // this point for every slot to get the owner's ID.
        vucanEquip = new EquipedEquipInfo[12];
        if (cts.Length > 8 && !string.IsNullOrEmpty(cts[8]))
        {
            string[] contents = cts[8].Split('^');
            for (int i = 0; i < 12; i++)
            {
                if (!string.IsNullOrEmpty(contents[i]))
                {
                    vucanEquip[i] = new EquipedEquipInfo(contents[i].Split('~'), playerID);
                }
            }
        }
        if (cts.Length > 9 && !string.IsNullOrEmpty(cts[9]))
        {
            int isFirned = int.Parse(cts[9]);
            // Only exactly 1 marks a friend; any other number leaves isMyFriend false.
            if (isFirned == 1)
            {
                isMyFriend = true;
            }
            else
            {
                isMyFriend = false;
            }
            // When field 9 is present, the smithy belongs to someone else; without it, IsOwner is
            // true and isMyFriend stays false.
            IsOwner = false;
        }
        else
        {
            IsOwner = true;
        }
    }
}

/*
 * Parses a forge-related reply, given either as a '|'-separated string or as an already split
 * array. It fills in the message type, success flag, message text, treasure info, function code,
 * player level, money text, level command and a list of ForgeSkill entries. Both constructors run
 * the same Init.
 */
using UnityEngine;
using System.Collections.Generic;

public class ForgeMsg : IMsg
{
    //协议号
    NetMessageType nettype = NetMessageType.REQ_COMMON_ID;
    public NetMessageType MsgID
    {
        get
        {
            return nettype;
        }
    }

    public string RetDesc
    {
        get;
        set;
    }
    public bool Succeed
    {
        get;
        set;
    }
    //玩家宝物信息
    public PlayerTreasureInfo playerTreasuer
    {
        get;
        private set;
    }
    /// <summary>
    /// 功能类型
    /// 1250 龙魂熔炼
    /// 1251 龙魂继承
    /// 1252 打造技能研习
    /// 1253 点金成魂
    /// </summary>
    public int functionTitle
    {
        get;
        private set;
    }
    public int playerLevel;//玩家级别---前端传使用无需过多处理
    public List<ForgeSkill> forgeSkillList { get; private set; }
    public string moneyText { get; private set; }
    public string leveCmd { get; private set; }//没有等级不足时的跳转信息，无需处理
    public ForgeMsg(string content)
    {
        // Splitting on '|' gives the same array shape the second constructor expects, with the
        // type at index 0.
        string[] contents = content.Split('|');
        Init(contents);  
    }
    public ForgeMsg(string[] cts)
    {
        Init(cts);  
    }
    void Init(string[] cts)
    {
        // 协议id
        if (cts.Length > 0 && !string.IsNullOrEmpty(cts[0]))
        {
            // Replaces the default type, so MsgID reports the type that was received.
            nettype = (NetMessageType)int.Parse(cts[0]);
        }
        // 成功失败
        if (cts.Length > 1 && !string.IsNullOrEmpty(cts[1]))
        {
            Succeed = int.Parse(cts[1]) == 0 ? false : true;
        }
        // 成功失败提示
        if (cts.Length > 2 && !string.IsNullOrEmpty(cts[2]))
        {
            // Keys not found in the localization table are shown as raw text.
            if (Localization.Instance.contentKeyValueDic.ContainsKey(cts[2]))
            {
                RetDesc = Localization.Instance[cts[2]];
            }
            else
            {
                RetDesc = cts[2];
            }
        }
        // 玩家宝物
        if (cts.Length > 3 && !string.IsNullOrEmpty(cts[3]))
        {
            playerTreasuer = new PlayerTreasureInfo(cts[3]);
        }
        // 内层提示
        if (cts.Length > 4 && !string.IsNullOrEmpty(cts[4]))
        {
            // Field 4 is '^'-separated into the function code, player level, money text and level
            // command, in that order. The first two are parsed with int.Parse and throw on
            // non-integer text.
            string[] content = cts[4].Split('^');
            if (content.Length > 0 && !string.IsNullOrEmpty(content[0]))
            {
                functionTitle = int.Parse(content[0]);
            }
            if (content.Length > 1 && !string.IsNullOrEmpty(content[1]))
            {
                playerLevel = int.Parse(content[1]);//客户端没有处理
            }
            if (content.Length > 2 && !string.IsNullOrEmpty(content[2]))
            {
                moneyText = content[2];
            }
            if (content.Length > 3 && !string.IsNullOrEmpty(content[3]))
            {
                leveCmd = content[3];
            }
        }
        // Created before the check, so the list is empty rather than null when no skills are sent.
        // Each non-empty '^' part becomes one ForgeSkill, in order.
        forgeSkillList = new List<ForgeSkill>();
        // 传送打造技能
        if (cts.Length > 5 && !string.IsNullOrEmpty(cts[5]))
        {
            string[] content = cts[5].Split('^');
            for (int i = 0; i < content.Length; i++)
            {
                if (!string.IsNullOrEmpty(content[i]))
                {
                    ForgeSkill skill = new ForgeSkill(content[i]);
                    forgeSkillList.Add(skill);
                }
            }
        }
    }
}

/*
 * Parses a teammate view reply into one player's profile, position, team and friendship fields.
 * Field 0 selects the message type that is reported, and field 2 is a localized or formatted
 * description. Field 3 holds the player record: its first caret part lists, separated by tildes,
 * the ID, name, hero icon code, level, HP, scene name, leader flag and a star-separated position.
 * Fields 4 and 5 give the team ID and a friend flag. Missing or empty parts leave their properties
 * at their defaults.
 */
using System;
using System.Globalization;
using UnityEngine;

public class TeamManagerViewMsg : IMsg
{
    private NetMessageType netType;
    public NetMessageType MsgID
    {
        get { return netType; }
    }

    /// <summary>
    /// 返回描述
    /// </summary>
    public string RetDesc { get; set; }

    /// <summary>
    /// 是否成功
    /// </summary>
    public bool Succeed{ get; set; }

    /// <summary>
    /// 玩家的ID
    /// </summary>
    public string playerID { get; set; }

    /// <summary>
    /// 玩家的名字
    /// </summary>
    public string playerName { get; private set; }


    /// <summary>
    /// 玩家等级
    /// </summary>
    public string level { get; private set; }

    /// <summary>
    /// 玩家所在房间名称
    /// </summary>
    public string roomName { get; private set; }

    /// <summary>
    /// 玩家头像
    /// </summary>
    public string playerIcon { get; private set; }

    /// <summary>
    /// 房主的状态
    /// </summary>
    public string rightState { get; private set; }

    /// <summary>
    /// 是否为房主
    /// </summary>
    public bool isHeader { get; private set; }

    /// <summary>
    /// 玩家血量
    /// </summary>
    public float hpPercent { get; private set; }

    /// <summary>
    /// 玩家是否在线
    /// </summary>
    public string onLineState { get; private set; }


    /// <summary>
    /// 状态
    /// </summary>
    public int state { get; set; }

    /// <summary>
    /// 队友x,y,z轴坐标
    /// </summary>
    public Vector3 teamMatePos { get; private set; }

    /// <summary>
    /// 队伍Id
    /// </summary>
    public string teamId { get; private set; }

    /// <summary>
    /// 是否为好友
    /// </summary>
    public bool isFriend { get; private set; }


    /// <summary>
    /// 构造方法
    /// </summary>
    /// <param name="cts"></param>
    public TeamManagerViewMsg(string[] cts)
    {
        if (cts.Length > 0 && !string.IsNullOrEmpty(cts[0]))
        {
            // The reported type comes from the reply itself; when field 0 is missing, MsgID
            // returns the enum default.
            netType = (NetMessageType)int.Parse(cts[0]);
        }

        if (cts.Length > 1 && !string.IsNullOrEmpty(cts[1]))
        {
            Succeed = int.Parse(cts[1]) != 0;
        }

        if (cts.Length > 2 && !string.IsNullOrEmpty(cts[2]))
        {
            string[] retcts = cts[2].Split('^');
            // A single part is localized if it is a known key and otherwise shown as it arrived.
            if (retcts.Length == 1 && !string.IsNullOrEmpty(retcts[0]))
            {
                if (Localization.Instance.contentKeyValueDic.ContainsKey(retcts[0]))
                {
                    RetDesc = Localization.Instance[retcts[0]];
                }
                else
                {
                    RetDesc = retcts[0];
                }
            }
            // Two parts format the first key's text with the second part. The second part is
            // localized when it is a key, so "k^x", where x is not a key, inserts "x" literally.
            if (retcts.Length == 2 && !string.IsNullOrEmpty(retcts[1]))
            {
                if (Localization.Instance.contentKeyValueDic.ContainsKey(retcts[1]))
                {
                    RetDesc = string.Format(Localization.Instance[retcts[0]], Localization.Instance[retcts[1]]);
                }
                else
                {
                    RetDesc = string.Format(Localization.Instance[retcts[0]], retcts[1]);
                }
            }
        }
        if (cts.Length > 3 && !string.IsNullOrEmpty(cts[3]))
        {
            // Only the first caret part of field 3 is read; any later parts are ignored.
            string[] contents = cts[3].Split('^');
            if (contents.Length > 0 && !string.IsNullOrEmpty(contents[0]))
            {
                string[] contents1 = contents[0].Split('~');
                if (contents1.Length > 0 && !string.IsNullOrEmpty(contents1[0]))
                {
                    playerID = contents1[0];
                }
                if (contents1.Length > 1 && !string.IsNullOrEmpty(contents1[1]))
                {
                    playerName = contents1[1];
                }
                if (contents1.Length > 2 && !string.IsNullOrEmpty(contents1[2]))
                {
                    // The hero icon arrives as an integer code and is mapped to a path; a
                    // non-numeric code throws.
                    playerIcon = NumberStringTranslateUtil.RetriveHeroIcon(int.Parse(contents1[2]));
                }
                if (contents1.Length > 3 && !string.IsNullOrEmpty(contents1[3]))
                {
                    level = contents1[3];
                }
                if (contents1.Length > 4 && !string.IsNullOrEmpty(contents1[4]))
                {
                    // Parsed with the invariant culture's decimal separator, which the server sends.
                    hpPercent = float.Parse(contents1[4], CultureInfo.InvariantCulture);
                }
                if (contents1.Length > 5 && !string.IsNullOrEmpty(contents1[5]))
                {
                    // Scene names that contain underscores are localized by their last segment
                    // only, so "a_b_town" is looked up as "town".
                    if (contents1[5].Contains("_"))
                    {
                        string[] sceneSubNames = contents1[5].Split('_');
                        roomName = Localization.Instance[sceneSubNames[sceneSubNames.Length - 1]];
                    }
                    else
                    {
                        roomName = Localization.Instance[contents1[5]];
                    }
                }
                if (contents1.Length > 6 && !string.IsNullOrEmpty(contents1[6]))
                {
                    // rightState uses the leader text only for exactly 1, while isHeader is true
                    // for any nonzero value.
                    rightState = int.Parse(contents1[6]) == 1 ? Localization.Instance["leader"] : Localization.Instance["member"];
                    isHeader = int.Parse(contents1[6]) != 0;
                }
                if (contents1.Length > 7 && !string.IsNullOrEmpty(contents1[7]))
                {
                    // The position is three star-separated floats, so "1.5*0*-3" gives (1.5, 0,
                    // -3). With fewer than three parts, teamMatePos stays at the zero vector, and
                    // any extra parts are ignored.
                    string[] tempString1 = contents1[7].Split('*');
                    if (tempString1.Length >= 3)
                        teamMatePos = new Vector3(float.Parse(tempString1[0], CultureInfo.InvariantCulture), float.Parse(tempString1[1], CultureInfo.InvariantCulture), float.Parse(tempString1[2], CultureInfo.InvariantCulture));
                }
            }
        }
        if (cts.Length > 4 && !string.IsNullOrEmpty(cts[4]))
        {
            teamId = cts[4];
        }
        //是否为好友
        if (cts.Length > 5 && !string.IsNullOrEmpty(cts[5]))
        {
            // Only exactly 1 marks the player as a friend; any other number leaves isFriend false.
            isFriend = int.Parse(cts[5]) == 1;
        }
    }
}

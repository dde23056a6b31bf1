/*
 * Parses a ranking reply into rows: fields 0 to 2 give the message type, the success flag (nonzero
 * is true) and the description, field 3 is a localization key, and field 4 holds the rows. The
 * localized text of field 3 is handed to every row as its ranktype, so all rows of one message
 * share it. Each row is split on '~' by RankPlayerInfo.
 */
using System.Collections.Generic;

/// <summary>
/// A ranking (365), the reply to "ckph level|hostility|recovery|attack": field 3 the key of the
/// ranked value's name, field 4 one RankPlayerInfo record a player, '^'-separated, best first.
/// </summary>
public class RankListMsg : IMsg
{
    private NetMessageType netType = NetMessageType.RET_LOOK_RANKLISTVIEW_ID;

    public RankListMsg(string[] cts)
    {
        if (cts.Length > 0 && !string.IsNullOrEmpty(cts[0]))
        {
            netType = (NetMessageType)int.Parse(cts[0]);
        }
        if (cts.Length > 1 && !string.IsNullOrEmpty(cts[1]))
        {
            Succeed = int.Parse(cts[1]) != 0;
        }
        if (cts.Length > 2 && !string.IsNullOrEmpty(cts[2]))
        {
            RetDesc = cts[2];
        }
        // ranktype stays null when field 3 is missing or empty, and every row then gets null.
        string ranktype = cts.Length > 3 && !string.IsNullOrEmpty(cts[3]) ? Localization.Instance[cts[3]] : null;
        playerList = new List<RankPlayerInfo>();
        if (cts.Length > 4 && !string.IsNullOrEmpty(cts[4]))
        {
            foreach (string player in cts[4].Split('^'))
            {
                if (!string.IsNullOrEmpty(player))
                {
                    playerList.Add(new RankPlayerInfo(player, ranktype));
                }
            }
        }
    }

    public NetMessageType MsgID { get { return netType; } }
    public bool Succeed { get; set; }
    public string RetDesc { get; set; }

    public List<RankPlayerInfo> playerList { get; private set; }
}

/// <summary>
/// One row of a ranking, "playerID~name~level~rank~value~heroIndex".
/// </summary>
public class RankPlayerInfo
{
    public RankPlayerInfo(string content, string type)
    {
        ranktype = type;
        // The fields are positional, and a missing or empty one leaves its property null; all but
        // the last are kept as strings, so level, rank and value are never checked as numbers.
        string[] words = content.Split('~');
        if (words.Length > 0 && !string.IsNullOrEmpty(words[0]))
        {
            playerID = words[0];
        }
        if (words.Length > 1 && !string.IsNullOrEmpty(words[1]))
        {
            playerName = words[1];
        }
        if (words.Length > 2 && !string.IsNullOrEmpty(words[2]))
        {
            playerLevel = words[2];
        }
        if (words.Length > 3 && !string.IsNullOrEmpty(words[3]))
        {
            rank = words[3];
        }
        if (words.Length > 4 && !string.IsNullOrEmpty(words[4]))
        {
            num = words[4];
        }
        if (words.Length > 5 && !string.IsNullOrEmpty(words[5]))
        {
            // Only the sixth field is parsed, as an int hero index that NumberStringTranslateUtil
            // turns into the icon; for example, "p7~name~30~1~950~2" passes 2, and a piece that is
            // not an integer makes int.Parse throw.
            playerIcon = NumberStringTranslateUtil.RetriveHeroIcon(int.Parse(words[5]));
        }
    }

    public string playerID { get; private set; }
    public string playerName { get; private set; }
    public string playerLevel { get; private set; }
    public string rank { get; private set; }
    public string num { get; private set; }
    public string ranktype { get; private set; }
    public string playerIcon { get; private set; }
}

/// <summary>
/// A player's "review attributes" reply (210), for the own status panel and another player's.
/// Field 3 is the head "heroIndex^name^level^faction^gameLevel^exp^maxExp" (icon and job come from
/// the hero index), field 4 the '^'-separated stats in the order of the properties below, and field
/// 5 the three buffs "desc~seconds^desc~seconds^desc~seconds" (food, potion, prop).
/// </summary>
public class PlayerStateMsg : IMsg
{
    /// <summary>
    /// Default id, replaced by cts[0] when present; MsgID returns it.
    /// </summary>
    private NetMessageType netType = NetMessageType.RET_PLAYER_REVIEW_ATTRI_INFO_ID;

    public PlayerStateMsg(string[] cts)
    {
        if (cts.Length > 0 && !string.IsNullOrEmpty(cts[0]))
        {
            netType = (NetMessageType)int.Parse(cts[0]);
        }
        if (cts.Length > 1 && !string.IsNullOrEmpty(cts[1]))
        {
            // Any nonzero flag means success.
            Succeed = int.Parse(cts[1]) != 0;
        }
        if (cts.Length > 2 && !string.IsNullOrEmpty(cts[2]))
        {
            // Localized when the text is a known key, the text as sent otherwise.
            RetDesc = Localization.Instance.contentKeyValueDic.ContainsKey(cts[2]) ? Localization.Instance[cts[2]] : cts[2];
        }
        if (cts.Length > 3 && !string.IsNullOrEmpty(cts[3]))
        {
            string[] head = cts[3].Split('^');
            if (head.Length > 0 && !string.IsNullOrEmpty(head[0]))
            {
                // The hero index drives both the icon and the job lookup; when head[0] is empty,
                // neither runs and both stay null.
                int heroIndex = int.Parse(head[0]);
                playerIcon = NumberStringTranslateUtil.RetriveHeroIcon(heroIndex);
                // The lookup result is used without a null check, so the index must name a known
                // hero.
                job = DataManager.Instance.RetrivePlayerHeroInfo(heroIndex).Job;
            }
            // Part returns null for a missing or empty position, so each head property is null
            // when the server leaves it out.
            playerName = Part(head, 1);
            level = Part(head, 2);
            factionName = Part(head, 3);
            gameLevel = Part(head, 4);
            // The bar shows the share of the level's experience, 0 to 1.
            if (head.Length > 6 && !string.IsNullOrEmpty(head[5]) && !string.IsNullOrEmpty(head[6]) && float.Parse(head[6]) > 0)
            {
                // E.g. "30" and "120" give 0.25. Both parts must be present and the maximum must
                // be above zero, otherwise expPercent stays 0 rather than becoming infinity or
                // NaN.
                expPercent = float.Parse(head[5]) / float.Parse(head[6]);
            }
        }
        if (cts.Length > 4 && !string.IsNullOrEmpty(cts[4]))
        {
            // Thirty-six positions, 0 to 35, map one to one onto the stat properties. A shorter
            // list leaves the trailing stats null, and an empty position leaves just that stat
            // null.
            string[] s = cts[4].Split('^');
            shengming = Part(s, 0); fali = Part(s, 1); jingli = Part(s, 2); liqizhi = Part(s, 3);
            killnumber = Part(s, 4); killednumber = Part(s, 5); chuanjia = Part(s, 6); renxing = Part(s, 7);
            liliang = Part(s, 8); minjie = Part(s, 9); zhili = Part(s, 10); naili = Part(s, 11);
            zhaojia = Part(s, 12); mingzhong = Part(s, 13); duoshan = Part(s, 14); baoji = Part(s, 15);
            fangyujibie = Part(s, 16); yasuidaji = Part(s, 17); zhimingyiji = Part(s, 18); touqushengming = Part(s, 19);
            touqufali = Part(s, 20); shengminghuifu = Part(s, 21); falihuifu = Part(s, 22); suijishanghai = Part(s, 23);
            diaoluojilv = Part(s, 24); ewaijinqian = Part(s, 25); relife = Part(s, 26); remofa = Part(s, 27);
            frozendamage = Part(s, 28); poisoningdamage = Part(s, 29); frozenresistance = Part(s, 30); poisoningresistance = Part(s, 31);
            wuligongji = Part(s, 32); wulifangyu = Part(s, 33); mofagongji = Part(s, 34); mofafangyu = Part(s, 35);
        }
        // The panel reads all three buffs, so a buff that is not sent is an empty one.
        string[] buffs = cts.Length > 5 ? cts[5].Split('^') : new string[0];
        // Part hands null for any of the three positions that is missing or empty, and
        // PlayerBuffInfo accepts null, so all three buff properties are always set.
        shiwubuff = new PlayerBuffInfo(Part(buffs, 0));
        yaojibuff = new PlayerBuffInfo(Part(buffs, 1));
        daojubuff = new PlayerBuffInfo(Part(buffs, 2));
    }

    /// <summary>
    /// Returns parts[i] only when the array reaches index i and that entry has text, otherwise
    /// null. It never throws for a short array; e.g. Part(new[]{"a"}, 3) is null.
    /// </summary>
    private static string Part(string[] parts, int i)
    {
        return parts.Length > i && !string.IsNullOrEmpty(parts[i]) ? parts[i] : null;
    }

    public NetMessageType MsgID { get { return netType; } }
    public bool Succeed { get; set; }
    public string RetDesc { get; set; }

    public string playerIcon { get; private set; }
    public string playerName { get; private set; }
    public string level { get; private set; }
    /// <summary>
    /// Taken from the hero info of the same index as the icon, not from a field of its own.
    /// </summary>
    public string job { get; private set; }
    public string factionName { get; private set; }
    public string gameLevel { get; private set; }
    public float expPercent { get; private set; }

    /// <summary>
    /// Every stat is kept as the raw string sent, without parsing, so it is shown exactly as
    /// received.
    /// </summary>
    public string shengming { get; private set; }
    public string fali { get; private set; }
    public string jingli { get; private set; }
    public string liqizhi { get; private set; }
    public string killnumber { get; private set; }
    public string killednumber { get; private set; }
    public string chuanjia { get; private set; }
    public string renxing { get; private set; }
    public string liliang { get; private set; }
    public string minjie { get; private set; }
    public string zhili { get; private set; }
    public string naili { get; private set; }
    public string zhaojia { get; private set; }
    public string mingzhong { get; private set; }
    public string duoshan { get; private set; }
    public string baoji { get; private set; }
    public string fangyujibie { get; private set; }
    public string yasuidaji { get; private set; }
    public string zhimingyiji { get; private set; }
    public string touqushengming { get; private set; }
    public string touqufali { get; private set; }
    public string shengminghuifu { get; private set; }
    public string falihuifu { get; private set; }
    public string suijishanghai { get; private set; }
    public string diaoluojilv { get; private set; }
    public string ewaijinqian { get; private set; }
    public string relife { get; private set; }
    public string remofa { get; private set; }
    public string frozendamage { get; private set; }
    public string poisoningdamage { get; private set; }
    public string frozenresistance { get; private set; }
    public string poisoningresistance { get; private set; }
    public string wuligongji { get; private set; }
    public string wulifangyu { get; private set; }
    public string mofagongji { get; private set; }
    public string mofafangyu { get; private set; }

    /// <summary>
    /// Never null after construction, even when field 5 is absent.
    /// </summary>
    public PlayerBuffInfo shiwubuff { get; private set; }
    public PlayerBuffInfo yaojibuff { get; private set; }
    public PlayerBuffInfo daojubuff { get; private set; }
}

/// <summary>
/// One buff of the status panel: "descKey~seconds left".
/// </summary>
public class PlayerBuffInfo
{
    public PlayerBuffInfo(string content)
    {
        // A null content gives an empty part list, so the buff keeps a null description and a time
        // of 0.
        string[] words = content == null ? new string[0] : content.Split('~');
        if (words.Length > 0 && !string.IsNullOrEmpty(words[0]))
        {
            // The description is looked up with no raw-text fallback, unlike the reply text.
            buffDesc = Localization.Instance[words[0]];
        }
        if (words.Length > 1 && !string.IsNullOrEmpty(words[1]))
        {
            // Seconds left, as an int; an empty part leaves 0.
            Time = int.Parse(words[1]);
        }
    }

    public string buffDesc { get; private set; }
    public int Time { get; private set; }
}

/*
 * Parses the crafting-skill detail reply. Fields 3 to 7 each go to their own parser:
 * PlayerTreasureInfo, an inline '^' split, CommandInfo with '^', and ForgeMaterial for the result
 * and for each material. The id comes from cts[0], so one class serves the detail, make and learn
 * replies that DeserializeMsg sends here. Every field is optional; a missing one leaves its
 * property at the default.
 */
using System.Collections.Generic;

/// <summary>
/// Detail of one crafting skill: the reply to looking at it, and also to learning it or making
/// its goods (the id tells which). Fields after splitting on '|': [0] id, [1] flag, [2] text,
/// [3] money^diamond, [4] skillName^playerLevel^currentExp^nextExp, [5] command^title of the
/// panel's button, [6] the result goods, [7] the materials joined by '^'.
/// </summary>
public class ForgeSkillDetailMsg : IMsg
{
    /// <summary>
    /// Placeholder id, replaced by cts[0] when present.
    /// </summary>
    NetMessageType nettype = NetMessageType.REQ_COMMON_ID;
    public NetMessageType MsgID
    {
        get { return nettype; }
    }
    public bool Succeed { get; set; }
    public string RetDesc { get; set; }

    public PlayerTreasureInfo playerTreasuer { get; private set; }
    public string skillName { get; private set; }
    public string playerLevel { get; private set; }
    public float currentExp { get; private set; }
    public float nextExp { get; private set; }
    public CommandInfo operateCommand { get; private set; }
    public ForgeMaterial resultGoods { get; private set; }
    public List<ForgeMaterial> materialList { get; private set; }

    public ForgeSkillDetailMsg(string[] cts)
    {
        if (cts.Length > 0 && !string.IsNullOrEmpty(cts[0]))
        {
            nettype = (NetMessageType)int.Parse(cts[0]);
        }
        if (cts.Length > 1 && !string.IsNullOrEmpty(cts[1]))
        {
            Succeed = int.Parse(cts[1]) == 0 ? false : true;
        }
        if (cts.Length > 2 && !string.IsNullOrEmpty(cts[2]))
        {
            // Shows the localized text if the key exists, otherwise the raw text.
            RetDesc = Localization.Instance.contentKeyValueDic.ContainsKey(cts[2]) ? Localization.Instance[cts[2]] : cts[2];
        }
        if (cts.Length > 3 && !string.IsNullOrEmpty(cts[3]))
        {
            playerTreasuer = new PlayerTreasureInfo(cts[3]);
        }
        if (cts.Length > 4 && !string.IsNullOrEmpty(cts[4]))
        {
            // For "k^12^30^100", skillName is k or its localized text, playerLevel "12",
            // currentExp 30 and nextExp 100. float.Parse follows the current culture's number
            // format and throws on other text.
            string[] content = cts[4].Split('^');
            if (content.Length > 0 && !string.IsNullOrEmpty(content[0]))
            {
                skillName = Localization.Instance.contentKeyValueDic.ContainsKey(content[0]) ? Localization.Instance[content[0]] : content[0];
            }
            if (content.Length > 1 && !string.IsNullOrEmpty(content[1]))
            {
                playerLevel = content[1];
            }
            if (content.Length > 2 && !string.IsNullOrEmpty(content[2]))
            {
                currentExp = float.Parse(content[2]);
            }
            if (content.Length > 3 && !string.IsNullOrEmpty(content[3]))
            {
                nextExp = float.Parse(content[3]);
            }
        }
        if (cts.Length > 5 && !string.IsNullOrEmpty(cts[5]))
        {
            // The separator '^' is passed because field 5 is command^title.
            operateCommand = new CommandInfo(cts[5], '^');
        }
        if (cts.Length > 6 && !string.IsNullOrEmpty(cts[6]))
        {
            resultGoods = new ForgeMaterial(cts[6]);
        }
        // Always created, so it is empty rather than null when field 7 is missing; resultGoods
        // stays null when field 6 is empty.
        materialList = new List<ForgeMaterial>();
        if (cts.Length > 7 && !string.IsNullOrEmpty(cts[7]))
        {
            string[] content = cts[7].Split('^');
            for (int i = 0; i < content.Length; i++)
            {
                if (!string.IsNullOrEmpty(content[i]))
                {
                    materialList.Add(new ForgeMaterial(content[i]));
                }
            }
        }
    }
}

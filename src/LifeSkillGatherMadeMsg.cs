/*
 * Reads the life-skill overview reply: the flag and text, the player's gold and diamond counts
 * from one '^'-split field, and the skill records from another. Each skill record is handed to
 * SkillIntroInfo to parse. skillList is always created, so an absent field gives an empty list.
 */
using System.Collections.Generic;

/// <summary>
/// The player's making or gathering skills in the life-skill overview: [3] gold^diamond, [4] the
/// skills joined by '^'.
/// </summary>
public class LifeSkillGatherMadeMsg : IMsg
{
    public NetMessageType MsgID
    {
        get { return NetMessageType.RET_INTRO_LIFE_SKILL_INTRO_MSG; }
    }
    public bool Succeed { get; set; }
    public string RetDesc { get; set; }

    public string goldNumber { get; private set; }
    public string diamondNumber { get; private set; }
    public List<SkillIntroInfo> skillList { get; private set; }

    public LifeSkillGatherMadeMsg(string[] cts)
    {
        if (cts.Length > 1 && !string.IsNullOrEmpty(cts[1]))
        {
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
                // The money parts are taken even when empty, so "^7" gives an empty gold string
                // and diamond "7", while a missing second part leaves diamond null.
                goldNumber = money[0];
            }
            if (money.Length > 1)
            {
                diamondNumber = money[1];
            }
        }
        skillList = new List<SkillIntroInfo>();
        if (cts.Length > 4 && !string.IsNullOrEmpty(cts[4]))
        {
            string[] skills = cts[4].Split('^');
            for (int i = 0; i < skills.Length; i++)
            {
                // Empty entries, such as one left by a doubled '^', are skipped.
                if (!string.IsNullOrEmpty(skills[i]))
                {
                    skillList.Add(new SkillIntroInfo(skills[i]));
                }
            }
        }
    }
}

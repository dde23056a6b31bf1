/*
 * Builds the detail of one life skill from a split reply. The skill's head values come from one
 * '^'-separated field, and the goods it yields come from another, with each goods record passed to
 * ShopGoods. currentSkillID starts as an empty string rather than null, so a caller can compare it
 * without a null check. Every other missing part stays null or zero, and goodsList is always
 * created.
 */
using System.Collections.Generic;

/// <summary>
/// Detail of one life skill in the overview: [3] skillID^nameKey^descKey^level^percent^icon, with
/// percent a 0..1 fraction, and [4] the goods the skill yields, shop records joined by '^'.
/// </summary>
public class IntroSkillDetailMsg : IMsg
{
    public NetMessageType MsgID
    {
        get { return NetMessageType.RET_INTRO_SKILL_DETAIL_INFO_MSG; }
    }
    public bool Succeed { get; set; }
    public string RetDesc { get; set; }

    public string currentSkillID { get; private set; }
    public string skillName { get; private set; }
    public string skillDesc { get; private set; }
    public string currentLevel { get; private set; }
    public float percent { get; private set; }
    public string skillIcon { get; private set; }
    public List<ShopGoods> goodsList { get; private set; }

    public IntroSkillDetailMsg(string[] cts)
    {
        currentSkillID = string.Empty;
        if (cts.Length > 1 && !string.IsNullOrEmpty(cts[1]))
        {
            // Nonzero means success; a missing flag leaves Succeed false.
            Succeed = int.Parse(cts[1]) == 0 ? false : true;
        }
        if (cts.Length > 2 && !string.IsNullOrEmpty(cts[2]))
        {
            RetDesc = Localization.Instance.contentKeyValueDic.ContainsKey(cts[2]) ? Localization.Instance[cts[2]] : cts[2];
        }
        if (cts.Length > 3 && !string.IsNullOrEmpty(cts[3]))
        {
            string[] content = cts[3].Split('^');
            if (content.Length > 0 && !string.IsNullOrEmpty(content[0]))
            {
                currentSkillID = content[0];
            }
            if (content.Length > 1 && !string.IsNullOrEmpty(content[1]))
            {
                // Name and description fall back to the raw part when it is not a localization
                // key, so plain text can be sent in place of a key.
                skillName = Localization.Instance.contentKeyValueDic.ContainsKey(content[1]) ? Localization.Instance[content[1]] : content[1];
            }
            if (content.Length > 2 && !string.IsNullOrEmpty(content[2]))
            {
                skillDesc = Localization.Instance.contentKeyValueDic.ContainsKey(content[2]) ? Localization.Instance[content[2]] : content[2];
            }
            if (content.Length > 3 && !string.IsNullOrEmpty(content[3]))
            {
                currentLevel = content[3];
            }
            if (content.Length > 4 && !string.IsNullOrEmpty(content[4]))
            {
                // E.g. "0.35" gives 0.35; a missing or empty part leaves percent at 0.
                percent = float.Parse(content[4]);
            }
            if (content.Length > 5 && !string.IsNullOrEmpty(content[5]))
            {
                skillIcon = string.Format("ICON/{0}", content[5]);
            }
        }
        // Empty entries between '^' separators are skipped, so the list holds only real goods
        // records, in the order they were sent.
        goodsList = new List<ShopGoods>();
        if (cts.Length > 4 && !string.IsNullOrEmpty(cts[4]))
        {
            string[] goods = cts[4].Split('^');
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

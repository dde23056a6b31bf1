/// <summary>
/// A skill: one row of the SkillData table, tab-separated: id, icon, attack radius, buff skill,
/// reports hurt, single target (1 or 0), mana cost, short cooldown. Its name and description come
/// from the skillDesc table.
/// </summary>
public class SkillData
{
    public string skillID;
    public string skillName;
    public string skillDesc;
    public string iconPath;
    public float attackRadius;
    public bool isBuffSkill;
    public bool isReportHurt;
    public bool singleAttack;
    public int skillConsumeLan;
    public float smallCdTime;

    public SkillData(string content)
    {
        string[] cts = content.Split('\t');
        if (cts.Length > 0) skillID = cts[0];
        if (cts.Length > 1) iconPath = cts[1];
        if (cts.Length > 2 && !string.IsNullOrEmpty(cts[2])) attackRadius = float.Parse(cts[2]);
        if (cts.Length > 3) isBuffSkill = cts[3] == "1";
        if (cts.Length > 4) isReportHurt = cts[4] == "1";
        if (cts.Length > 5) singleAttack = cts[5] == "1";
        if (cts.Length > 6 && !string.IsNullOrEmpty(cts[6])) skillConsumeLan = int.Parse(cts[6]);
        if (cts.Length > 7 && !string.IsNullOrEmpty(cts[7])) smallCdTime = float.Parse(cts[7]);
    }
}

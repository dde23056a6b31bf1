/// <summary>
/// A skill's name and description in the player's language: one row of the skillDesc table,
/// tab-separated: id, name, description.
/// </summary>
public class SkillDataDesc
{
    public string skillID;
    public string skillName;
    public string skillDesc;

    public SkillDataDesc(string content)
    {
        string[] cts = content.Split('\t');
        if (cts.Length > 0) skillID = cts[0];
        if (cts.Length > 1) skillName = cts[1];
        if (cts.Length > 2) skillDesc = cts[2];
    }
}

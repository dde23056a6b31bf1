/// <summary>
/// One life skill of the overview: skillID~nameKey~icon~command.
/// </summary>
public class SkillIntroInfo
{
    public SkillIntroInfo(string content)
    {
        // Split on '~'; missing or empty trailing pieces leave their properties null.
        string[] cts = content.Split('~');
        if (cts.Length > 0 && !string.IsNullOrEmpty(cts[0]))
        {
            skillID = cts[0];
        }
        if (cts.Length > 1 && !string.IsNullOrEmpty(cts[1]))
        {
            // The name key is localized only when contentKeyValueDic has it; any other text is
            // kept as sent.
            skillDesc = Localization.Instance.contentKeyValueDic.ContainsKey(cts[1]) ? Localization.Instance[cts[1]] : cts[1];
        }
        if (cts.Length > 2 && !string.IsNullOrEmpty(cts[2]))
        {
            // The icon name becomes a path under ICON, so "fish" gives "ICON/fish".
            iconPath = string.Format("ICON/{0}", cts[2]);
        }
        if (cts.Length > 3 && !string.IsNullOrEmpty(cts[3]))
        {
            skillCommand = cts[3];
        }
    }

    public string skillID { get; private set; }
    public string skillDesc { get; private set; }
    public string iconPath { get; private set; }
    public string skillCommand { get; private set; }
}

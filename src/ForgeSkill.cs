/// <summary>
/// One crafting skill of the forge list, parsed from one '^'-separated entry of the forge reply:
/// name~needLevel~state~grade~icon~lookCommand~makeSpend~coolTime. State 1 can be learned, 2 not
/// yet, 3 is learned.
/// </summary>
public class ForgeSkill
{
    /// <summary>
    /// Example "n~10~3~2~ic~c~5~30": skillNeedLevel "10", skillState 3, gradeNum 2, iconPath
    /// "ICON/ic", makeSpend "5", coolTime "30".
    /// </summary>
    public ForgeSkill(string content)
    {
        string[] cts = content.Split('~');
        if (cts.Length > 0 && !string.IsNullOrEmpty(cts[0]))
        {
            // Shows the localized name when the key exists, and the raw text otherwise.
            skillName = Localization.Instance.contentKeyValueDic.ContainsKey(cts[0]) ? Localization.Instance[cts[0]] : cts[0];
        }
        if (cts.Length > 1 && !string.IsNullOrEmpty(cts[1]))
        {
            skillNeedLevel = cts[1];
        }
        if (cts.Length > 2 && !string.IsNullOrEmpty(cts[2]))
        {
            skillState = int.Parse(cts[2]);
        }
        if (cts.Length > 3 && !string.IsNullOrEmpty(cts[3]))
        {
            gradeNum = int.Parse(cts[3]);
        }
        // Runs even without field 3, in which case gradeNum is 0.
        grade = NumberStringTranslateUtil.RetriveGradeIcon(gradeNum);
        if (cts.Length > 4 && !string.IsNullOrEmpty(cts[4]))
        {
            iconPath = string.Format("ICON/{0}", cts[4]);
        }
        if (cts.Length > 5 && !string.IsNullOrEmpty(cts[5]))
        {
            lookCommand = new CommandInfo(cts[5]);
        }
        if (cts.Length > 6 && !string.IsNullOrEmpty(cts[6]))
        {
            makeSpend = cts[6];
        }
        if (cts.Length > 7 && !string.IsNullOrEmpty(cts[7]))
        {
            coolTime = cts[7];
        }
    }

    public string skillName { get; private set; }
    public string skillNeedLevel { get; private set; }
    /// <summary>
    /// A public field, not a property, so callers can change the state after parsing.
    /// </summary>
    public int skillState;
    public int gradeNum { get; private set; }
    public string grade { get; private set; }
    public string iconPath { get; private set; }
    public CommandInfo lookCommand { get; private set; }
    public string makeSpend { get; private set; }
    public string coolTime { get; private set; }
}

/// <summary>
/// One goods slot of a crafting or refining panel, parsed from a '~'-separated record:
/// grade~icon~ownedNumber~neededNumber~lookCommand, and for a refining result also
/// liliang~zhili~mingjie~naili~successrate~needgold after it.
/// </summary>
public class ForgeMaterial
{
    /// <summary>
    /// Reads fields by position, so a plain material record stops after the look command and the
    /// six refining fields stay null. All counts and stats are kept as strings.
    /// </summary>
    public ForgeMaterial(string content)
    {
        // Starts empty rather than null, so iconPath is never null even when field 1 is missing.
        iconPath = string.Empty;
        // Grade 0 is used when field 0 is empty, and the grade icon is looked up in every case; a
        // non-numeric grade throws.
        int gradeNumber = 0;
        string[] cts = content.Split('~');
        if (cts.Length > 0 && !string.IsNullOrEmpty(cts[0]))
        {
            gradeNumber = int.Parse(cts[0]);
        }
        gradeIcon = NumberStringTranslateUtil.RetriveGradeIcon(gradeNumber);
        // For "2~hammer~3~5~c", iconPath is "ICON/hammer", exitNumber "3", needNumber "5" and
        // lookCommand is built from "c".
        if (cts.Length > 1 && !string.IsNullOrEmpty(cts[1]))
        {
            iconPath = string.Format("ICON/{0}", cts[1]);
        }
        if (cts.Length > 2 && !string.IsNullOrEmpty(cts[2]))
        {
            exitNumber = cts[2];
        }
        if (cts.Length > 3 && !string.IsNullOrEmpty(cts[3]))
        {
            needNumber = cts[3];
        }
        if (cts.Length > 4 && !string.IsNullOrEmpty(cts[4]))
        {
            // Uses CommandInfo's one-argument form, whereas ForgeSkillDetailMsg passes '^' for its
            // button command.
            lookCommand = new CommandInfo(cts[4]);
        }
        if (cts.Length > 5 && !string.IsNullOrEmpty(cts[5]))
        {
            liliang = cts[5];
        }
        if (cts.Length > 6 && !string.IsNullOrEmpty(cts[6]))
        {
            zhili = cts[6];
        }
        if (cts.Length > 7 && !string.IsNullOrEmpty(cts[7]))
        {
            mingjie = cts[7];
        }
        if (cts.Length > 8 && !string.IsNullOrEmpty(cts[8]))
        {
            naili = cts[8];
        }
        if (cts.Length > 9 && !string.IsNullOrEmpty(cts[9]))
        {
            successrate = cts[9];
        }
        if (cts.Length > 10 && !string.IsNullOrEmpty(cts[10]))
        {
            needgold = cts[10];
        }
    }

    public string gradeIcon { get; private set; }
    public string iconPath { get; private set; }
    public string exitNumber { get; private set; }
    public string needNumber { get; private set; }
    public CommandInfo lookCommand { get; private set; }
    public string liliang { get; private set; }
    public string zhili { get; private set; }
    public string mingjie { get; private set; }
    public string naili { get; private set; }
    public string successrate { get; private set; }
    public string needgold { get; private set; }
}

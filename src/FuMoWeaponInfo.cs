/// <summary>
/// One weapon that an enchant scroll can go on:
/// nameKey~grade~icon~level~durability~enchantText~command. Without an enchant text the weapon
/// has none, and fumoInfo stays null.
/// </summary>
public class FuMoWeaponInfo
{
    public FuMoWeaponInfo(string content)
    {
        int grade = 0;
        string[] cts = content.Split('~');
        if (cts.Length > 1 && !string.IsNullOrEmpty(cts[1]))
        {
            grade = int.Parse(cts[1]);
        }
        NameAndGrade nameAndGrade = NumberStringTranslateUtil.RetriveNameAndGradeIcon(grade);
        gradeIcon = nameAndGrade.GradePath;
        if (cts.Length > 0 && !string.IsNullOrEmpty(cts[0]))
        {
            weaponName = string.Format(nameAndGrade.Namecolor, Localization.Instance[cts[0]]);
        }
        if (cts.Length > 2 && !string.IsNullOrEmpty(cts[2]))
        {
            weaponIcon = string.Format("ICON/{0}", cts[2]);
        }
        if (cts.Length > 3 && !string.IsNullOrEmpty(cts[3]))
        {
            weaponLevel = cts[3];
        }
        if (cts.Length > 4 && !string.IsNullOrEmpty(cts[4]))
        {
            naijiudu = cts[4];
        }
        if (cts.Length > 5 && !string.IsNullOrEmpty(cts[5]))
        {
            fumoInfo = Localization.Instance.contentKeyValueDic.ContainsKey(cts[5]) ? Localization.Instance[cts[5]] : cts[5];
        }
        if (cts.Length > 6 && !string.IsNullOrEmpty(cts[6]))
        {
            command = cts[6];
        }
    }

    public string weaponName { get; private set; }
    public string gradeIcon { get; private set; }
    public string weaponIcon { get; private set; }
    public string weaponLevel { get; private set; }
    public string naijiudu { get; private set; }
    public string fumoInfo { get; private set; }
    public string command { get; private set; }
}

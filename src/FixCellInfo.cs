/*
 * Turns one '~'-separated item record into a value whose properties are read-only after
 * construction, apart from naijiudu and fixSpend. The grade field picks both the quality path and
 * the colour format for the name, and field 4 serves twice: as the icon file name and as the
 * localization key for the name. Absent or empty fields keep the defaults set at the top, and
 * field 3 is never read.
 */
using UnityEngine;

public struct FixCellInfo
{
    public string ID { get; private set; }
    public bool IsWear { get; private set; }
    public string Quality { get; private set; }
    public int grade { get; private set; }
    public string Name { get; private set; }
    public string iconPath { get; private set; }
    public string level { get; private set; }
    public string naijiudu { get; set; }
    public string fixSpend { get; set; }
    public EquipGemData[] gems { get; private set; }
    public string fixCmd { get; private set; }
    public FixCellInfo(string content)
    {
        // A struct constructor must assign every auto-property before it ends, so all of them get
        // defaults here before any field can be skipped.
        ID = string.Empty;
        IsWear = false;
        iconPath = string.Empty;
        Quality = string.Empty;
        grade = 0;
        Name = string.Empty;
        level = string.Empty;
        naijiudu = string.Empty;
        fixSpend = string.Empty;
        fixCmd = null;
        gems = null;
        // This default format is used for the name whenever the grade field is absent or empty.
        NameAndGrade nameAndGrade = NumberStringTranslateUtil.w012.NameAndGrade;
        string[] strArr = content.Split('~');
        if (strArr.Length > 0 && !string.IsNullOrEmpty(strArr[0]))
        {
            ID = strArr[0];
        }

        if (strArr.Length > 1 && !string.IsNullOrEmpty(strArr[1]))
        {
            IsWear = int.Parse(strArr[1]) != 0;
        }

        if (strArr.Length > 2 && !string.IsNullOrEmpty(strArr[2]))
        {
            grade = int.Parse(strArr[2]);
            nameAndGrade = NumberStringTranslateUtil.RetriveNameAndGradeIcon(grade);
            Quality = nameAndGrade.GradePath;
        }

        // For "A1~0~3~~k5" this gives iconPath "ICON/k5", and the name below becomes
        // Localization["k5"] put into the grade-3 colour format.
        if (strArr.Length > 4 && !string.IsNullOrEmpty(strArr[4]))
        {
            iconPath = string.Format("ICON/{0}", strArr[4]);
        }

        if (strArr.Length > 4)
        {
            // Unlike the icon path, the name is built whenever five fields exist, even if field 4
            // is empty.
            Name = string.Format(nameAndGrade.Namecolor, Localization.Instance[strArr[4]]);
        }
        if (strArr.Length > 5 && !string.IsNullOrEmpty(strArr[5]))
        {
            level = strArr[5];
        }

        if (strArr.Length > 6 && !string.IsNullOrEmpty(strArr[6]))
        {
            naijiudu = strArr[6];
        }

        if (strArr.Length > 7 && !string.IsNullOrEmpty(strArr[7]))
        {
            fixSpend = strArr[7];
        }

        if (strArr.Length > 8 && !string.IsNullOrEmpty(strArr[8]))
        {
            gems = PackageInfoTools.RetriveGemsData(strArr[8]);
        }

        if (strArr.Length > 9 && !string.IsNullOrEmpty(strArr[9]))
        {
            fixCmd = strArr[9];
        }
    }
}

/// <summary>
/// One slot of the quick bar: what it holds (a skill, a potion, or nothing yet), its place, icon,
/// cooldown and count, and the command that a touch sends. Read from
/// "keyType~keyID~Index~IconPath~CDTime~Number~operateCommand"; a blank slot keeps the defaults.
/// Made without a record, it is the normal attack: "pt targetID", whose hit is reported as "ptk".
/// </summary>
public class OperateInfo
{
    public enum QuickKeyType
    {
        NORMAL,
        NORMAL_KEY,
        SKILL_KEY,
        YAO_KEY,
    }

    public OperateInfo()
    {
        keyType = QuickKeyType.NORMAL_KEY;
        operateCommand = "pt";
    }

    public OperateInfo(string content)
    {
        string[] words = content.Split('~');
        if (words.Length > 0 && !string.IsNullOrEmpty(words[0]))
        {
            keyType = (QuickKeyType)int.Parse(words[0]);
        }
        if (words.Length > 1 && !string.IsNullOrEmpty(words[1]))
        {
            keyID = words[1];
        }
        if (words.Length > 2 && !string.IsNullOrEmpty(words[2]))
        {
            Index = words[2];
        }
        if (words.Length > 3 && !string.IsNullOrEmpty(words[3]))
        {
            IconPath = string.Format("ICON/{0}", words[3]);
        }
        if (words.Length > 4 && !string.IsNullOrEmpty(words[4]))
        {
            CDTime = float.Parse(words[4]);
        }
        if (words.Length > 5 && !string.IsNullOrEmpty(words[5]))
        {
            Number = int.Parse(words[5]);
        }
        if (words.Length > 6 && !string.IsNullOrEmpty(words[6]))
        {
            operateCommand = words[6];
        }
    }

    public QuickKeyType keyType { get; private set; }
    public string keyID { get; private set; }
    public string Index { get; private set; }
    public string IconPath { get; private set; }
    public float CDTime { get; private set; }
    public int Number { get; private set; }
    public string operateCommand { get; private set; }
}

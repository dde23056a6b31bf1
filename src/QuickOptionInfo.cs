/// <summary>
/// One potion or skill that can be put on a quick-bar slot: "optionID~icon~nameKey~descKey~type",
/// at place indexPos of the list. type goes back to the server with the choice.
/// </summary>
public class QuickOptionInfo
{
    public QuickOptionInfo()
    {
    }

    public QuickOptionInfo(string content, int index)
    {
        indexPos = index;
        string[] words = content.Split('~');
        if (words.Length > 0 && !string.IsNullOrEmpty(words[0]))
        {
            optionID = words[0];
        }
        if (words.Length > 1 && !string.IsNullOrEmpty(words[1]))
        {
            iconPath = string.Format("ICON/{0}", words[1]);
        }
        if (words.Length > 2 && !string.IsNullOrEmpty(words[2]))
        {
            name = Localization.Instance[words[2]];
        }
        if (words.Length > 3 && !string.IsNullOrEmpty(words[3]))
        {
            desc = Localization.Instance[words[3]];
        }
        if (words.Length > 4 && !string.IsNullOrEmpty(words[4]))
        {
            type = words[4];
        }
    }

    public string optionID { get; private set; }
    public string iconPath { get; private set; }
    public string name { get; private set; }
    public string desc { get; private set; }
    public int indexPos { get; private set; }
    public string type { get; private set; }
}

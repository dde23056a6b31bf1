/// <summary>
/// One gem that can be forged: icon~forgeNumber~forgeCommand~lookCommand, where forgeNumber is
/// how many the player's gems make.
/// </summary>
public class GemForgeCellInfo
{
    /// <summary>
    /// Splits the record on '~'; a missing or empty part keeps its default, so forgeNumber stays 0
    /// and either command stays null.
    /// </summary>
    public GemForgeCellInfo(string content)
    {
        // Set first so an icon-less record gives an empty path, not null.
        iconPath = string.Empty;
        string[] cts = content.Split('~');
        if (cts.Length > 0 && !string.IsNullOrEmpty(cts[0]))
        {
            // For example, "gem1~2" gives "ICON/gem1".
            iconPath = string.Format("ICON/{0}", cts[0]);
        }
        if (cts.Length > 1 && !string.IsNullOrEmpty(cts[1]))
        {
            // int.Parse throws if the count is not a whole number.
            forgeNumber = int.Parse(cts[1]);
        }
        if (cts.Length > 2 && !string.IsNullOrEmpty(cts[2]))
        {
            forgeCmd = cts[2];
        }
        if (cts.Length > 3 && !string.IsNullOrEmpty(cts[3]))
        {
            lookCommand = cts[3];
        }
    }

    public string iconPath { get; private set; }
    public int forgeNumber { get; private set; }
    public string forgeCmd { get; private set; }
    public string lookCommand { get; private set; }
}

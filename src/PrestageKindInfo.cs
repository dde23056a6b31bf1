/// <summary>
/// One kind of reputation and the player's progress in it:
/// nameKey~stateTitleKey~percent~icon~command, with percent on a 0..100 scale.
/// </summary>
public class PrestageKindInfo
{
    public PrestageKindInfo(string content)
    {
        // Split on '~' into up to five positional parts; missing or empty parts leave their
        // properties null or 0.
        string[] cts = content.Split('~');
        if (cts.Length > 0 && !string.IsNullOrEmpty(cts[0]))
        {
            name = Localization.Instance[cts[0]];
        }
        if (cts.Length > 1 && !string.IsNullOrEmpty(cts[1]))
        {
            prestageStateTitle = Localization.Instance[cts[1]];
        }
        if (cts.Length > 2 && !string.IsNullOrEmpty(cts[2]))
        {
            // E.g. "45" gives percentText 45 for the label and percent 0.45 for a fraction; both
            // stay 0 when the part is empty.
            percentText = float.Parse(cts[2]);
            percent = percentText / 100f;
        }
        if (cts.Length > 3 && !string.IsNullOrEmpty(cts[3]))
        {
            // E.g. "r1" gives "ICON/r1".
            iconPath = string.Format("ICON/{0}", cts[3]);
        }
        if (cts.Length > 4 && !string.IsNullOrEmpty(cts[4]))
        {
            // The command string is kept as sent, and stays null when absent.
            command = cts[4];
        }
    }

    public string name { get; private set; }
    public string prestageStateTitle { get; private set; }
    public float percentText { get; private set; }
    public float percent { get; private set; }
    public string iconPath { get; private set; }
    public string command { get; private set; }
}

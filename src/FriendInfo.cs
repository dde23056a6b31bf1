/// <summary>
/// A friend in the friend list: "id~name~heroIndex~state", state 2 being offline.
/// </summary>
public class FriendInfo
{
    /// <summary>
    /// Looked up on every read, so it follows the current localization.
    /// </summary>
    public static string onlineStatetext
    {
        get { return Localization.Instance["online"]; }
    }

    public static string offlineStatetext
    {
        get { return Localization.Instance["offline"]; }
    }

    public string friendID;
    public string friendName;
    public string friendIcon;
    public int state;

    public FriendInfo(string content)
    {
        string[] cts = content.Split('~');
        // Split always returns at least one element, so cts[0] exists; empty content gives an
        // empty id.
        friendID = cts[0];
        if (cts.Length > 1)
        {
            // Set even when empty, unlike the later fields.
            friendName = cts[1];
        }
        if (cts.Length > 2 && !string.IsNullOrEmpty(cts[2]))
        {
            // Field 2 is the hero index; RetriveHeroIcon maps it to the icon, and a non-numeric
            // value throws.
            friendIcon = NumberStringTranslateUtil.RetriveHeroIcon(int.Parse(cts[2]));
        }
        if (cts.Length > 3 && !string.IsNullOrEmpty(cts[3]))
        {
            state = int.Parse(cts[3]);
        }
    }
}

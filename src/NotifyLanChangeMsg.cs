/// <summary>
/// The player's mana changed (22): field 3 "current^max".
/// </summary>
public class NotifyLanChangeMsg : IMsg
{
    /// <summary>
    /// Default id, overwritten by the number in cts[0] when one is present.
    /// </summary>
    private NetMessageType netType = NetMessageType.NOTIFY_LAN_CHANGE_ID;

    public NotifyLanChangeMsg(string[] cts)
    {
        if (cts.Length > 0 && !string.IsNullOrEmpty(cts[0]))
        {
            netType = (NetMessageType)int.Parse(cts[0]);
        }
        if (cts.Length > 1 && !string.IsNullOrEmpty(cts[1]))
        {
            Succeed = int.Parse(cts[1]) != 0;
        }
        if (cts.Length > 2 && !string.IsNullOrEmpty(cts[2]))
        {
            RetDesc = cts[2];
        }
        if (cts.Length > 3 && !string.IsNullOrEmpty(cts[3]))
        {
            string[] lan = cts[3].Split('^');
            // The first part is always parsed, so currentLan is set whenever field 3 has text.
            currentLan = int.Parse(lan[0]);
            // The bar is filled with the share of the maximum, 0 to 1.
            if (lan.Length > 1 && !string.IsNullOrEmpty(lan[1]) && int.Parse(lan[1]) > 0)
            {
                // E.g. "50^200" gives currentLan 50 and a percent of 0.25. A missing, empty or
                // zero maximum skips the division, so the percent stays 0 instead of becoming
                // infinity or NaN.
                CurrentLanPercent = (float)currentLan / int.Parse(lan[1]);
            }
        }
    }

    public NetMessageType MsgID { get { return netType; } }
    public bool Succeed { get; set; }
    public string RetDesc { get; set; }

    public int currentLan { get; private set; }
    public float CurrentLanPercent { get; private set; }
}

/*
 * Turns the split fields of a quick-options reply into a message: field 0 replaces the default
 * message type, field 1 is a success flag where any nonzero number is true, field 2 is the
 * description kept as sent, and field 3 becomes the options list, which is empty rather than null
 * when the field is missing.
 */
using System.Collections.Generic;

/// <summary>
/// The potions or skills that a quick-bar slot can take (226): field 3 holds one QuickOptionInfo
/// record an option, '^'-separated.
/// </summary>
public class QuickOptionsMsg : IMsg
{
    private NetMessageType netType = NetMessageType.RET_QUICK_OPTIONS_ID;

    public QuickOptionsMsg(string[] cts)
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
        options = new List<QuickOptionInfo>();
        if (cts.Length > 3 && !string.IsNullOrEmpty(cts[3]))
        {
            foreach (string option in cts[3].Split('^'))
            {
                if (!string.IsNullOrEmpty(option))
                {
                    // The second argument is the option's position among the options kept so far;
                    // empty pieces are skipped and use up no index, so "a^^b" passes 0 and then 1.
                    options.Add(new QuickOptionInfo(option, options.Count));
                }
            }
        }
    }

    public NetMessageType MsgID { get { return netType; } }
    public bool Succeed { get; set; }
    public string RetDesc { get; set; }

    public List<QuickOptionInfo> options { get; private set; }
}

/*
 * Builds the mail box view from the split reply: the id, flag and text come first. Field 3 is
 * split on '^' into gold and diamond, and field 4 on '^' into one MailItemInfo per mail. Each
 * MailItemInfo splits its own record on '~' and localizes the title. Missing or empty fields leave
 * their properties at the default, except the mail list, which is always created.
 */
using System.Collections.Generic;

/// <summary>
/// The mail box (360): field 3 "gold^diamond", field 4 one MailItemInfo record a mail,
/// '^'-separated.
/// </summary>
public class EmailListMsg : IMsg
{
    /// <summary>
    /// Default id, kept when cts[0] is empty and otherwise replaced by the parsed one.
    /// </summary>
    private NetMessageType netType = NetMessageType.RET_OPEN_EMAILVIEW_ID;

    public EmailListMsg(string[] cts)
    {
        if (cts.Length > 0 && !string.IsNullOrEmpty(cts[0]))
        {
            netType = (NetMessageType)int.Parse(cts[0]);
        }
        if (cts.Length > 1 && !string.IsNullOrEmpty(cts[1]))
        {
            // Any non-zero flag counts as success; a non-numeric one throws.
            Succeed = int.Parse(cts[1]) != 0;
        }
        if (cts.Length > 2 && !string.IsNullOrEmpty(cts[2]))
        {
            RetDesc = cts[2];
        }
        if (cts.Length > 3 && !string.IsNullOrEmpty(cts[3]))
        {
            string[] money = cts[3].Split('^');
            // For "100^5", goldnum is "100" and diamond "5"; with "100" alone, diamond stays null.
            goldnum = money[0];
            if (money.Length > 1)
            {
                diamond = money[1];
            }
        }
        // Created before the check so callers get an empty list, not null, when field 4 is
        // missing.
        mailList = new List<MailItemInfo>();
        if (cts.Length > 4 && !string.IsNullOrEmpty(cts[4]))
        {
            foreach (string mail in cts[4].Split('^'))
            {
                // Skips empty entries such as the one a trailing '^' leaves.
                if (!string.IsNullOrEmpty(mail))
                {
                    mailList.Add(new MailItemInfo(mail));
                }
            }
        }
    }

    public NetMessageType MsgID { get { return netType; } }
    public bool Succeed { get; set; }
    public string RetDesc { get; set; }

    public string goldnum { get; private set; }
    public string diamond { get; private set; }
    public List<MailItemInfo> mailList { get; private set; }
}

/// <summary>
/// One mail of the list, "id~titleKey~icon~lookCommand": the command opens the mail.
/// </summary>
public class MailItemInfo
{
    public MailItemInfo(string content)
    {
        string[] words = content.Split('~');
        if (words.Length > 0 && !string.IsNullOrEmpty(words[0]))
        {
            id = words[0];
        }
        if (words.Length > 1 && !string.IsNullOrEmpty(words[1]))
        {
            title = Localization.Instance[words[1]];
        }
        if (words.Length > 2 && !string.IsNullOrEmpty(words[2]))
        {
            // A record "3~k~m~c" gives id "3", the localized text of k as title, iconpath "ICON/m"
            // and lookcmd "c".
            iconpath = string.Format("ICON/{0}", words[2]);
        }
        if (words.Length > 3 && !string.IsNullOrEmpty(words[3]))
        {
            lookcmd = words[3];
        }
    }

    public string id { get; private set; }
    public string title { get; private set; }
    public string iconpath { get; private set; }
    public string lookcmd { get; private set; }
}

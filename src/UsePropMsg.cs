/*
 * Parses the reply to using an item. Field 0 sets the reported type, field 1 the success flag and
 * field 2 a localized or formatted description. Field 3 gives the item ID and its remaining count,
 * joined by a tilde. Field 4 carries up to four result phrases that are localized, formatted and
 * joined into resultDesc. The properties are declared after the constructor but are plain
 * auto-properties that the constructor fills.
 */
using System;
using System.Text;

public class UsePropMsg : IMsg
{
    public UsePropMsg(string[] cts)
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
            string[] retCts = cts[2].Split('^');
            // Exactly two caret parts mean a format key plus an argument; for example, "k^3" where
            // k maps to "Used {0}" gives "Used 3". Any other shape localizes the whole field as
            // one key, carets included.
            if (retCts.Length == 2 && !string.IsNullOrEmpty(retCts[1]))
            {
                if (Localization.Instance.contentKeyValueDic.ContainsKey(retCts[1]))
                {
                    RetDesc = string.Format(Localization.Instance[retCts[0]], Localization.Instance[retCts[1]]);
                }
                else
                {
                    RetDesc = string.Format(Localization.Instance[retCts[0]], retCts[1]);
                }
            }
            else
            {
                RetDesc = Localization.Instance[cts[2]];
            }
        }
        if (cts.Length > 3 && !string.IsNullOrEmpty(cts[3]))
        {
            string[] contents = cts[3].Split('~');
            if (contents.Length > 0 && !string.IsNullOrEmpty(contents[0]))
            {
                propID = contents[0];
            }
            if (contents.Length > 1 && !string.IsNullOrEmpty(contents[1]))
            {
                // The remaining count must be an integer; a non-numeric value throws from the
                // constructor.
                surpCount = int.Parse(contents[1]);
            }
        }
        if (cts.Length > 4 && !string.IsNullOrEmpty(cts[4]))
        {
            // Result phrases are appended back to back with no separator, so any spacing or line
            // breaks must come from the localized texts.
            StringBuilder sb = new StringBuilder();
            string[] contents = cts[4].Split('~');
            if (contents.Length > 0 && !string.IsNullOrEmpty(contents[0]))
            {
                string[] content1 = contents[0].Split('^');
                // In the first phrase, a bare key is localized. A key with an argument, such as
                // "k^10", has 10 inserted at {0}, and anything after a second caret is ignored.
                if (content1.Length == 1 && !string.IsNullOrEmpty(content1[0]))
                {
                    sb.Append(Localization.Instance[content1[0]]);
                }
                if (content1.Length > 1 && !string.IsNullOrEmpty(content1[1]))
                {
                    sb.Append(string.Format(Localization.Instance[content1[0]], content1[1]));
                }
            }
            // Phrases two to four are always read as key^argument pairs and formatted the same
            // way.
            if (contents.Length > 1 && !string.IsNullOrEmpty(contents[1]))
            {
                string[] content2 = contents[1].Split('^');
                sb.Append(string.Format(Localization.Instance[content2[0]], content2[1]));
            }
            if (contents.Length > 2 && !string.IsNullOrEmpty(contents[2]))
            {
                string[] content3 = contents[2].Split('^');
                sb.Append(string.Format(Localization.Instance[content3[0]], content3[1]));
            }
            if (contents.Length > 3 && !string.IsNullOrEmpty(contents[3]))
            {
                string[] content4 = contents[3].Split('^');
                sb.Append(string.Format(Localization.Instance[content4[0]], content4[1]));
            }
            resultDesc = sb.ToString();
        }
    }

    /// <summary>
    /// MsgID reports netType, which stays at the enum default when field 0 is missing.
    /// </summary>
    public NetMessageType MsgID
    {
        get
        {
            return netType;
        }
    }

    public NetMessageType netType
    {
        get;
        set;
    }

    public bool Succeed
    {
        get;
        set;
    }

    public string RetDesc
    {
        get;
        set;
    }

    public string propID
    {
        get;
        private set;
    }

    public int surpCount
    {
        get;
        private set;
    }

    public string resultDesc
    {
        get;
        private set;
    }
}

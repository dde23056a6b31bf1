/*
 * Parses the server's gift-box-open reply from fields the caller has already split. Index 1 is a
 * success flag where nonzero means success, 2 a result text, 3 the opened box id, 4 a
 * '^'-separated list of reward goods, and 5 up to two '~'-separated tip parts. Any text that is a
 * localization key is replaced by its translation; otherwise the raw text is kept. Missing or
 * empty fields leave their property at its default, except the reward list, which is created on
 * every call.
 */
using System.Collections.Generic;

public class OpenGiftBoxMsg :IMsg  {
    public OpenGiftBoxMsg(string[] cts)
    {
        if (cts.Length > 1 && !string.IsNullOrEmpty(cts[1]) )
        {
            this.Succeed = int.Parse(cts[1]) != 0;
        }
        if (cts.Length > 2 && !string.IsNullOrEmpty(cts[2]))
        {
            if (Localization.Instance.contentKeyValueDic.ContainsKey(cts[2]))
            {
                this.RetDesc = Localization.Instance[cts[2]];
            }
            else
            {
                RetDesc = cts[2];
            }
        }
        if (cts.Length > 3 && !string.IsNullOrEmpty(cts[3]))
        {
            openedBoxID = cts[3];
        }

        // Field 4 being absent yields an empty list, not null.
        rewardGoodsList = new List<PackageGoodsInfo>();
        if(cts.Length>4&&!string.IsNullOrEmpty(cts[4])){
            string[] strArray = cts[4].Split(new char[]{'^'});
            for(int i=0;i < strArray.Length ;++i)
            {
               // Empty entries, such as the one after a trailing '^', are skipped.
               if(!string.IsNullOrEmpty(strArray[i]))
                    rewardGoodsList.Add(new PackageGoodsInfo(strArray[i]));
            }

        }

        if (cts.Length > 5 && !string.IsNullOrEmpty(cts[5]))
        {
            // Each of the first two '~' parts becomes a tip piece appended to tipDesc in order;
            // any further parts are ignored.
            string[] strArray = cts[5].Split(new char[] { '~' });
            if (strArray.Length > 0 && !string.IsNullOrEmpty(strArray[0]))
            {
                // A part holds '^'-separated items. One item is a plain key or text. Two items are
                // a format key and an argument, and the argument is translated if it is a key.
                // Three items are a format key, a translated argument and a raw argument. For
                // example "k^5" appends the translation of k formatted with 5.
                string[] str =strArray[0].Split (new char[]{'^'});
                if (str.Length == 1 && !string.IsNullOrEmpty(str[0]))
                {
                    if (Localization.Instance.contentKeyValueDic.ContainsKey(str[0]))
                    {
                        tipDesc += Localization.Instance[str[0]];
                    }
                    else
                    {
                        tipDesc += str[0];
                    }
                }

                if (str.Length == 2 && !string.IsNullOrEmpty(str[1]) && !string.IsNullOrEmpty(str[0]))
                {
                    if (Localization.Instance.contentKeyValueDic.ContainsKey(str[1]))
                    {
                        tipDesc += string.Format(Localization.Instance[str[0]],
                       Localization.Instance[str[1]]);
                    }
                    else
                    {
                        tipDesc += string.Format(Localization.Instance[str[0]],
                       str[1]);
                    }
                }
                if (str.Length == 3)
                {
                    tipDesc += string.Format(Localization.Instance[str[0]], Localization.Instance[str[1]],
                        str[2]);
                }
            }

            // The second part is handled the same way, and its text is appended directly after the
            // first with no separator.
            if (strArray.Length > 1 && !string.IsNullOrEmpty(strArray[1]))
            {
                string[] str = strArray[1].Split(new char[] { '^' });
                if (str.Length == 1 && !string.IsNullOrEmpty(str[0]))
                {
                    if (Localization.Instance.contentKeyValueDic.ContainsKey(str[0]))
                    {
                        tipDesc += Localization.Instance[str[0]];
                    }
                    else
                    {
                        tipDesc += str[0];
                    }
                }

                if (str.Length == 2 && !string.IsNullOrEmpty(str[1]) && !string.IsNullOrEmpty(str[0]))
                {
                    if (Localization.Instance.contentKeyValueDic.ContainsKey(str[1]))
                    {
                        tipDesc += string.Format(Localization.Instance[str[0]],
                       Localization.Instance[str[1]] );
                    }
                    else
                    {
                        tipDesc += string.Format(Localization.Instance[str[0]],
                       str[1]);
                    }
                }
                if (str.Length == 3)
                {
                    tipDesc += string.Format(Localization.Instance[str[0]], Localization.Instance[str[1]],
                        str[2]);
                }
            }


        }
    }

    #region IMsg implementation
    public NetMessageType MsgID {
        get {
            return NetMessageType.RET_OPEN_GIFT_BOX_ID;
        }
    }

    public bool Succeed { get; set;}

    public string RetDesc { get;set; }
    #endregion
    public string openedBoxID { get;private set; }

    public List< PackageGoodsInfo> rewardGoodsList { get;private set;} 

    public string tipDesc { get;private set; }
}

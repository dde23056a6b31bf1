/// <summary>
/// One line of the public or system chat, as the world, image, text and sound chat messages bring
/// it: speaker id, speaker name, name type (a ChatNameType number), content (text, or the image or
/// sound path), grade colour of a linked item, speaker's hero index, and the kind of line (1 an item
/// put on sale, 2 an item shown).
/// </summary>
public class SingleChatInfo : IMsg
{
    public static string systemNametext
    {
        get { return Localization.Instance["systemName"]; }
    }

    public NetMessageType type;
    public string playerID;
    public string playerName;
    public string chatContent;
    public ChatNameType chatNameType;
    public int gradeColor;
    public string iconPath;
    public bool isHangSale;
    public bool isShowEquip;
    public bool isTeam;

    public SingleChatInfo(string[] cts)
    {
        if (cts.Length > 0 && !string.IsNullOrEmpty(cts[0]))
        {
            type = (NetMessageType)int.Parse(cts[0]);
        }
        if (cts.Length > 1 && !string.IsNullOrEmpty(cts[1]))
        {
            Succeed = int.Parse(cts[1]) != 0;
        }
        if (cts.Length > 2 && !string.IsNullOrEmpty(cts[2]))
        {
            RetDesc = cts[2];
        }
        if (cts.Length > 3)
        {
            playerID = cts[3];
        }
        if (cts.Length > 4)
        {
            playerName = cts[4];
        }
        if (cts.Length > 5 && !string.IsNullOrEmpty(cts[5]))
        {
            chatNameType = (ChatNameType)int.Parse(cts[5]);
        }
        if (cts.Length > 6)
        {
            chatContent = cts[6];
        }
        if (cts.Length > 7 && !string.IsNullOrEmpty(cts[7]))
        {
            gradeColor = int.Parse(cts[7]);
        }
        if (cts.Length > 8 && !string.IsNullOrEmpty(cts[8]))
        {
            iconPath = NumberStringTranslateUtil.RetriveHeroIcon(int.Parse(cts[8]));
        }
        if (cts.Length > 9 && !string.IsNullOrEmpty(cts[9]))
        {
            isHangSale = cts[9] == "1";
            isShowEquip = cts[9] == "2";
        }
    }

    public NetMessageType MsgID
    {
        get { return type; }
    }

    public bool Succeed { get; set; }

    public string RetDesc { get; set; }
}

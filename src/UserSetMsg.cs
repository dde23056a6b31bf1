/// <summary>
/// The settings page (297): field 3 "gold^diamond", field 4 "levelNumber^levelKey", the chosen
/// difficulty counted from 1.
/// </summary>
public class UserSetMsg : IMsg
{
    private NetMessageType netType = NetMessageType.RET_INTRO_USER_SET_INFO_ID;

    public UserSetMsg(string[] cts)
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
            string[] money = cts[3].Split('^');
            // Gold and diamond are kept as the text that was sent; with no '^', only gold is set
            // and diamondNumber stays null.
            goldNumber = money[0];
            if (money.Length > 1)
            {
                diamondNumber = money[1];
            }
        }
        if (cts.Length > 4 && !string.IsNullOrEmpty(cts[4]))
        {
            string[] level = cts[4].Split('^');
            // The level number must be an integer or int.Parse throws; for example, "2^hard" gives
            // currentlevelNum 2 and currentLevel the localized text of "hard".
            currentlevelNum = int.Parse(level[0]);
            if (level.Length > 1 && !string.IsNullOrEmpty(level[1]))
            {
                // The level key is looked up directly in Localization.Instance, without the
                // contentKeyValueDic check that the result messages use.
                currentLevel = Localization.Instance[level[1]];
            }
        }
    }

    public NetMessageType MsgID { get { return netType; } }
    public bool Succeed { get; set; }
    public string RetDesc { get; set; }

    public string goldNumber { get; private set; }
    public string diamondNumber { get; private set; }
    public int currentlevelNum { get; private set; }
    public string currentLevel { get; private set; }
}

/// <summary>
/// The reply to a difficulty change, "sglv n" (301): field 3 the difficulty's key, field 4 the key
/// of the text that tells what changed. It is [Serializable] as the Inspector field of
/// ResetPassword that holds the last result.
/// </summary>
[System.Serializable]
public class UserSetLevelMsg : IMsg
{
    private NetMessageType netType = NetMessageType.RET_INTFO_SET_CHANGE_INFO_ID;

    public UserSetLevelMsg(string[] cts)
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
            RetDesc = Localization.Instance[cts[2]];
        }
        if (cts.Length > 3 && !string.IsNullOrEmpty(cts[3]))
        {
            currentLevel = Localization.Instance[cts[3]];
        }
        if (cts.Length > 4 && !string.IsNullOrEmpty(cts[4]))
        {
            levelDesc = Localization.Instance[cts[4]];
        }
    }

    public NetMessageType MsgID { get { return netType; } }
    public bool Succeed { get; set; }
    public string RetDesc { get; set; }

    public string currentLevel { get; private set; }
    public string levelDesc { get; private set; }
}

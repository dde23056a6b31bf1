/// <summary>
/// The result of using a potion: its key and how many are left.
/// </summary>
public class RetEatBuffResultMsg : IMsg
{
    private NetMessageType netType = NetMessageType.RET_EAT_BUFF_RESULT_ID;

    public RetEatBuffResultMsg(string[] cts)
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
            // Field 2 is shown as its localized text when contentKeyValueDic has it as a key;
            // otherwise the raw text is kept, so a plain server sentence still reaches the player.
            RetDesc = Localization.Instance.contentKeyValueDic.ContainsKey(cts[2]) ? Localization.Instance[cts[2]] : cts[2];
        }
        if (cts.Length > 3 && !string.IsNullOrEmpty(cts[3]))
        {
            skillID = cts[3];
        }
        if (cts.Length > 4 && !string.IsNullOrEmpty(cts[4]))
        {
            // surpNumber stays 0 when field 4 is missing or empty, and a field that is not an
            // integer makes int.Parse throw, so the message is not built.
            surpNumber = int.Parse(cts[4]);
        }
    }

    public NetMessageType MsgID
    {
        get { return netType; }
    }

    public bool Succeed { get; set; }

    public string RetDesc { get; set; }

    public string skillID { get; private set; }

    public int surpNumber { get; private set; }
}

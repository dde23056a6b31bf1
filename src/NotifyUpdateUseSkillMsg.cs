/// <summary>
/// A unit uses a skill on a target: the skill and the animation it plays.
/// </summary>
public class NotifyUpdateUseSkillMsg : IMsg
{
    /// <summary>
    /// Default id, overwritten by the number in cts[0] when one is present.
    /// </summary>
    private NetMessageType netType = NetMessageType.NOTIFY_UPDATE_USE_SKILL_ID;

    public NotifyUpdateUseSkillMsg(string[] cts)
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
            RetDesc = Localization.Instance.contentKeyValueDic.ContainsKey(cts[2]) ? Localization.Instance[cts[2]] : cts[2];
        }
        if (cts.Length > 3 && !string.IsNullOrEmpty(cts[3]))
        {
            attackerID = cts[3];
        }
        if (cts.Length > 4 && !string.IsNullOrEmpty(cts[4]))
        {
            targetID = cts[4];
        }
        if (cts.Length > 5 && !string.IsNullOrEmpty(cts[5]))
        {
            // The skill id is kept as the string sent, and stays null when absent.
            skillID = cts[5];
        }
        if (cts.Length > 6 && !string.IsNullOrEmpty(cts[6]))
        {
            // Cast straight to ActionParamEnum; a missing field leaves the enum's zero value, so
            // there is no separate marker like the -1 hero index of the attack message.
            actionID = (ActionParamEnum)int.Parse(cts[6]);
        }
    }

    public NetMessageType MsgID
    {
        get { return netType; }
    }

    public bool Succeed { get; set; }

    public string RetDesc { get; set; }

    public string attackerID { get; private set; }

    public string targetID { get; private set; }

    public string skillID { get; private set; }

    public ActionParamEnum actionID { get; private set; }
}

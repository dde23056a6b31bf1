/// <summary>
/// The result of a hit (80 normal, 91 skill): fields 3 and 4 are the hurt and the attacking side
/// (HurtInfo, AttackerInfo records), field 5 an optional status effect "effectID~seconds or
/// distance".
/// </summary>
public class NotifyUpdateHurtMsg : IMsg
{
    private NetMessageType netType = NetMessageType.NOTIFY_NORMAL_HURT_RESULT_ID;

    public NotifyUpdateHurtMsg(string[] cts)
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
        mHurtedInfo = new HurtInfo(cts.Length > 3 ? cts[3] : string.Empty);
        mAttackInfo = new AttackerInfo(cts.Length > 4 ? cts[4] : string.Empty);
        if (cts.Length > 5 && !string.IsNullOrEmpty(cts[5]))
        {
            hurtEffectInfo = new HurtEffectInfo(cts[5]);
        }
    }

    public NetMessageType MsgID
    {
        get { return netType; }
    }

    public bool Succeed { get; set; }

    public string RetDesc { get; set; }

    public HurtInfo mHurtedInfo { get; private set; }

    public AttackerInfo mAttackInfo { get; private set; }

    public HurtEffectInfo hurtEffectInfo { get; private set; }
}

/// <summary>
/// A status effect of a hit: 1 knockback (by the distance), 2 stun, 3 freeze, 4 quick attack, 5
/// quick move, 6 chaos, 7 poison, 8 frozen damage (for the seconds).
/// </summary>
public class HurtEffectInfo
{
    public HurtEffectInfo(string content)
    {
        string[] cts = content.Split('~');
        if (cts.Length > 0 && !string.IsNullOrEmpty(cts[0]))
        {
            effectID = int.Parse(cts[0]);
        }
        if (cts.Length > 1 && !string.IsNullOrEmpty(cts[1]))
        {
            freezetimerOrDistance = float.Parse(cts[1]);
        }
    }

    public int effectID { get; private set; }

    public float freezetimerOrDistance { get; private set; }
}

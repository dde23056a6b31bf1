/// <summary>
/// A monster grazes a unit: field 3 the unit, field 4 the number shown, field 5 the effects
/// ('*'-separated numbers) shown over it.
/// </summary>
public class NotifyMonsterHpMsg : IMsg
{
    public NotifyMonsterHpMsg(string[] cts)
    {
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
            monsterID = cts[3];
        }
        cutBloodHurtEffect = new CutBloodHurtEffect();
        if (cts.Length > 4 && !string.IsNullOrEmpty(cts[4]))
        {
            cutBloodHurtEffect.cutBloodValue = cts[4];
        }
        cutBloodHurtEffect.hurtEffects = HurtInfo.ParseEffects<HurtInfo.HurtEffectType>(cts.Length > 5 ? cts[5] : string.Empty);
    }

    public NetMessageType MsgID
    {
        get { return NetMessageType.NOTIFY_MONSTER_HP_ID; }
    }

    public bool Succeed { get; set; }

    public string RetDesc { get; set; }

    public string monsterID { get; private set; }

    public CutBloodHurtEffect cutBloodHurtEffect { get; private set; }
}

/// <summary>
/// The texts shown over a grazed unit, followed by a number.
/// </summary>
public class CutBloodHurtEffect
{
    public HurtInfo.HurtEffectType[] hurtEffects;
    public string cutBloodValue;
}

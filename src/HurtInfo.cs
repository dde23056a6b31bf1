using System.Globalization;
/// <summary>
/// The hurt side of a hit: the unit hit, the animation it plays, the effects shown over it, the
/// damage and its hit points left (0 to 1). One '~'-separated record: npcID~actionID~effects
/// ('*'-separated numbers)~hurtNumber~hpPercent.
/// </summary>
public class HurtInfo
{
    public enum HurtEffectType
    {
        HURT_DOUBLE_HIT,
        HURT_HUOMIANBAOJI,
        HURT_MIANYI,
        HURT_HURT_JIANMIAN,
        HURT_NOT_HIT,
        HURT_SLOW,
        HURT_XUANYUN,
        HURT_ZHAOJIA,
        HURT_SHANBI,
        HURT_HURT_BINGDONG,
        HURT_HURT_HUNLUAN,
        HURT_POISONING,
        HURT_FROZENDAMAGE,
    }

    public HurtInfo(string content)
    {
        string[] cts = content.Split('~');
        if (cts.Length > 0 && !string.IsNullOrEmpty(cts[0]))
        {
            npcID = cts[0];
        }
        if (cts.Length > 1 && !string.IsNullOrEmpty(cts[1]))
        {
            actionID = (ActionParamEnum)int.Parse(cts[1]);
        }
        if (cts.Length > 2 && !string.IsNullOrEmpty(cts[2]))
        {
            hurtEffects = ParseEffects<HurtEffectType>(cts[2]);
        }
        if (cts.Length > 3 && !string.IsNullOrEmpty(cts[3]))
        {
            hurtNumber = int.Parse(cts[3]);
        }
        if (cts.Length > 4 && !string.IsNullOrEmpty(cts[4]))
        {
            hpPercent = float.Parse(cts[4], CultureInfo.InvariantCulture);
        }
    }

    /// <summary>
    /// A '*'-separated list of effect numbers; empty parts are skipped.
    /// </summary>
    public static T[] ParseEffects<T>(string content)
    {
        System.Collections.Generic.List<T> effects = new System.Collections.Generic.List<T>();
        foreach (string effect in content.Split('*'))
        {
            if (!string.IsNullOrEmpty(effect))
            {
                effects.Add((T)(object)int.Parse(effect));
            }
        }
        return effects.ToArray();
    }

    public string npcID { get; private set; }
    public ActionParamEnum actionID { get; private set; }
    public HurtEffectType[] hurtEffects { get; private set; }
    public int hurtNumber { get; private set; }
    public float hpPercent { get; private set; }
}

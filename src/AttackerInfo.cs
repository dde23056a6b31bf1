using System.Globalization;
/// <summary>
/// The attacking side of a hit: the unit, the effects shown over it and its hit points left (0 to
/// 1). One '~'-separated record: npcID~effects ('*'-separated numbers)~hpPercent.
/// </summary>
public class AttackerInfo
{
    public enum AttackEffectType
    {
        ATTACK_ADD_EXTRA_ATTACK,
        ATTACK_GET_BLOOD,
        ATTACK_GET_LAN,
        ATTACK_SKILL_HANBINGLINGYU,
        ATTACK_GET_LIVE,
        ATTACK_GET_POWER,
        ATTACK_ONE_ATACK,
        ATTACK_YASUI_DAMAGE,
        ATTACK_QUICK_ATTACK,
        ATTACK_QUICK_MOVE,
    }

    public AttackerInfo(string content)
    {
        string[] cts = content.Split('~');
        if (cts.Length > 0 && !string.IsNullOrEmpty(cts[0]))
        {
            npcID = cts[0];
        }
        if (cts.Length > 1 && !string.IsNullOrEmpty(cts[1]))
        {
            attackTypes = HurtInfo.ParseEffects<AttackEffectType>(cts[1]);
        }
        if (cts.Length > 2 && !string.IsNullOrEmpty(cts[2]))
        {
            hpPercent = float.Parse(cts[2], CultureInfo.InvariantCulture);
        }
    }

    public string npcID { get; private set; }
    public AttackEffectType[] attackTypes { get; private set; }
    public float hpPercent { get; private set; }
}

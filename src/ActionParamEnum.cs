/// <summary>
/// The values of a unit's Animator integer parameter. ATTACK1 to SKILLATTACK_Loop2 are the attack
/// and skill animations; ATTACK_11 + 1 to 3 are the player's three attacks. 10 is death and 16 the
/// leap, which Monster sets by number.
/// </summary>
public enum ActionParamEnum
{
    IDLE = 0,
    MOVE = 1,
    JUMP = 2,
    DAMAGE = 3,
    ATTACK1 = 4,
    ATTACK3 = 6,
    SKILLATTACK_Loop2 = 9,
    ATTACK_11 = 11,
}

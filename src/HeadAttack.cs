/*
 * Ends the countdown the same way as its base class, and also sets the attacker's attack speed
 * back to 1.
 */
using UnityEngine;

public class HeadAttack:HeadShowEffect
{
    protected override void timetotal0()
    {
        attacker.attakerSpeed = 1;
        timeTextStr = timeTextStr0;
        timeText.text = timeTextStr;

        CancelInvoke(methodName);
    }

}

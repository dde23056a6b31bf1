/*
 * Shows an attack-speed label above the target's head with a countdown for existTime, followed by
 * the recover text. The effect is returned 2 s after existTime. If the target dies first, the
 * attacker's attack speed is reset to 1 and the effect is returned at once.
 */
using UnityEngine;

public class ShowAttakerSpeed : AbstractVfx
{
    public HeadShowEffect headShowEffect;
    private AbstractNpc targetScript;

    public override void Attacker(Transform attacker)
    {
    }

    public override void SetTarget(AbstractNpc target, float existTime)
    {

        transform.position = new Vector3(target.transform.position.x, target.transform.position.y + target.GetModelHight + 0.15f, target.transform.position.z);
        transform.parent = target.transform;
        targetScript = target;
        // Returning 2 s after existTime keeps the recover text, shown once the countdown ends,
        // visible for a short while.
        StartCoroutine(EnqueVfx(existTime + 2));
        headShowEffect.Init(attacker, string.Format("{0}+", Localization.Instance["attackspeed"]), Localization.Instance["attackspeedrecover"], existTime);

    }

    protected override void Update()
    {
        if (targetScript && targetScript.gameObject.activeSelf)
        {
            // Dying is the only early path, and it resets the speed here because the label's own
            // reset never runs then.
            if (targetScript.isDie || (targetScript.NpcID == UserData.Instance.myPlayer.NpcID && UserData.Instance.CurrentHP == 0))
            {
                attacker.attakerSpeed = 1;
                StartCoroutine(EnqueVfx(0));
            }
        }
    }
}

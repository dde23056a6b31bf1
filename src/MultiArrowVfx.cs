/*
 * Drives a group of SingleArrow children. On enable it clears the shared and per-arrow hit
 * records, copies SetSpeed to each arrow and puts each one back at its stored local position.
 * SetTarget turns the group toward the target on the horizontal plane and passes ownership on to
 * every arrow.
 */
using UnityEngine;

public class MultiArrowVfx : AbstractVfx
{

    public Vector3[] originVecs = null;
    public SingleArrow[] arrows = null;

    public override void SetTarget(AbstractNpc target, float existTime)
    {
        transform.LookAt(new Vector3(target.transform.position.x, transform.position.y, target.transform.position.z));
        for (int i = 0; i < arrows.Length; i++)
        {
            SingleArrow arrowScirpt = arrows[i];
            arrowScirpt.isOwner = this.isOwner;
        }
    }

    void OnEnable()
    {
        SingleArrow.attacksdtarget = null;
        // The loop runs over originVecs, so arrows must have at least as many entries.
        for (int i = 0; i < originVecs.Length; i++)
        {
            arrows[i].singleTarget = null;
            arrows[i].SetSpeed = SetSpeed;
            arrows[i].transform.localPosition = originVecs[i];
        }
    }

    public override void Attacker(Transform attacker)
    {
    }
}

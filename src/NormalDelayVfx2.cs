/*
 * Attaches the effect half a unit above the target and returns it after existTime. The owning
 * client also sends a skill hurt request with its own player's id and the current quick key. It is
 * returned early on target death, or when the local player's HP reaches zero.
 */
using UnityEngine;
public class NormalDelayVfx2 : AbstractVfx
{
    private AbstractNpc targetScript;
    public override void Attacker(Transform attacker)
    {
    }

    public override void SetTarget(AbstractNpc target, float existTime)
    {
        StartCoroutine(EnqueVfx(existTime));
        transform.position = new Vector3(target.transform.position.x, target.transform.position.y + 0.5f, target.transform.position.z);
        transform.parent = target.transform;
        AbstractNpc script = target.GetComponent<AbstractNpc>();
        targetScript = script;
        if (isOwner)
        {
            // The id sent is the local player's own NpcID, not the target's.
            mFightProxy.RequestSkillHurt(UserData.Instance.myPlayer.NpcID, UserData.Instance.currentQuickKey.keyID);
        }
  
    }

    protected override void Update()
    {
        base.Update();
        // The early return only happens when the target is the local player, because only then
        // does the HP check apply.
        if (targetScript.isDie || (targetScript.NpcID == UserData.Instance.myPlayer.NpcID && UserData.Instance.CurrentHP == 0))
        {
            StartCoroutine(EnqueVfx(0));
        }
    }

}

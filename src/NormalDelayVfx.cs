/*
 * Places the effect half a unit above the target, parents it to the target, and returns it after
 * delayTime. It is returned early once the target dies, or, when the target is the local player,
 * once HP reaches zero.
 */
using UnityEngine;

/// <summary>
/// 此技能单独使用分支，客户端上不播报服务端伤害
/// </summary>
public class NormalDelayVfx : AbstractVfx
{
    private AbstractNpc targetScript;
    public override void Attacker(Transform attacker)
    {
    }

    public override void SetTarget(AbstractNpc target, float existTime)
    {
        transform.position = new Vector3(target.transform.position.x, target.transform.position.y + 0.5f, target.transform.position.z);
        transform.parent = target.transform;
        AbstractNpc script = target.GetComponent<AbstractNpc>();
        targetScript = script;
        StartCoroutine(EnqueVfx(delayTime));
    }

    protected override void Update()
    {
        base.Update();
        if (targetScript.isDie || (targetScript.NpcID == UserData.Instance.myPlayer.NpcID && UserData.Instance.CurrentHP == 0))
        {
            StartCoroutine(EnqueVfx(0));
        }
    }
}

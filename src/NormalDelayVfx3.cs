/*
 * Plays a particle effect on the target and sizes it up for large targets. The owning client sends
 * hurt: a skill hurt request for a CityPlayer attacker, or the monster command for a Monster
 * attacker. Monster targets stop navigating for existTime and then resume. The effect is returned
 * after existTime plus 0.5 s, or at once on death.
 */
using UnityEngine;
using System.Collections;

public class NormalDelayVfx3 : AbstractVfx
{
     private AbstractNpc targetScript; 
	public override void Attacker(Transform attacker)
	{
	}
	
	public override void SetTarget(AbstractNpc target, float existTime)
	{
	    ParticleSystem particleSystemScript = this.GetComponent<ParticleSystem>();

	    // Only a scale x above 2 changes the size: scale 3 gives start size 3, while smaller
	    // targets keep the prefab's size.
	    if (target.transform.localScale.x > 2) {
            particleSystemScript.startSize = target.transform.localScale.x;
        }
        transform.position = new Vector3(target.transform.position.x, target.transform.position.y+ 0.3f, target.transform.position.z);
        transform.parent = target.transform;
        particleSystemScript.Play();
        targetScript = target;
		if (isOwner)
		{
			if (attacker as CityPlayer)
			{
				mFightProxy.RequestSkillHurt(target.NpcID, attacker.currentSkillID);
			}
			else if (attacker as Monster)
			{
				(attacker as Monster).SendMonstergwkCmd(target.NpcID,attacker.currentSkillID,attacker.NpcID);
			}
		}

		// 客户端获取目标是怪物类型时
		if (target as Monster)
		{
			target.StopNavAgent();
			StartCoroutine(ContinueNavAgent(target, existTime));
		}
		// The extra half second lets the effect outlast the navigation pause.
		StartCoroutine(EnqueVfx(existTime + 0.5f));
	}

	private IEnumerator ContinueNavAgent(AbstractNpc script, float time)
	{
		yield return new WaitForSeconds(time);
		// If the target is inactive after the wait, it is stopped instead of resumed.
		if (script && script.gameObject.activeSelf)
		{
			script.ResumeNavAgent();
		}
		else
		{
			script.Stop();
		}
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

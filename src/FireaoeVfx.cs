/*
 * When the owning client's area effect touches an NPC other than its attacker, and that attacker
 * is a Monster, it waits two seconds and then sends the monster's current skill command against
 * that NPC.
 */
using UnityEngine;
using System.Collections;

public class FireaoeVfx : AbstractVfx {

	void OnTriggerEnter(Collider other)
	{
		if (isOwner) {
			AbstractNpc hurter = other.GetComponent<AbstractNpc>();
			if (hurter != null && hurter != attacker) {

				if (attacker as Monster)
				{
					StartCoroutine(wait1s(attacker as Monster,hurter));
				}

			}
		}
	}

	private IEnumerator wait1s(Monster attacker,AbstractNpc hurter)
	{
		yield return new WaitForSeconds(2);
		// Either side may be destroyed during the wait, and Unity's object check then skips the
		// send.
		if(hurter && attacker)
		{
			attacker.SendMonstergwkCmd(hurter.NpcID, attacker.currentSkillID,attacker.NpcID);
		}

	}

	public override void SetTarget (AbstractNpc target, float existTime)
	{

	}

	public override void Attacker (Transform attacker)
	{
	}
}

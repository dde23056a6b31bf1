/*
 * A homing projectile that turns each frame toward a point half a unit above its target and moves
 * at speed times SetSpeed. When it hits that target, the owning client sends a hurt request unless
 * the target is tagged NetPlayer. Every client then marks it removed and returns it through
 * EnqueVfx.
 */
using UnityEngine;


public class MonsterFireBall : AbstractVfx
{

	protected AbstractNpc myTarget;
	protected Transform myTran;
	protected Transform mAttacker;
	/// <summary>
	/// Set on hit to stop movement, and cleared on enable so a reused instance flies again.
	/// </summary>
	protected bool removed;
	protected  float speed = 20;
	protected void Awake()
	{
		myTran = transform;
	}
	
	protected void OnEnable()
	{
		removed = false;
	}
	
	protected virtual void OnTriggerEnter(Collider other)
	{
		// With no target, contacts are ignored, and Update leaves the projectile where it is.
		if (myTarget == null)
		{
			return;
		}

		if (isOwner)
		{
			if (other.gameObject.Equals(myTarget.gameObject))
			{
				if (myTarget.gameObject.tag != "NetPlayer")
				{
					removed = true;

					// A normal attack sends the far-monster hurt request with the attacker's id; a
					// skill sends the monster command with the current skill id instead.
					if( mVfxData.isNormalAttack)
					{
						mFightProxy.RequestFarMonsterHurt(attacker.NpcID);
					}
					else
					{
						//怪物受伤得请求gwk
						(attacker as Monster).SendMonstergwkCmd(myTarget.NpcID,attacker.currentSkillID,attacker.NpcID);
					}
					
					StartCoroutine(EnqueVfx(0));
				}
				else
				{
					removed = true;
					StartCoroutine(EnqueVfx(0));
				}
			}
		}
		else
		{
			if (other.gameObject.Equals(myTarget.gameObject))
			{
				removed = true;
				StartCoroutine(EnqueVfx(0));
			}
		}
	}
	
	public override void SetTarget (AbstractNpc target, float existTime)
	{
		myTarget = target;
		if (myTarget == null)
		{
			return;
		}
		myTran.LookAt(myTarget.transform.position + new Vector3(0, 0.5f, 0));
	}
	
	protected override void Update ()
	{
		base.Update();

		if (!removed)
		{
			if (myTarget == null)
			{
				return;
			}
			myTran.LookAt(myTarget.transform.position + new Vector3(0, 0.5f, 0));
			// The step scales with frame time, so at speed 20 and SetSpeed 1 it covers 20 units
			// per second.
			myTran.position += myTran.forward * Time.deltaTime * speed * SetSpeed;
		}
	}
	public override void Attacker(Transform attacker)
	{
		mAttacker = attacker;
	}
}

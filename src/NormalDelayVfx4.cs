/*
 * Attaches the effect to the attacker and loads a self-buff model onto the attacker, which is
 * destroyed after 9 seconds. Attacker must be called before SetTarget, because SetTarget positions
 * and parents the effect from the stored attacker transform. Update advances a timer scaled by
 * SetSpeed. On the owning client, once the timer passes the trigger time, it raises
 * GAME_CHAOFENG_VFX_EVENT with the VFX data. Before that, local HP of zero returns both the effect
 * and the model.
 */
using UnityEngine;
using System.Collections;

public class NormalDelayVfx4 : AbstractVfx
{
    float attexistTime;
    CityPlayer player;
    GameObject modelObj;
    Transform attackerTran;
    public override void Attacker(Transform attacker)
    {
        attackerTran = attacker;
        player = GetComponent<CityPlayer>();
        ModelManager.Instance.AsynLoadModel("VFX/ShurikenMagic1/Effects/jjzsselfBuff", (model) =>
        {
            AbstractVfx script = model.GetComponent<AbstractVfx>();
            model.transform.parent = attacker;
            model.transform.position = new Vector3(attacker.position.x, attacker.position.y+0.5f, attacker.position.z);
            modelObj = model;
            // The 9 s destroy timer starts only when the asynchronous load finishes, not when
            // Attacker is called.
            StartCoroutine(EnqueVfx2(9));
        });
    }

    protected IEnumerator EnqueVfx2(float time)
    {
        yield return new WaitForSeconds(time);
        Destroy(modelObj);
    }

    public override void SetTarget(AbstractNpc target, float existTime)
    {
        attexistTime = existTime;
        StartCoroutine(EnqueVfx(existTime));
        // The timer restarts at each SetTarget, so the trigger time counts from that call.
        timer = 0;
        transform.position = new Vector3(attackerTran.position.x, attackerTran.position.y+0.5f, attackerTran.position.z);
        transform.parent = attackerTran;
    }

    protected override void Update()
    {
        timer += Time.deltaTime * SetSpeed;
        if (isOwner)
        {
            if (timer > mVfxData.triggerTime)
            {
                // Clearing isOwner makes the event fire only once, and it also stops the HP check
                // that follows.
                isOwner = false;
                EventCenter.HandleGameEvent(GameEventType.GAME_CHAOFENG_VFX_EVENT, mVfxData);
            }
            if (isOwner)
            {
                if (UserData.Instance.CurrentHP == 0)
                {
                    StartCoroutine(EnqueVfx(0));
                    StartCoroutine(EnqueVfx2(0));
                }
                
            }
        }
    }
 }

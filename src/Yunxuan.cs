/*
 * Applies a status chosen by VFX id. 8008 sits at model height with a xuanyun label and makes the
 * target wobble. 8009 grows an ice column and shows a bingdong label above the head. Other ids sit
 * half a unit up with no label. Monster and NetPlayer targets stop navigating for existTime and
 * then resume. The effect follows the target and is returned after existTime plus 0.5 s, or at
 * once on death.
 */
using System.Collections;
using UnityEngine;

public class Yunxuan : AbstractVfx {
    public HeadShowEffect headShowEffect;
    private AbstractNpc targetScript;
    protected float value = 0;
    public Transform bingdongparent;
    public override void Attacker(Transform attacker)
    {
    }
    /// <summary>
    /// Grows bingdongparent from scale 1 by (1,10,1) per second until y reaches the model height. A
    /// height of 2 stops after about 0.1 s with y ≈ 2. Because y starts at 1, a height of 1 or less
    /// stops after the first frame.
    /// </summary>
    IEnumerator buttonAnimation(float GetModelHight)
    {
        value = 0;
        while (true)
        {
            value += Time.deltaTime;
            bingdongparent.localScale = Vector3.one + value*new Vector3(1,10,1);
            yield return null;
            if (bingdongparent.localScale.y >= GetModelHight)
            {
                break;
            }
        }

    }

    public override void SetTarget(AbstractNpc target, float existTime)
    {
        if (mVfxData.VFXID == 8008)
        {
            transform.position = new Vector3(target.transform.position.x, target.transform.position.y + target.GetModelHight, target.transform.position.z);
            headShowEffect.Init(attacker, Localization.Instance["xuanyun"], Localization.Instance["xuanyun"], existTime);
        }
        else if (mVfxData.VFXID == 8009) {
            transform.position = new Vector3(target.transform.position.x, target.transform.position.y, target.transform.position.z);
            StartCoroutine(buttonAnimation(target.GetModelHight));
            headShowEffect.transform.position = new Vector3(target.transform.position.x, 0.8f + target.transform.position.y + target.GetModelHight, target.transform.position.z);
            headShowEffect.Init(attacker, Localization.Instance["bingdong"], Localization.Instance["bingdong"], existTime);
        }
        else
        {
            transform.position = new Vector3(target.transform.position.x, target.transform.position.y + 0.5f, target.transform.position.z);
        }
        transform.parent = target.transform;

        targetScript = target;
        // Only Monster and NetPlayer targets have their navigation paused; other targets keep
        // moving.
        if (target as Monster || target as NetPlayer)
        {
            target.StopNavAgent();
            StartCoroutine(ContinueNavAgent(target, existTime));
        }
        StartCoroutine(EnqueVfx(existTime + 0.5f));
    }

    private IEnumerator ContinueNavAgent(AbstractNpc script, float time)
    {
        yield return new WaitForSeconds(time);
        // An inactive target is stopped instead of resumed.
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
        if (targetScript && targetScript.gameObject.activeSelf)
        {
            if (mVfxData.VFXID == 8008)
            {
                // Rocks the target's x and z rotation by up to 2 degrees at 5 radians per second
                // of Time.time, while keeping its heading.
                targetScript.transform.eulerAngles = new Vector3(Mathf.Sin(Time.time * 5) * 2, targetScript.transform.eulerAngles.y, Mathf.Sin(Time.time * 5) * 2);
            }
                if (targetScript.isDie || (targetScript.NpcID == UserData.Instance.myPlayer.NpcID && UserData.Instance.CurrentHP == 0))
                {
                    StartCoroutine(EnqueVfx(0));
                }

          

        }
    }
}

using System.Collections;
using UnityEngine;

/// <summary>
/// A skill or status effect played on a unit. Init hands it its table row, the unit that cast it
/// and whether this client owns it (only the owner reports hits); the effect then goes back to the
/// model pool by its prefab path.
/// </summary>
public abstract class AbstractVfx : MonoBehaviour
{
    protected VFXData mVfxData;
    protected AbstractNpc attacker;
    protected bool isOwner;
    /// <summary>
    /// How long a delayed effect stays on its target, in seconds.
    /// </summary>
    public float delayTime = 1f;
    protected float timer;
    /// <summary>
    /// Speed multiplier: the caster's attack speed.
    /// </summary>
    [HideInInspector]
    public float SetSpeed = 1;

    private bool hurtReported;
    private FightProxy fightProxy;

    protected FightProxy mFightProxy
    {
        get
        {
            if (fightProxy == null)
            {
                fightProxy = ProxyManager.Instance.RetrieveProxy<FightProxy>();
            }
            return fightProxy;
        }
    }

    public void Init(VFXData data, AbstractNpc attacker, bool isOwner)
    {
        mVfxData = data;
        this.attacker = attacker;
        this.isOwner = isOwner;
        timer = 0;
        hurtReported = false;
        SetSpeed = attacker != null ? attacker.attakerSpeed : 1;
    }

    public abstract void Attacker(Transform attacker);

    public abstract void SetTarget(AbstractNpc target, float existTime);

    /// <summary>
    /// An area effect of the local player reports, once its trigger time has passed, where it
    /// landed, so that the units inside its radius are hurt.
    /// </summary>
    protected virtual void Update()
    {
        timer += Time.deltaTime * SetSpeed;
        if (isOwner && !hurtReported && mVfxData != null && !mVfxData.isSingle && attacker is CityPlayer && timer >= mVfxData.triggerTime)
        {
            hurtReported = true;
            mVfxData.currentPos = transform.position;
            EventCenter.HandleGameEvent(GameEventType.GAME_REPORT_CALCULATE_VFX_HURT_EVENT, mVfxData);
        }
    }

    protected virtual void BeforeEnqueVfx()
    {
    }

    /// <summary>
    /// After the delay the effect leaves its target and goes back to the pool (an effect without a
    /// table row is destroyed). An effect already pooled is left as it is.
    /// </summary>
    protected IEnumerator EnqueVfx(float delay)
    {
        yield return new WaitForSeconds(delay);
        if (this == null || !gameObject.activeSelf)
        {
            yield break;
        }
        BeforeEnqueVfx();
        if (mVfxData != null)
        {
            ModelManager.Instance.Enqueue(mVfxData.VFXPath, gameObject);
        }
        else
        {
            Destroy(gameObject);
        }
    }
}

using System.Collections;
using UnityEngine;
using UnityEngine.AI;

/// <summary>
/// Base of every unit in a scene: the player, other players, monsters and pets. It keeps the unit's
/// animator, navigation and combat state; a unit returns to the model pool by its prefab path.
/// </summary>
public abstract class AbstractNpc : MonoBehaviour, ITouchTarget, IPrefabPath
{
    public bool isDie;
    public bool isDamage;
    protected bool isOn;
    protected bool isWalk;
    public float distance;
    public float attakerSpeed = 1;
    public string currentSkillID = string.Empty;
    public float moveSpeed;
    public float modelWidth;
    protected float modelHight;
    protected GameObject myGameOB;
    public NavMeshAgent navAgent;
    protected Animator playerAnimator;
    protected string paramName = ConstValue.AnimatorParameterName;
    protected ActionParamEnum paramType = ActionParamEnum.IDLE;
    public Transform mAttackTarget;

    /// <summary>
    /// Damage numbers rise from above the head, each one a little higher than the last, over
    /// three rows.
    /// </summary>
    private int cutBloodIndex;

    public string PrefabPath { get; set; }

    public float GetModelHight
    {
        get { return modelHight; }
    }

    protected Transform attackTarget
    {
        get { return mAttackTarget; }
    }

    protected virtual void Awake()
    {
        myGameOB = gameObject;
        playerAnimator = GetComponent<Animator>();
        navAgent = GetComponent<NavMeshAgent>();
    }

    public virtual void Init(object data, string modelKey)
    {
    }

    public virtual string NpcID
    {
        get { return string.Empty; }
    }

    public virtual string followId
    {
        get { return string.Empty; }
    }

    public virtual bool Identify(string id)
    {
        return NpcID.Equals(id);
    }

    public virtual void ShowTargetIcon()
    {
    }

    public virtual void PlayAction(ActionParamEnum type)
    {
        paramType = type;
        if (playerAnimator != null)
        {
            playerAnimator.SetInteger(paramName, (int)type);
        }
    }

    public virtual void PlaySkillAction(ActionParamEnum type)
    {
        PlayAction(type);
    }

    public virtual void PlayDieAction()
    {
        isDie = true;
        Stop();
        if (playerAnimator != null)
        {
            playerAnimator.SetInteger(paramName, 10);
        }
    }

    protected virtual void ChargeTarget()
    {
    }

    protected virtual void LeapAttack()
    {
    }

    /// <summary>
    /// Walks to the position.
    /// </summary>
    public void SetTarget(Vector3 pos)
    {
        if (navAgent != null && navAgent.enabled)
        {
            navAgent.isStopped = false;
            navAgent.SetDestination(pos);
            isWalk = true;
        }
        else
        {
            transform.position = pos;
        }
    }

    public void StopNavAgent()
    {
        if (navAgent != null && navAgent.enabled)
        {
            navAgent.isStopped = true;
        }
    }

    public void ResumeNavAgent()
    {
        if (navAgent != null && navAgent.enabled)
        {
            navAgent.isStopped = false;
        }
    }

    /// <summary>
    /// Stands still where it is: no path, no walk.
    /// </summary>
    public void Stop()
    {
        if (navAgent != null && navAgent.enabled)
        {
            navAgent.ResetPath();
            navAgent.isStopped = true;
        }
        isWalk = false;
    }

    /// <summary>
    /// Chaos: the unit runs about for the given seconds, then stands.
    /// </summary>
    public void Scared(float seconds)
    {
        StartCoroutine(ScaredRun(seconds));
    }

    private IEnumerator ScaredRun(float seconds)
    {
        float end = Time.time + seconds;
        while (Time.time < end && !isDie)
        {
            Vector2 offset = Random.insideUnitCircle * 3;
            SetTarget(transform.position + new Vector3(offset.x, 0, offset.y));
            PlayAction(ActionParamEnum.MOVE);
            yield return new WaitForSeconds(1f);
        }
        Stop();
        PlayAction(ActionParamEnum.IDLE);
    }

    /// <summary>
    /// Multiplies the walk speed: 0.5 while frozen, 1 to restore it.
    /// </summary>
    public void SetWalkSpeed(float factor)
    {
        if (navAgent != null)
        {
            navAgent.speed = moveSpeed * factor;
        }
    }

    public Vector3 GetCutbloodintQueue()
    {
        cutBloodIndex = (cutBloodIndex + 1) % 3;
        return transform.position + new Vector3(0, modelHight + 0.3f * cutBloodIndex, 0);
    }

    public void EnqueueModel()
    {
        if (!string.IsNullOrEmpty(PrefabPath))
        {
            ModelManager.Instance.Enqueue(PrefabPath, gameObject);
        }
    }
}

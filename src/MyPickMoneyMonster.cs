/*
 * A helper NPC that fetches gold: SetTarget queues positions, and LateUpdate, each time the
 * NavMeshAgent has come to rest, sends it to the next queued position at moveSpeed or, with the
 * queue empty, to a point beside the player at the player's stickMoveSpeed. Because the
 * empty-queue branch runs again at every rest, the monster keeps following the player between
 * pickups. Awake and Start set it up like the combat monster but always use a 1.5 trigger radius,
 * and its ID, name and icon are fixed rather than read from data.
 */
using UnityEngine;
using UnityEngine.AI;
using System.Collections;
using System.Collections.Generic;

public class MyPickMoneyMonster : AbstractNpc
{
    protected NPCHeroInfo npcHeroInfo;

    private Transform playerTran;
    /// <summary>
    /// FIFO of boxed Vector3 targets; LateUpdate casts each back when it dequeues.
    /// </summary>
    private Queue goldpostion = new Queue();
    /// <summary>
    /// Set by LateUpdate when it handles a rest and cleared again by SetDestination, which
    /// LateUpdate calls right after.
    /// </summary>
    private bool lastisArrived;
    protected override void Awake()
    {
        if (gameObject.GetComponent<Rigidbody>() == null)
        {
            var rigidbody = gameObject.AddComponent<Rigidbody>();
            rigidbody.freezeRotation = true;
            rigidbody.isKinematic = true;
        }
    }

    // Use this for initialization
    void Start()
    {
        myGameOB = gameObject;
        playerTran = GameObject.FindGameObjectWithTag("Player").transform;

        playerAnimator = GetComponent<Animator>();

        navAgent = gameObject.GetComponent<NavMeshAgent>();

        if (navAgent == null)
            navAgent = gameObject.AddComponent<NavMeshAgent>();

        if (navAgent != null)
        {
            navAgent.speed = moveSpeed;
            navAgent.stoppingDistance = 1f;
            navAgent.angularSpeed = 720f;
            navAgent.autoRepath = false;
            navAgent.height = 2f;
            navAgent.obstacleAvoidanceType =
                UnityEngine.AI.ObstacleAvoidanceType.NoObstacleAvoidance;
        }

        if (GetComponent<CapsuleCollider>() == false)
        {
            var capsuleCollider = gameObject.AddComponent<CapsuleCollider>();
            capsuleCollider.isTrigger = true;
            capsuleCollider.height = 2f;
            capsuleCollider.radius = 1.5f;
            capsuleCollider.center = new Vector3(0f, 1f, 0f);
        }
    }

    public override string NpcID
    {
        // Fixed ID shared by every instance.
        get { return "0000"; }
    }

    public override string followId
    {
        get { return "0000"; }
    }

    public override void Init(object data, string modelKey)
    {
        isDie = false;
        npcHeroInfo = DataManager.Instance.RetriveNpcByModelKey(modelKey);
        modelWidth = GetComponentInChildren<SkinnedMeshRenderer>().bounds.size.z;
        // Speed is fixed at 10; Start copies it to the agent, so Init has to run first. Gold runs
        // use it, while following the player uses stickMoveSpeed.
        moveSpeed =10;
        PrefabPath = npcHeroInfo.CityModelPath;

        modelHight = npcHeroInfo.ModelHeigh * transform.localScale.y;
    }

    public override bool Identify(string id)
    {
        // Answers false for every id.
        return false;
    }

    // npc左上角菜单显示
    public override void ShowTargetIcon()
    {
        TouchTargetInfo targetInfo = new TouchTargetInfo();
        targetInfo.targetName = "我的捡金币小能手";
        targetInfo.targetLevel = "1";
        targetInfo.hpPercent = 1f;
        targetInfo.targetID = "0000";
        targetInfo.tType = TouchTargetInfo.TargetType.MONSTER_TYPE;
        // The icon comes from a fixed model key, not from the modelKey given to Init.
        npcHeroInfo = DataManager.Instance.RetriveNpcByModelKey("TreasureChestMonster-Blue");
        targetInfo.iconPath = npcHeroInfo.HeroIconPath;
        EventCenter.HandleGameEvent(GameEventType.GAME_SHOW_SELECT_TARGET_ICON_EVENT, targetInfo);
    }

    public void ShowFollowIcon()
    {
        FollowInfo targetInfo = new FollowInfo();
        targetInfo.followName = "我的捡金币小能手";
        targetInfo.FollowID = "0000";
        npcHeroInfo = DataManager.Instance.RetriveNpcByModelKey("TreasureChestMonster-Blue");
        targetInfo.iconPath = npcHeroInfo.HeroIconPath;
        EventCenter.HandleGameEvent(GameEventType.GAME_SHOW_FOLLOW_ICON_EVENT, targetInfo);
    }

    // Update is called once per frame
    void Update()
    {
    }


    /// <summary>
    /// Only queues; the position is taken at the next rest in LateUpdate, in the order queued.
    /// </summary>
    public void SetTarget(Vector3 vec)
    {
        goldpostion.Enqueue(vec);
    }

    public void SetTongue()
    {
      
        
    }

    /// <summary>
    /// Clears lastisArrived and hands the point to the agent; LateUpdate calls it for every new
    /// leg.
    /// </summary>
    public void SetDestination(Vector3 vec)
    {
        lastisArrived = false;
        navAgent.SetDestination(vec);
    }

    void LateUpdate()
    {
        // Rest test: path computed, within stoppingDistance (1 from Start), and either no path
        // left or zero velocity.
        if (!navAgent.pathPending)
        {
            if (navAgent.remainingDistance <= navAgent.stoppingDistance)
            {
                if (!navAgent.hasPath || navAgent.velocity.sqrMagnitude == 0f)
                {
                    if (!lastisArrived)
                    {
                        lastisArrived = true;
                        Vector3 vec;
                        if (goldpostion.Count > 0)
                        {
                            vec = (Vector3) goldpostion.Dequeue();
                            // Faces the gold at once instead of waiting for the agent to turn.
                            transform.LookAt(vec);
                            navAgent.speed = moveSpeed;
                        }
                        else
                        {
                            // Point beside the player: subtracting (-2,0,2) adds 2 on x and takes
                            // 2 off z, e.g. player at (10,0,10) gives (12,0,8).
                            vec = UserData.Instance.myPlayer.transform.position-new Vector3(-2,0,2);
                            navAgent.speed = UserData.Instance.stickMoveSpeed;
                        }
                        SetDestination(vec);
                        Debug.Log("OK");
                    }
                }
                else
                {
                    Debug.Log("navAgent.hasPath 而且 navAgent.velocity.sqrMagnitude ！= 0f");
                }
            }
            else
            {
                Debug.Log("navAgent.remainingDistance 大于 navAgent.stoppingDistance");
            }
        }
        else
        {
            Debug.Log("navAgent.pathPending是true");
        }
    }

    // npc触发器
    void OnTriggerEnter(Collider other)
    {
    }

    void OnTriggerStay(Collider other)
    {
    }

    void OnTriggerExit(Collider other)
    {
    }

    public override void PlayAction(ActionParamEnum actionType)
    {
        PlayMonsterAction(actionType);
    }

    /// <summary>
    /// Records paramType and faces the target but plays no animation; an attack-range value then
    /// blocks PlayMonsterAction from playing anything but IDLE or MOVE.
    /// </summary>
    public override void PlaySkillAction(ActionParamEnum type)
    {
        paramType = type;
        if (attackTarget != null)
        {
            transform.LookAt(attackTarget.transform);
        }
    }

    public override void PlayDieAction()
    {
        isDie = true;
        playerAnimator.SetInteger(paramName, 10);
        if (navAgent != null)
        {
            navAgent.isStopped = true;
            isWalk = false;
        }

        StartCoroutine(DiedNpc());
    }


    /// <summary>
    /// Fades for 3 s if a FadeModel exists, then returns the object to the pool under PrefabPath.
    /// </summary>
    IEnumerator DiedNpc()
    {
        var script = gameObject.GetComponent<FadeModel>();
        if (script != null)
            script.Hidden(3f);

        yield return new WaitForSeconds(3.0f);
        if (!string.IsNullOrEmpty(PrefabPath))
            ModelManager.Instance.Enqueue(PrefabPath, gameObject);
    }
    /// <summary>
    /// Same gating as the combat monster: an attack or skill paramType lets only IDLE and MOVE
    /// through; otherwise DAMAGE plays a hit sound, a MOVE, then itself.
    /// </summary>
    private void PlayMonsterAction(ActionParamEnum type)
    {
        bool Isplay = true;

        if (type >= ActionParamEnum.ATTACK1 && type <= ActionParamEnum.ATTACK3 && mAttackTarget != null)
        {
            transform.LookAt(attackTarget.transform);
        }

        if (paramType >= ActionParamEnum.ATTACK1 && paramType <= ActionParamEnum.SKILLATTACK_Loop2)
        {
            if (type == ActionParamEnum.IDLE || type == ActionParamEnum.MOVE)
            {
                Isplay = true;
            }
            else
            {
                Isplay = false;
            }
        }
        else
        {
            if (type == ActionParamEnum.DAMAGE)
            {
                SoundManager.Instance.Play3DSFX("be_hitted", gameObject);
                PlayMonsterAction(ActionParamEnum.MOVE);
            }
        }

        if (Isplay)
        {
            paramType = type;
            playerAnimator.SetInteger(paramName, (int) type);
        }
    }
}

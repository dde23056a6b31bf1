/*
 * A combat monster NPC: Awake and Start give it a kinematic Rigidbody, an Animator, a
 * NavMeshAgent, a trigger CapsuleCollider and a Trajectory component. Init fills monsterInfo and
 * npcHeroInfo, which the identity, icon, trigger and collider code all read. Skills enter through
 * PlaySkillAction and ShowSkill: the charge skill sets isOn so Update drives ChargeTarget each
 * frame for up to two seconds, and the jump skill hands the target to Trajectory, while Arrive,
 * when called with true, applies the landing hit. Both paths send the same gwk command through
 * NetManager. Player trigger events request the monster's command and refresh NPC state displays,
 * and death fades the model before returning it to ModelManager.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

public class Monster : AbstractNpc
{
    public MonsterInfo monsterInfo { get; private set; }

    protected NPCHeroInfo npcHeroInfo;

    private Transform playerTran;

    /// <summary>
    /// Pool key for the charge effect, used both to load it and to hand it back to ModelManager.
    /// </summary>
    private string SwordvfxPre = "VFX/ShurikenMagic1/Effects/Swordvfx";

    private Trajectory Trajectory;
    /// <summary>
    /// Seconds since the current charge began; Update ends the charge once this passes 2.
    /// </summary>
    private float timers;

    /// <summary>
    /// Animator value stored by ShowSkill and played when a charge or jump reaches the target.
    /// </summary>
    private int type;
    private GameObject Swordvfx;


    /// <summary>
    /// True while a player is inside the trigger of a monster that has a command and grade type 99
    /// or above; OnTriggerStay then keeps the monster facing the player.
    /// </summary>
    private bool istriggerEnter;

    protected override void Awake()
    {
        // A kinematic Rigidbody lets the trigger collider raise trigger events while position
        // stays under script and NavMeshAgent control; frozen rotation keeps physics from tipping
        // the model.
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
        // A Player-tagged object must exist when Start runs, or this line throws.
        playerTran = GameObject.FindGameObjectWithTag("Player").transform;

        playerAnimator = GetComponent<Animator>();

        navAgent = gameObject.GetComponent<NavMeshAgent>();

        if (navAgent == null)
            navAgent = gameObject.AddComponent<NavMeshAgent>();

        if (navAgent != null)
        {
            // moveSpeed is set by Init from npcHeroInfo, so Init has to run before Start for the
            // agent to get it.
            navAgent.speed = moveSpeed;
            navAgent.stoppingDistance = 1f;
            navAgent.angularSpeed = 720f;
            // The agent does not recompute paths on its own; ChargeTarget and JumpToKill set
            // destinations explicitly.
            navAgent.autoRepath = false;
            navAgent.height = 2f;
            navAgent.obstacleAvoidanceType =
                UnityEngine.AI.ObstacleAvoidanceType.NoObstacleAvoidance;
        }

        // Unity's implicit bool on a missing component is false, so a collider is added only when
        // none exists; an existing one keeps its own settings.
        if (GetComponent<CapsuleCollider>() == false)
        {
            var capsuleCollider = gameObject.AddComponent<CapsuleCollider>();
            capsuleCollider.isTrigger = true;
            capsuleCollider.height = 2f;
            // Reads monsterInfo, so Init must already have run; grade type 99 gets a wider 1.5
            // radius, other grades keep the default.
            if (monsterInfo.monsterGradeType == 99)
            {
                capsuleCollider.radius = 1.5f;
            }

            capsuleCollider.center = new Vector3(0f, 1f, 0f);
        }
        // JumpToKill drives the jump through this component.
        Trajectory = gameObject.AddComponent<Trajectory>();
        
    }

    public override string NpcID
    {
        get { return monsterInfo.MonsterID; }
    }

    public override string followId
    {
        get { return monsterInfo.followId; }
    }

    /// <summary>
    /// Takes the MonsterInfo data and a model key; data that is not a MonsterInfo leaves
    /// monsterInfo null, which the ID, icon and trigger code then dereference.
    /// </summary>
    public override void Init(object data, string modelKey)
    {
        isDie = false;
        monsterInfo = data as MonsterInfo;
        npcHeroInfo = DataManager.Instance.RetriveNpcByModelKey(modelKey);
        // Width is the z extent of the first child SkinnedMeshRenderer's world-space bounds; a
        // model without one throws here.
        modelWidth = GetComponentInChildren<SkinnedMeshRenderer>().bounds.size.z;
        moveSpeed = npcHeroInfo.MoveSpeed;

        PrefabPath = npcHeroInfo.CityModelPath;

        // Scaled height, e.g. ModelHeigh 2 with local y scale 1.5 gives 3.
        modelHight = npcHeroInfo.ModelHeigh * transform.localScale.y;
    }

    public override bool Identify(string id)
    {
        return monsterInfo.MonsterID.Equals(id);
    }

    // npc左上角菜单显示
    public override void ShowTargetIcon()
    {
        TouchTargetInfo targetInfo = new TouchTargetInfo();
        targetInfo.targetName = monsterInfo.MonsterName;
        targetInfo.targetLevel = monsterInfo.LV;
        // The selection panel always shows full health.
        targetInfo.hpPercent = 1f;
        targetInfo.targetID = monsterInfo.MonsterID;
        targetInfo.tType = TouchTargetInfo.TargetType.MONSTER_TYPE;
        // Reloads npcHeroInfo from monsterInfo.ModelIDKey, replacing what Init loaded from its
        // modelKey argument.
        npcHeroInfo = DataManager.Instance.RetriveNpcByModelKey(monsterInfo.ModelIDKey);
        targetInfo.iconPath = npcHeroInfo.HeroIconPath;
        EventCenter.HandleGameEvent(GameEventType.GAME_SHOW_SELECT_TARGET_ICON_EVENT, targetInfo);
    }

    public void ShowFollowIcon()
    {
        FollowInfo targetInfo = new FollowInfo();
        targetInfo.followName = monsterInfo.MonsterName;
        targetInfo.FollowID = monsterInfo.MonsterID;
        npcHeroInfo = DataManager.Instance.RetriveNpcByModelKey(monsterInfo.ModelIDKey);
        targetInfo.iconPath = npcHeroInfo.HeroIconPath;
        EventCenter.HandleGameEvent(GameEventType.GAME_SHOW_FOLLOW_ICON_EVENT, targetInfo);
    }

    // Update is called once per frame
    void Update()
    {
        // isOn is the charge flag set by ShowSkill; while it holds, the monster turns toward the
        // target on the horizontal plane, keeping its own y so it stays upright, and advances.
        if (isOn)
        {
            if (mAttackTarget)
            {
                transform.LookAt(new Vector3(mAttackTarget.position.x, transform.position.y, mAttackTarget.position.z)
                );
            }

            ChargeTarget();
                
            timers += Time.deltaTime;
            // Charge timeout: after more than 2 seconds, about 120 frames at 60 fps, the charge
            // stops and the animator goes back to 0 even if the target was not reached.
            if (timers > 2f)
            {
                isOn = false;
                playerAnimator.SetInteger(paramName, 0);
                timers = 0;
            }
        }
    }

    /// <summary>
    /// One second after a load is requested, hands whatever Swordvfx then references back to
    /// ModelManager under SwordvfxPre.
    /// </summary>
    IEnumerator waittoEnqueue()
    {
        yield return new WaitForSeconds(1);
        ModelManager.Instance.Enqueue(SwordvfxPre, Swordvfx);
    }

    /// <summary>
    /// Dispatches on currentSkillID rather than type; type is the animator value to play, either at
    /// once or when the skill lands.
    /// </summary>
    public void ShowSkill(int type)
    {
        if (currentSkillID.Equals(MonsterSkillID.npc_chongfeng.ToString()))
        {//牛头帐篷技能
            var distance = Vector3.Distance(transform.position, mAttackTarget.position);
            // Charges only at range 3 to 20; at 2.5 or 25 units it returns early, leaving isOn
            // false and playing nothing.
            if (distance <3||distance>20)
            {
                return;
            }

            
            // Loads a new effect only when none is showing; the callback places it 0.5 above the
            // monster and parents it so it travels with the charge.
            if (Swordvfx==null|| Swordvfx.activeSelf==false)
            {
                ModelManager.Instance.AsynLoadModel(SwordvfxPre, (GameObject model) => {
                    model.transform.position = new Vector3(transform.position.x, transform.position.y + 0.5f, transform.position.z);
                    model.transform.parent = transform;
                    Swordvfx = model;
                });
                StartCoroutine(waittoEnqueue());

            }
            this.type = type;
            // Zeroing timers gives each charge its full 2 seconds in Update.
            timers = 0;
            isOn = true;
        }
        else if (currentSkillID.Equals(MonsterSkillID.gwtz.ToString()))
        {//野猪之王骨无条
            var distance = Vector3.Distance(transform.position, mAttackTarget.position);
            if (distance < 3 || distance > 20)
            {
                return;
            }
            this.type = type;
            // Same 3 to 20 range as the charge; type waits in the field until Arrive plays it.
            JumpToKill(); 
        }
        else
        {
            // Any other skill simply plays its value on the animator.
            playerAnimator.SetInteger(paramName, type);
        }
    }

    //优美的抛物线
    private void JumpToKill()
    {
        // Starts the jump: the agent heads for the target, animator value 1 plays, and
        // Trajectory.Init receives the target, 3 and 7 times attakerSpeed.
        navAgent.SetDestination(mAttackTarget.position);
        playerAnimator.SetInteger(paramName, 1);
        this.Trajectory.Init(mAttackTarget, 3, 7*attakerSpeed);
    }

    /// <summary>
    /// Lands the jump hit when called with true: ignores collisions with the target's capsule,
    /// plays the stored type, spawns effect 8007 and sends the gwk command.
    /// </summary>
    public void Arrive(bool isarrive)
    {
        if (isarrive && mAttackTarget != null && transform != null)
        {
            Physics.IgnoreCollision(mAttackTarget.transform.GetComponent<CapsuleCollider>(), GetComponent<CapsuleCollider>());
            playerAnimator.SetInteger(paramName, type);
            var vfx = DataManager.Instance.RetriveVFXByID(8007);
            // With no effect record it returns before sending, so no gwk command goes out for this
            // hit.
            if (vfx == null)
            {
                return;
            }
            ModelManager.Instance.AsynLoadModel(vfx.VFXPath, (GameObject model) => {
                var abstractVfx = model.GetComponent<AbstractVfx>();
                abstractVfx.Init(vfx, this, this != null);

                // npc添加特效挂载点
                abstractVfx.Attacker(transform);
                // This callback runs when loading finishes, so mAttackTarget is read then, not
                // when Arrive was called.
                abstractVfx.SetTarget(mAttackTarget.GetComponent<AbstractNpc>(), 5f);
            });
            SendMonstergwkCmd(mAttackTarget.GetComponent<AbstractNpc>().NpcID, currentSkillID, NpcID);
        }
    }

    /// <summary>
    /// Each frame sets the agent destination and also moves the transform straight at the target by
    /// 20 times attakerSpeed units per second, e.g. 0.4 units per 0.02 s frame at speed 1.
    /// </summary>
    protected override void ChargeTarget()
    {
        if (mAttackTarget == null)
            return;
        navAgent.SetDestination(mAttackTarget.position);
        playerAnimator.SetInteger(paramName, 1);
        transform.position = Vector3.MoveTowards(transform.position, mAttackTarget.position, 20 * Time.deltaTime*attakerSpeed);
        float distance = Vector3.Distance(transform.position, mAttackTarget.position);
        // Contact within 1 unit: collisions with the target stop, the stored type plays, the hit
        // is sent and isOn clears so Update stops calling here.
        if (distance <= 1f)
        {
            Physics.IgnoreCollision(mAttackTarget.transform.GetComponent<CapsuleCollider>(), GetComponent<CapsuleCollider>());
            playerAnimator.SetInteger(paramName, type);
            SendMonstergwkCmd(mAttackTarget.GetComponent<AbstractNpc>().NpcID, currentSkillID, NpcID);
            isOn = false;
        }
    }

    /// <summary>
    /// Builds gwk target*|skill|a|b where a and b are the first two space-separated parts of
    /// attackID, which must contain a space; e.g. attackID m 12, target p1, skill s gives gwk
    /// p1*|s|m|12.
    /// </summary>
    public void SendMonstergwkCmd(string BeAttackID, string currentSkillID, string attackID)
    {
        NetManager.Instance.SendBusinessContent(string.Format("gwk {0}*|{1}|{2}|{3}", BeAttackID, currentSkillID,
            attackID.Split(' ')[0],attackID.Split(' ')[1]), true);
    }

    /// <summary>
    /// Only turns to face the target and plays animator value 16; it does not move, and clears isOn
    /// once the target is within 1 unit.
    /// </summary>
    protected override void LeapAttack()
    {
        if (mAttackTarget == null)
            return;
        transform.LookAt(new Vector3(mAttackTarget.position.x, transform.position.y, mAttackTarget.position.z));
        playerAnimator.SetInteger(paramName, 16);
        float distance = Vector3.Distance(transform.position, mAttackTarget.position);
        if (distance <= 1f)
        {
            Physics.IgnoreCollision(mAttackTarget.transform.GetComponent<CapsuleCollider>(), GetComponent<CapsuleCollider>());
            isOn = false;
        }
    }

    // npc触发器
    void OnTriggerEnter(Collider other)
    {
        // Only the Player tag counts, and only monsters with a non-empty MonsterCommond send the
        // request; grade type 99 or above also starts facing the player.
        if (other.gameObject.CompareTag("Player"))
        {
            if (!string.IsNullOrEmpty(monsterInfo.MonsterCommond))
            {
                ProxyManager.Instance.RetrieveProxy<SembleNotifyProxy>().RequestCommond(monsterInfo.MonsterCommond);

                if (monsterInfo.monsterGradeType >= 99)
                {
                    istriggerEnter = true;
                }
            }
        }
    }

    void OnTriggerStay(Collider other)
    {
        if (istriggerEnter)
        {

            // Fires for any collider staying inside, but turns the monster only while the last
            // animator layer is in its Idle state.
            if (playerAnimator.GetCurrentAnimatorStateInfo(playerAnimator.layerCount - 1).IsName("Idle") && playerTran != null)
            {
                transform.LookAt(new Vector3(playerTran.position.x, transform.position.y, playerTran.position.z));
            }
        }
    }

    void OnTriggerExit(Collider other)
    {
        // Uses the same checks as OnTriggerEnter; leaving hides the top and right NPC state
        // displays, then recreates the top one with this monster's MStateType under its ID.
        if (other.gameObject.CompareTag("Player"))
        {
            if (!string.IsNullOrEmpty(monsterInfo.MonsterCommond))
            {
                if (monsterInfo.monsterGradeType >= 99)
                {
                    istriggerEnter = false;
                }

                // 一离开,就隐藏
                EventCenter.HandleGameEvent(GameEventType.GAME_TOP_NPC_STATE_HIDDEN_EVENT, monsterInfo.MonsterID);
                EventCenter.HandleGameEvent(GameEventType.GAME_RIGHT_NPC_STATE_HIDDEN_EVENT, null);

                FollowStateInfo followStateInfo = new FollowStateInfo();

                followStateInfo.uniqueID = monsterInfo.MonsterID;

                followStateInfo.stateList = new List<NpcStateInfo>();

                followStateInfo.stateList.Add(new NpcStateInfo(monsterInfo.MStateType));

                EventCenter.HandleGameEvent(GameEventType.GAME_TOP_NPC_STATE_CREATE_EVENT, followStateInfo);
            }
        }
    }

    public override void PlayAction(ActionParamEnum actionType)
    {
        PlayMonsterAction(actionType);
    }

    public override void PlaySkillAction(ActionParamEnum type)
    {
        // Recording paramType first means a value between ATTACK1 and SKILLATTACK_Loop2 makes
        // PlayMonsterAction drop every action but IDLE and MOVE until one of those replaces it.
        paramType = type;
        if (attackTarget != null)
        {
            transform.LookAt(attackTarget.transform);
        }

        ShowSkill((int)type);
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
    /// Starts a 3 s fade if a FadeModel is present and hides a child named Quad, then after 3 s
    /// returns the object to the pool by PrefabPath; with no PrefabPath it stays in the scene.
    /// </summary>
    IEnumerator DiedNpc()
    {
        var script = gameObject.GetComponent<FadeModel>();
        if (script != null)
            script.Hidden(3f);

        if (transform.Find("Quad"))
            transform.Find("Quad").gameObject.SetActive(false);

        yield return new WaitForSeconds(3.0f);
        if (!string.IsNullOrEmpty(PrefabPath))
            ModelManager.Instance.Enqueue(PrefabPath, gameObject);
    }
    /// <summary>
    /// While paramType is an attack or skill value, only IDLE and MOVE get through. Otherwise
    /// DAMAGE plays a hit sound and a MOVE first, then itself: e.g. from IDLE, DAMAGE sets MOVE,
    /// then paramType and the animator end on DAMAGE.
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
            playerAnimator.SetInteger(paramName, (int)type);
        }
    }
    /// <summary>
    /// Destroys the first AbstractVfx found on this object or its children whenever it is disabled;
    /// any further ones stay.
    /// </summary>
    void OnDisable()
    {
        if (GetComponentInChildren<AbstractVfx>())
        {
            Destroy(GetComponentInChildren<AbstractVfx>().gameObject);
        }
    }
}

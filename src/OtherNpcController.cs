/*
 * Keeps track of the other entities around the local player: network players, free monsters, and
 * follower monsters that belong to an owner ID. Each group lives in its own dictionary keyed by
 * ID. Game events arrive through HandleEvent and drive all changes. Server notices create models
 * asynchronously (a null placeholder is stored first), move them, apply damage and effects, kill
 * them or remove them, and RetriveTarget resolves an ID to a Transform for most of these handlers.
 * Local input paths pick targets (a cycling change-target list, a nearest-monster fallback, area
 * and circle scans) and send requests through FightProxy. Update runs periodic culling of distant
 * players and orphaned followers, plus alert-range checks on some monster types.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class OtherNpcController : MVCBehavior
{
    /// <summary>
    /// Backing field for mFightProxy. Read it through that property so it is fetched from
    /// ProxyManager on first use.
    /// </summary>
    private FightProxy fightProxy;

    /// <summary>
    /// 需要的最大目标数
    /// </summary>
    private const int maxCount = 10;
    /// <summary>
    /// 视框内的最大数
    /// </summary>
    private const int maxScreen = 10;
    /// <summary>
    /// 检测距离
    /// </summary>
    private const int maxDistance = 15;

    /// <summary>
    /// 当前按了几次[改变目标]键
    /// </summary>
    private int clickCount = 0;

    /// <summary>
    /// 地图中怪物的个数
    /// </summary>
    private int monsterDicCount = 0;

    /// <summary>
    /// Keyed by player ID. A key can map to null while its model is still loading (CreateNetPlayer
    /// stores a null placeholder), which is why several readers check the value before using it.
    /// </summary>
    public Dictionary<string, NetPlayer> netPlayerDic = new Dictionary<string, NetPlayer>();
    /// <summary>
    /// Monsters whose followId is null or empty, keyed by MonsterID. Like netPlayerDic, an entry
    /// holds null until MonsterModelLoad's callback assigns the Monster component.
    /// </summary>
    public Dictionary<string, Monster> monsterDic = new Dictionary<string, Monster>();

    public Dictionary<string, Monster> activeMonsterDic = new Dictionary<string, Monster>();
    /// <summary>
    /// Monsters with a non-empty followId, keyed by MonsterID. The owner is either the local player
    /// or a key of netPlayerDic. CheckRemoveMonsterFollow pools any entry whose owner is neither.
    /// </summary>
    public Dictionary<string, Monster> monsterFollowDic = new Dictionary<string, Monster>();

    /// <summary>
    /// Resolved during field initialization, so ProxyManager must already hold a TeamProxy when
    /// this component is created.
    /// </summary>
    private TeamProxy teamProxy = ProxyManager.Instance.RetrieveProxy<TeamProxy>();

    /// <summary>
    /// 最近的123个目标
    /// </summary>
    [HideInInspector]
    public List<AbstractNpc> Close123list = new List<AbstractNpc>();
    /// <summary>
    /// Holds the list reference taken from TeamProxy at construction. Changes made to that same
    /// list object are visible here, but a list assigned later to teamInfoList would not be.
    /// </summary>
    private List<TeamInfo> tInfo = ProxyManager.Instance.RetrieveProxy<TeamProxy>().teamInfoList;
    /// <summary>
    /// Offset added to ATTACK_11 for CityPlayer attackers in UpdateAttack. It cycles 1, 2, 3 and is
    /// reset to 1 before use once it passes 3, so a fourth attack plays ATTACK_11 + 1 again.
    /// </summary>
    private int actionID = 1;
    /// <summary>
    /// Player IDs for which the friend-online notice has already been raised in CreateNetPlayer.
    /// </summary>
    List<string> hasonlinefriends = new List<string>();
    /// <summary>
    /// Scratch list of net player keys to remove in CheckRemoveNetPlayer. Keys are gathered first
    /// because a Dictionary cannot be modified while it is being enumerated, and the list is
    /// cleared after each pass.
    /// </summary>
    private List<string> idKeyList = new List<string>();
    /// <summary>
    /// Scratch list of follower keys for CheckRemoveMonsterFollow. It follows the same
    /// collect-then-remove pattern and is cleared after each pass.
    /// </summary>
    private List<string> midKeyList = new List<string>();
    /// <summary>
    /// Keys of monsters currently inside their alert radius. Unlike the two scratch lists, it
    /// persists between JudegDis calls so that the first "mk" is sent only on entry into the
    /// radius.
    /// </summary>
    private List<string> disKeyList = new List<string>();

    //检测间隔
    private float checkRemoveTimer = 10f;
    /// <summary>
    /// Minimum seconds between repeated "mk" sends for monsters that are already inside the radius.
    /// It is measured by timer3, which all monsters share.
    /// </summary>
    private float checkDisTwice = 3f;
    /// <summary>
    /// Seconds between JudegDis passes, measured by timer2. The 10-second checkRemoveTimer above
    /// governs the two removal checks through timer.
    /// </summary>
    private float checkDis = 0.5f;
    /// <summary>
    /// Accumulates frame time toward checkRemoveTimer and is reset in Update.
    /// </summary>
    float timer;
    float timer2;
    /// <summary>
    /// Reset only inside JudegDis when a repeat "mk" is sent, so it keeps growing while no monster
    /// is in range.
    /// </summary>
    float timer3;

    /// <summary>
    /// Always yields the class name, "OtherNpcController".
    /// </summary>
    public string Name
    {
        get
        {
            return typeof(OtherNpcController).Name;
        }
    }

    // 重写IEventHandle中的接口
    public override bool HandleEvent(GameEventType eventtype, object data)
    {
        // Payloads are cast with "as", so a payload of the wrong type reaches its handler as null.
        // Each event type maps to exactly one case, and unknown types fall through to default.
        switch (eventtype)
        {
            case GameEventType.GAME_NOTIFY_NETPLAYER_ENTER_EVENT:
                NotifyNetPlayerEnter(data);
                break;
            case GameEventType.GAME_NOTIFY_NETPLAYER_MOVE_EVENT:
                NotifyNetPlayerMove(data);
                break;
            case GameEventType.GAME_NOTIFY_NETPLAYER_EXIT_EVENT:
                NotifyNetPlayerExit(data);
                break;
            case GameEventType.GAME_SHOW_EAT_BUFF_EFFECT_EVENT:
                ViewUtil.ShowRecoverEffect(UserData.Instance.myPlayer.transform);
                break;
            case GameEventType.GAME_CITY_REFRESH_MONSTERS_EVENT:
                RefreshMonstorInfo(data);
                break;
            case GameEventType.NOTIFY_MONSTER_MOVE_EVENT:
                NotifyMonsterMove(data as NotifyMonsterMoveMsg);
                break;
            case GameEventType.GAME_NOTIFY_CAN_ATTACK_EVENT:
                MonsterCanAttack(data as NotifyCanAttackMsg);
                break;
            case GameEventType.GAME_NOTIFY_UPDATE_ATTACK_EVENT:
                UpdateAttack(data as NotifyUpdateAttackMsg);
                break;
            case GameEventType.GAME_NOTIFY_JUMP_EVENT:
                PlayJumpAction(data as NotifyUpdateAttackMsg);
                break;
            case GameEventType.GAME_NOTIFY_UPDATE_HURT_EVENT:
                UpdateHurt(data as NotifyUpdateHurtMsg);
                break;
            case GameEventType.GAME_SHOW_OTHER_HURTEFFECT_EVENT:
                NotifyShowHurtEffect(data as NotifyMonsterHpMsg);
                break;
            case GameEventType.GAME_PLAY_DRINK_ACTION_EVENT:
                UpdateDrinkAction(data as NotifyUpdateUseBuffMsg);
                break;
            case GameEventType.GAME_PLAY_SKILL_EVENT:
                UpdatePlaySkillAction(data as NotifyUpdateUseSkillMsg);
                break;
            case GameEventType.GAME_REPORT_CALCULATE_HURT_EVENT:
                CalculateHurt(data as SkillData);
                break;
            case GameEventType.NOTIFY_SCENE_MONSTER_REMOVE_EVENT:
                NotifyMonsterDied(data as string);
                break;
            case GameEventType.GAME_PLAYER_DIED_EVENT:
                NotifyPlayerDied(data as string);
                break;
            case GameEventType.GAME_REPORT_CALCULATE_VFX_HURT_EVENT:
                CalculateVfxHurt(data as VFXData);
                break;
            case GameEventType.GAME_TOUCH_OPERATE_BUTTON_EVENT:
                HandleTouchOperateSkillEvent(data as SkillDataAndOperateInfo);
                break;
            case GameEventType.GAME_CHANGE_TARGET_EVENT:
                HandleChangeTargetEvent();
                break;
            case GameEventType.GAME_REPORT_ADDHP_VFX_CHOOSEFRIEND_EVENT:
                ChooseTeammate(data as VFXData);
                break;
            case GameEventType.GAME_CHAOFENG_VFX_EVENT:
                ChooseInsideUnitCircleMonster(data as VFXData);
                break;
            case GameEventType.NOTIFY_REMOVE_NPC_FROM_DIC_EVENT:
                HandleRemoveNetPlayerFromDic(data as string);
                break;
            case GameEventType.NOTIFY_REMOVE_NPC_WHICH_USEHOTPOINT_EVENT:
                HandleRemoveNetPlayer(data as string);
                break;
            case GameEventType.NOTIFY_NEW_MONSTER_BORN_EVENT:
                // CreateMonster receives the newMonster field directly, so a newly born monster
                // takes the same create-or-reinit path as one from a city refresh list.
                CreateMonster((data as NotifyMonsterBornMsg).newMonster);
                break;
            case GameEventType.NOTIFY_CREATE_MyPickMoneyMonster_EVENT:
                CreateMyPickMoneyMonster();
                break;
            // This event and GAME_CLEAR_ALL_NETPLAYER_OMONSTER_EVENT do the same work. Neither
            // clears monsterFollowDic; only GAME_CLEAR_ALL_FOLLOW_EVENT does that.
            case GameEventType.GAME_CLEAR_ALL_OTHER_PLAYER_EVENT:
                ClearAllNetPlayer();
                ClearAllMonster();
                break;
            case GameEventType.GAME_CLEAR_ALL_MONSTER_EVENT:
                ClearAllMonster();
                break;
            case GameEventType.GAME_CLEAR_ALL_FOLLOW_EVENT:
                ClearAllFollow();
                break;
            case GameEventType.GAME_CLEAR_ALL_NETPLAYER_OMONSTER_EVENT:
                ClearAllNetPlayer();
                ClearAllMonster();
                break;
            case GameEventType.GAME_REMOVE_SCENE_NOHAVE_OTHERS:
                NotifyTargetNotHave((data as RetNormalAttackMsg).otherID);
                break;
            default:
                break;
        }
        // After the switch, every event, handled here or not, is also passed to the base class.
        return base.HandleEvent(eventtype, data);
    }

    private FightProxy mFightProxy
    {
        get
        {
            // Lazy fetch: the first access stores the proxy, and later accesses reuse the stored
            // reference.
            if (fightProxy == null)
            {
                fightProxy = ProxyManager.Instance.RetrieveProxy<FightProxy>();
            }
            return fightProxy;
        }
    }

    public Transform RetriveTarget(string id)
    {
        // The lookup order is the local player first, then monsterDic, then monsterFollowDic, then
        // netPlayerDic, and the first match wins. It returns null when nothing matches, and
        // callers such as UpdateAttack then send "cwb" with that ID.
        if (UserData.Instance.UserUniqueID.Equals(id))
        {
            return UserData.Instance.myPlayer.transform;
        }
        // Monsters are matched on monsterInfo.MonsterID rather than by dictionary key, so this is
        // a linear scan over the values. Null placeholders are skipped so that unloaded entries
        // cannot match.
        foreach (Monster monster in monsterDic.Values)
        {
            if (monster != null)
            {
                if (monster.monsterInfo.MonsterID.Equals(id))
                {
                    return monster.transform;
                }
            }
        }
        foreach (Monster monster in monsterFollowDic.Values)
        {
            if (monster != null)
            {
                if (monster.monsterInfo.MonsterID.Equals(id))
                {
                    return monster.transform;
                }
            }
        }
        // Net players are matched by key, and a matching key whose value is still null is passed
        // over, so the method can return null for a player that is still loading.
        foreach (KeyValuePair<string, NetPlayer> player in netPlayerDic)
        {
            if (player.Key.Equals(id) && player.Value != null)
            {
                return player.Value.transform;
            }
        }
        return null;
    }

    #region 筛选最近的目标
    /// <summary>
    /// 从List删除一个非空对象
    /// </summary>
    /// <param name="npc"></param>
    private void Close123listRemove(AbstractNpc npc)
    {
        // The Contains guard leaves the list unchanged when the NPC is absent, and List.Remove
        // drops only the first occurrence. RetriveClose123Target never adds the same NPC twice.
        if (Close123list.Contains(npc))
        {
            Close123list.Remove(npc);
        }
    }

    private void RetriveClose123Target()
    {
        // The list is emptied before the scan, so after this call it holds only fresh candidates
        // whose distance fields were set during this pass.
        if (Close123list.Count > 0)

        {
            Close123list.Clear();
        }

        // Snapshot of the combined entity count. HandleChangeTargetEvent compares it with the live
        // total and forces a rescan when any dictionary has grown or shrunk since then.
        monsterDicCount = monsterDic.Count + monsterFollowDic.Count + netPlayerDic.Count;

        // The candidate sources are scanned in order: monsters, then followers, then net players.
        // The cap of maxCount (10) applies while filling and before sorting. When more than ten
        // qualify, the list keeps the first ten found in dictionary order.
        foreach (Monster monster in monsterDic.Values)
        {
            if (Close123list.Count < maxCount)
            {
                if (monster != null && !Close123list.Contains(monster))
                {
                    float distance = Vector3.Distance(monster.transform.position, UserData.Instance.myPlayer.transform.position);
                    monster.distance = distance;
                    // The test is strict: a monster 14.9 units away is taken, one at exactly 15 is
                    // not. Entries whose grade type is 99 are left out.
                    if (distance < maxDistance && monster.monsterInfo.monsterGradeType != 99)
                    {
                        Close123list.Add(monster);
                    }
                }
            }
            else
            {
                break;
            }
        }

        foreach (Monster monster in monsterFollowDic.Values)
        {
            if (Close123list.Count < maxCount)
            {
                // Followers owned by a teammate or by the local player are never offered as
                // targets.
                if (!teamProxy.IsTeammate(monster.followId) && (monster.followId != UserData.Instance.UserUniqueID) && !Close123list.Contains(monster))
                {
                    float distance = Vector3.Distance(monster.transform.position, UserData.Instance.myPlayer.transform.position);
                    monster.distance = distance;
                    if (distance < maxDistance)
                    {
                        Close123list.Add(monster);
                    }
                }
            }
            else
            {
                break;
            }
        }

        foreach (NetPlayer player in netPlayerDic.Values)
        {
            if (Close123list.Count < maxCount)
            {
                if (player != null && !Close123list.Contains(player))
                {
                    float distance = Vector3.Distance(player.transform.position, UserData.Instance.myPlayer.transform.position);
                    player.distance = distance;
                    if (distance < maxDistance)
                    {
                        Close123list.Add(player);
                    }
                }
            }
            else
            {
                break;
            }
        }

        // OrderBy sorts ascending by the distance values written just above, keeps the relative
        // order of equal distances, and replaces the field with a new list.
        Close123list = Close123list.OrderBy(s => s.distance).ToList();
    }
    #endregion

    private AbstractNpc RetriveCloseTarget(SkillData data)
    {
        // A distCache of 0 means nothing has been found yet, so the first monster inside
        // attackRadius is always taken and later ones replace it only if they are closer.
        float distCache = 0;
        AbstractNpc result = null;

        // Only monsterDic is searched; followers and net players are never auto-picked here.
        // Monsters tagged "CityNpc" (set by MonsterModelLoad when the model path contains "NPC")
        // are skipped.
        foreach (Monster monster in monsterDic.Values)
        {
            float distance = Vector3.Distance(monster.transform.position, UserData.Instance.myPlayer.transform.position);
            if (distance < data.attackRadius)
            {
                float modelWidth = monster.GetComponent<CapsuleCollider>().radius;
                if (monster.gameObject.tag != "CityNpc")
                    if ((distance < distCache) || (distCache == 0))
                    {
                        distCache = distance;
                        result = monster;
                    }
            }
        }
        return result;
    }


    private void MonsterCanAttack(NotifyCanAttackMsg msg)
    {
        // The message names a single attacker. Every monster in both dictionaries is offered to
        // MonsterAttackRquest, and only the one whose MonsterID equals msg.attackerID reacts.
        foreach (Monster monster in monsterDic.Values)
        {
            MonsterAttackRquest(msg, monster);
        }
        foreach (Monster monster in monsterFollowDic.Values)
        {
            MonsterAttackRquest(msg, monster);
        }
    }

    private void MonsterAttackRquest(NotifyCanAttackMsg msg, Monster m)
    {
        if (m == null)
        {
            return;
        }
        if (m.monsterInfo.MonsterID.Equals(msg.attackerID))
        {
            // A reaction happens only when the attack targets the local player. Other targets are
            // ignored on this client.
            if (msg.targetId == UserData.Instance.UserUniqueID)
            {
                if (UserData.Instance.UserUniqueID != null)
                {
                    float distance = Vector3.Distance(m.transform.position, UserData.Instance.myPlayer.transform.position);
                    // Near attack: the agent stops at modelWidth + 1, and the monster counts as in
                    // reach within modelWidth + 1.5. With modelWidth 1 it stops at 2. At a
                    // distance of 2.4 it turns to face the player and sends "mc"; at 3 it paths
                    // toward the player and sends "cc".
                    if (msg.MsgID == NetMessageType.NOTIFY_NEAR_CAN_ATTACK_ID)
                    {
                        m.navAgent.stoppingDistance = m.modelWidth + 1;
                        if (distance <= m.modelWidth + 1.5f)
                        {
                            m.transform.LookAt(UserData.Instance.myPlayer.transform.position);
                            NetManager.Instance.SendBusinessContent("mc " + msg.attackerID);
                        }
                        else
                        {
                            m.SetTarget(UserData.Instance.myPlayer.transform.position);
                            NetManager.Instance.SendBusinessContent("cc " + msg.attackerID);
                        }
                    }
                    else if (msg.MsgID == NetMessageType.NOTIFY_FAR_CAN_ATTACK_ID)
                    {
                        // Far attack: a fixed stopping distance of 8. Within 8 it sends "mc"
                        // without turning; otherwise it chases the player and sends "cc".
                        m.transform.transform.transform.GetComponent<UnityEngine.AI.NavMeshAgent>().stoppingDistance = 8;
                        if (distance < 8)
                        {
                            NetManager.Instance.SendBusinessContent("mc " + msg.attackerID);
                        }
                        else
                        {
                            m.SetTarget(UserData.Instance.myPlayer.transform.position);
                            NetManager.Instance.SendBusinessContent("cc " + msg.attackerID);
                        }
                    }
                }
            }
        }
    }

    private void UpdateAttack(NotifyUpdateAttackMsg data)
    {
        // An unknown attacker is reported with "cwb" plus its ID, and nothing is animated.
        if (RetriveTarget(data.attackerID) == null)
        {
            NetManager.Instance.SendBusinessContent("cwb " + data.attackerID);
            return;
        }
        Transform targetTransform = RetriveTarget(data.attackerID);
        // A non-negative heroIndex selects that hero's normal skill as the current skill. A
        // negative index clears currentSkillID to null.
        if (data.heroIndex >= 0)
        {
            targetTransform.GetComponent<AbstractNpc>().currentSkillID = DataManager.Instance.RetriveNormalSkillData(data.heroIndex).skillID;
        }
        else
        {
            targetTransform.GetComponent<AbstractNpc>().currentSkillID = null;
        }
        AbstractNpc target = targetTransform.GetComponent<AbstractNpc>();
        if (target)
        {
            Transform attackTargetTransform = RetriveTarget(data.targetID);
            // An unresolvable attack target is reported the same way, with "cwb" plus the target
            // ID. The attacker's skill has already been set at this point.
            if (attackTargetTransform == null)
            {
                NetManager.Instance.SendBusinessContent("cwb " + data.targetID);
                return;
            }
            // For attackers tagged "Player", the animation is dropped entirely when the target is
            // one of the local team's members or a team entry's teamId equals the attacker's
            // followId.
            if (targetTransform.tag == "Player")
            {
                for (int i = 0; i < tInfo.Count; i++)
                {
                    if (tInfo[i].teamMateID == data.targetID || tInfo[i].teamId == target.followId)
                    {
                        return;
                    }
                }
            }

            if (attackTargetTransform)
            {
                target.mAttackTarget = attackTargetTransform;
            }
            // CityPlayer attackers rotate through three attack animations using actionID. Every
            // other NPC plays the action the server sent.
            if (target as CityPlayer)
            {
                if (actionID > 3) { actionID = 1; }
                target.PlayAction(ActionParamEnum.ATTACK_11 + actionID);
                actionID++;
            }
            else
            {
                target.PlayAction(data.attackerAction);
            }
        }
    }

    private void PlayJumpAction(NotifyUpdateAttackMsg data)
    {
        // Same unresolved-attacker handling as UpdateAttack. The resolved NPC plays whatever
        // attackerAction the message carries.
        if (RetriveTarget(data.attackerID) == null)
        {
            NetManager.Instance.SendBusinessContent("cwb " + data.attackerID);
            return;
        }

        Transform targetTransform = RetriveTarget(data.attackerID);
        AbstractNpc target = targetTransform.GetComponent<AbstractNpc>();
        target.PlayAction(data.attackerAction);
    }

    /// <summary>
    /// Clears isDamage half a second after a hit. Each hit starts its own coroutine, so with hits
    /// at 0 s and 0.3 s the flag goes false at 0.5 s (the first coroutine) and is set false again
    /// at 0.8 s.
    /// </summary>
    IEnumerator ChangeDamage(AbstractNpc npc)
    {
        yield return new WaitForSeconds(0.5f);
        npc.isDamage = false;
    }

    private void NotifyShowHurtEffect(NotifyMonsterHpMsg msg)
    {
        Transform target = RetriveTarget(msg.monsterID);
        if (target)
        {
            // cutBloodValue is passed as the number that IEShowHurtEffect appends to every label
            // title.
            ShowHurtEffect(target, msg.cutBloodHurtEffect.hurtEffects, msg.cutBloodHurtEffect.cutBloodValue);
        }
    }

    private void UpdateHurt(NotifyUpdateHurtMsg data)
    {
        // The hurt side is resolved by mHurtedInfo.npcID and the attacker later by
        // mAttackInfo.npcID. Either may be missing, and each part below checks its own Transform.
        Transform targetTransform = RetriveTarget(data.mHurtedInfo.npcID);
        if (targetTransform)
        {
            AbstractNpc target = targetTransform.GetComponent<AbstractNpc>();
            target.isDamage = true;
            StartCoroutine(ChangeDamage(target));
            if (target)
            {
                // When an NPC damages itself (equal IDs), no hurt animation is played, though the
                // damage flag, effects and numbers still apply.
                if (data.mAttackInfo.npcID != data.mHurtedInfo.npcID)
                {
                    target.PlayAction((data.mHurtedInfo.actionID));
                }
            }
            if (data.mHurtedInfo.hurtEffects != null)
            {
                ShowHurtEffect(targetTransform, data.mHurtedInfo.hurtEffects);
            }
            // A hurtNumber of 0 shows neither the blood-drop animation nor a damage number.
            // Otherwise the number floats at the capsule collider's height.
            if (data.mHurtedInfo.hurtNumber != 0)
            {
                ViewUtil.ShowHurtDropBloodAnim(targetTransform);
                float modelHight = targetTransform.GetComponent<CapsuleCollider>().height;
                ViewUtil.ShowCutBlood(targetTransform, 0, modelHight, data.mHurtedInfo.hurtNumber, Color.white, Color.white, 1.5f);
            }
        }

        Transform attacker = RetriveTarget(data.mAttackInfo.npcID);
        if (attacker)
        {
            if (data.mAttackInfo.attackTypes != null)
            {
                ShowAttackEffect(attacker, data.mAttackInfo.attackTypes);
            }
        }


        // The first switch on effectID only queues floating labels. Ids 0 and 1 add no label, and
        // ids 4 and 5 label the attacker rather than the target.
        if (data.hurtEffectInfo != null)
        {
            switch (data.hurtEffectInfo.effectID)
            {
                case 0://无
                    break;
                case 1://击退
                    break;
                case 2://眩晕
                    ShowHurtEffect(targetTransform, new HurtInfo.HurtEffectType[] { HurtInfo.HurtEffectType.HURT_XUANYUN });
                    break;
                case 3://冰冻
                    ShowHurtEffect(targetTransform, new HurtInfo.HurtEffectType[] { HurtInfo.HurtEffectType.HURT_HURT_BINGDONG });
                    break;
                case 4://快速出拳  发起者
                    ShowAttackEffect(attacker, new AttackerInfo.AttackEffectType[] { AttackerInfo.AttackEffectType.ATTACK_QUICK_ATTACK });
                    break;
                case 5://快速出拳   target
                    ShowAttackEffect(attacker, new AttackerInfo.AttackEffectType[] { AttackerInfo.AttackEffectType.ATTACK_QUICK_MOVE });
                    break;
                case 6://混乱
                    ShowHurtEffect(targetTransform, new HurtInfo.HurtEffectType[] { HurtInfo.HurtEffectType.HURT_HURT_HUNLUAN });
                    break;
                case 7:
                    ShowHurtEffect(targetTransform, new HurtInfo.HurtEffectType[] { HurtInfo.HurtEffectType.HURT_POISONING });
                    break;
                case 8:
                    ShowHurtEffect(targetTransform, new HurtInfo.HurtEffectType[] { HurtInfo.HurtEffectType.HURT_FROZENDAMAGE });
                    break;         
                default:
                    break;
            }
        }
        // The attacker's entry is always added. The hurt entry is added only when the IDs differ,
        // because Dictionary.Add throws on a duplicate key.
        Dictionary<string, float> PlayerCurrentHPParam = new Dictionary<string, float>();
        PlayerCurrentHPParam.Add(data.mAttackInfo.npcID, data.mAttackInfo.hpPercent);
        if (data.mAttackInfo.npcID != data.mHurtedInfo.npcID)
        {
            PlayerCurrentHPParam.Add(data.mHurtedInfo.npcID, data.mHurtedInfo.hpPercent);
        }
        // The same dictionary feeds both refresh events, one for other players' HP and one for the
        // current target's HP.
        EventCenter.HandleGameEvent(GameEventType.GAME_REFRESH_OTHER_PLAYER_HP_EVENT, PlayerCurrentHPParam);
        EventCenter.HandleGameEvent(GameEventType.GAME_REFRESH_TARGET_HP_EVENT, PlayerCurrentHPParam);

        // The second switch applies the effect's behaviour and VFX after the HP refresh.
        // freezetimerOrDistance is a knockback distance for id 1 and a duration-like value passed
        // to MonsterVFXBySkillID for the others.
        if (data.hurtEffectInfo != null)
        {
            switch (data.hurtEffectInfo.effectID)
            {
                case 0://无
                    break;
                case 1://击退
                    // Knockback, stun and freeze are applied only while the hurt NPC still has HP
                    // above 0. A Trajectory component is added on first use and reused afterwards.
                    if (data.mHurtedInfo.hpPercent > 0 && targetTransform)
                    {
                        Trajectory trajectory = targetTransform.GetComponent<Trajectory>();
                        if (trajectory == null)
                        {
                            trajectory = targetTransform.gameObject.AddComponent<Trajectory>();
                        }

                        trajectory.JiTui(targetTransform, attacker, data.hurtEffectInfo.freezetimerOrDistance);
                    }
                    break;
                case 2://眩晕
                    if (data.mHurtedInfo.hpPercent > 0 && targetTransform)
                    {
                        AbstractNpc npc = targetTransform.GetComponent<AbstractNpc>();
                        npc.PlayAction(ActionParamEnum.IDLE);
                        AgentAnimEvents targetEvent = targetTransform.GetComponent<AgentAnimEvents>();
                        targetEvent.MonsterVFXBySkillID("yunxuan", targetTransform, data.hurtEffectInfo.freezetimerOrDistance);
                    }
                    break;
                case 3://冰冻
                    if (data.mHurtedInfo.hpPercent > 0 && targetTransform)
                    {
                        AbstractNpc npc = targetTransform.GetComponent<AbstractNpc>();
                        npc.PlayAction(ActionParamEnum.IDLE);
                        AgentAnimEvents targetEvent = targetTransform.GetComponent<AgentAnimEvents>();
                        targetEvent.MonsterVFXBySkillID("bingdong", targetTransform, data.hurtEffectInfo.freezetimerOrDistance);
                    }
                    break;
                case 4://快速出拳  发起者
                    if (attacker)
                    {
                        AbstractNpc npc = attacker.GetComponent<AbstractNpc>();
                        // Effect 4 sets the attacker's attakerSpeed to 2 in addition to its VFX.
                        // Effect 5 plays VFX only.
                        npc.attakerSpeed = 2;
                        AgentAnimEvents attackerEvent = attacker.GetComponent<AgentAnimEvents>();
                        attackerEvent.MonsterVFXBySkillID("attakerspeed", attacker, data.hurtEffectInfo.freezetimerOrDistance);
                    }
                    break;
                case 5://快速出拳   target
                    if (attacker)
                    {
                        AgentAnimEvents attackerEvent = attacker.GetComponent<AgentAnimEvents>();
                        attackerEvent.MonsterVFXBySkillID("fengxing1", attacker, data.hurtEffectInfo.freezetimerOrDistance);
                    }
                    break;
                case 6://混乱
                    if (targetTransform)
                    {
                        AbstractNpc npc = targetTransform.GetComponent<AbstractNpc>();
                        // Effect 6 applies whether or not HP remains, calling Scared with the same
                        // value that is passed on to the VFX.
                        npc.Scared(data.hurtEffectInfo.freezetimerOrDistance);
                        AgentAnimEvents targetEvent = targetTransform.GetComponent<AgentAnimEvents>();
                        targetEvent.MonsterVFXBySkillID("choas", targetTransform, data.hurtEffectInfo.freezetimerOrDistance);
                    } 
                    break;
                case 7:
                    if (targetTransform)
                    {
                        AgentAnimEvents targetEvent = targetTransform.GetComponent<AgentAnimEvents>();
                        targetEvent.MonsterVFXBySkillID("poisoning", targetTransform, data.hurtEffectInfo.freezetimerOrDistance);
                    }
                    break;
                case 8:
                    if (targetTransform)
                    {
                        AgentAnimEvents targetEvent = targetTransform.GetComponent<AgentAnimEvents>();
                        targetEvent.MonsterVFXBySkillID("frozendamage", targetTransform, data.hurtEffectInfo.freezetimerOrDistance);
                    }
                    break;
                default:
                    break;
            }
        }
    }

    private void ShowHurtEffect(Transform target, HurtInfo.HurtEffectType[] effects, string number = null)
    {
        // Runs as a coroutine so that several labels from one array appear 0.05 s apart instead of
        // all at once.
        StartCoroutine(IEShowHurtEffect(target, effects, number));
    }

    private IEnumerator IEShowHurtEffect(Transform target, HurtInfo.HurtEffectType[] effects, string number = null)
    {
        // The label height comes from the target's CapsuleCollider, and i + 1 is passed as the
        // second argument, giving each effect in the array its own index starting at 1.
        float height = target.GetComponent<CapsuleCollider>().height;
        for (int i = 0; i < effects.Length; i++)
        {
            // Each iteration begins from the "{0}" template, which the matched case fills with
            // localized text.
            string title = "{0}";
            Color topColor = Color.white;
            Color bottomColor = Color.white;
            float times = 1.0f;
            switch (effects[i])
            {
                case HurtInfo.HurtEffectType.HURT_DOUBLE_HIT:
                    title = string.Format(title, Localization.Instance["baoji"]);
                    topColor = new Color32(251, 232, 118, 255);
                    bottomColor = new Color32(249, 255, 50, 255);
                    times = 1.0f;
                    break;
                case HurtInfo.HurtEffectType.HURT_HUOMIANBAOJI:
                    title = string.Format(title, Localization.Instance["huomianbaoji"]);
                    topColor = Color.white;
                    bottomColor = Color.yellow;
                    times = 1.0f;
                    break;
                case HurtInfo.HurtEffectType.HURT_MIANYI:
                    title = string.Format(title, Localization.Instance["mianyishanghai"]);
                    topColor = Color.white;
                    bottomColor = Color.yellow;
                    times = 1.0f;
                    break;
                case HurtInfo.HurtEffectType.HURT_HURT_JIANMIAN:
                    title = string.Format(title, Localization.Instance["shanghaijianmian"]);
                    topColor = Color.white;
                    bottomColor = Color.yellow;
                    times = 1.0f;
                    break;
                case HurtInfo.HurtEffectType.HURT_NOT_HIT:
                    title = string.Format(title, Localization.Instance["weimingzhong"]);
                    topColor = new Color32(248, 160, 176, 255);
                    bottomColor = new Color32(253, 11, 56, 255);
                    times = 1.0f;
                    break;
                case HurtInfo.HurtEffectType.HURT_SLOW:
                    title = string.Format(title, Localization.Instance["jiansu"]);
                    topColor = Color.white;
                    bottomColor = new Color32(120, 121, 122, 255);
                    times = 1.0f;
                    break;
                case HurtInfo.HurtEffectType.HURT_XUANYUN:
                    title = string.Format(title, Localization.Instance["xuanyun"]);
                    topColor = new Color32(255, 76, 0, 255);
                    bottomColor = new Color32(255, 76, 0, 255);
                    times = 1.2f;
                    break;
                case HurtInfo.HurtEffectType.HURT_ZHAOJIA:
                    title = string.Format(title, Localization.Instance["zhaojia"]);
                    topColor = new Color32(193,219,255,255);
                    bottomColor = new Color32(86, 127, 248, 255);
                    times = 1.0f;
                    break;
                case HurtInfo.HurtEffectType.HURT_SHANBI:
                    title = string.Format(title, Localization.Instance["shanbi"]);
                    topColor = Color.white;
                    bottomColor = Color.yellow;
                    times = 1.0f;
                    break;
                case HurtInfo.HurtEffectType.HURT_HURT_BINGDONG:
                    title = string.Format(title, Localization.Instance["bingdong"]);
                    topColor = Color.white;
                    bottomColor = new Color32(53, 111, 166, 255);
                    times = 1.0f;
                    break;
                case HurtInfo.HurtEffectType.HURT_HURT_HUNLUAN:
                    title = string.Format(title, Localization.Instance["choas"]);
                    // Chained assignment gives the top and bottom colours the same value.
                    bottomColor =topColor= new Color32(255, 76, 0, 255);                                    
                    times = 1.0f;
                    break;
                case HurtInfo.HurtEffectType.HURT_POISONING:
                    title = string.Format(title, Localization.Instance["poisoning"]);
                    topColor = bottomColor = new Color32(0, 255, 44, 255);
                    // Poisoning and frozen-damage labels pass 0.4 as the times argument. Every
                    // other case passes 1.0, and stun passes 1.2.
                    times = 0.4f;
                    break;
                case HurtInfo.HurtEffectType.HURT_FROZENDAMAGE:
                    title = string.Format(title, Localization.Instance["frozendamage"]);
                    topColor= bottomColor = new Color32(255, 111, 255, 255);
                    times = 0.4f;
                    break;
                default:
                    // Unlisted effect types set an empty title, so no label is shown, but the 0.05
                    // s wait still follows.
                    title = string.Empty;
                    topColor = Color.white;
                    bottomColor = Color.yellow;
                    times = 1.0f;
                    break;
            }

            if (!string.IsNullOrEmpty(title))
            {
                if (number == null)
                {
                    ViewUtil.ShowCutBlood(target, i + 1, height, 0, topColor, bottomColor, times, title);
                }
                else
                {
                    // The number is appended directly after the localized text with no separator.
                    ViewUtil.ShowCutBlood(target, i + 1, height, 0, topColor, bottomColor, times, title + number);
                }
            }

            yield return new WaitForSeconds(0.05f);
        }
    }

    private void ShowAttackEffect(Transform target, AttackerInfo.AttackEffectType[] effects)
    {
        StartCoroutine(IEShowAttackEffect(target, effects));
    }

    private IEnumerator IEShowAttackEffect(Transform target, AttackerInfo.AttackEffectType[] effects)
    {
        // Same staggered pattern as IEShowHurtEffect, except that the title starts empty and no
        // number is ever appended, so only the listed attack types produce a label.
        float height = target.GetComponent<CapsuleCollider>().height;
        for (int i = 0; i < effects.Length; i++)
        {
            string title = string.Empty;
            Color topColor = Color.white;
            Color bottomColor = Color.white;
            float times = 1.0f;
            switch (effects[i])
            {
                case AttackerInfo.AttackEffectType.ATTACK_ADD_EXTRA_ATTACK:
                    title = Localization.Instance["fujiagongji"];
                    topColor = Color.white;
                    bottomColor = Color.yellow;
                    times = 1.0f;
                    break;
                case AttackerInfo.AttackEffectType.ATTACK_GET_BLOOD:
                    title = Localization.Instance["xixue"];
                    topColor = new Color32(248, 96, 0, 255);
                    bottomColor = new Color32(255, 0, 5, 255);
                    times = 1.0f;
                    break;
                case AttackerInfo.AttackEffectType.ATTACK_GET_LAN:
                    title = Localization.Instance["xilan"];
                    topColor = new Color32(151, 178, 255, 255);
                    bottomColor = new Color32(43, 88, 253, 255);
                    times = 1.0f;
                    break;
                case AttackerInfo.AttackEffectType.ATTACK_SKILL_HANBINGLINGYU:
                    title = Localization.Instance["hanbinglingyu"];
                    topColor = Color.white;
                    bottomColor = Color.yellow;
                    times = 1.0f;
                    break;
                case AttackerInfo.AttackEffectType.ATTACK_GET_LIVE:
                    title = Localization.Instance["touqushengming"];
                    topColor = Color.green;
                    bottomColor = Color.green;
                    times = 1.0f;
                    break;
                case AttackerInfo.AttackEffectType.ATTACK_GET_POWER:
                    title = Localization.Instance["touqufali"];
                    topColor = Color.green;
                    bottomColor = Color.green;
                    times = 1.0f;
                    break;
                case AttackerInfo.AttackEffectType.ATTACK_ONE_ATACK:
                    title = Localization.Instance["zhimingyiji"];
                    topColor = new Color32(255, 212, 255, 255);
                    bottomColor = new Color32(255, 216, 0, 255);
                    times = 1.0f;
                    break;
                case AttackerInfo.AttackEffectType.ATTACK_YASUI_DAMAGE:
                    title = Localization.Instance["yasuidaji"];
                    topColor = new Color32(239, 253, 149, 255);
                    bottomColor = new Color32(255, 105, 105, 255);
                    times = 1.0f;
                    break;
                case AttackerInfo.AttackEffectType.ATTACK_QUICK_ATTACK:
                    title = Localization.Instance["atkquick"];
                    topColor = Color.white;
                    bottomColor = Color.yellow;
                    times = 1.0f;
                    break;
                case AttackerInfo.AttackEffectType.ATTACK_QUICK_MOVE:
                    title = Localization.Instance["mvquick"];
                    topColor = Color.white;
                    bottomColor = Color.yellow;
                    times = 1.0f;
                    break;
                default:
                    break;
            }

            if (!string.IsNullOrEmpty(title))
            {
                ViewUtil.ShowCutBlood(target, i + 1, height, 0, topColor, bottomColor, times, title);
            }

            yield return new WaitForSeconds(0.05f);
        }
    }

    private void UpdateDrinkAction(NotifyUpdateUseBuffMsg msg)
    {
        // Plays the recovery effect on whatever Transform the attacker ID resolves to, including
        // the local player.
        Transform target = RetriveTarget(msg.attackerID);
        ViewUtil.ShowRecoverEffect(target);
    }

    private void UpdatePlaySkillAction(NotifyUpdateUseSkillMsg msg)
    {
        Transform targetTransform = RetriveTarget(msg.attackerID);
        if (targetTransform)
        {
            AbstractNpc target = targetTransform.GetComponent<AbstractNpc>();
            if (target)
            {
                // The attack target is replaced only when it resolves. Otherwise the NPC keeps its
                // previous mAttackTarget while still playing the new skill.
                Transform attackTargetTransform = RetriveTarget(msg.targetID);
                if (attackTargetTransform)
                {
                    target.mAttackTarget = attackTargetTransform;
                }
                // currentSkillID is set before PlaySkillAction, so the action can read the skill
                // it belongs to.
                target.currentSkillID = msg.skillID;
                target.PlaySkillAction(msg.actionID);
                Debug.LogWarning(target.name + "----" + msg.skillID + "----" + msg.actionID);
            }
        }
    }

    private void CalculateHurt(SkillData data)
    {
        // With no quick key pressed, the report is ignored. The key is stored by
        // HandleTouchOperateSkillEvent.
        if (UserData.Instance.currentQuickKey == null)
        {
            return;
        }

        switch (UserData.Instance.currentQuickKey.keyType)
        {
            case OperateInfo.QuickKeyType.NORMAL_KEY:
            case OperateInfo.QuickKeyType.SKILL_KEY:
                HandleAttack(data);
                break;
            case OperateInfo.QuickKeyType.YAO_KEY:
                // Potion keys carry their slot in Index as text, and int.Parse throws a
                // FormatException if it is not a number.
                mFightProxy.RequestEatYao(int.Parse(UserData.Instance.currentQuickKey.Index));
                break;
            default:
                break;
        }
    }

    private void HandleAttack(SkillData data)
    {
        // Buff skills always request damage resolution against the local player's own ID, whatever
        // isReportHurt says.
        if (data != null && data.isBuffSkill)
        {
            mFightProxy.RequestSkillHurt(UserData.Instance.UserUniqueID, data.skillID);
            return;
        }

        // Apart from buffs, only skills flagged isReportHurt send anything.
        if (data == null || !data.isReportHurt)
        {
            return;
        }

        // A normal attack needs a current target. A skill key reports here only for single-target
        // skills; area skills are reported through CalculateVfxHurt.
        if (UserData.Instance.currentQuickKey.keyType == OperateInfo.QuickKeyType.NORMAL_KEY)
        {
            if (UserData.Instance.myPlayer.TargetNpc != null)
            {
                mFightProxy.RequestNormalHurt(UserData.Instance.myPlayer.TargetNpc.NpcID);
            }
        }
        else if (UserData.Instance.currentQuickKey.keyType == OperateInfo.QuickKeyType.SKILL_KEY)
        {
            if (data.singleAttack)
            {
                mFightProxy.RequestSkillHurt(UserData.Instance.myPlayer.TargetNpc.NpcID, data.skillID);
            }
        }
    }

    private void HandleChangeTargetEvent()
    {
        // A rescan is forced when the cycle has passed the end of the list or the entity total
        // differs from the count taken at the last scan. With three candidates, presses pick
        // indexes 0, 1 and 2, and the fourth press rescans and starts again at 0.
        int onMapTargetCount = monsterDic.Count + monsterFollowDic.Count + netPlayerDic.Count;
        if (clickCount >= Close123list.Count || Close123list.Count < 0 || onMapTargetCount != monsterDicCount)
        {
            clickCount = 0;
            RetriveClose123Target();
        }

        if (Close123list.Count > 0)
        {
            // The chosen entry's distance is refreshed, because the entity may have moved since
            // the scan.
            float distance = Vector3.Distance(Close123list[clickCount].transform.position, UserData.Instance.myPlayer.transform.position);
            Close123list[clickCount].distance = distance;
            // A stored target that has since wandered beyond 15 units forces a fresh scan, and the
            // nearest new candidate is chosen. After RetriveClose123Target the list can be empty,
            // and then no target is set.
            if (distance > 15f)
            {
                RetriveClose123Target();
                clickCount = 0;
                if (Close123list.Count > 0)
                {
                    UserData.Instance.myPlayer.TargetNpc = Close123list[clickCount++];
                }
            }
            else
            {
                // The post-increment advances the cycle so that the next press takes the
                // next-nearest candidate.
                UserData.Instance.myPlayer.TargetNpc = Close123list[clickCount];
                clickCount++;
            }
        }
    }

    private void HandleTouchOperateSkillEvent(SkillDataAndOperateInfo info)
    {
        Transform centerTransform = UserData.Instance.myPlayer.transform;

        AbstractNpc target = UserData.Instance.myPlayer.TargetNpc;
        if (target != null)
        {
            // Attacking another network player is refused while either side is at game level 1 or
            // below level 5. Each case shows its own localized tip.
            if (target.gameObject.tag == "NetPlayer")
            {
                if (UserData.Instance.CurrentGameLevel == 1)
                {
                    ViewUtil.ShowFloatTip(Localization.Instance["floatText2"]);
                    return;
                }
                if (UserData.Instance.Level < 5)
                {
                    ViewUtil.ShowFloatTip(string.Format(Localization.Instance["floatText24"], UserData.Instance.Level.ToString()));
                    return;
                }

                var tempn = target as NetPlayer;
                if (tempn.otherData.CurrentGameLevel == 1)
                {
                    ViewUtil.ShowFloatTip(Localization.Instance["floatText20"]);
                    return;
                }
                // The other player's level arrives as text, and int.Parse throws a FormatException
                // on a non-numeric value.
                if (int.Parse(tempn.otherData.level) < 5)
                {
                    ViewUtil.ShowFloatTip(string.Format(Localization.Instance["floatText25"], tempn.otherData.level));
                    return;
                }
            }
            // Both the NPC's own ID and its followId are compared with team members, so a
            // teammate's follower is refused as well as the teammate.
            for (int i = 0; i < tInfo.Count; i++)
            {
                if (tInfo[i].teamMateID == target.NpcID || tInfo[i].teamMateID == target.followId)
                {
                    ViewUtil.ShowFloatTip(Localization.Instance["floatText3"]);// "你不能攻击自己组队的队员。" 
                    return;
                }
            }
            float dInfo = Vector3.Distance(target.transform.position, UserData.Instance.myPlayer.transform.position);
            // An explicitly chosen target must be within the skill's attackRadius. The distance is
            // measured in 3D from the local player.
            if (dInfo > info.SkillData.attackRadius)
            {
                ViewUtil.ShowFloatTip(Localization.Instance["floatText4"]);
                return;
            }
        }
        else
        {
            // With no current target, the nearest non-city monster within attackRadius is picked
            // and becomes the player's TargetNpc once it passes the team check.
            target = RetriveCloseTarget(info.SkillData);
            if (target == null)
            {
                ViewUtil.ShowFloatTip(Localization.Instance["floatText5"]);
                return;
            }
            for (int i = 0; i < tInfo.Count; i++)
            {
                if (tInfo[i].teamMateID == target.NpcID || tInfo[i].teamMateID == target.followId)
                {
                    ViewUtil.ShowFloatTip(Localization.Instance["floatText3"]);
                    return;
                }
            }
            UserData.Instance.myPlayer.TargetNpc = target;

        }

        Vector3 direction = target.transform.position - UserData.Instance.myPlayer.transform.position;
        Ray ray = new Ray(UserData.Instance.myPlayer.transform.position, direction);
        RaycastHit info2;
        // The ray starts at the player and runs toward the target with infinite length, ignoring
        // layer 8. If the first hit is tagged "Wall", a tip is shown instead of sending. If
        // nothing is hit at all, no request is sent either.
        if (Physics.Raycast(ray, out info2, Mathf.Infinity, ~(1 << 8)))
        {
            if (info2.collider.tag == "Wall")
            {
                ViewUtil.ShowFloatTip(Localization.Instance["floatText23"]);
            }
            else
            {
                // The request text is the operate command and the target ID separated by one
                // space.
                mFightProxy.RequestInfo(string.Format("{0} {1}", info.OperateInfo.operateCommand, target.NpcID));
            }
        }

        // The quick key is stored even when the wall check blocked the request. CalculateHurt and
        // HandleAttack later read it to decide how to report damage.
        UserData.Instance.currentQuickKey = info.OperateInfo;
        EventCenter.HandleGameEvent(GameEventType.GAME_SHIELD_SKILL_OPERATE_EVENT);
    }

    private void CalculateVfxHurt(VFXData data)
    {
        // Only area skills are handled; single-target VFX produce no request here.
        if (!data.isSingle)
        {
            // Distances are measured in the XZ plane, ignoring height. A centre at (0, 5, 0) and a
            // monster at (3, 0, 4) are 5 apart, so the monster is included only when vialdRadius
            // is greater than 5.
            Vector2 vialdCenterPos = new Vector2(data.currentPos.x, data.currentPos.z);
            List<string> playerIdList = new List<string>();

            foreach (Monster monster in monsterDic.Values)
            {
                float dis = Vector2.Distance(vialdCenterPos, new Vector2(monster.transform.position.x, monster.transform.position.z));
                if (dis < data.vialdRadius)
                {
                    playerIdList.Add(monster.NpcID);
                }
            }
            foreach (Monster monster in monsterFollowDic.Values)
            {
                if (!teamProxy.IsTeammate(monster.followId) && (monster.followId != UserData.Instance.UserUniqueID))
                {
                    float dis = Vector2.Distance(vialdCenterPos, new Vector2(monster.transform.position.x, monster.transform.position.z));
                    if (dis < data.vialdRadius)
                    {
                        playerIdList.Add(monster.NpcID);
                    }
                }
            }
            foreach (NetPlayer player in netPlayerDic.Values)
            {
                float dis = Vector2.Distance(vialdCenterPos, new Vector2(player.transform.position.x, player.transform.position.z));
                // These two checks depend only on local state, so when either holds, every network
                // player is skipped. Players at game level 1 are also skipped.
                if (UserData.Instance.CurrentGameLevel == 1)
                {
                    continue;
                }
                if (UserData.Instance.Level < 5)
                {
                    continue;
                }
                if (dis < data.vialdRadius)
                {
                    if (player.otherData.CurrentGameLevel != 1)
                    {
                        playerIdList.Add(player.NpcID);
                    }
                }
            }

            string attackTargetIDValue = string.Empty;
            for (int i = 0; i < playerIdList.Count; i++)
            {
                // IDs are joined as "id1*id2*" with a trailing star. With no hits the string stays
                // empty and the request is still sent with the current key's keyID.
                attackTargetIDValue = string.Format("{0}{1}*", attackTargetIDValue, playerIdList[i]);
            }
            mFightProxy.RequestSkillHurt(attackTargetIDValue, UserData.Instance.currentQuickKey.keyID); // 计算伤害
        }
    }

    private void ChooseInsideUnitCircleMonster(VFXData data)
    {
        List<string> monsterList = new List<string>();
        foreach (Monster monster in monsterDic.Values)
        {
            float dis = Vector3.Distance(UserData.Instance.myPlayer.transform.position, monster.transform.position);
            // Circle selection uses the 3D distance from the local player, skips grade type 99,
            // and excludes followers of teammates or of the local player.
            if (monster.monsterInfo.monsterGradeType != 99)
            {
                if (dis < data.vialdRadius)
                {
                    monsterList.Add(monster.NpcID);
                }
            }
        }
        foreach (Monster monster in monsterFollowDic.Values)
        {
            if (!teamProxy.IsTeammate(monster.followId) && (monster.followId != UserData.Instance.UserUniqueID))
            {
                float dis = Vector3.Distance(UserData.Instance.myPlayer.transform.position, monster.transform.position);
                if (monster.monsterInfo.monsterGradeType != 99)
                {
                    if (dis < data.vialdRadius)
                    {
                        monsterList.Add(monster.NpcID);
                    }
                }
            }
        }

        string monsterIDValue = string.Empty;
        if (monsterList.Count != 0)
        {
            for (int i = 0; i < monsterList.Count; i++)
            {
                monsterIDValue = string.Format("{0}{1}*", monsterIDValue, monsterList[i]);
            }
        }
        else
        {
            // An empty selection shows a tip, but the request below is still sent with an empty ID
            // string.
            ViewUtil.ShowFloatTip(Localization.Instance["NOChaoFengTarget"]);
        }
        mFightProxy.RequestSkillHurt(monsterIDValue, UserData.Instance.currentQuickKey.keyID);
    }

    private void ChooseTeammate(VFXData data)
    {
        List<string> teamMateList = new List<string>();
        foreach (NetPlayer player in netPlayerDic.Values)
        {
            // Only network players who are teammates and within vialdRadius qualify.
            if (teamProxy.IsTeammate(player.NpcID))
            {
                float dis = Vector3.Distance(UserData.Instance.myPlayer.transform.position, player.transform.position);
                if (dis < data.vialdRadius)
                {
                    teamMateList.Add(player.NpcID);
                }
            }
        }

        string teamMateIDValue = string.Empty;
        for (int i = 0; i < teamMateList.Count; i++)
        {
            teamMateIDValue = string.Format("{0}{1}*", teamMateIDValue, teamMateList[i]);
        }
        // The local player's ID always comes first. With teammates a and b the string is
        // "me*a*b*", and with none it is just "me*".
        mFightProxy.RequestSkillHurt(UserData.Instance.myPlayer.NpcID + "*" + teamMateIDValue, UserData.Instance.currentQuickKey.keyID);
    }

    private void NotifyNetPlayerEnter(object data)
    {
        TongbuFlushMsg msg = data as TongbuFlushMsg;
        // The null check sits in the loop condition, so a message without a list does nothing.
        for (int i = 0; msg.otherPlayerDataList != null && i < msg.otherPlayerDataList.Count; i++)
        {
            OtherPlayerData player = msg.otherPlayerDataList[i];
            if (!netPlayerDic.ContainsKey(player.playerID))
            {
                // Unknown players are created only while alive. A known player that is still a
                // null placeholder is left alone until its model loads.
                if (player.blood > 0)
                {
                    CreateNetPlayer(player);
                }
            }
            else
            {
                NetPlayer _NetPlayer = netPlayerDic[player.playerID];
                if (_NetPlayer)
                {
                    _NetPlayer.SetTarget(player.position);
                }
            }
        }
    }

    private void CreateNetPlayer(OtherPlayerData player)
    {
        // The friend check runs before the model is requested, so the online notice does not wait
        // for loading.
        for (int i = 0; i < ProxyManager.Instance.RetrieveProxy<ChatProxy>().wholePrivateChatList.Count; i++)
        {
            if (player.playerID.Equals(ProxyManager.Instance.RetrieveProxy<ChatProxy>().wholePrivateChatList[i].otherPlayerID))
            {
                // The friend-online notice is queued only once per player; later sightings only
                // refresh the friend status.
                if (hasonlinefriends.Contains(player.playerID))
                {
                    EventCenter.HandleGameEvent(GameEventType.GAME_REFRESH_FRIEND_ONLINE_EVENT, player.playerID);
                    break;
                }
                else
                {
                    hasonlinefriends.Add(player.playerID);
                    EventCenter.HandleGameEvent(GameEventType.GAME_REFRESH_PRCHAT_BUTTON_VIEW_EVENT,
                   new PrivateChatInfo(player.playerID, SingleChatInfo.systemNametext, string.Format(Localization.Instance["youfriendonline"], player.userName), ChatNameType.systemName));
                    EventCenter.HandleGameEvent(GameEventType.GAME_REFRESH_FRIEND_ONLINE_EVENT, player.playerID);
                    break;
                }
            }
        }
        // The model loads asynchronously. Everything inside the lambda runs when ModelManager
        // delivers the GameObject, which may happen after the placeholder below is stored.
        PlayerHeroInfo pHeroInfo = DataManager.Instance.RetrivePlayerHeroInfo(player.heroIndex);
        ModelManager.Instance.AsynLoadModel(pHeroInfo.CityModelPath, (GameObject model) =>
        {
            NetPlayer _player = model.GetComponent<NetPlayer>();
            if (_player == null)
            {
                _player = model.AddComponent<NetPlayer>();
            }
            // The NavMeshAgent is disabled while the position is assigned directly and re-enabled
            // afterwards, so the agent does not pull the model back to its old location.
            model.GetComponent<UnityEngine.AI.NavMeshAgent>().enabled = false;
            model.name = string.Format("网络玩家:{0}", player.playerID);
            model.transform.parent = this.transform;
            model.transform.position = player.position;
            model.gameObject.tag = "NetPlayer";

            // The indexer overwrites the null placeholder. It also inserts the key again if the
            // entry was removed while the model was loading.
            netPlayerDic[player.playerID] = _player;

            _player.Init(player, pHeroInfo.HeroIndex.ToString());
            model.GetComponent<UnityEngine.AI.NavMeshAgent>().enabled = true;
            float modelHeight = pHeroInfo.ModelHeigh;
            ViewUtil.ShowMonsterName(model.transform, player.userName, modelHeight, player.playerID, true, player.blood, -1, player.level, player.teamState);
        });

        // The placeholder is added only if the key is absent, so a callback that has already
        // stored the real component is not replaced by null.
        if (!netPlayerDic.ContainsKey(player.playerID))
        {
            netPlayerDic.Add(player.playerID, null);
        }
    }

    private void NotifyNetPlayerMove(object data)
    {
        NotifyNetPlayerMsg msg = data as NotifyNetPlayerMsg;
        for (int i = 0; msg.otherPlayerDataList != null && i < msg.otherPlayerDataList.Count; i++)
        {
            OtherPlayerData player = msg.otherPlayerDataList[i];
            if (netPlayerDic.ContainsKey(player.playerID))
            {
                NetPlayer _NetPlayer = netPlayerDic[player.playerID];
                // The HP refresh fires for every known player, including ones whose model is still
                // loading.
                HandleHpChange(player.playerID, player.blood);
                if (_NetPlayer != null && player != null)
                { 
                    _NetPlayer.ReSetOtherPlayerData(player);
                }
               
                EventCenter.HandleGameEvent(GameEventType.GAME_NOTIFY_REFRESH_PLAYER_TEAMTAG_EVENT, player);
                if (_NetPlayer)
                {               
                    float disPlayerToMyPlayer = Vector3.Distance(UserData.Instance.myPlayer.transform.position, _NetPlayer.transform.position);
                    // Players 20 units or more away are destroyed and dropped immediately. This
                    // matches the 20-unit limit in CheckRemoveNetPlayer and the creation limit
                    // further down.
                    if (disPlayerToMyPlayer >= 20)
                    {
                        foreach (KeyValuePair<string, NetPlayer> netPlayer in netPlayerDic)
                        {
                            if (netPlayer.Key == player.playerID)
                            {
                                // Destroying inside this foreach is allowed because the dictionary
                                // is only read here; the Remove after the loop is what mutates it,
                                // and the continue right after moves on to the next player in the
                                // message.
                                Destroy(netPlayer.Value.gameObject);
                            }
                        }
                        netPlayerDic.Remove(_NetPlayer.NpcID);
                        continue;
                    }

                    if (_NetPlayer)
                    {
                        _NetPlayer.SetTarget(player.position);
                    }
                    continue;
                }
            }
            else
            {
                if (UserData.Instance.myPlayer != null)
                {
                    float distance = Vector3.Distance(UserData.Instance.myPlayer.transform.position, player.position);
                    // Unknown players are created only when alive and closer than 20 units, and
                    // only if the local player exists to measure from.
                    if (player.blood > 0 && (distance < 20))
                    {
                        CreateNetPlayer(player);
                    }
                }
            }
        }
    }

    private void HandleHpChange(string playerid, float currentHp)
    {
        Dictionary<string, float> PlayerCurrentHPParam = new Dictionary<string, float>();
        PlayerCurrentHPParam.Add(playerid, currentHp);
        // The local player's current HP is sent alongside the other player's, as a two-entry
        // dictionary keyed by ID.
        PlayerCurrentHPParam.Add(UserData.Instance.UserUniqueID, UserData.Instance.CurrentHP);
        EventCenter.HandleGameEvent(GameEventType.GAME_REFRESH_OTHER_PLAYER_HP_EVENT, PlayerCurrentHPParam);
    }

    private void NotifyNetPlayerExit(object data)
    {
        NotifyNetPlayerExitMsg msg = data as NotifyNetPlayerExitMsg;
        if (msg != null && !string.IsNullOrEmpty(msg.exitAccount))
        {
            if (netPlayerDic.ContainsKey(msg.exitAccount))
            {
                NetPlayer _NetPlayer = netPlayerDic[msg.exitAccount];
                // The entry is removed before its model is destroyed, so later lookups by this ID
                // no longer see it.
                netPlayerDic.Remove(msg.exitAccount);
                Destroy(_NetPlayer.gameObject);
            }
        }

        // Followers owned by the departing account are destroyed as well.
        HandleRemoveMonster(msg.exitAccount);
    }

    private void ClearAllNetPlayer()
    {
        foreach (KeyValuePair<string, NetPlayer> item in netPlayerDic)
        {
            // Null placeholders are skipped. A model still loading will add itself back through
            // the indexer in CreateNetPlayer's callback.
            if (item.Value != null)
            {
                Destroy(item.Value.gameObject);
            }
        }
        netPlayerDic.Clear();
    }

    private void ClearAllMonster()
    {
        foreach (KeyValuePair<string, Monster> item in monsterDic)
        {
            if (item.Value != null)
            {
                // Monsters are returned to their pool with EnqueueModel rather than destroyed, and
                // they are taken out of the change-target list first.
                Close123listRemove(item.Value);
                item.Value.EnqueueModel();
            }
        }
        monsterDic.Clear();
    }

    private void ClearAllFollow()
    {
        // Followers are pooled the same way. This method does not touch Close123list.
        foreach (KeyValuePair<string, Monster> item in monsterFollowDic)
        {
            if (item.Value != null)
            {
                item.Value.EnqueueModel();
            }
        }
        monsterFollowDic.Clear();
    }

    private void HandleRemoveNetPlayerFromDic(string npci)
    {
        // Only the dictionary entry is dropped; the model is neither destroyed nor pooled here.
        if (netPlayerDic.ContainsKey(npci))
        {
            netPlayerDic.Remove(npci);
        }
    }

    /// <summary>
    /// 场景通讯不到nopc
    /// </summary>
    /// <param name="id"></param>
    private void NotifyTargetNotHave(string id)
    {
        // The dictionaries are checked in order, and only the first one containing the ID is
        // cleaned. The matching model is destroyed, and the key is removed after the loop ends.
        if (monsterDic.ContainsKey(id))
        {
            foreach (KeyValuePair<string, Monster> item in monsterDic)
            {
                if (item.Key == id)
                {
                    Close123listRemove(item.Value);
                    Destroy(item.Value.gameObject);
                }
            }
            monsterDic.Remove(id);
        }
        else if (monsterFollowDic.ContainsKey(id))
        {
            foreach (KeyValuePair<string, Monster> item in monsterFollowDic)
            {
                if (item.Key == id)
                {
                    Destroy(item.Value.gameObject);
                }
            }
            monsterFollowDic.Remove(id);
        }
        else if (netPlayerDic.ContainsKey(id))
        {
            foreach (KeyValuePair<string, NetPlayer> item in netPlayerDic)
            {
                if (item.Key == id)
                {
                    Close123listRemove(item.Value);
                    Destroy(item.Value.gameObject);
                }
            }
            netPlayerDic.Remove(id);
        }
    }

    private void HandleRemoveNetPlayer(string npci)
    {
        // The player's model is pooled, its entry removed, and then any followers it owned are
        // destroyed through HandleRemoveMonster.
        foreach (KeyValuePair<string, NetPlayer> item in netPlayerDic)
        {
            if (item.Key == npci)
            {
                Close123listRemove(item.Value);
                item.Value.EnqueueModel();
            }
        }
        netPlayerDic.Remove(npci);
        HandleRemoveMonster(npci);
    }

    private void HandleRemoveMonster(string npci)
    {
        // Keys are gathered during the loop and removed afterwards, because the dictionary cannot
        // change while it is being enumerated. Models here are destroyed rather than pooled.
        List<string> keys = new List<string>();
        // Every matching key is recorded, so if one owner has several companions, all are
        // destroyed and all their entries are removed from the dictionary.
        foreach (KeyValuePair<string, Monster> item in monsterFollowDic)
        {
            if (item.Value.followId == npci)
            {
                keys.Add(item.Key);
                Destroy(item.Value.gameObject);
            }
        }
        for (int i = 0; i < keys.Count; i++)
        {
            monsterFollowDic.Remove(keys[i]);
        }
    }

    private void RefreshMonstorInfo(object data)
    {
        MonsterMsg msg = data as MonsterMsg;
        // Each listed monster goes through CreateMonster, which both creates new monsters and
        // re-initializes known ones.
        for (int i = 0; msg.SMonsterList != null && i < msg.SMonsterList.Count; i++)
        {
            CreateMonster(msg.SMonsterList[i]);
        }
    }

    private void CreateMyPickMoneyMonster()
    {
        // This monster is never added to any dictionary, so RetriveTarget, the target scans and
        // the clear methods never see it.
        NPCHeroInfo heroinfo = DataManager.Instance.RetriveNpcByModelKey("TreasureChestMonster-Blue");
        ModelManager.Instance.AsynLoadModel(heroinfo.CityModelPath, (GameObject model) =>
        {
            model.transform.parent = this.transform;
            UnityEngine.AI.NavMeshAgent nav = model.GetComponent<UnityEngine.AI.NavMeshAgent>();
            if (nav)
            {
                nav.enabled = false;
            }
            // Subtracting (-2, 0, 2) places it 2 units along +x and 2 along -z from the player. A
            // player at (10, 0, 10) gives (12, 0, 8).
            model.transform.position = UserData.Instance.myPlayer.transform.position - new Vector3(-2, 0, 2);
            if (nav)
            {
                nav.enabled = true;
            }
            model.tag = "EnemyTag";
            MyPickMoneyMonster modelComp = model.GetComponent<MyPickMoneyMonster>();
            if (modelComp == null)
            {
                modelComp = model.AddComponent<MyPickMoneyMonster>();
            }
            modelComp.Init(null, heroinfo.ModelIDKey);
            ViewUtil.ShowMonsterName(model.transform, "我的捡金币小能手", heroinfo.ModelHeigh, "0000", true, 1.0f, 1);
            modelComp.ShowFollowIcon();
            model.name = "MyPickMoneyMonster";
        });
    }

    private void CreateMonster(MonsterInfo monster)
    {
        // 获取怪物资源路径
        NPCHeroInfo heroinfo = DataManager.Instance.RetriveNpcByModelKey(monster.ModelIDKey);
        // An empty or null followId sends the monster to monsterDic; anything else is treated as a
        // follower.
        if (string.IsNullOrEmpty(monster.followId))
        {
            if (!monsterDic.ContainsKey(monster.MonsterID))
            {
                // A model key with no hero info drops the monster silently. A new ID gets a null
                // placeholder before loading starts, so repeated notices do not load it twice.
                if (heroinfo == null)
                {
                    return;
                }
                monsterDic.Add(monster.MonsterID, null);
                MonsterModelLoad(heroinfo, monster);
            }
            else
            {
                // A known monster that is still a placeholder is skipped, while a loaded one is
                // re-initialized with the new info.
                if (monsterDic[monster.MonsterID] != null)
                {
                    Monster _Monster = monsterDic[monster.MonsterID].GetComponent<Monster>();
                    _Monster.Init(monster, heroinfo.ModelIDKey);
                    monsterDic[monster.MonsterID] = _Monster;
                }
            }
            // Monsters with grade type 99 or higher raise a top-state event with one state entry
            // on every call, whether the monster is new or known.
            if (monster.monsterGradeType >= 99)
            {
                FollowStateInfo followStateInfo = new FollowStateInfo();
                followStateInfo.uniqueID = monster.MonsterID;
                followStateInfo.modelHeight = heroinfo.ModelHeigh;
                followStateInfo.stateList = new List<NpcStateInfo>();
                followStateInfo.stateList.Add(new NpcStateInfo(monster.MStateType));
                EventCenter.HandleGameEvent(GameEventType.GAME_TOP_NPC_STATE_CREATE_EVENT, followStateInfo);
            }
        }
        else
        {
            // A follower is accepted only if its owner is the local player or a known net player.
            // Otherwise it is ignored until a later notice.
            if (!netPlayerDic.ContainsKey(monster.followId) && (monster.followId != UserData.Instance.UserUniqueID))
            {
                return;
            }
            if (!monsterFollowDic.ContainsKey(monster.MonsterID))
            {
                if (heroinfo == null)
                {
                    return;
                }
                monsterFollowDic.Add(monster.MonsterID, null);
                MonsterModelLoad(heroinfo, monster);
            }
            else
            {
                if (monsterFollowDic[monster.MonsterID] == null)
                {
                    MonsterModelLoad(heroinfo, monster);
                }
                else
                {
                    Monster _Monster = monsterFollowDic[monster.MonsterID].GetComponent<Monster>();
                    _Monster.Init(monster, heroinfo.ModelIDKey);
                    monsterFollowDic[monster.MonsterID] = _Monster;
                    // The display name uses the owner's userName through the "followName" format
                    // when the owner is a net player, and the raw MonsterName otherwise.
                    if (netPlayerDic.ContainsKey(monster.followId))
                    {
                        _Monster.name = string.Format(Localization.Instance["followName"], netPlayerDic[monster.followId].otherData.userName);
                    }
                    else
                    {
                        _Monster.name = monster.MonsterName;
                    }
                }
            }
        }
    }

    private void MonsterModelLoad(NPCHeroInfo heroinfo, MonsterInfo monster)
    {
        // 怪物资源路径
        ModelManager.Instance.AsynLoadModel(heroinfo.CityModelPath, (GameObject model) =>
        {
            model.transform.parent = this.transform;
            UnityEngine.AI.NavMeshAgent _nav = model.GetComponent<UnityEngine.AI.NavMeshAgent>();
            if (_nav)
            {
                _nav.enabled = false;
            }
            // Free monsters spawn at MonPos. Followers spawn on their owner (the local player or
            // the owner's model) and fall back to MonPos when the owner is unknown.
            if (string.IsNullOrEmpty(monster.followId))
            {
                model.transform.position = monster.MonPos;
            }
            else
            {
                if (monster.followId == UserData.Instance.UserUniqueID)
                {
                    model.transform.position = UserData.Instance.myPlayer.transform.position;
                }
                else if (netPlayerDic.ContainsKey(monster.followId))
                {
                    model.transform.position = netPlayerDic[monster.followId].gameObject.transform.position;
                }
                else
                {
                    model.transform.position = monster.MonPos;
                }
            }
            if (_nav)
            {
                _nav.enabled = true;
            }
            // Every loaded monster starts tagged "EnemyTag". The tag is switched to "CityNpc"
            // below when the model path contains "NPC", which RetriveCloseTarget uses to skip it.
            model.tag = "EnemyTag";
            // 通过怪物类型在获得组件
            Monster modelComp = model.GetComponent<Monster>();
            if (modelComp == null)
            {
                modelComp = model.AddComponent<Monster>();
            }
            modelComp.Init(monster, heroinfo.ModelIDKey);

            string recordName = null;
            // The test is IsNullOrEmpty, as in CreateMonster, so an empty followId lands in
            // monsterDic in both places.
            if (string.IsNullOrEmpty(monster.followId))
            {
                monsterDic[monster.MonsterID] = modelComp;
                ViewUtil.ShowMonsterName(model.transform, monster.MonsterName, heroinfo.ModelHeigh, monster.MonsterID, true, 1.0f, monster.monsterGradeType, monster.LV, monster.type);
            }
            else
            {
                // The indexer replaces the placeholder stored by CreateMonster with the loaded
                // component.
                monsterFollowDic[monster.MonsterID] = modelComp;
                // The local player's follower gets the "mfollowName" label and a follow icon.
                // Other followers are labelled like in CreateMonster.
                if (monster.followId == UserData.Instance.UserUniqueID)
                {
                    recordName = Localization.Instance["mfollowName"];
                }
                else if (netPlayerDic.ContainsKey(monster.followId))
                {
                    recordName = string.Format(Localization.Instance["followName"], netPlayerDic[monster.followId].otherData.userName);
                }
                else
                {
                    recordName = monster.MonsterName;
                }
                ViewUtil.ShowMonsterName(model.transform, recordName, heroinfo.ModelHeigh, monster.MonsterID, true, 1.0f, monster.monsterGradeType, monster.LV, monster.type);
                if (monster.followId == UserData.Instance.UserUniqueID)
                {
                    modelComp.ShowFollowIcon();
                }
            }

            // Contains is case-sensitive, so only an upper-case "NPC" in the path retags the
            // model.
            model.name = string.Format("怪:{0}", monster.MonsterID);
            if (heroinfo.CityModelPath.Contains("NPC"))
            {
                model.tag = "CityNpc";
            }
        });
    }

    private void NotifyMonsterMove(NotifyMonsterMoveMsg msg)
    {
        if (monsterDic.ContainsKey(msg.MonsterID))
        {
            Monster _Monster = monsterDic[msg.MonsterID];
            if (_Monster != null)
            {
                // Both kinds of monster stop within 1 unit of the new position. A placeholder that
                // is still null ignores the move.
                _Monster.navAgent.stoppingDistance = 1;
                _Monster.SetTarget(msg.TargetPos);
            }
        }
        else if (monsterFollowDic.ContainsKey(msg.MonsterID))
        {
            Monster _Monster = monsterFollowDic[msg.MonsterID];
            if (_Monster != null)
            {
                _Monster.navAgent.stoppingDistance = 1;
                _Monster.SetTarget(msg.TargetPos);
            }
        }
        else if (UserData.Instance.myPlayer != null)
        {
            // An unknown monster is reported with "cwb" and its ID, but only once the local player
            // exists.
            NetManager.Instance.SendBusinessContent("cwb " + msg.MonsterID);
        }
    }

    private void NotifyMonsterDied(string npcid)
    {
        if (monsterDic.ContainsKey(npcid))
        {
            Monster _Monster = monsterDic[npcid];
            // The entry is removed first. The model is not destroyed here: it plays its death
            // action and is stopped.
            monsterDic.Remove(npcid);

            // 播放死亡动作
            _Monster.PlayDieAction();
            //防止尸体攻击
            _Monster.Stop();
            Close123listRemove(_Monster);
        }
        else if (monsterFollowDic.ContainsKey(npcid))
        {
            // The death of the local player's own follower also hides the follow icon.
            if (monsterFollowDic[npcid].followId == UserData.Instance.UserUniqueID)
            {
                EventCenter.HandleGameEvent(GameEventType.GAME_HIDDEN_FOLLOW_ICON_EVENT);
            }

            Monster _Monster = monsterFollowDic[npcid];
            monsterFollowDic.Remove(npcid);

            // 播放死亡动作
            _Monster.PlayDieAction();
            //防止尸体攻击
            _Monster.Stop();
        }
    }

    private void NotifyPlayerDied(string npcid)
    {
        if (netPlayerDic.ContainsKey(npcid))
        {
            // The player stays in netPlayerDic, flagged as dead with its death animation playing.
            // Removal happens through other events or the distance checks.
            NetPlayer _NetPlayer = netPlayerDic[npcid];
            _NetPlayer.isDie = true;
            _NetPlayer.PlayDieAction();
        }

        // The local player's death is handled here too, when the ID is its own.
        if ((UserData.Instance.myPlayer != null) && npcid == UserData.Instance.UserUniqueID)
        {
            UserData.Instance.myPlayer.PlayDieAction();
        }
    }

    void Update()
    {
        timer += Time.deltaTime;
        timer2 += Time.deltaTime;
        timer3 += Time.deltaTime;
        // Player culling runs before follower culling, so followers of players culled in this pass
        // are pooled in the same tick, since their owner key is gone.
        if (timer > checkRemoveTimer)
        {
            CheckRemoveNetPlayer();
            CheckRemoveMonsterFollow();
            timer = 0.0f;

        }
        // Intervals are compared with ">" and the timer is reset to 0, so each pass starts
        // slightly after its nominal interval.
        if (timer2 > checkDis)
        {
            JudegDis();
            timer2 = 0.0f;
        }
    }

    void JudegDis()
    {
        if (monsterDic.Count != 0)
        {
            if (UserData.Instance.myPlayer != null)
            {
                foreach (KeyValuePair<string, Monster> a in monsterDic)
                {
                    if (a.Value != null && !string.IsNullOrEmpty(a.Key))
                    {
                        var monsterType = a.Value.monsterInfo.type;
                        // Only Beast, BIRD and JHH monsters take part in the alert check.
                        if (monsterType == MonsterType.Beast || monsterType == MonsterType.BIRD || monsterType == MonsterType.JHH)
                        {
                            // rank is the monster's LV (parsed from text) minus the local player's
                            // level. The distance is reduced by the x half-extent of the first
                            // SkinnedMeshRenderer's bounds, so larger models trigger from farther
                            // away.
                            int rank = int.Parse(a.Value.monsterInfo.LV) - UserData.Instance.Level;
                            float dis = Vector3.Distance(UserData.Instance.myPlayer.transform.position, a.Value.gameObject.transform.position);

                            float eX = a.Value.gameObject.GetComponentInChildren<SkinnedMeshRenderer>().bounds.extents.x;


                            float temp = TriggerAlert(rank);
                            if (dis - eX < temp)
                            {
                                // The first "mk" is sent when a monster enters the radius. After
                                // that, repeats wait for the shared timer3 to pass 3 s, and one
                                // monster's repeat resets that wait for all of them.
                                if (!disKeyList.Contains(a.Key))
                                {
                                    NetManager.Instance.SendBusinessContent("mk " + a.Key);

                                    disKeyList.Add(a.Key);
                                }
                                else
                                {
                                    if (timer3 > checkDisTwice)
                                    {
                                        NetManager.Instance.SendBusinessContent("mk " + a.Key);
                                        timer3 = 0.0f;
                                    }
                                }
                            }
                            else
                            {
                                // Leaving the radius removes the key, so re-entry sends "mk"
                                // immediately again.
                                if (disKeyList.Contains(a.Key))
                                {
                                    disKeyList.Remove(a.Key);
                                }
                            }
                        }
                    }
                }
            }
        }
    }

    float TriggerAlert(float rank)
    {
        // The radius is 5 plus 0.4 per clamped level of difference, so it ranges from 3 to 7. A
        // monster 3 levels above gives 6.2, and one 10 levels below is clamped to -5, giving 3.
        float temp = 5.0f;
        if (rank > 5)
        {
            rank = 5;
        }
        else if (rank < -5)
        {
            rank = -5;
        }
        temp += rank * 0.4f;
        return temp;
    }

   //检测怪物跟随的状态
    private void CheckRemoveMonsterFollow()
    {
        // A follower is kept while its owner is the local player or any key of netPlayerDic,
        // including a null placeholder. The rest are pooled and removed after the loop.
        foreach (KeyValuePair<string, Monster> item in monsterFollowDic)
        {
            if (!netPlayerDic.ContainsKey(item.Value.followId) && (item.Value.followId != UserData.Instance.UserUniqueID))
            {
                midKeyList.Add(item.Key);
            }
        }
        for (int i = 0; i < midKeyList.Count; i++)
        {
            monsterFollowDic[midKeyList[i]].EnqueueModel();
            monsterFollowDic.Remove(midKeyList[i]);
        }

        midKeyList.Clear();
    }

    //检查移除不合法的netplayer
    private void CheckRemoveNetPlayer()
    {
        // Every 10 s, net players more than 20 units away are pooled and removed. The gameObject
        // check uses Unity's boolean test, which is false for destroyed objects.
        if (UserData.Instance.myPlayer != null)
        {
            if (netPlayerDic.Count != 0)
            {
                foreach (KeyValuePair<string, NetPlayer> item in netPlayerDic)
                {
                    if (item.Key != null)
                    {
                        if (item.Value.gameObject)
                        {
                            float temp = Vector3.Distance(UserData.Instance.myPlayer.transform.position, item.Value.gameObject.transform.position);
                            if (temp > 20)
                            {
                                idKeyList.Add(item.Key);
                            }
                        }
                    }
                }

                for (int i = 0; i < idKeyList.Count; i++)
                {
                    // Pooling happens before removal, because the entry is needed to reach the
                    // model.
                    netPlayerDic[idKeyList[i]].EnqueueModel();
                    netPlayerDic.Remove(idKeyList[i]);
                }
                idKeyList.Clear();
            }
        }
    }
}

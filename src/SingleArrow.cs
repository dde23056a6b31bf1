/*
 * One arrow of a volley. While visible it flies forward at speed times SetSpeed. On the owning
 * client, each trigger contact with an eligible enemy sends a skill hurt request. Teammates, their
 * followers and the local user's followers are skipped. Below level 5 or in game level 1 only
 * EnemyTag colliders count; otherwise NetPlayer colliders count too, unless that player is in game
 * level 1.
 */
using UnityEngine;

public class SingleArrow : MonoBehaviour
{
    private Transform myTran;

    public bool isOwner = false;

    private FightProxy fightProxy;

    /// <summary>
    /// Static, so it is shared by every arrow: it holds the most recent target any arrow hurt,
    /// which blocks an immediate repeat from another arrow, and MultiArrowVfx clears it on enable.
    /// </summary>
    public  static AbstractNpc attacksdtarget = null;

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
    public MeshRenderer render;
    /// <summary>
    /// The last target this arrow hurt; touching the same NpcID again sends nothing.
    /// </summary>
    public AbstractNpc singleTarget = null;
    private  float speed = 20;
     [HideInInspector]
    public float SetSpeed = 1; 
    TeamProxy teamProxy = ProxyManager.Instance.RetrieveProxy<TeamProxy>();
    private void Awake()
    {
        myTran = transform;
    }

    /// <summary>
    /// For example, arrow 1 hits A, sends hurt and sets both records to A. Arrow 2 touching A then
    /// returns early, while arrow 2 touching B sends hurt and moves the shared record to B.
    /// </summary>
    void judgeSendHurt(AbstractNpc target, Collider other) {
        if (singleTarget != null)
        {
            if (target.NpcID == singleTarget.NpcID)
            {
                return;
            }
        }

        if (attacksdtarget != null)
        {
            if (target.NpcID == attacksdtarget.NpcID)
            {
                return;
            }
            
        }

        mFightProxy.RequestSkillHurt(target.NpcID, UserData.Instance.currentQuickKey.keyID);
        attacksdtarget = target;
        singleTarget = target;
    }

    void OnTriggerEnter(Collider other)
    { 
        if (!isOwner)
        {
            return;
        }
        AbstractNpc target = other.gameObject.GetComponent<AbstractNpc>();


        if (!target || teamProxy.IsTeammate(target.NpcID) || teamProxy.IsTeammate(target.followId) || target.followId == UserData.Instance.UserUniqueID)
        {
            return;
        }
        if (UserData.Instance.Level < 5 || UserData.Instance.CurrentGameLevel == 1)
        {
            if (other.CompareTag("EnemyTag"))
            {
                judgeSendHurt(target, other);
            }
        }
        else
        {

            if (other.CompareTag("EnemyTag") || (other.CompareTag("NetPlayer") && other.GetComponent<NetPlayer>().otherData.CurrentGameLevel != 1))
            {
                judgeSendHurt(target, other);
            }
        }
    }
    void Update()
    {
        // Moves only while the renderer is visible to some camera.
        if (render.isVisible)
            myTran.position += myTran.forward * Time.deltaTime * speed * SetSpeed;
    }

}

using UnityEngine;

/// <summary>
/// The local player's unit in a scene. It becomes UserData.myPlayer when it wakes, and it keeps
/// the target that the player picked and whether the joystick may move it. Where it walks is
/// reported to the walk server, each time it has gone half a unit.
/// </summary>
public class CityPlayer : AbstractNpc
{
    private AbstractNpc targetNpc;

    /// <summary>
    /// The unit that the player picked; picking one shows its portrait.
    /// </summary>
    public AbstractNpc TargetNpc
    {
        get { return targetNpc; }
        set
        {
            targetNpc = value;
            if (value != null)
            {
                value.ShowTargetIcon();
            }
        }
    }

    private Vector3 reportedPosition = new Vector3(float.MaxValue, 0, 0);

    /// <summary>
    /// False while a prompt (the reconnect tip, say) holds the joystick.
    /// </summary>
    public bool canMoveStick { get; private set; }

    protected override void Awake()
    {
        base.Awake();
        gameObject.tag = ConstValue.PlayerTag;
        canMoveStick = true;
        UserData.Instance.myPlayer = this;
    }

    /// <summary>
    /// The player's own name over its head, which a new name and the team mark change.
    /// </summary>
    void Start()
    {
        ViewUtil.ShowMonsterName(transform, UserData.Instance.UserName, DataManager.Instance.RetrivePlayerHeroInfo(UserData.Instance.HeroIndex).ModelHeigh, NpcID, false, 1f, -1);
    }

    public override string NpcID
    {
        get { return UserData.Instance.UserUniqueID; }
    }

    public override string followId
    {
        get { return UserData.Instance.UserUniqueID; }
    }

    void Update()
    {
        if (Vector3.Distance(transform.position, reportedPosition) >= 0.5f)
        {
            WalkerProxy walker = ProxyManager.Instance.RetrieveProxy<WalkerProxy>();
            if (walker.mIsLogined)
            {
                reportedPosition = transform.position;
                walker.ReportMove(reportedPosition);
            }
        }
    }

    public void SetcanMoveStick(bool can)
    {
        canMoveStick = can;
        if (!can)
        {
            Stop();
            PlayAction(ActionParamEnum.IDLE);
        }
    }

    /// <summary>
    /// Digging at an NPC: the player stands and plays the dig animation.
    /// </summary>
    public void BeginDigAnimation()
    {
        Stop();
        if (playerAnimator != null)
        {
            playerAnimator.SetTrigger("Dig");
        }
    }
}

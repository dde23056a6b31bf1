/// <summary>
/// The session's state: the account, the chosen server and role, and the player's figures, which
/// the server messages fill while they are parsed.
/// </summary>
public class UserData
{
    private static UserData instance;
    public static UserData Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new UserData();
            }
            return instance;
        }
    }

    #region 账号
    public string UserUniqueID { get; private set; }
    public void SetUserUniqueID(string id)
    {
        UserUniqueID = id;
    }
    /// <summary>
    /// The unique id without the "_index" that may end it: the role's own id.
    /// </summary>
    public string UserUniqueIDNoIdx
    {
        get
        {
            int idx = UserUniqueID == null ? -1 : UserUniqueID.LastIndexOf('_');
            return idx < 0 ? UserUniqueID : UserUniqueID.Substring(0, idx);
        }
    }
    public string Account { get; private set; }
    public void SetAccount(string account)
    {
        Account = account;
    }
    public string Password { get; set; }
    public string UserName { get; set; }
    public RoleMsg CurrentRoleMsg { get; set; }
    public string AreaId { get; set; }
    #endregion

    #region 服务器
    public ServerData mSData = new ServerData();
    #endregion

    #region 英雄
    public int HeroIndex { get; private set; }
    /// <summary>
    /// Choosing a hero also takes its table row, its normal attack and its job icon.
    /// </summary>
    public int SetHeroIndex
    {
        set
        {
            HeroIndex = value;
            playerHeroInfo = DataManager.Instance.RetrivePlayerHeroInfo(value);
            skillData = DataManager.Instance.RetriveNormalSkillData(value);
            HeroJobIcon = NumberStringTranslateUtil.RetriveHeroJobIcon(value);
        }
    }
    public PlayerHeroInfo playerHeroInfo { get; private set; }
    public SkillData skillData { get; private set; }
    public string HeroJobIcon { get; private set; }
    #endregion

    #region 属性
    public int Level { get; set; }
    public float CurrentHP { get; set; }
    public float MaxHP { get; set; }
    public int CurrentExp { get; set; }
    public int MaxEXP { get; set; }
    public int CurrentLan { get; set; }
    public float CurrentLanPercent { get; set; }
    public int CurrentGameLevel { get; set; }
    public GamePlayType GPlayType { get; set; }
    #endregion

    #region 场景
    public string CurrentSceneID { get; set; }
    public string CurrentRoomID { get; set; }
    public string BkMusic { get; set; }
    public bool haveTask { get; set; }
    #endregion

    #region 战斗
    /// <summary>
    /// The local player's unit; null until it is spawned.
    /// </summary>
    public CityPlayer myPlayer;
    /// <summary>
    /// The short cooldown that every fight button shares, in seconds.
    /// </summary>
    public float smallCD = 1f;
    /// <summary>
    /// The joystick's move speed, restored after a reconnect.
    /// </summary>
    public float stickMoveSpeed = 10f;
    /// <summary>
    /// The quick-bar slot used last; null until one is touched.
    /// </summary>
    public OperateInfo currentQuickKey { get; set; }
    #endregion

    #region 网络
    public bool IsReConnect { get; set; }
    public bool IsCheckHeart { get; set; }
    public bool IsCheckWalkHeart { get; set; }
    #endregion
}

/// <summary>
/// The chosen server: the business server's address, and the walk server's (a WalkPort of 0 is
/// not known yet and is asked for with NetManager.HttpGetPort).
/// </summary>
public class ServerData
{
    public string BusinessIP { get; set; }
    public int BusinessPort { get; set; }
    public string BusinessID { get; set; }
    public string BusinessName { get; set; }
    public string WalkIP { get; set; }
    public int WalkPort { get; set; }
}

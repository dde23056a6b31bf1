using UnityEngine;

/// <summary>
/// Another player in the scene, as the walk server reports it: it walks to each position it is
/// sent, at the joystick's speed.
/// </summary>
public class NetPlayer : AbstractNpc
{
    public OtherPlayerData otherData { get; private set; }

    /// <summary>
    /// data is the player's OtherPlayerData, modelKey its hero index.
    /// </summary>
    public override void Init(object data, string modelKey)
    {
        otherData = data as OtherPlayerData;
        isDie = otherData.blood <= 0;
        PlayerHeroInfo heroInfo = DataManager.Instance.RetrivePlayerHeroInfo(int.Parse(modelKey));
        PrefabPath = heroInfo.CityModelPath;
        modelHight = heroInfo.ModelHeigh * transform.localScale.y;
        moveSpeed = UserData.Instance.stickMoveSpeed;
        if (navAgent != null)
        {
            navAgent.speed = moveSpeed;
        }
        PlayAction(ActionParamEnum.IDLE);
    }

    public void ReSetOtherPlayerData(OtherPlayerData data)
    {
        otherData = data;
    }

    public override string NpcID
    {
        get { return otherData.playerID; }
    }

    /// <summary>
    /// Picked as a target, the player shows its name, level, hit points and hero's icon.
    /// </summary>
    public override void ShowTargetIcon()
    {
        TouchTargetInfo targetInfo = new TouchTargetInfo();
        targetInfo.targetName = otherData.userName;
        targetInfo.targetLevel = otherData.level;
        targetInfo.hpPercent = otherData.blood;
        targetInfo.targetID = otherData.playerID;
        targetInfo.tType = TouchTargetInfo.TargetType.NETPLAYER_TYPE;
        targetInfo.iconPath = DataManager.Instance.RetrivePlayerHeroInfo(otherData.heroIndex).HeroIconPath;
        EventCenter.HandleGameEvent(GameEventType.GAME_SHOW_SELECT_TARGET_ICON_EVENT, targetInfo);
    }

    public new void SetTarget(Vector3 pos)
    {
        base.SetTarget(pos);
        if (isWalk && !isDie)
        {
            PlayAction(ActionParamEnum.MOVE);
        }
    }

    void Update()
    {
        if (isWalk && navAgent != null && navAgent.enabled && navAgent.remainingDistance <= navAgent.stoppingDistance)
        {
            isWalk = false;
            if (!isDie)
            {
                PlayAction(ActionParamEnum.IDLE);
            }
        }
    }
}

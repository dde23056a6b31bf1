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

/*
 * Trigger for NPCs placed in the scene by index: Awake loads their hero info for the base
 * animation pick, and entering requests the server list.
 */
using UnityEngine;

public enum FuncNpcType
{
    ShopNpc=0,                           //商店Npc
    RaceNpc=1,                        //比赛Npc
    SceneGateNpc=2,                   //场景传送Npc
}

public class FixedNpcTrigger : BasicTrigger
{
    public int npcIndex;

    public FuncNpcType npcType;

    void Awake()
    {
        npcHeroInfo = DataManager.Instance.RetriveNPCHeroInfo(npcIndex);
    }
    
    protected override void HandleEnterTrigger()
    {
        AccountManager.Instance.RequestServerList();
    }
}

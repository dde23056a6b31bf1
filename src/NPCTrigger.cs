/*
 * Trigger for a server-described scene NPC. Init must run first: it stores the SceneNpcInfo and
 * looks up hero info by model key, which the base class needs to pick an entry animation. Entering
 * sends the NPC's trigger command; leaving tears down the NPC's talk and state UI and then
 * rebuilds its overhead state marker.
 */
using UnityEngine;
using System.Collections.Generic;

public class NPCTrigger : BasicTrigger, ITouchTarget
{
    private SceneNpcInfo sNpcInfo;

    public string NpcID
    {
        get
        {
            return sNpcInfo.NpcID;
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.CompareTag("Player") && !string.IsNullOrEmpty(sNpcInfo.TriggerCommond.Command))
        {
            //隐藏 外部顶部NPC状态
            EventCenter.HandleGameEvent(GameEventType.GAME_TOP_NPC_STATE_HIDDEN_EVENT, sNpcInfo.NpcID);

            //隐藏 对话框
            EventCenter.HandleGameEvent(GameEventType.GAME_NPC_HIDDEN_TALKVIEW_EVENT, null);

            //隐藏中间NPC状态
            EventCenter.HandleGameEvent(GameEventType.GAME_RIGHT_NPC_STATE_HIDDEN_EVENT, null);

            //重新创建 外部顶部NPC状态
            FollowStateInfo sInfo = new FollowStateInfo();
            // Rebuilding after the hide events restores the overhead marker, keyed by the NPC ID,
            // with one state taken from NStateType.
            sInfo.uniqueID = sNpcInfo.NpcID;
            sInfo.stateList = new List<NpcStateInfo>();
            sInfo.stateList.Add(new NpcStateInfo(sNpcInfo.NStateType));
            EventCenter.HandleGameEvent(GameEventType.GAME_TOP_NPC_STATE_CREATE_EVENT, sInfo);
        }
    }
    
    protected override void HandleEnterTrigger()
    {
        ProxyManager.Instance.RetrieveProxy<SembleNotifyProxy>().RequestCommond(sNpcInfo.TriggerCommond.Command);
    }

    public override void Init(object data)
    {
        sNpcInfo = data as SceneNpcInfo;
        npcHeroInfo = DataManager.Instance.RetriveNpcByModelKey(sNpcInfo.ModelIDKey);
    }

    /// <summary>
    /// Raises the target-icon event with the NPC's name, the city-NPC type and the icon of the hero
    /// found by model key.
    /// </summary>
    public void ShowTargetIcon()
    {
        TouchTargetInfo ttInfo = new TouchTargetInfo();
        ttInfo.targetName = sNpcInfo.NpcName;
        ttInfo.tType = TouchTargetInfo.TargetType.CITY_NPC_TYPE;

        NPCHeroInfo cInfo = DataManager.Instance.RetriveNpcByModelKey(sNpcInfo.ModelIDKey);
        ttInfo.iconPath = cInfo.HeroIconPath;
        EventCenter.HandleGameEvent(GameEventType.GAME_SHOW_SELECT_TARGET_ICON_EVENT, ttInfo);
    }
}

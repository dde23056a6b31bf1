using System.Collections.Generic;

/// <summary>
/// The scene on the business server. When a scene starts it sends again the refresh commands that
/// the enter-game reply carried (the player's profile, NPCs, monsters, doors, transit point,
/// goods); it keeps the scene's NPCs and turns the scene's messages into the events of the units
/// and models that show them.
/// </summary>
public class SceneInfoProxy : INetEvent
{
    private List<SceneNpcInfo> npcInfos = new List<SceneNpcInfo>();

    public string Name
    {
        get { return "SceneInfoProxy"; }
    }

    public bool HandleEvent(IMsg msg)
    {
        switch (msg.MsgID)
        {
            case NetMessageType.REQ_QUERY_PLAYER_ICON_ID:
                EventCenter.HandleGameEvent(GameEventType.GAME_CITY_REFRESH_ICON_INFO_EVENT, msg);
                // The profile carries the player's name, which a naming at an NPC changes.
                EventCenter.HandleGameEvent(GameEventType.GAME_REFRESH_LEFT_NAME_EVENT, msg);
                EventCenter.HandleGameEvent(GameEventType.GAME_REFRESH_PLAYER_NAME_EVENT, msg);
                return true;
            case NetMessageType.REQ_QUERY_NPCS_ID:
                npcInfos = ((SceneNpcsMsg)msg).SNpcList;
                EventCenter.HandleGameEvent(GameEventType.GAME_CITY_REFRESH_NPCS_INFO_EVENT, msg);
                return true;
            case NetMessageType.RET_QUERY_SCENE_MONSTERS_ID:
                EventCenter.HandleGameEvent(GameEventType.GAME_CITY_REFRESH_MONSTERS_EVENT, msg);
                return true;
            case NetMessageType.REQ_QUERY_SCENE_DOORS_ID:
                EventCenter.HandleGameEvent(GameEventType.GAME_CITY_REFRESH_DOORS_EVENT, msg);
                return true;
            case NetMessageType.RET_QUERY_SCENE_HOT_POINTS_ID:
                EventCenter.HandleGameEvent(GameEventType.GAME_CITY_REFRESH_TRANSIT_POINT_EVENT, msg);
                return true;
            case NetMessageType.REQ_QUERY_SCENE_GOODS_ID:
                EventCenter.HandleGameEvent(GameEventType.GAME_CITY_REFRESH_GOODS_EVENT, msg);
                return true;
            case NetMessageType.RET_NOTIFY_SCENE_NPC_ID:
                EventCenter.HandleGameEvent(GameEventType.NOTIFY_SCENE_NPC_REMOVE_EVENT, ((NotifyNpcMsg)msg).NpcID);
                return true;
            case NetMessageType.RET_NOTIFY_SCENE_MONSTER_ID:
                EventCenter.HandleGameEvent(GameEventType.NOTIFY_SCENE_MONSTER_REMOVE_EVENT, ((NotifyMonsterMsg)msg).MonsterID);
                return true;
            case NetMessageType.RET_NOTIFY_SCENE_GOODS_ID:
                EventCenter.HandleGameEvent(GameEventType.NOTIFY_SCENE_GOODS_REMOVE_EVENT, ((NotifyGoodsMsg)msg).GoodsID);
                return true;
            // Picked goods leave the scene; the answer tells what was picked, or why not.
            case NetMessageType.RET_GOODS_PICKUP_ID:
                if (!string.IsNullOrEmpty(msg.RetDesc))
                {
                    ViewUtil.ShowFloatTip(msg.RetDesc);
                }
                if (msg.Succeed)
                {
                    EventCenter.HandleGameEvent(GameEventType.NOTIFY_SCENE_GOODS_REMOVE_EVENT, ((PickUpGoodsMsg)msg).GoodsID);
                }
                return true;
            // The goods that the player walked onto show their state's button.
            case NetMessageType.RET_GOODS_TRIGGER_PROP_ID:
            case NetMessageType.RET_GOODS_TRIGGER_BOX_ID:
            case NetMessageType.RET_GOODS_TRIGGER_ORE_ID:
            case NetMessageType.RET_GOODS_TRIGGER_MEDICINE_ID:
            case NetMessageType.RET_GOODS_TRIGGER_FISH_ID:
                GoodsTriggerMsg goods = (GoodsTriggerMsg)msg;
                RaiseStates(GameEventType.GAME_TOP_CREATE_SCENE_GOODS_STATE_EVENT, goods.GoodsID, goods.stateList);
                return true;
            case NetMessageType.RET_NOTIFY_MONSTER_MOVE_ID:
                EventCenter.HandleGameEvent(GameEventType.NOTIFY_MONSTER_MOVE_EVENT, msg);
                return true;
            case NetMessageType.NOTIFY_NEW_MONSTER_GENERTATE_ID:
                EventCenter.HandleGameEvent(GameEventType.NOTIFY_NEW_MONSTER_BORN_EVENT, msg);
                return true;
            case NetMessageType.RET_TRIGGER_NPC_ID:
                NpcTriggerkMsg trigger = (NpcTriggerkMsg)msg;
                RaiseStates(GameEventType.GAME_RIGHT_NPC_STATE_CREATE_EVENT, trigger.npcID, trigger.stateList);
                return true;
        }
        return false;
    }

    /// <summary>
    /// Sends the refresh commands of the enter-game reply: the scene's models come back as
    /// replies.
    /// </summary>
    public void RequestSceneInfo()
    {
        EnterGameMsg enter = ProxyManager.Instance.RetrieveProxy<LoginProxy>().EGameMsg;
        if (enter == null)
        {
            return;
        }
        CommandInfo[] commands = { enter.RefreshLeftPInfoCommond, enter.RefreshNpcsInfoCommond, enter.RefreshMonstorsInfoCommond,
            enter.RefreshDoorsCommond, enter.RefreshTransitPointCommond, enter.RefreshSceneGoodsCommond };
        foreach (CommandInfo command in commands)
        {
            if (command != null)
            {
                NetManager.Instance.SendBusinessContent(command.Command.Trim());
            }
        }
    }

    /// <summary>
    /// The player's name or icon changed: its profile is asked for again.
    /// </summary>
    public void RequestRefreshIconInfo()
    {
        EnterGameMsg enter = ProxyManager.Instance.RetrieveProxy<LoginProxy>().EGameMsg;
        if (enter != null && enter.RefreshLeftPInfoCommond != null)
        {
            NetManager.Instance.SendBusinessContent(enter.RefreshLeftPInfoCommond.Command.Trim());
        }
    }

    /// <summary>
    /// The quick keys changed: the skill bar is asked for again with "qfo".
    /// </summary>
    public void RefreshOperates()
    {
        NetManager.Instance.SendBusinessContent("qfo");
    }

    /// <summary>
    /// An NPC's head function changed (a talk finished a task, say): it is kept for the NPC and
    /// shown over its head.
    /// </summary>
    public void ChangeNpcState(string npcID, NpcHeadFunc state)
    {
        SceneNpcInfo npc = npcInfos.Find(n => n.NpcID == npcID);
        if (npc == null)
        {
            return;
        }
        npc.NStateType = state;
        RaiseStates(GameEventType.GAME_TOP_NPC_STATE_CREATE_EVENT, npcID, new List<NpcStateInfo> { new NpcStateInfo(state) });
    }

    /// <summary>
    /// The states (function buttons or head icons) of one model of the scene, found by its id.
    /// </summary>
    private static void RaiseStates(GameEventType type, string id, List<NpcStateInfo> states)
    {
        FollowStateInfo stateInfo = new FollowStateInfo();
        stateInfo.uniqueID = id;
        stateInfo.stateList = states;
        EventCenter.HandleGameEvent(type, stateInfo);
    }
}

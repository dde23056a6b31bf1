/*
 * Routes NPC-related UI events to the views under this canvas. npcStateDic tracks one head state
 * view per NPC ID, and npcChatDic tracks one chat view per NPC ID. The views load asynchronously
 * and are registered in the load callback, so a lookup made before a load finishes will not see
 * the view. Removal destroys the view and drops its entry. A separate single NpcStateView1 panel
 * is reused across calls, and scene-goods requests go to a GoodStateView child.
 */
using UnityEngine;
using System.Collections.Generic;


public class NpcStateCanvas : MVCBehavior
{
    private NpcStateView nStateView;
    private NpcStateView1 npcState;
    private Dictionary<string, NpcStateView> npcStateDic = new Dictionary<string, NpcStateView>();
    private Dictionary<string, NpcStateView> npcChatDic = new Dictionary<string, NpcStateView>();
    public override bool HandleEvent(GameEventType eventtype, object data)
    {
        bool bRes = true;
        switch (eventtype)
        {
            case GameEventType.GAME_TOP_NPC_STATE_CREATE_EVENT:
                this.CreateNpcState(data);
                break;
            case GameEventType.GAME_RIGHT_NPC_STATE_CREATE_EVENT:
                this.CreateNpcRight(data);
                break;
            case GameEventType.GAME_TOP_CREATE_SCENE_GOODS_STATE_EVENT:
                this.CreateGoodsState(data);
                break;
            case GameEventType.GAME_TOP_NPC_STATE_HIDDEN_EVENT:
                this.HiddenNpcRefershState(data as string);
                break;
            case GameEventType.GAME_TOP_NPC_STATE_CHAT_REMOVE_EVENT:
                this.HiddenNpcChatState(data as string);
                break;
            case GameEventType.GAME_SHOW_CHAT_CONTENT_EVENT:
                this.CreateNpcChat(data);
                break;
            default:
                bRes = false;
                break;
        }
        return bRes;
    }
    void CreateNpcState(object data)
    {
        FollowStateInfo stateInfo = (FollowStateInfo)data;
        CreateStateView(stateInfo);
    }

    void CreateNpcRight(object data)
    {
        FollowStateInfo stateInfo = (FollowStateInfo)data;
        CreateNpcStateView(stateInfo);
    }
    //地上物品状态
    void CreateGoodsState(object data)
    {
        FollowStateInfo stateInfo = (FollowStateInfo)data;
        CreateGoodStateView(stateInfo);
    }

    private void CreateGoodStateView(FollowStateInfo info)
    {
        // Expects a GoodStateView child to exist under this canvas.
        GoodStateView goodStateView = GetComponentInChildren<GoodStateView>();
        SoundManager.Instance.playEnterButtonSound();
        goodStateView.GoodsInit(info);
    }
    private void CreateNpcStateView(FollowStateInfo info)
    {
        // Reuses the one side panel while it is active. Otherwise a new one is loaded, and it
        // replaces the reference once ready.
        if (npcState == null || !npcState.gameObject.activeInHierarchy)//npc形象为空或者没有激活
        {
            UIManager.Instance.LoadUI(NpcStateView1.PrefabPath,
                delegate (GameObject ui)
            {
                UIManager.Instance.ResetUILocalPosition(ui, this.transform);
                npcState = ui.GetComponent<NpcStateView1>();
                SoundManager.Instance.playEnterButtonSound();
                npcState.UIInit(info);
            });
        }
        else
        {
            npcState.UIInit(info);
        }
    }


    private void CreateStateView(FollowStateInfo info)
    {
        // Only the first entry of stateList decides the branch. If it holds a real function, the
        // bar is rebuilt. If it is NONE_STATE_TYPE, the bar is cleared. A null or empty list does
        // nothing.
        if (info.stateList != null && info.stateList.Count > 0 && info.stateList[0].headFuncType != NpcHeadFunc.NONE_STATE_TYPE)
        {
            if (npcStateDic.ContainsKey(info.uniqueID))
            {
                // Raises the hide event for an NPC whose state view already exists, ahead of
                // requesting the replacement view.
                EventCenter.HandleGameEvent(GameEventType.GAME_TOP_NPC_STATE_HIDDEN_EVENT, info.uniqueID);
            }
            UIManager.Instance.LoadUI(NpcStateView.PrefabPath,
               delegate (GameObject ui)
            {
                UIManager.Instance.ResetUILocalPosition(ui, this.transform);
                NpcStateView stateView = ui.GetComponent<NpcStateView>();
                SoundManager.Instance.playEnterButtonSound();
                stateView.Init(info);
                // Registration happens in the callback, so the dictionary holds whichever load
                // finished last.
                if (!npcStateDic.ContainsKey(info.uniqueID))
                {
                    npcStateDic.Add(info.uniqueID, stateView);
                }
                else
                {
                    npcStateDic[info.uniqueID] = stateView;
                }
            });
        }
        else if (info.stateList != null && info.stateList.Count > 0 && info.stateList[0].headFuncType == NpcHeadFunc.NONE_STATE_TYPE)
        {
            //新需求：当该功能状态消失时，清理掉当前按钮，因为npc会重新添加
            EventCenter.HandleGameEvent(GameEventType.GAME_TOP_NPC_STATE_HIDDEN_EVENT, info.uniqueID);
        }
    }

    private void CreateNpcChat(object data)
    {
        CreatChatView(data as NotifyChatContentMsg);
    }

    private void CreatChatView(NotifyChatContentMsg msg)
    {
        // An NPC that already shows a state bar gets no chat view.
        if (npcStateDic.ContainsKey(msg.npcID))
        {
            return;
        }
        UIManager.Instance.LoadUI(NpcStateView.PrefabPath,
            delegate (GameObject ui)
        {
            UIManager.Instance.ResetUILocalPosition(ui, this.transform);
            NpcStateView stateView = ui.GetComponent<NpcStateView>();
            stateView.ChatInit(msg);
            if (!npcChatDic.ContainsKey(msg.npcID))
            {
                npcChatDic.Add(msg.npcID, stateView);
            }
            else
            {
                npcChatDic[msg.npcID] = stateView;
            }
        });
    }
    //销毁Npc地面状态
    private void HiddenNpcRefershState(string id)
    {
        if (npcStateDic.ContainsKey(id))//如果民兵任务状态已经存在，删除之
        {
            // Unity's null check skips a view that was already destroyed, but its dictionary entry
            // is still removed.
            if (npcStateDic[id] != null)
            {
                Destroy(npcStateDic[id].gameObject);
            }
            npcStateDic.Remove(id);
        }
    }
    //销毁Npc聊天状态
    private void HiddenNpcChatState(string id)
    {
        if (npcChatDic.ContainsKey(id))//如果聊天内容已经存在，删除之
        {
            if (npcChatDic[id] != null)
            {
                Destroy(npcChatDic[id].gameObject);
            }
            npcChatDic.Remove(id);
        }
    }
}

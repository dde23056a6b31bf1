/*
 * Keeps the state buttons for world objects, keyed by object id. GoodsInit either builds one
 * NpcFuncButton per state entry under this transform or, if the id already has buttons, raises the
 * hidden event. HandleEvent sends that event to HiddenGoodState, which destroys the buttons and
 * drops the key.
 */
using UnityEngine;
using System.Collections.Generic;

public class GoodStateView : MVCBehavior {

    RectTransform myRectTran;
    Dictionary<string, List<NpcFuncButton>> goodStateDic = new Dictionary<string, List<NpcFuncButton>>();

    public override bool HandleEvent(GameEventType eventtype, object data)
    {
        // Returns false for every event type, including the one it handles.
        bool ret = false;

        switch (eventtype)
        {
            case GameEventType.GAME_TOP_GOODS_STATE_HIDDEN_EVENT:
                {
                    HiddenGoodState(data as string);
                    break;
                }
        }
        return ret;
    }

    /// <summary>
    /// 初始化物件的状态
    /// </summary>
    /// <param name="stateInfo"></param>
    public void GoodsInit(FollowStateInfo stateInfo)
    {
        // Calling again for an id that has buttons hides them, so repeated calls switch the
        // buttons off and on.
        if (goodStateDic.ContainsKey(stateInfo.uniqueID))
        {
            //删除物件的状态
            EventCenter.HandleGameEvent(GameEventType.GAME_TOP_GOODS_STATE_HIDDEN_EVENT, stateInfo.uniqueID);
        }
        else
        {
            myRectTran = this.transform as RectTransform;
            //创建挂物件状态
            for (int i = 0; i < stateInfo.stateList.Count; i++)
            {
                //在物件上添加一个状态信息  基础状态
                NpcStateInfo info = stateInfo.stateList[i];
                Object obj = ResourceUtil.SyncLoadObject("Prefabs/Common/HeadView/NpcFuncButton1");
                // Entries of NONE_STATE_TYPE get no button. If every entry is NONE, no key is
                // added and the next call builds again.
                if (info.headFuncType != NpcHeadFunc.NONE_STATE_TYPE)
                {
                    GameObject go = Instantiate(obj) as GameObject;
                    UIManager.Instance.ResetUILocalPosition(go, transform);
                    NpcFuncButton npcFuncBtn = go.GetComponent<NpcFuncButton>();
                    // The second argument 1 is passed to NpcFuncButton.Init as given.
                    npcFuncBtn.Init(info, 1);

                    // Every button made for an id is stored, so HiddenGoodState destroys them all.
                    if (!goodStateDic.ContainsKey(stateInfo.uniqueID))
                    {
                        goodStateDic.Add(stateInfo.uniqueID, new List<NpcFuncButton>());
                    }
                    goodStateDic[stateInfo.uniqueID].Add(npcFuncBtn);
                }
            }
        }
    }

    private void HiddenGoodState(string id)
    {

        if (goodStateDic.ContainsKey(id))
        {
            foreach (NpcFuncButton btn in goodStateDic[id])
            {
                // Buttons already destroyed elsewhere compare equal to null in Unity and are
                // skipped.
                if (btn != null)
                {
                    Destroy(btn.gameObject);
                }
            }
            goodStateDic.Remove(id);
        }
    }
}

/*
 * A screen-space head bar for an NPC that lays out NpcFuncButton icons side by side, or hosts chat
 * bubbles. Init and ChatInit resolve the target Transform: first through CityGame.SearchModel,
 * then through the OtherNpcController monster lookup. Update then projects a point above the
 * target into the parent rect each frame. CityGame and OtherNpcController are cached in static
 * fields on first use, so every instance shares them. The view returns itself to the UIManager
 * pool when its target is missing or inactive.
 */
using UnityEngine;


public class NpcStateView : MonoBehaviour
{
    public const string PrefabPath = "Prefabs/Common/HeadView/NpcStateView";
    RectTransform myRectTran;
    Transform followTransform;
    Vector3 position;
    RectTransform parentRectTran;
    static CityGame citygame;
    static OtherNpcController controller;
    private float cellWidth = 110f;
    private float diffHight = 0.5f;
    private float modelHeight = 2f;
    private void Awake()
    {
        GetClass();
    }

    /// <summary>
    /// Each FindObjectOfType search runs only while its static field is still null; after that the
    /// cached reference is reused.
    /// </summary>
    static void GetClass()
    {
        if (citygame == null)
        {
            citygame = GameObject.FindObjectOfType<CityGame>();
        }

        if (controller == null)
        {
            controller = UnityEngine.Object.FindObjectOfType<OtherNpcController>();
        }
    }

    void Update()
    {
        if (followTransform != null)
        {
            if (followTransform.gameObject.activeInHierarchy)
            {
                // The anchor point is raised by modelHeight scaled by the target's Y scale, plus
                // diffHight. For example, scale 1 gives 2 + 0.5 = 2.5 units above the pivot.
                position = Camera.main.WorldToViewportPoint(new Vector3(followTransform.position.x, (followTransform.position.y + modelHeight * followTransform.localScale.y + diffHight), followTransform.position.z));
                // Maps the 0–1 viewport coordinates into the parent rect. For example, a parent
                // rect with x = -960 and width 1920 maps viewport x 0.5 to 0.5 × 1920 - 960 = 0.
                myRectTran.anchoredPosition = new Vector2(position.x * parentRectTran.rect.width + parentRectTran.rect.x, position.y * parentRectTran.rect.height + parentRectTran.rect.y);
            }
            else
            {
                UIManager.Instance.Enqueue(PrefabPath, gameObject);
            }
        }
        else
        {
            UIManager.Instance.Enqueue(PrefabPath, gameObject);

        }
    }

    public void Init(FollowStateInfo stateinfo)
    {
        myRectTran = transform as RectTransform;
        parentRectTran = myRectTran.parent as RectTransform;
        GetClass();
        followTransform = citygame.SearchModel(stateinfo.uniqueID);
        //这块处理怪物还没渲染完时找不到
        if (followTransform == null)
        {
            if (controller.monsterDic.ContainsKey(stateinfo.uniqueID))
            {
                followTransform = controller.monsterDic[stateinfo.uniqueID].transform;
            }
        }
        // Clears buttons left over from earlier use of a pooled view before new ones are added.
        myRectTran.ClearChild();
        int count = stateinfo.stateList.Count;
        // Width grows 110 per state. For example, 3 states give 330.
        myRectTran.sizeDelta = new Vector2(cellWidth * count, myRectTran.sizeDelta.y);
        UnityEngine.Object prefab = ResourceUtil.SyncLoadObject(NpcFuncButton.PrefabPath);
        for (int i = 0; i < count; i++)
        {
            NpcStateInfo stateInfo = stateinfo.stateList[i];
            // Only types strictly between NONE_STATE_TYPE and HAOHUA_IMAGE get an icon, but every
            // state still takes up a slot.
            if (stateInfo.headFuncType > NpcHeadFunc.NONE_STATE_TYPE && stateInfo.headFuncType < NpcHeadFunc.HAOHUA_IMAGE)
            {
                GameObject go = Instantiate(prefab) as GameObject;
                UIManager.Instance.ResetUILocalPosition(go,this.transform);
                NpcFuncButton btn = go.GetComponent<NpcFuncButton>();
                btn.TopInit(stateInfo);
                (go.transform as RectTransform).anchoredPosition = new Vector2((i + 0.5f) * cellWidth, 0f);
            }
        }
    }

    //聊天
    public void ChatInit(NotifyChatContentMsg msg)
    {
        myRectTran = transform as RectTransform;
        parentRectTran = myRectTran.parent as RectTransform;
        GetClass();
        followTransform = citygame.SearchModel(msg.npcID);//普通Npc
        if (followTransform == null)
        {
            // If the monster lookup below also has this ID, its entry replaces this result.
            followTransform = controller.RetriveTarget(msg.npcID);//怪获得
            if (controller.monsterDic.ContainsKey(msg.npcID))//残余Npc
            {
                followTransform = controller.monsterDic[msg.npcID].transform;
            }
        }
        if (msg.Succeed && followTransform != null)//聊天内容显示具备条件
        {
            // Raises the chat-remove event for this NPC ID before the new bubble is loaded.
            EventCenter.HandleGameEvent(GameEventType.GAME_TOP_NPC_STATE_CHAT_REMOVE_EVENT, msg.npcID);//清空上个聊天
            // Targets tagged Player or NetPlayer use the ChatContent prefab, and all other targets
            // use ChatContent1.
            if (followTransform.gameObject.tag == "Player" || followTransform.gameObject.tag == "NetPlayer")
            {
                UIManager.Instance.LoadUI("Prefabs/Common/HeadView/ChatContent",
                    delegate (GameObject ui)
                {
                    UIManager.Instance.ResetUILocalPosition(ui, this.transform);
                    ChatContentView npcUI = ui.GetComponent<ChatContentView>();
                    npcUI.ShowChat(msg);
                });
            }
            else
            {
                //新手场景问题
                if (gameObject.activeSelf)
                {
                    UIManager.Instance.LoadUI("Prefabs/Common/HeadView/ChatContent1",
                        delegate (GameObject ui)
                    {
                        UIManager.Instance.ResetUILocalPosition(ui, this.transform);
                        ChatContentView npcUI = ui.GetComponent<ChatContentView>();
                        npcUI.ShowChat(msg);
                    });
                }
            }
        }
    }
}

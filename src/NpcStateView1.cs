/*
 * A side panel that lists an NPC's functions as a vertical column of clickable NpcFuncButtons. It
 * closes itself when the hide event arrives, or when the local player moves more than 10 units
 * from the NPC. UIInit builds the buttons, sets a fixed position and size, and then resolves the
 * target Transform the same way NpcStateView does. Update checks the distance only while a target
 * is known and the panel is active.
 */
using UnityEngine;

public class NpcStateView1 : MVCBehavior
{
    public const string PrefabPath = "Prefabs/Common/HeadView/NpcStateView 1";
    RectTransform myRectTran;
    //状态间距
    private float cellWidth = 110;
    static CityGame citygame;
    static OtherNpcController controller;
    Transform followTransform;
    public override bool HandleEvent(GameEventType eventtype, object data)
    {
        bool bRes = false;
        switch (eventtype)
        {
            case GameEventType.GAME_RIGHT_NPC_STATE_HIDDEN_EVENT:
                // Returns the panel to the UIManager pool; it is not destroyed.
                UIManager.Instance.Enqueue(PrefabPath, this.gameObject);
                bRes = true;
                break;
            default:
                break;
        }
        return bRes;
    }

    private void Awake()
    {
        GetClass();
    }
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

    public void UIInit(FollowStateInfo stateinfo)
    {
        myRectTran = transform as RectTransform;
        myRectTran.ClearChild();
        int count = stateinfo.stateList.Count;
        // This width is later overwritten by the fixed size set after the loop.
        myRectTran.sizeDelta = new Vector2(cellWidth * count, myRectTran.sizeDelta.y);
        UnityEngine.Object prefab = ResourceUtil.SyncLoadObject(NpcFuncButton.PrefabPath2);
        for (int i = 0; i < count; i++)
        {
            NpcStateInfo stateInfo = stateinfo.stateList[i];
            if (stateInfo.headFuncType != NpcHeadFunc.NONE_STATE_TYPE)
            {
                GameObject go = Instantiate(prefab) as GameObject;
                UIManager.Instance.ResetUILocalPosition(go, this.transform);
                NpcFuncButton btn = go.GetComponent<NpcFuncButton>();
                //功能内容不为空则按钮可以跳转
                btn.Init(stateInfo, 0);
                (go.transform as RectTransform).anchoredPosition = new Vector2(50f, -(i + 0.5f) * cellWidth);
            }
        }

        //对坐标和拉伸进行重新定义
        myRectTran.anchoredPosition = new Vector2(-291, -361);
        // Height is 130 per state. For example, 3 states give 390, and the width is always 582.
        myRectTran.sizeDelta = new Vector2(582, 130 * count);

        //距离有关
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
    }

    private void Update()
    {
        if (followTransform != null)
        {
            if (gameObject.activeSelf)
            {
                float dis = Vector3.Distance(followTransform.position, UserData.Instance.myPlayer.transform.position);
                // Uses straight-line world distance. At exactly 10 units the panel stays open.
                if (dis > 10f)
                {
                    UIManager.Instance.Enqueue(PrefabPath, this.gameObject);
                }
            }
        }
    }
}

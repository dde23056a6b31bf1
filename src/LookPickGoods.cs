/*
 * Builds clickable pickup entries for scene goods. GoodsInit creates one LookPickGoodsItem under
 * this transform when the state is not NONE_STATE_TYPE. The item shows the goods name and an icon
 * loaded asynchronously. When clicked, it sends a network request carrying the goods ID and then
 * destroys itself. The item prefab is loaded synchronously on every GoodsInit call.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class LookPickGoods : MVCBehavior
{
    RectTransform myRectTran;

    public override bool HandleEvent(GameEventType eventtype, object data)
    {
        bool result = false;
        switch (eventtype)
        {
            case GameEventType.GAME_TOP_GOODS_STATE_HIDDEN_EVENT:
                break;
        }
        return result;
    }

    public void GoodsInit(NpcStateInfo state)
    {
        // The prefab is loaded before the state check, so it is loaded even when no item is
        // created.
        UnityEngine.Object prefab = ResourceUtil.SyncLoadObject(LookPickGoodsItem.PrefabPath);
        //先进行空状态的判断
        if (state.headFuncType != NpcHeadFunc.NONE_STATE_TYPE)
        {
            GameObject go = Instantiate(prefab) as GameObject;
            UIManager.Instance.ResetUILocalPosition(go, this.transform);
            LookPickGoodsItem item = go.GetComponent<LookPickGoodsItem>();
            item.CreatStateBtn(state);
        }
    }
}

public class LookPickGoodsItem : MonoBehaviour
{
    public  const string PrefabPath = "Prefabs/Common/HeadView/LookPickGoodsItem";
    public Button funcButton;
    public Image funcImage;
    public Text nameText;
    private string GoodsID;
    
    void Start()
    {
        funcButton.interactable = true;
        funcButton.onClick.AddListener(FuncAction);
    }

    /// <summary>
    /// The item is destroyed right after the request is sent, so each entry can be clicked only
    /// once.
    /// </summary>
    private void FuncAction()
    {
        NetManager.Instance.SendBusinessContent("ii " + GoodsID,true);
        Destroy(gameObject);
    }

    //显示状态
    public void CreatStateBtn(NpcStateInfo info)
    {
        GoodsID = info.GoodsID;
        nameText.text = info.nameText;
        // The image stays hidden until the icon texture arrives, so no empty or previous sprite
        // shows in the meantime.
        funcImage.enabled = false;
        ResourceUtil.AsynLoadObject(this, info.iconPath,
            delegate (UnityEngine.Object texture)
            {
                Texture2D tex = texture as Texture2D;
                // The sprite covers the whole texture with a centred pivot. For example, a 64×64
                // icon gives Rect(0,0,64,64) and pivot (0.5,0.5).
                Sprite sp = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
                funcImage.sprite = sp;
                funcImage.enabled = true;
            });
    }
}

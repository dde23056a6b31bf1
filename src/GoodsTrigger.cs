using UnityEngine;

public class GoodsTrigger : MonoBehaviour 
{
    /// <summary>
    /// 动画模型
    /// </summary>
    public Transform animModel;

    private const string GoodsIDKey = "GoodsTriggerID";

    /// <summary>
    /// Commands containing "uci" go to the server; others are treated as a local message and fed to
    /// the event system, with parse errors logged instead of thrown.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            // The last touched goods ID persists in PlayerPrefs so other code can read it through
            // GetTriggerGoodsID: the local message below is read for these goods.
            PlayerPrefs.SetString(GoodsIDKey, ginfo.goodsID);
            if (ginfo.goodsCmd.Command.Contains("uci"))
            {
                ProxyManager.Instance.RetrieveProxy<SembleNotifyProxy>().RequestCommond(ginfo.goodsCmd.Command);
            }
            else
            {
                try
                {
                    IMsg msg = DeserializeMsg.Deserialize(ginfo.goodsCmd.Command);
                    EventCenter.HandleNetEvent(msg);
                }
                catch (System.Exception e)
                {
                    Debug.LogError(e);
                }
            }
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.CompareTag("Player") && ginfo != null)
        {
            //隐藏 外部顶部物品状态
            EventCenter.HandleGameEvent(GameEventType.GAME_TOP_GOODS_STATE_HIDDEN_EVENT, ginfo.goodsID);
        }
    }

    SGoodsInfo ginfo;

    public void Init(SGoodsInfo info)
    {
        ginfo = info;
    }

    public static string GetTriggerGoodsID()
    {
        return PlayerPrefs.GetString(GoodsIDKey);
    }
}

/*
 * Drives a treasure chest in the city through its Animator. An open event stores the NPC state and
 * plays "open", and an animation event then sends that NPC's command. A remove event stores the
 * goods id and plays "close", and an animation event at the end of closing raises the remove-goods
 * event with that id.
 */
using UnityEngine;
/// <summary>
/// 宝箱
/// </summary>
public class Chest : MVCBehavior
{
    private bool opened = false;
    private Animator m_Animator;
    private NpcStateInfo info;
    private string goodId;

    /// <summary>
    /// Returns false for any other event type, so the caller can tell the chest ignored it.
    /// </summary>
    public override bool HandleEvent(GameEventType eventtype, object data)
    {
        bool handled = true;
        switch (eventtype)
        {
            case GameEventType.GAME_OPEN_BOX_EVENT://玩家打开箱子
                OpenBox(data as NpcStateInfo);
                break;
            case GameEventType.GAME_CITY_REMOVE_BOX_EVENT://开箱结束
                CloseBox(data as string);
                break;
            default:
                handled = false;
                break;
        }
        return handled;
    }

    void Start()
    {
        m_Animator =GetComponent<Animator>();   
        
    }

    void OpenBox(NpcStateInfo stateinfo)
    {
        info = stateinfo;
        m_Animator.Play("open");
    }

    //播放箱子动画 动画事件调用 
    public void SendCmd()
    {
        // Reads info stored by OpenBox, so it depends on an open event having come before the
        // animation event that calls it.
        ProxyManager.Instance.RetrieveProxy<SembleNotifyProxy>().RequestNpcFuncCommon(info.command);
    }

    void OnTriggerExit(Collider other)
    {

        if (other.gameObject.CompareTag("Player"))
        {    //玩家离开区域
            m_Animator.Play("close");
        }

    }

    void CloseBox(string id)
    {
        goodId = id;
        m_Animator.Play("close");
    }

    //动画播完关箱子的时候消失掉 （动画事件）
    void RemoveBox()
    {
        // goodId holds whatever CloseBox stored last, so a close started by the player leaving the
        // trigger passes that earlier id, or null if CloseBox never ran.
        EventCenter.HandleGameEvent(GameEventType.GAME_CITY_REMOVE_GOODS_EVENT, goodId);
    }
}

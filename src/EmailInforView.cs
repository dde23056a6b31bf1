/*
 * Lists the player's mails in a scroller and opens an EmailDetailView child for each mail the
 * server returns details for. Init fills the list and the money texts. A
 * GAME_READ_EMAIL_DETIAL_EVENT highlights the matching EmailItem and shows the detail. A
 * GAME_HAVEREAD_EMAIL_DETIAL_EVENT drops the mail from taskListMsg and rebuilds the list.
 * HaveReadMail needs Init to have run with a non-empty list, since taskListMsg is only set then.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class EmailInforView : MVCBehavior {

    public const string PrefabPath = "Prefabs/Package/EmailInforView";
    public UIMultiScroller mailListScroller;
    private EmailListMsg taskListMsg;
    private HaveReadMsg dropMsg;
    private EmailDetailMsg readMsg;

    public Button closeBtn;

    public Text goldnum;
    public Text diamond;

    public Text Title;
    private EmailDetailView detail;

    public override bool HandleEvent(GameEventType eventtype, object data)
    {
        bool retVal = true;
        switch (eventtype)
        {
            case GameEventType.GAME_READ_EMAIL_DETIAL_EVENT:
                {
                    ReadMailDetial(data as EmailDetailMsg);
                    break;
                }
            case GameEventType.GAME_HAVEREAD_EMAIL_DETIAL_EVENT:
                {
                    HaveReadMail(data as HaveReadMsg);
                    break;
                }
            case GameEventType.NOTIFY_REFRESH_MONEY_INFO_EVENT:
                {
                    NotifyMoneyChangeMsg mchange = data as NotifyMoneyChangeMsg;

                    goldnum.text = mchange.goldNumber;
                    diamond.text = mchange.diamondNumber;
                    break;
                }
            default:
                {
                    retVal = false;
                    break;
                }
        }
        return retVal;
    }
    // Use this for initialization

    void Start()
    {

        Title.text = Localization.Instance["emailtext"];
        //button添加监听事件
        closeBtn.onClick.AddListener(CloseView);
    }

    /// <summary>
    /// Sends the reward command of the last mail read; only ReadMailDetial sets readMsg.
    /// </summary>
    void GetReward()
    {
        NetManager.Instance.SendBusinessContent(readMsg.getcmd, true);
    }

    //关闭窗口
    void CloseView()
    {
        ModelManager.Instance.Enqueue(PrefabPath, gameObject);
    }

    //列表初始化
    public void Init(EmailListMsg msg)
    {
        goldnum.text = msg.goldnum;
        diamond.text = msg.diamond;


        // An empty mail list leaves the scroller and taskListMsg untouched; only the money texts
        // change.
        if (msg.mailList.Count > 0)
        {
            taskListMsg = msg;
            mailListScroller.Clear();
            mailListScroller.DataCount = msg.mailList.Count;
            mailListScroller.Init();

            mailListScroller.UpdateListItem(msg.mailList);
        }
    }

    //任务信息详细
    void ReadMailDetial(EmailDetailMsg msg)
    {
        readMsg = msg;
        // Only the row whose id equals the mail's id keeps its highlight; every other row found
        // under this view loses its own.
        EmailItem[] emailItem = GetComponentsInChildren<EmailItem>();
        for (int i = 0; i < emailItem.Length; i++)
        {
            if (msg.mailId.Equals(emailItem[i].id))
            {
                emailItem[i].hightImage.enabled = true;
            }
            else
            {
                emailItem[i].hightImage.enabled = false;
            }
        }
        // A new detail view is loaded and parented here when none exists or the last one was
        // deactivated. Otherwise the open one is reused and re-initialized with the new mail.
        if (detail == null || !detail.gameObject.activeSelf)
        {
            UIManager.Instance.LoadUI(EmailDetailView.PrefabPath, (GameObject ui) =>
            {
                UIManager.Instance.ResetUILocalPosition(ui, transform);
                detail = ui.GetComponent<EmailDetailView>();
                detail.Init(msg);
            });
        }
        else
        {
            detail.Init(msg);
        }

    }
    //任务收取后
    void HaveReadMail(HaveReadMsg msg)
    {
        dropMsg = msg;
        // Every entry whose id equals the read mail's id is removed before the scroller is rebuilt
        // from the shortened list.
        for (int i = 0; i < taskListMsg.mailList.Count; i++)
        {
            if (dropMsg.mailId == taskListMsg.mailList[i].id)
            {
                taskListMsg.mailList.Remove(taskListMsg.mailList[i]);
            }
        }
        mailListScroller.Clear();
        mailListScroller.DataCount = taskListMsg.mailList.Count;
        mailListScroller.Init();

        mailListScroller.UpdateListItem(taskListMsg.mailList);
        //请求红点更新
        EventCenter.HandleGameEvent(GameEventType.GAME_MANAGE_HIDE_SOMEONE_RED_POINT, 2);
    }
}

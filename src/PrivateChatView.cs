/*
 * Drives the private chat panel. Refresh rebuilds the conversation name list in nameScroller, then
 * picks the conversation to show: the one whose partner ID matches currentFriendID, or the first
 * entry when none has been chosen. ReceiveNameTouch, used both by Res and as the selection entry
 * point, fills the message area with one PrivateChatItem per message, records the partner ID and
 * updates every ChatNameItem in the scene. SendAction uses currentFriendID as the recipient, so
 * nothing can be sent until a conversation has been selected.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class PrivateChatView : MonoBehaviour
{
    public UIMultiScroller nameScroller;
    public RectTransform ViewPort;
    public RectTransform dalrenexPublicChatViewRectTran;//滚动框

    public Transform dalrenexPublicChatView;//滚动菜单
    public GameObject ChatFitterItemPrefab;


    public InputField inputContent;
    public Button sendButton;


    //记录 本地的 准备发送 跟 收到的 消息 id 
    private string currentFriendID;

    /// <summary>
    /// 聊天对象正对象
    /// </summary>
    public Text currentFriendName;



    private ChatProxy commuProxy;
    private ChatProxy mCommuProxy
    {
        get
        {
            if (commuProxy == null)
            {
                commuProxy = ProxyManager.Instance.RetrieveProxy<ChatProxy>();
            }
            return commuProxy;
        }
    }

    public Transform nameContent;

    // Use this for initialization
    void Start()
    {
        sendButton.onClick.AddListener(SendAction);
        currentFriendName.text = string.Empty;
    }

    private void SendAction()
    {
        SoundManager.Instance.playTouchButtonSound();

        // Both a non-empty text and a selected partner are required; otherwise the button only
        // plays its sound.
        if (!string.IsNullOrEmpty(inputContent.text) && !string.IsNullOrEmpty(currentFriendID))
        {
            mCommuProxy.SendPrivateMessage(currentFriendID, inputContent.text);
            inputContent.text = string.Empty;
        }
    }

    

    /// <summary>
    /// Keeps the list from the last Refresh so ClearChild can rebuild from it; it starts empty, so
    /// ClearChild does nothing before the first Refresh.
    /// </summary>
    List<PrivateChatInfo> tempchatList = new List<PrivateChatInfo>();
    public void Refresh(List<PrivateChatInfo> chatList, PrivateChatInfo newinfo = null)
    {
        Res(chatList,newinfo);
    }

    /// <summary>
    /// 聊天框 动画
    /// </summary>
    /// <returns></returns>
    IEnumerator buttonAnimation()
    {
        yield return null;
        if (dalrenexPublicChatViewRectTran.sizeDelta.y > 0)
        {
            // Waits one frame so the new children can change the container's size, then sets y to
            // height plus 20, e.g. 600 high gives y 620; a zero height leaves the position alone.
            dalrenexPublicChatViewRectTran.anchoredPosition = new Vector2(dalrenexPublicChatViewRectTran.anchoredPosition.x, dalrenexPublicChatViewRectTran.sizeDelta.y + 20f);
        }
    }

    public void ClearChild()
    {
        if (tempchatList.Count > 0)
        {
            nameScroller.cellWidth = 124;
            nameScroller.Clear();
            nameScroller.DataCount = tempchatList.Count;
            nameScroller.Init();
            nameScroller.UpdateListItem(tempchatList);
        }
    }


    void Res(List<PrivateChatInfo> chatList, PrivateChatInfo newinfo)
    {
        // The name label is blanked first and refilled only if a conversation is chosen below, so
        // a selected partner missing from the new list leaves it empty.
        currentFriendName.text = string.Empty;
        //不能填默认值 因为   刷新 每次 之后   都会 影响 item 爪点击事件  
        tempchatList = chatList;
        nameScroller.cellWidth = 124;
        nameScroller.Clear();
        nameScroller.DataCount = chatList.Count;
        nameScroller.Init();
        nameScroller.UpdateListItem(chatList);
        // This runs after the scroller rebuild because NoticeOnline searches the live ChatNameItem
        // objects that the rebuild just created.
        if (newinfo != null)
        {
            NoticeOnline(chatList, newinfo);
        }

        if (string.IsNullOrEmpty(currentFriendID))//若是 本地 队列值为空 则  说明 item 是默认点取的 【发送--通知发出】
        {
            if (chatList.Count > 0)
            {
                //默认选取的是 第一个
                currentFriendName.text = chatList[0].otherPlayerName;
                ReceiveNameTouch(chatList[0]);
            }
        }
        else
        {
            // Linear search by partner ID; if currentFriendID is set but no entry matches, the
            // message area keeps what it last showed.
            for (int i = 0; i < chatList.Count; i++)
            {
                if (chatList[i].otherPlayerID.Equals(currentFriendID))
                {
                    currentFriendName.text = chatList[i].otherPlayerName;
                    ReceiveNameTouch(chatList[i]);
                    break;
                                       
                }
            }
        }
    }

    void NoticeOnline(List<PrivateChatInfo> chatList, PrivateChatInfo newinfo)
    {
        if (chatList.Count > 0)
        {
            // Searches every ChatNameItem in the scene, not only those under nameContent, and
            // stops at the first whose partner matches the new message.
            ChatNameItem[] mychatNameItem = FindObjectsOfType<ChatNameItem>();
            for (int i = 0; i < mychatNameItem.Length; i++)
            {
                if (mychatNameItem[i].chatInfo.otherPlayerID.Equals(newinfo.otherPlayerID))
                {
                    mychatNameItem[i].SetRedShow();
                    mychatNameItem[i].ChangeisOnline();
                    break;
                }
            }
        }
    }

    public void NoticeSomeoneOnline(string playerID)
    {
        ChatNameItem[] mychatNameItem = FindObjectsOfType<ChatNameItem>();
        for (int i = 0; i < mychatNameItem.Length; i++)
        {
            if (mychatNameItem[i].chatInfo.otherPlayerID.Equals(playerID))
            {
                mychatNameItem[i].ChangeisOnline();
                // Finds the proxy's chat entry by the player's ID, not by the name item's index.
                foreach (var chatEntry in mCommuProxy.wholePrivateChatList)
                {
                    if (chatEntry.otherPlayerID.Equals(playerID))
                    {
                        // The proxy's stored entry is also given FriendInfo.onlineStatetext, so
                        // the state lives in the data and not only in the item.
                        chatEntry.onLineState = FriendInfo.onlineStatetext;
                        break;
                    }
                }
                break;
            }
        }
    }

    void ShowChatContents(List<PrivateChatInfo> list)
    {
        // Old messages are removed first; with an empty list the area stays empty and no scroll
        // coroutine starts.
        ExtendClass.ClearChild(dalrenexPublicChatView);
        if (list.Count > 0)
        {
            for (int i = 0; i < list.Count; i++)
            {
                GameObject chatFitterItemGO = Instantiate(ChatFitterItemPrefab);
                chatFitterItemGO.transform.SetParent(dalrenexPublicChatView);
                chatFitterItemGO.transform.localScale = Vector3.one;
                chatFitterItemGO.GetComponent<PrivateChatItem>().MyUpdateItemView(list[i]);
            }
            StartCoroutine(buttonAnimation());
        }
    }

    public void ReceiveNameTouch(object data)
    {
        //根据值来判断
        //改变右边小窗口值
        PrivateChatInfo chatInfo = data as PrivateChatInfo;
        currentFriendName.text = chatInfo.otherPlayerName;
        ShowChatContents(chatInfo.chatContentList);
        //记录值
        currentFriendID = chatInfo.otherPlayerID;

        ReceiveHeightImage(chatInfo.otherPlayerID);
    }
    /// <summary>
    /// 取消显示
    /// </summary>
    public void ReceiveHeightImage(string otherPlayerID)
    {
        // Matching items get SetRedHide and all others get their height component disabled. This
        // loop has no break, so several items for one partner are all handled.
        ChatNameItem[] mychatNameItem = FindObjectsOfType<ChatNameItem>();
        for (int i = 0; i < mychatNameItem.Length; i++)
        {
            if (mychatNameItem[i].chatInfo.otherPlayerID.Equals(otherPlayerID))
            {
                mychatNameItem[i].SetRedHide();
            }
            else
            {
                mychatNameItem[i].height.enabled = false;
            }
        }
    }
}

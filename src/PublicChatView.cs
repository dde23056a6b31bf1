/*
 * Shows the public channel as a vertical list of ChatFitterItem objects under
 * dalrenexPublicChatView. Refresh receives the whole message list each time. MyFun rebuilds every
 * item when the container's width has changed since the last build; otherwise it appends items
 * only for messages beyond the current child count, which assumes earlier messages stay unchanged
 * and in order. After adding items, a coroutine delayed by one frame moves the container so the
 * newest messages come into view. Sending goes straight to the proxy and adds no local item.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class PublicChatView : MonoBehaviour
{
    public UIMultiScroller chatScroller;//滚动菜单

    public InputField inputContent;
    public Button sendButton;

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


    public Transform dalrenexPublicChatView;//滚动菜单
    public RectTransform dalrenexPublicChatViewRectTran;//滚动菜单

    public GameObject ChatFitterItemPrefab;

    /// <summary>
    /// Starts at 0, so the first Refresh takes the full-rebuild branch whenever the container has a
    /// non-zero width.
    /// </summary>
    float lastwidth = 0;

    // Use this for initialization
    void Start()
    {
        sendButton.onClick.AddListener(SendAction);
    }

    private void SendAction()
    {
        SoundManager.Instance.playTouchButtonSound();
        if (!string.IsNullOrEmpty(inputContent.text))
        {
            mCommuProxy.SendPublicMessage(inputContent.text);
            inputContent.text = string.Empty;
        }
    }



    public void Refresh(List<SingleChatInfo> chatList)
    {
        MyFun(chatList);
    }

    public void ClearChild()
    {
        ExtendClass.ClearChild(dalrenexPublicChatView);
    }

    private void MyFun(List<SingleChatInfo> chatList)
    {
        // A width change means the existing items were laid out for another width, so they are all
        // rebuilt rather than kept.
        if (dalrenexPublicChatViewRectTran.rect.width != lastwidth)
        {
            ExtendClass.ClearChild(dalrenexPublicChatView);
            lastwidth = dalrenexPublicChatViewRectTran.rect.width;
            for (int i = 0; i < chatList.Count; i++)
            {
                GameObject chatFitterItemGO = Instantiate(ChatFitterItemPrefab);
                chatFitterItemGO.transform.SetParent(dalrenexPublicChatView);
                chatFitterItemGO.transform.localScale = Vector3.one;
                chatFitterItemGO.GetComponent<ChatFitterItem>().MyUpdateItemView(chatList[i]);
            }
            StartCoroutine(buttonAnimation());
        }
        else
        {
            // Example: 12 messages and 10 children give count 2, so items for indices 10 and 11
            // are added; a shorter list makes count negative and removes nothing.
            int count = chatList.Count - dalrenexPublicChatView.childCount;
            if (count > 0)
            {
                for (int i = dalrenexPublicChatView.childCount; i < chatList.Count; i++)
                {
                    GameObject chatFitterItemGO = Instantiate(ChatFitterItemPrefab);
                    chatFitterItemGO.transform.SetParent(dalrenexPublicChatView);
                    chatFitterItemGO.transform.localScale = Vector3.one;
                    chatFitterItemGO.GetComponent<ChatFitterItem>().MyUpdateItemView(chatList[i]);
                }
                StartCoroutine(buttonAnimation());
            }
        }
    }

    IEnumerator buttonAnimation()
    {
        yield return null;
        if (dalrenexPublicChatViewRectTran.sizeDelta.y > 0)
        {
            // Waits a frame so the container is sized, then puts it at height plus 20, e.g. 800
            // high gives y 820.
            dalrenexPublicChatViewRectTran.anchoredPosition = new Vector2(dalrenexPublicChatViewRectTran.anchoredPosition.x, dalrenexPublicChatViewRectTran.sizeDelta.y + 20f);
        }
    }


    private void ScrollerFun(List<SingleChatInfo> chatList)
    {
        // Both branches rebuild the scroller the same way; only a changed count also jumps to the
        // end.
        if (chatList.Count == chatScroller.DataCount)
        {
            chatScroller.Clear();
            chatScroller.DataCount = chatList.Count;
            chatScroller.Init();
            chatScroller.UpdateListItem(chatList);
        }
        else
        {
            chatScroller.Clear();
            chatScroller.DataCount = chatList.Count;
            chatScroller.Init();
            chatScroller.UpdateListItem(chatList);
            chatScroller.ShowToEnd();
        }
    }
}

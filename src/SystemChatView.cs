/*
 * Shows system messages as SystemChatItem objects under dalrenexPublicChatView, and Refresh gets
 * the full list each time. If the container width changed since the last build, it clears and
 * rebuilds every item. Otherwise it only appends items for messages past the current child count,
 * so earlier entries must stay the same and in order. Added items start a coroutine that moves the
 * container one frame later.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class SystemChatView : MonoBehaviour
{
    public RectTransform ViewPort;
    public Transform dalrenexPublicChatView;//滚动菜单
    public RectTransform dalrenexPublicChatViewRectTran;//滚动菜单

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
    public GameObject ChatFitterItemPrefab;

    /// <summary>
    /// Zero at start, so the first Refresh rebuilds fully.
    /// </summary>
    float lastwidth = 0;

    public void Refresh(List<SingleChatInfo> chatList)
    {
        if (dalrenexPublicChatViewRectTran.rect.width != lastwidth)
        {
            ExtendClass.ClearChild(dalrenexPublicChatView);
            lastwidth = dalrenexPublicChatViewRectTran.rect.width;
            for (int i = 0; i < chatList.Count; i++)
            {
                GameObject chatFitterItemGO = Instantiate(ChatFitterItemPrefab);
                chatFitterItemGO.transform.SetParent(dalrenexPublicChatView);
                chatFitterItemGO.transform.localScale = Vector3.one;
                chatFitterItemGO.GetComponent<SystemChatItem>().MyUpdateItemView(chatList[i]);
            }
            StartCoroutine(buttonAnimation());
        }
        else
        {
            // Example: 5 children and 8 messages add items for indices 5 to 7; fewer messages than
            // children remove nothing.
            int count = chatList.Count - dalrenexPublicChatView.childCount;
            if (count > 0)
            {
                for (int i = dalrenexPublicChatView.childCount; i < chatList.Count; i++)
                {
                    GameObject chatFitterItemGO = Instantiate(ChatFitterItemPrefab);
                    chatFitterItemGO.transform.SetParent(dalrenexPublicChatView);
                    chatFitterItemGO.transform.localScale = Vector3.one;
                    chatFitterItemGO.GetComponent<SystemChatItem>().MyUpdateItemView(chatList[i]);
                }
                StartCoroutine(buttonAnimation());
            }
        }
    }

    public void ClearChild()
    {
        ExtendClass.ClearChild(dalrenexPublicChatView);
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
            // Runs one frame after the items are added; y becomes height plus 20 (e.g. 400 gives
            // 420), and only when the height is positive.
            dalrenexPublicChatViewRectTran.anchoredPosition = new Vector2(dalrenexPublicChatViewRectTran.anchoredPosition.x, dalrenexPublicChatViewRectTran.sizeDelta.y + 20f);
        }
    }
}

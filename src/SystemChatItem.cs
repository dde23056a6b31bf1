/*
 * Renders one system message. The text goes into talkparent first; after one frame the background
 * rect becomes talkparent's size plus 25 by 20 units, and then talkcontent gets the same text.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class SystemChatItem : UIMultiScrollIndex
{
    public Text talkparent;
    public Text talkcontent;
    public RectTransform talkparentRectTran;
    public RectTransform talkcontentImageRectTran;


    private SingleChatInfo chatInfo;
    private CommunicationProxy commuProxy;
    private CommunicationProxy mCommuProxy
    {
        get
        {
            if (commuProxy == null)
            {
                commuProxy = ProxyManager.Instance.RetrieveProxy<CommunicationProxy>();
            }
            return commuProxy;
        }
    }

    public void MyUpdateItemView(object data)
    {
        chatInfo = data as SingleChatInfo;
        // The content is shown as is, with no sender prefix, unlike private chat items.
        talkparent.text = chatInfo.chatContent;
        StartCoroutine(setSize());
    }

    IEnumerator setSize()
    {
        yield return null;
        talkcontentImageRectTran.sizeDelta = new Vector2(talkparentRectTran.sizeDelta.x + 25f, talkparentRectTran.sizeDelta.y + 20);
        talkcontent.text = talkparent.text;
    }
}

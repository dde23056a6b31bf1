/*
 * Renders one private chat line. MyUpdateItemView puts the plain "name:" prefix and the message
 * into talkparent straight away. A coroutine then waits one frame and resizes the background rect
 * to talkparent's size plus 20 units each way. Only after that does it write the colour-tagged
 * version into talkcontent.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class PrivateChatItem : UIMultiScrollIndex
{

    public Text talkparent;
    public Text talkcontent;
    public RectTransform talkparentRectTran;
    public RectTransform talkcontentImageRectTran;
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
    private PrivateChatInfo chatInfo;
    public void MyUpdateItemView(object data)
    {
        chatInfo = data as PrivateChatInfo;
        //拼头部
        var tep = chatInfo.otherPlayerName + ":";
        string headText = null;
        // The sender name is compared with the local user's name, which picks one of two colour
        // tags for the prefix; only talkcontent gets the tagged text.
        if( chatInfo.otherPlayerName != UserData.Instance.UserName )
        {
            headText = string.Format("<color=#{0}>{1}</color>","1EFF00FF", tep);
        }else
        {
            headText = string.Format("<color=#{0}>{1}</color>","4F37FF", tep);
        }
        
        talkparent.text = tep + chatInfo.chatContent;
        StartCoroutine(setSize(headText +  chatInfo.chatContent));
    }
    IEnumerator setSize(string content)
    {
        yield return null;
        talkcontentImageRectTran.sizeDelta = new Vector2(talkparentRectTran.sizeDelta.x + 20f, talkparentRectTran.sizeDelta.y + 20);
        talkcontent.text = content;
    }
    public override void UpdateItemView(object data)
    {
    }
}

/*
 * Renders one chat line: it sets the sender name and puts the message into a measuring Text
 * (talkparent). One frame later it sizes the bubble image from that Text and copies the message
 * into the visible Text. Plain messages go to talkcontent. Sale or equipment messages go to the
 * link-capable chatContentText, whose href clicks are sent to the network. Touching the row asks
 * CommunicationProxy for the sender's equipped gear, using the chatInfo stored by the last
 * UpdateItemView call.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;


public class ChatFitterItem : MonoBehaviour
{

    public Text talkparent;
    public Text talkcontent;
    public LinkImageText chatContentText;

    public RectTransform talkparentRectTran;
    public RectTransform talkcontentImageRectTran;

    public Image talkcontentImage;

    public Text chatNameText;

    public Image iconImage;
    public Image iconBk;

    public Image teamMark;

    public Button chatButton;


    private SingleChatInfo chatInfo;

    private CommunicationProxy commuProxy;

    /// <summary>
    /// Fetches the proxy on first use and caches it for later touches.
    /// </summary>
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

    void Update()
    {
    }

    public void MyUpdateItemView(object data)
    {
        if (teamMark != null)
        {
            teamMark.enabled = false;
        }
        chatInfo = data as SingleChatInfo;
        chatNameText.text = chatInfo.playerName;
        // The local player's own rows get the name wrapped in green rich-text markup.
        if (chatInfo.playerID == UserData.Instance.UserUniqueID)
        {
            chatNameText.text = string.Format("<color=#00FF00FF>{0}</color>", chatInfo.playerName);
        }
        else
        {
            chatNameText.text = chatInfo.playerName;
        }
        if (chatInfo.isHangSale || chatInfo.isShowEquip)//挂售物品
        {

            chatContentText.gameObject.SetActive(true);
            talkcontent.gameObject.SetActive(false);
            chatContentText.outText = chatInfo.chatContent;
            chatContentText.outColor = chatInfo.gradeColor;
            // talkparent receives the rendered link text, so its measured size covers the same
            // content that chatContentText will show.
            talkparent.text = chatContentText.GetOutputText();
            talkcontentImage.color = new Color32(0x51, 0x42, 0x42, 0x41);
            StartCoroutine(setSize2());
        }
        else
        {
            chatContentText.gameObject.SetActive(false);
            talkcontent.gameObject.SetActive(true);
            talkparent.text = chatInfo.chatContent;
            StartCoroutine(setSize());
        }

        if (chatInfo.isTeam)
        {
            teamMark.enabled = true;
        }
        else 
	    {
            teamMark.enabled = false;
	    }

        // The icon and its frame stay hidden until the asynchronous load returns; the callback
        // wraps the whole texture in a centre-pivoted sprite.
        iconBk.enabled = false;
        iconImage.enabled = false;

        ResourceUtil.AsynLoadObject(this, chatInfo.iconPath, icon =>
        {

            Texture2D t = icon as Texture2D;
            Sprite s = Sprite.Create(t, new Rect(0, 0, t.width, t.height), new Vector2(0.5f, 0.5f));
            iconImage.sprite = s;
            iconImage.enabled = true;
            iconBk.enabled = true;
        });
    }
    /// <summary>
    /// Waits one frame so talkparentRectTran's sizeDelta reflects the new text, then pads the
    /// bubble by 25 horizontally and 20 vertically; for example, a 300×40 text area gives a 325×60
    /// bubble.
    /// </summary>
    IEnumerator setSize()
    {
        yield return null;
        talkcontentImageRectTran.sizeDelta = new Vector2(talkparentRectTran.sizeDelta.x + 25, talkparentRectTran.sizeDelta.y + 20);
        talkcontent.text = talkparent.text;

    }
    IEnumerator setSize2()
    {
        yield return null;
        talkcontentImageRectTran.sizeDelta = new Vector2(talkparentRectTran.sizeDelta.x + 25, talkparentRectTran.sizeDelta.y + 20);
        chatContentText.text = talkparent.text;
        // Removing before adding keeps a single OnHrefClick registration when a reused item is
        // refreshed again.
        chatContentText.onHrefClick.RemoveListener(OnHrefClick);
        chatContentText.onHrefClick.AddListener(OnHrefClick);
    }
    void Awake()
    {
        chatButton.onClick.AddListener(TouchName);
    }
    private void TouchName()
    {
        // Rows with a null or empty player ID send no request.
        if (!string.IsNullOrEmpty(chatInfo.playerID))
        {
             mCommuProxy.RequestEquipedEquipInfo(chatInfo.playerID);
        }
    }
    public void UpdateItemView(object data)
    {
        MyUpdateItemView(data);
    }

    void OnHrefClick(string playeridAndGoodId)
    {
        NetManager.Instance.SendBusinessContent(playeridAndGoodId,true);
    }
    void OnDisable()
    {
        chatContentText.onHrefClick.RemoveListener(OnHrefClick);
    }
}

/*
 * Renders one entry of a multi-scroll chat list, choosing by message type between an image
 * preview, a voice-message button and rich text with optional trade links. For text, it sizes
 * chatRect to the text's preferred size plus padding, capped by the parent's width. Tapping the
 * row requests the sender's equipped gear through a lazily fetched CommunicationProxy, using the
 * chatInfo stored by the latest UpdateItemView.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChatItem : UIMultiScrollIndex
{
    public Text chatNameText;
    public LinkImageText chatContentText;
    public Image iconImage;
    public Image iconBk;
    public Image teamMark;
    public Image soundBtnImg;
    public ShowBigImage bigImage;
    public PlayerSound pSound;
    public RectTransform chatRect;
    public Button chatButton;


    private SingleChatInfo chatInfo;

    private CommunicationProxy commuProxy;

    float preWidth = 960;
    float preHeight =46;
    float preWidth2 = 1200;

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

    void Awake()
    {
        chatButton.onClick.AddListener(TouchName);
    }
    private void TouchName()
    {
        if (!string.IsNullOrEmpty(chatInfo.playerID))
        {
             mCommuProxy.RequestEquipedEquipInfo(chatInfo.playerID);
        }
    }
    public override void UpdateItemView(object data)
    {
        // Image, sound and size are cleared first because list items are reused; image and voice
        // entries leave chatRect at zero size.
        soundBtnImg.enabled = false;
        bigImage.transform.gameObject.GetComponent<Image>().enabled = false;
        chatRect.sizeDelta = new Vector2(0,0);
        if(teamMark != null)
        {
            teamMark.enabled = false;
        }
        chatInfo = data as SingleChatInfo;
        chatNameText.text = chatInfo.playerName;
        if (chatInfo.playerID == UserData.Instance.UserUniqueID)
        {
            chatNameText.text = string.Format("<color=#00FF00FF>{0}</color>", chatInfo.playerName);
        }
        else
        {
            chatNameText.text = chatInfo.playerName;
        }
        
        if(chatInfo.type == NetMessageType.NOTIFY_IMAGE_CHAT_MESSAGE_ID){
            bigImage.Init(chatInfo.chatContent);
        }
        else if(chatInfo.type == NetMessageType.NOTIFY_SOUND_CHAT_MESSAGE_ID){
            soundBtnImg.enabled = true;
            pSound.Init(chatInfo.chatContent);
        }
        else
        {
            
            // The handler is dropped before any re-adding, so a reused item never keeps a link
            // handler from its previous message, and plain text gets none.
            chatContentText.onHrefClick.RemoveListener(OnHrefClick);
            if (chatInfo.isHangSale || chatInfo.isShowEquip)//挂售物品
            {
                chatContentText.outText = chatInfo.chatContent;
                chatContentText.outColor = chatInfo.gradeColor;
                chatContentText.text = chatContentText.GetOutputText();
                chatContentText.onHrefClick.AddListener(OnHrefClick);
            }
            else
            {
                chatContentText.outText = chatInfo.chatContent;
                chatContentText.text = chatContentText.GetOutputText();
            }

            // Width is the text's preferred width plus 50; height is its preferred height plus 20.
            float w = chatContentText.preferredWidth + 50;
            if (this.transform.parent != null)
            {
                // The cap is the parent width minus 200, replaced by 1200 whenever that falls
                // under 1000. A 1100-wide parent gives 900, which becomes 1200. A 1500-wide parent
                // gives 1300, so a 700-wide text stays 750 wide while a 1400-wide text is clipped
                // to 1300.
                float wid = Mathf.Abs(this.transform.parent.GetComponent<RectTransform>().rect.width - 200);
                if (wid < 1000)
                {
                    wid = 1200;
                }


                if (w > wid)
                {
                    chatRect.sizeDelta = new Vector2(wid, chatContentText.preferredHeight+20);
                }
                else
                {
                    chatRect.sizeDelta = new Vector2(w, chatContentText.preferredHeight+20);
                }
            }
            else
            {
                // Without a parent, the cap falls back to preWidth2, which is 1200.
                if (w > preWidth2)
                {
                    chatRect.sizeDelta = new Vector2(preWidth2, chatContentText.preferredHeight+20);
                }
                else
                {
                    chatRect.sizeDelta = new Vector2(w, chatContentText.preferredHeight+20);
                }
            }
        }

        if (teamMark != null && chatInfo.isTeam)
        {
            teamMark.enabled = true;
        }
        else if (teamMark != null)
        {
            teamMark.enabled = false;
        }

        // The icon and frame stay hidden until the asynchronous load returns and wraps the whole
        // texture in a centre-pivoted sprite.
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
    void OnHrefClick(string playeridAndGoodId)
    {
        NetManager.Instance.SendBusinessContent(playeridAndGoodId,true);
    }
    /// <summary>
    /// Unhooks the link handler whenever the item is disabled.
    /// </summary>
    void OnDisable()
    {
        chatContentText.onHrefClick.RemoveListener(OnHrefClick);
    }
}

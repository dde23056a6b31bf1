/*
 * Shows the newest chat message on a one-line ticker button and opens the chat dialog. Public and
 * private refresh events reach HandleEvent and get a coloured sender prefix. ReSet then loads the
 * text into the LinkImageText and computes a leftward scroll limit x. Each frame, Update slides
 * long text left until it reaches that limit, then snaps it back to initx and redraws the last
 * message.
 */
using UnityEngine;
using UnityEngine.UI;
public class ChatInputButton : MVCBehavior
{
    public LinkImageText chatText;
    public Button chatButton;
    public Button chatprivateButton;
    public ChatDialgView chatDialgView;
    bool isok=false;
    string lastStr;
    int x = 300;
    int initx = 50;
    void Awake()
    {
        chatButton.onClick.AddListener(ChatButtonAction);
        chatprivateButton.onClick.AddListener(ChatAction);
        // On creation the ticker shows the latest entry of the public chat history, if there is
        // one.
        ChatProxy chatProxy = ProxyManager.Instance.RetrieveProxy<ChatProxy>();
        if (chatProxy.wholePublicChatList.Count > 0)
        {
            ShowChatInfo(chatProxy.wholePublicChatList[chatProxy.wholePublicChatList.Count - 1]);
        }
    }
    void Start()
    {
        if (chatText != null)
            chatText.onHrefClick.AddListener(OnHrefClick2);
    }
    private void ChatButtonAction()
    {
        SoundManager.Instance.playTouchButtonSound();
        // The dialog prefab is loaded only when none already exists under this root, so repeated
        // taps don't stack dialogs.
        if (transform.root.GetComponentInChildren<ChatDialgView>() == null)
        {
            UIManager.Instance.LoadUI("Prefabs/Communication/ChatDialgView", delegate(GameObject ui)
            {
                UIManager.Instance.ResetUILocalPosition(ui, transform.parent);
                chatDialgView = ui.GetComponent<ChatDialgView>();
            });
        }

    }
    private void ChatAction()
    {
        SoundManager.Instance.playTouchButtonSound();
        EventCenter.HandleGameEvent(GameEventType.GAME_SHOW_CHAT_DIALOG_EVENT, null);
    }
    /// <summary>
    /// Returns true only for the two refresh events this ticker consumes; every other event type
    /// reports unhandled.
    /// </summary>
    public override bool HandleEvent(GameEventType eventtype, object data)
    {
        bool handled = true;

        switch (eventtype)
        {
            case GameEventType.GAME_REFRESH_CHAT_BUTTON_VIEW_EVENT:
                {
                    ShowChatInfo(data as SingleChatInfo);
                    break;
                }
            case GameEventType.GAME_REFRESH_PRCHAT_BUTTON_VIEW_EVENT:
                {
                    ShowPrChatInfo(data as PrivateChatInfo);
                    break;
                }
            default:
                handled = false;
                break;
        }
        return handled;
    }

    void Update()
    {
        // Scrolling runs only after ReSet has set isok and only for text over 70 characters,
        // moving 3 units left per frame until anchoredPosition.x reaches x. Otherwise the text is
        // put back at initx with lastStr re-rendered.
        if (isok && chatText.text.Length > 70 && chatText.rectTransform.anchoredPosition.x > x)
        {
            chatText.transform.Translate(-Vector3.right * 3);
        }
        else
        {
            isok = false;
            if(lastStr!=null)
            {
                chatText.outText = lastStr;
                chatText.text = chatText.GetOutputText();
            }
            chatText.transform.Translate(Vector3.right * 1);
            chatText.rectTransform.anchoredPosition = new Vector2(initx, 0);
        }
    }

    private void ShowChatInfo(SingleChatInfo chatInfo)
    {
        if (chatInfo.chatNameType == ChatNameType.system)
        {
            ReSet(chatInfo.gradeColor, SingleChatInfo.systemNametext + chatInfo.chatContent);
        }
        else if (chatInfo.chatNameType == ChatNameType.playerName)
        {
            ReSet(chatInfo.gradeColor, string.Format(" <color=#3fbdff>{0}-</color>{1}  ", chatInfo.playerName, chatInfo.chatContent));
        }
        else
        {
            ReSet(chatInfo.gradeColor, string.Format(" <color=#ff3a3a>{0}-</color>{1} ", chatInfo.playerName, chatInfo.chatContent));
        }
        if (chatText.text == null)
        {
            chatText.transform.parent.gameObject.SetActive(false);
        }      
    }
    void ReSet(int gradeColor,string chatContent)
    {
        lastStr = chatContent;
        // The scroll limit comes from the length of the text shown before this message. With 100
        // characters, ww is 50+100-24=126, which is under 150, so x = 50-126*5 = -580. With 200
        // characters, ww is 226 and x = 50-226*8 = -1758.
        int ww = initx;
        ww += chatText.text.Length - 24;
        // For rendering, the new message is appended to the previous outText; outText is then set
        // back to just lastStr, so the next call starts from it.
        chatText.outText += lastStr;
        chatText.outColor = gradeColor;
        chatText.text = chatText.GetOutputText();
        chatText.rectTransform.anchoredPosition = new Vector2(initx, 0);
        isok = true;
        if (ww < 150)
        {
            x = initx - ww * 5;
        }
        else
        {
            x = initx - ww * 8;
        }
        chatText.outText = lastStr;
    }


    private void ShowPrChatInfo(PrivateChatInfo chatInfo)
    {
        // Private messages whose other-player name equals the local user's name are ignored.
        if (chatInfo.otherPlayerName.Equals(UserData.Instance.UserName))
        {
            return;
        }
        if (chatInfo.chatNameType == ChatNameType.system)
        {
            ReSet(0, string.Format(" {0}-{1}", chatInfo.otherPlayerName, chatInfo.chatContent));
            if (chatText.text == null)
            {
                chatText.transform.parent.gameObject.SetActive(false);
            }    
        }
        else
        {
            // Non-system private messages carry the localized privateText label in parentheses
            // after the name; the grade colour is always 0 here.
            ReSet(0, string.Format(" <color=#3fbdff>{0}-</color>{1}  ", chatInfo.otherPlayerName + "(" + Localization.Instance["privateText"] + ")", chatInfo.chatContent));
            if (chatText.text == null)
            {
                chatText.transform.parent.gameObject.SetActive(false);
            }    
        }
    }


    void OnHrefClick2(string playeridAndGoodId)
    {
        NetManager.Instance.SendBusinessContent(playeridAndGoodId,true);
    }

}

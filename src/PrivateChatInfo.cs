using System.Collections.Generic;

/// <summary>
/// A private chat. As an entry of ChatProxy.wholePrivateChatList it is one partner: otherPlayerID
/// and otherPlayerName are the partner's, chatContentList holds the conversation. As a line (the
/// private chat message, or an entry of chatContentList) otherPlayerID is the partner and
/// otherPlayerName the speaker. The message brings partner id, speaker name, content, the partner's
/// hero index and online state (2 offline).
/// </summary>
public class PrivateChatInfo : IMsg
{
    public string otherPlayerID;
    public string otherPlayerName;
    public string chatContent;
    public ChatNameType chatNameType;
    public string iconPath;
    public string onLineState;
    public int stateNum;
    public List<PrivateChatInfo> chatContentList = new List<PrivateChatInfo>();

    private NetMessageType type = NetMessageType.NOTIFY_PRIVATE_CHAT_MESSAGE_ID;

    public PrivateChatInfo(string otherPlayerID, string otherPlayerName, string chatContent, ChatNameType type)
    {
        this.otherPlayerID = otherPlayerID;
        this.otherPlayerName = otherPlayerName;
        this.chatContent = chatContent;
        this.chatNameType = type;
        Succeed = true;
    }

    public PrivateChatInfo(string[] cts)
    {
        chatNameType = ChatNameType.playerName;
        if (cts.Length > 0 && !string.IsNullOrEmpty(cts[0]))
        {
            type = (NetMessageType)int.Parse(cts[0]);
        }
        if (cts.Length > 1 && !string.IsNullOrEmpty(cts[1]))
        {
            Succeed = int.Parse(cts[1]) != 0;
        }
        if (cts.Length > 2 && !string.IsNullOrEmpty(cts[2]))
        {
            RetDesc = cts[2];
        }
        if (cts.Length > 3)
        {
            otherPlayerID = cts[3];
        }
        if (cts.Length > 4)
        {
            otherPlayerName = cts[4];
        }
        if (cts.Length > 5)
        {
            chatContent = cts[5];
        }
        if (cts.Length > 6 && !string.IsNullOrEmpty(cts[6]))
        {
            iconPath = NumberStringTranslateUtil.RetriveHeroIcon(int.Parse(cts[6]));
        }
        if (cts.Length > 7 && !string.IsNullOrEmpty(cts[7]))
        {
            stateNum = int.Parse(cts[7]);
        }
        onLineState = stateNum == 2 ? FriendInfo.offlineStatetext : FriendInfo.onlineStatetext;
    }

    public NetMessageType MsgID
    {
        get { return type; }
    }

    public bool Succeed { get; set; }

    public string RetDesc { get; set; }
}

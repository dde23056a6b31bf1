using System.Collections.Generic;

/// <summary>
/// Keeps the chat: the public lines, the system lines, and one private chat per partner; raises the
/// refresh events that the chat window and the chat button wait for. It also takes the friend list
/// (asked for by the private tab or by the friend list button, told apart by
/// isPrivateChatnotFriendList) and the bubbles of what someone says.
/// Ids: NOTIFY_PRIVATE_CHAT_MESSAGE_ID (276) brings a private line, as its name says; the world,
/// image, text and sound messages bring public lines, a line of the system name type going to the
/// system list.
/// </summary>
public class ChatProxy : INetEvent
{
    public readonly List<SingleChatInfo> wholePublicChatList = new List<SingleChatInfo>();
    public readonly List<SingleChatInfo> systemPublicChatList = new List<SingleChatInfo>();
    public readonly List<PrivateChatInfo> wholePrivateChatList = new List<PrivateChatInfo>();

    /// <summary>
    /// True while the friend list was asked for by the private chat tab, which lists the friends
    /// to chat with instead of opening the friend list.
    /// </summary>
    public bool isPrivateChatnotFriendList;

    public string Name
    {
        get { return "ChatProxy"; }
    }

    /// <summary>
    /// Command chosen here: "lt text".
    /// </summary>
    public void SendPublicMessage(string text)
    {
        NetManager.Instance.SendBusinessContent("lt " + text);
    }

    /// <summary>
    /// Command chosen here: "qqs friendID text", the whisper command whose bare form asks for the
    /// friends to whisper to.
    /// </summary>
    public void SendPrivateMessage(string friendID, string text)
    {
        NetManager.Instance.SendBusinessContent(string.Format("qqs {0} {1}", friendID, text));
    }

    public bool HandleEvent(IMsg msg)
    {
        switch (msg.MsgID)
        {
            case NetMessageType.NOTIFY_PUBLIC_CHAT_MESSAGE_ID:
            case NetMessageType.NOTIFY_IMAGE_CHAT_MESSAGE_ID:
            case NetMessageType.NOTIFY_TEXT_CHAT_MESSAGE_ID:
            case NetMessageType.NOTIFY_SOUND_CHAT_MESSAGE_ID:
                AddPublicLine((SingleChatInfo)msg);
                return true;
            case NetMessageType.NOTIFY_PRIVATE_CHAT_MESSAGE_ID:
                AddPrivateLine((PrivateChatInfo)msg);
                return true;
            case NetMessageType.RET_MY_FRIEND_LIST_INFO_ID:
                if (isPrivateChatnotFriendList)
                {
                    AddFriendsToPrivateChat((FriendListMsg)msg);
                }
                else
                {
                    EventCenter.HandleGameEvent(GameEventType.GAME_SHOW_FRIEND_LIST_VIEW_EVENT, msg);
                }
                return true;
            case NetMessageType.RET_DELETE_FRIEND_INFO_ID:
                if (msg.Succeed)
                {
                    RemovePrivateChat(((RetAddOrDeleteFriendMsg)msg).friendID);
                }
                return false;
            case NetMessageType.NOTIFY_CHAT_CONTENT_ID:
                EventCenter.HandleGameEvent(GameEventType.GAME_SHOW_CHAT_CONTENT_EVENT, msg);
                EventCenter.HandleGameEvent(GameEventType.GAME_SHOW_MALE_ANIMATOR_EVENT, msg);
                EventCenter.HandleGameEvent(GameEventType.GAME_SHOW_FEMALE_ANIMATOR_EVENT, msg);
                return true;
        }
        return false;
    }

    private void AddPublicLine(SingleChatInfo line)
    {
        line.isTeam = ProxyManager.Instance.RetrieveProxy<TeamProxy>().IsTeammate(line.playerID);
        if (line.chatNameType == ChatNameType.system)
        {
            systemPublicChatList.Add(line);
            EventCenter.HandleGameEvent(GameEventType.GAME_REFRESH_SYSTEM_CHAT_VIEW_EVENT, line);
        }
        else
        {
            wholePublicChatList.Add(line);
            EventCenter.HandleGameEvent(GameEventType.GAME_REFRESH_PUBLIC_CHAT_VIEW_EVENT, line);
        }
        EventCenter.HandleGameEvent(GameEventType.GAME_REFRESH_CHAT_BUTTON_VIEW_EVENT, line);
    }

    /// <summary>
    /// A line from someone not yet listed opens a chat with them: the speaker is then the partner.
    /// </summary>
    private void AddPrivateLine(PrivateChatInfo line)
    {
        PrivateChatInfo chat = FindPrivateChat(line.otherPlayerID);
        if (chat == null)
        {
            chat = new PrivateChatInfo(line.otherPlayerID, line.otherPlayerName, line.chatContent, ChatNameType.playerName);
            chat.iconPath = line.iconPath;
            chat.stateNum = line.stateNum;
            chat.onLineState = line.onLineState;
            wholePrivateChatList.Add(chat);
        }
        chat.chatContent = line.chatContent;
        chat.chatContentList.Add(line);
        EventCenter.HandleGameEvent(GameEventType.GAME_REFRESH_PRIVATE_CHAT_VIEW_EVENT, line);
        EventCenter.HandleGameEvent(GameEventType.GAME_REFRESH_PRCHAT_BUTTON_VIEW_EVENT, line);
    }

    /// <summary>
    /// Each friend gets a private chat, kept with its lines if it was there; the online state is
    /// taken from the list.
    /// </summary>
    private void AddFriendsToPrivateChat(FriendListMsg msg)
    {
        foreach (FriendInfo friend in msg.friendList)
        {
            PrivateChatInfo chat = FindPrivateChat(friend.friendID);
            if (chat == null)
            {
                chat = new PrivateChatInfo(friend.friendID, friend.friendName, string.Empty, ChatNameType.playerName);
                chat.iconPath = friend.friendIcon;
                wholePrivateChatList.Add(chat);
            }
            chat.stateNum = friend.state;
            chat.onLineState = friend.state == 2 ? FriendInfo.offlineStatetext : FriendInfo.onlineStatetext;
        }
        EventCenter.HandleGameEvent(GameEventType.GAME_REFRESH_PRIVATE_CHAT_VIEW_EVENT, null);
    }

    /// <summary>
    /// Private chat is with friends only: a deleted friend's chat goes.
    /// </summary>
    private void RemovePrivateChat(string friendID)
    {
        PrivateChatInfo chat = FindPrivateChat(friendID);
        if (chat != null)
        {
            wholePrivateChatList.Remove(chat);
            EventCenter.HandleGameEvent(GameEventType.GAME_REFRESH_PRIVATE_CHAT_VIEW_EVENT, null);
        }
    }

    private PrivateChatInfo FindPrivateChat(string playerID)
    {
        for (int i = 0; i < wholePrivateChatList.Count; i++)
        {
            if (wholePrivateChatList[i].otherPlayerID == playerID)
            {
                return wholePrivateChatList[i];
            }
        }
        return null;
    }
}

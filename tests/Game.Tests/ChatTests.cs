/*
 * Tests chat, friends and the team by feeding raw server messages to EventCenter through Receive,
 * and by answering the game's own requests with GameServerProcess rules. Each test first opens the
 * chat window with OpenChat, which starts the game, clears the chat lists and empties the team.
 * Only after that does it call Connect, which, unlike the one in CharacterTests, does not start
 * the game itself. Tests then check the proxies' lists, the views' child items and the commands
 * the server printed. Waiter stands in for a screen waiting for one game event.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ChatTests
{
    /// <summary>
    /// Fetched from ProxyManager on every use instead of being kept in a field.
    /// </summary>
    private static ChatProxy Chat
    {
        get { return ProxyManager.Instance.RetrieveProxy<ChatProxy>(); }
    }

    private static TeamProxy Team
    {
        get { return ProxyManager.Instance.RetrieveProxy<TeamProxy>(); }
    }

    private static void Receive(string payload)
    {
        EventCenter.HandleNetEvent(DeserializeMsg.Deserialize(payload));
    }

    /// <summary>
    /// A city screen (or the city's scene, as entering the game loads it) with the chat window open
    /// on its public tab, the chat and team emptied.
    /// </summary>
    private static ChatDialgView OpenChat(string scene = null)
    {
        // With no scene, a bare Canvas is created for the window; with "Village", the scene's own
        // objects, such as CityTeamMenus, are used.
        Play.Start(scene);
        if (scene == null)
        {
            new GameObject("Canvas").AddComponent<Canvas>();
        }
        UserData.Instance.SetUserUniqueID("me");
        UserData.Instance.UserName = "Me";
        // Chat lists are emptied because the proxy may still hold lines from earlier tests.
        Chat.wholePublicChatList.Clear();
        Chat.systemPublicChatList.Clear();
        Chat.wholePrivateChatList.Clear();
        // The same message type fills the team in the tests below, so this empty one clears the
        // team.
        Receive("409|1||||");
        return Play.Open<ChatDialgView>(ChatDialgView.PrefabPath);
    }

    /// <summary>
    /// Has no default rule, so every caller passes its rules.
    /// </summary>
    private static GameServerProcess Connect(params string[] rules)
    {
        GameServerProcess server = new GameServerProcess(rules);
        server.ConnectBusiness();
        return server;
    }

    [Fact]
    public void PublicLineShowsOnThePublicTabAndSystemLineGoesToTheSystemList()
    {
        ChatDialgView view = OpenChat();

        // 274 is a public line and 278 a system line; only the public one reaches the public tab.
        Receive("274|1||p7|Bob|1|hello all|0|1|0");
        Receive("278|1||||0|The server restarts soon|0||0");
        Play.Frames(2);

        Assert.Equal(new[] { "hello all" }, Chat.wholePublicChatList.Select(l => l.chatContent));
        Assert.Equal(new[] { "The server restarts soon" }, Chat.systemPublicChatList.Select(l => l.chatContent));
        ChatFitterItem[] lines = view.publicChatView.dalrenexPublicChatView.GetComponentsInChildren<ChatFitterItem>();
        Assert.Equal(new[] { "hello all" }, lines.Select(l => l.talkcontent.text));
        Assert.Equal("Bob", lines[0].chatNameText.text);

        // The system lines show only once the system tab has been clicked and two frames have
        // passed.
        UnityEngine.EventSystems.ExecuteEvents.Click(view.systemButton.gameObject);
        Play.Frames(2);
        SystemChatItem[] systemLines = view.systemChatView.dalrenexPublicChatView.GetComponentsInChildren<SystemChatItem>();
        Assert.Equal(new[] { "The server restarts soon" }, systemLines.Select(l => l.talkcontent.text));
    }

    [Fact]
    public void LineOfATeammateCarriesTheTeamMark()
    {
        ChatDialgView view = OpenChat();
        // Kept to prove below that the team message refills the same list instead of replacing it.
        List<TeamInfo> kept = Team.teamInfoList;

        Receive("409|1||me~Me~1~10~1~w1~1~0*0*0^p2~Ann~1~9~1~w1~0~5*0*7|t1");
        Receive("274|1||p2|Ann|1|follow me|0|1|0");
        Receive("274|1||p7|Bob|1|hi|0|1|0");
        Play.Frames(2);

        // Only Ann, p2, is listed as a teammate, not the player's own id me. So Ann's line carries
        // the team mark and Bob's does not.
        Assert.Same(kept, Team.teamInfoList);
        Assert.Equal(new[] { "p2" }, Team.teamInfoList.Select(t => t.teamMateID));
        ChatFitterItem[] lines = view.publicChatView.dalrenexPublicChatView.GetComponentsInChildren<ChatFitterItem>();
        Assert.True(lines[0].teamMark.enabled);
        Assert.False(lines[1].teamMark.enabled);
    }

    [Fact]
    public void ItemLinkIsShownInItsGradeColourAndAClickSendsItsCommand()
    {
        ChatDialgView view = OpenChat();
        using (GameServerProcess server = Connect("tcp {tcp0} gsxq => 1|1|"))
        {
            Receive("274|1||p7|Bob|1|sells <a href=gsxq p7 g3>Sword</a>|8|1|1");
            Play.Frames(2);

            ChatFitterItem line = view.publicChatView.dalrenexPublicChatView.GetComponentInChildren<ChatFitterItem>();
            // The link's markup is replaced by a colour tag around its text; the click then sends
            // the href command "gsxq p7 g3".
            Assert.Equal("sells <color=#93FE00FF>Sword</color>", line.chatContentText.text);
            UnityEngine.EventSystems.ExecuteEvents.Click(line.chatContentText.gameObject);
            Play.Until(() => server.Printed("< gsxq p7 g3"));
        }
    }

    [Fact]
    public void PrivateLinesAreKeptPerPartnerAndShownOnThePrivateTab()
    {
        ChatDialgView view = OpenChat();

        Receive("276|1||p9|Ann|hi there|1|1");
        // A line written by Me is kept under the partner p9 and not as a new partner, so there are
        // two partners holding two and one lines.
        Receive("276|1||p9|Me|hello Ann|1|1");
        Receive("276|1||p4|Carl|ping|2|2");
        UnityEngine.EventSystems.ExecuteEvents.Click(view.privateButton.gameObject);
        Play.Frames(3);

        Assert.Equal(new[] { "Ann", "Carl" }, Chat.wholePrivateChatList.Select(c => c.otherPlayerName));
        Assert.Equal(new[] { "Ann", "Me" }, Chat.wholePrivateChatList[0].chatContentList.Select(l => l.otherPlayerName));
        ChatNameItem[] names = view.privateChatView.nameScroller.GetComponentsInChildren<ChatNameItem>();
        Assert.Equal(new[] { "Ann", "Carl" }, names.Select(n => n.chatNameText.text));
        // Carl's state 2 reads as Offline.
        Assert.Equal("Offline", names[1].OnlineType.text);
        PrivateChatItem[] lines = view.privateChatView.dalrenexPublicChatView.GetComponentsInChildren<PrivateChatItem>();
        Assert.Equal(new[] { "Ann:hi there", "Me:hello Ann" }, lines.Select(l => l.talkparent.text));
    }

    [Fact]
    public void PrivateTabAsksForTheFriendsAndListsThemToChatWith()
    {
        ChatDialgView view = OpenChat();
        using (GameServerProcess server = Connect("tcp {tcp0} qqs => 265|1||f1~Carl~1~1^f2~Dora~2~2"))
        {
            // Opening the private tab asks for the friends with "qqs"; each friend becomes a
            // private chat partner, and the first one, Carl, is selected.
            UnityEngine.EventSystems.ExecuteEvents.Click(view.privateButton.gameObject);

            Play.Until(() => server.Printed("< qqs"));
            Play.Until(() => Chat.wholePrivateChatList.Count == 2);
            Assert.Equal(new[] { "Carl", "Dora" }, Chat.wholePrivateChatList.Select(c => c.otherPlayerName));
            Assert.Equal(2, Chat.wholePrivateChatList[1].stateNum);
            Play.Frames(2);
            Assert.Equal("Carl", view.privateChatView.currentFriendName.text);
        }
    }

    [Fact]
    public void FriendListButtonOpensTheFriendListNotThePrivateChat()
    {
        OpenChat();
        // With this flag set, the friend list reply raises the friend list event and leaves the
        // private chat list empty.
        Chat.isPrivateChatnotFriendList = true;
        Waiter waiter = new Waiter(GameEventType.GAME_SHOW_FRIEND_LIST_VIEW_EVENT);
        using (GameServerProcess server = Connect("tcp {tcp0} qqs => 265|1||f1~Carl~1~1"))
        {
            ProxyManager.Instance.RetrieveProxy<CommunicationProxy>().RequestFriendList();

            Play.Until(() => waiter.Data != null);
            Assert.Equal(new[] { "Carl" }, ((FriendListMsg)waiter.Data).friendList.Select(f => f.friendName));
            Assert.Empty(Chat.wholePrivateChatList);
        }
    }

    [Fact]
    public void RemovedFriendLeavesThePrivateChatAndTheOpenFriendList()
    {
        OpenChat("Village");
        Receive("276|1||f1|Carl|hi|1|1");
        Receive("276|1||f2|Dora|yo|1|1");
        // With the flag cleared, the 265 message opens the FriendListView instead.
        Chat.isPrivateChatnotFriendList = false;
        Receive("265|1||f1~Carl~1~1^f2~Dora~2~2");
        Play.Until(() => Object.FindObjectOfType<FriendListView>() != null);
        FriendListView list = Object.FindObjectOfType<FriendListView>();
        using (GameServerProcess server = Connect("tcp {tcp0} schy => 270|1|Friend removed|f1", "tcp {tcp0} qqs => 265|1||f2~Dora~2~2"))
        {
            // Removing f1 sends "schy f1"; the rule's friend list reply without Carl then empties
            // his private chat and his row in the open list.
            ProxyManager.Instance.RetrieveProxy<CommunicationProxy>().RequestRemoveFriend("f1");

            Play.Until(() => server.Printed("< schy f1"));
            Play.Until(() => Chat.wholePrivateChatList.Count == 1);
            Assert.Equal("f2", Chat.wholePrivateChatList[0].otherPlayerID);
            Play.Until(() => list.GetComponentsInChildren<FriendItem>().Length == 1);
            Assert.Equal("Dora", list.GetComponentInChildren<FriendItem>().nameText.text);
        }
    }

    /// <summary>Stands where the city screen waits for a game event, and keeps its data.</summary>
    private class Waiter : IGameEvent
    {
        /// <summary>
        /// The one event type this Waiter keeps; all others are passed over.
        /// </summary>
        private readonly GameEventType type;
        /// <summary>
        /// Null until the event arrives, then the event's data.
        /// </summary>
        public object Data;

        public Waiter(GameEventType type)
        {
            this.type = type;
            EventCenter.AddGameEvent(this);
        }

        public string Name
        {
            get { return "Waiter"; }
        }

        /// <summary>
        /// Keeps only the first matching event, unregistering itself and returning true. A Waiter
        /// whose event never comes stays registered.
        /// </summary>
        public bool HandleEvent(GameEventType eventtype, object data)
        {
            if (eventtype != type)
            {
                return false;
            }
            Data = data;
            EventCenter.RemoveGameEvent(this);
            return true;
        }
    }

    [Fact]
    public void TeamInviteOpensTheInviteViewWhoseAnswerGoesToTheInviter()
    {
        OpenChat();
        Waiter waiter = new Waiter(GameEventType.GAME_SHOW_INVITEVIEW_EVENT);
        using (GameServerProcess server = Connect("tcp {tcp0} zdjr => 1|1|"))
        {
            // The invite from Eve, p5, raises the event whose data goes to the view; accepting
            // sends "zdjr p5" and hides the view.
            Receive("403|1||p5|Eve");
            InviteView view = Play.Open<InviteView>(InviteView.PrefabPath);
            view.Init((InviteViewMsg)waiter.Data);

            Assert.Equal("Eve invites you to join the team", view.contentText.text);
            UnityEngine.EventSystems.ExecuteEvents.Click(view.acceptButton.gameObject);
            Play.Until(() => server.Printed("< zdjr p5"));
            Assert.False(view.gameObject.activeSelf);
        }
    }

    [Fact]
    public void TeamManagerShowsTheLeaderOrdersOnlyToTheLeader()
    {
        OpenChat();
        Receive("409|1||me~Me~1~10~1~w1~0~0*0*0^p2~Ann~1~9~1~w1~1~5*0*7|t1");
        Waiter waiter = new Waiter(GameEventType.GAME_SHOW_TEAMMANGER_VIEW_EVENT);
        using (GameServerProcess server = Connect("tcp {tcp0} ckzb => 1|1|"))
        {
            // Opening the manager for Ann asks "ckzb p2". Given the team message above, the
            // promote button stays hidden while leaving is offered.
            Receive("413|1||p2~Ann~1~9~1~w1~1~5*0*7|t1|0");
            TeamManagerView view = Play.Open<TeamManagerView>(TeamManagerView.PrefabPath);
            view.Init((TeamManagerViewMsg)waiter.Data);

            Play.Until(() => server.Printed("< ckzb p2"));
            Assert.False(view.promoteButton.gameObject.activeSelf);
            Assert.True(view.leaveButton.gameObject.activeSelf);
        }
    }

    [Fact]
    public void TeamFillsTheHeadUpListThatFoldsOpensTheManagerAndEmptiesOnLeaving()
    {
        OpenChat("Village");
        TeamListView list = Object.FindObjectOfType<CityTeamMenus>().teamListView;
        using (GameServerProcess server = Connect("tcp {tcp0} zdgl p2 => 413|1||p2~Ann~1~9~1~w1~0~5*0*7|t1|1", "tcp {tcp0} zdlk => 409|1||"))
        {
            Receive("409|1||me~Me~1~10~1~w1~1~0*0*0^p2~Ann~1~9~1~w1~0~5*0*7|t1");

            // Four name slots, of which only the first is filled and shown.
            Assert.Equal(new[] { "Ann", "", "", "" }, list.mateNames.Select(n => n.text));
            Assert.Equal(new[] { true, false, false, false }, list.mateButtons.Select(b => b.gameObject.activeSelf));
            // The first click folds the list and hides its buttons; the second opens it again
            // before slot 0 is clicked.
            Play.Click("Canvas/CityTeamMenus/teamToggle");
            Assert.False(list.mateButtons[0].gameObject.activeInHierarchy);
            Play.Click("Canvas/CityTeamMenus/teamToggle");
            // Slot 0 sends "zdgl p2", whose reply opens the team manager; leaving sends "zdlk",
            // whose empty team reply empties the list.
            Play.Click("Canvas/CityTeamMenus/teamListView/listPanel/mateButtons/0");
            Play.Until(() => Object.FindObjectOfType<TeamManagerView>() != null);
            UnityEngine.EventSystems.ExecuteEvents.Click(Object.FindObjectOfType<TeamManagerView>().leaveButton.gameObject);

            Play.Until(() => !list.mateButtons[0].gameObject.activeSelf);
            Assert.Equal("", list.mateNames[0].text);
        }
    }

    [Fact]
    public void AnswersToAnInviteShowTheirText()
    {
        OpenChat();
        // The single reply holds two messages separated by ";;", and each one shows its own
        // floating text.
        using (GameServerProcess server = Connect("tcp {tcp0} zdyq p5 => 401|1|Invitation sent ;; 405|1|Eve refused your invitation"))
        {
            Team.RequestInviteFriend("p5");

            Play.Until(() => Object.FindObjectsOfType<FloatingText>().Any(t => t.childText.text == "Eve refused your invitation"));
            Assert.Contains(Object.FindObjectsOfType<FloatingText>(), t => t.childText.text == "Invitation sent");
        }
    }

    [Fact]
    public void NpcSpeechMakesItsNpcTalk()
    {
        Play.Start();
        // The object's name matches the one in the speech id "npc_qiudeluo_1".
        GameObject npc = new GameObject("qiudeluo");
        Animator animator = npc.AddComponent<Animator>();
        npc.AddComponent<NpcMaleAnimator>();
        // One frame passes before the speech is received.
        Play.Frames(1);

        Receive("24|1||npc_qiudeluo_1|Welcome, traveller");

        Assert.True(animator.GetBool("Talking"));
    }
}

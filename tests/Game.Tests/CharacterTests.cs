/*
 * Drives the character, task, mail, reward, settings and quick-key screens through the Play
 * harness. Server replies are fed in two ways: as raw messages through DeserializeMsg and
 * EventCenter.HandleNetEvent, or as rules given to GameServerProcess that answer the lines the
 * game sends. A Listener subscribed for the whole test records every game event, so a test can
 * hand a screen the payload it would have been opened with and then check its labels. Most tests
 * end by asserting that Engine.Exceptions stayed empty, so an error thrown inside a view fails the
 * test even when every label matched.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The character's screens, tasks, mail and settings, with the business server's replies.
/// </summary>
public class CharacterTests
{
    /// <summary>Keeps the game events raised while it listens, as a screen that waits for them would.</summary>
    private sealed class Listener : IGameEvent, IDisposable
    {
        /// <summary>
        /// Events in the order they arrived, kept until the listener is disposed, so a test can
        /// count how many replies of one type have come in so far.
        /// </summary>
        public readonly List<KeyValuePair<GameEventType, object>> Got = new List<KeyValuePair<GameEventType, object>>();

        /// <summary>
        /// Registers on construction, so it must be created before the message or click whose event
        /// the test waits for.
        /// </summary>
        public Listener() { EventCenter.AddGameEvent(this); }

        public string Name { get { return "test"; } }

        public bool HandleEvent(GameEventType eventtype, object data)
        {
            Got.Add(new KeyValuePair<GameEventType, object>(eventtype, data));
            return false;
        }

        /// <summary>
        /// Returns the payload of the newest event of this type, or null when none has arrived or
        /// the payload is not a T; an int payload is read through Last&lt;object&gt; and then cast.
        /// </summary>
        public T Last<T>(GameEventType type) where T : class
        {
            // LastOrDefault on an empty sequence gives null, which is what the Wait conditions
            // poll for.
            return Got.Where(e => e.Key == type).Select(e => e.Value as T).LastOrDefault();
        }

        /// <summary>
        /// Unregisters so a later test's events do not land in this test's list.
        /// </summary>
        public void Dispose() { EventCenter.RemoveGameEvent(this); }
    }

    /// <summary>Starts the game and the server stand-in, and connects them as a login leaves them.</summary>
    private static GameServerProcess Connect(params string[] rules)
    {
        // With no rules, the server only gets an unanswered tcp {tcp0} entry, which is enough for
        // tests that just check what the game sends.
        GameServerProcess server = new GameServerProcess(rules.Length == 0 ? new[] { "tcp {tcp0}" } : rules);
        // The game must be running before ConnectBusiness is called.
        Play.Start();
        server.ConnectBusiness();
        return server;
    }

    /// <summary>Play.Until, telling on a time-out what the server did and what the scripts threw.</summary>
    private static void Wait(GameServerProcess server, Func<bool> condition)
    {
        // Any failure of Play.Until, a time-out included, is replaced by one listing the server's
        // output lines and the script exceptions; the original message is dropped.
        try { Play.Until(condition); }
        catch (Exception) { throw new Exception(string.Join("\n", server.Output) + "\n" + string.Join("\n", Engine.Exceptions)); }
    }

    [Fact]
    public void AttributePointsAreSpentRefundedSentAndReset()
    {
        // The shared tail of the three replies below, appended after the point count and its
        // second field. Only the leading 3 or 1 differs between the replies, and those become the
        // existPoints checked later.
        const string panel = "|10^11^12^13|20^21^10^11^12^13^1^2^3^4|jd~ok^cz~reset";
        // Each rule pairs a line the game sends with the reply it gets. jdck is answered when the
        // add button is first clicked, jd 2 0 0 0 when the spent points are confirmed, and cz when
        // they are reset.
        using (Listener events = new Listener())
        using (GameServerProcess server = Connect(
            "tcp {tcp0} jdck => 212|1||3^100" + panel,
            "tcp {tcp0} jd 2 0 0 0 => 214|1||1^100" + panel,
            "tcp {tcp0} cz => 216|1||3^100" + panel))
        {
            // The account name is part of the PlayerPrefs key hasAttPoint tester read below.
            UserData.Instance.SetAccount("tester");
            PlayerStateView state = Play.Open<PlayerStateView>(PlayerStateView.PrefabPath);

            Play.Click(PathOf(state.addButton));
            Wait(server, () => events.Last<AttriPointMsg>(GameEventType.GAME_PLAYER_ATTRI_POINT_INFO_EVENT) != null);
            // Points to spend make the status panel's add button flash.
            Assert.True(state.twinkle.enabled);

            // The point panel, as the character screen opens it on that reply.
            ArrangePointView points = Play.Open<ArrangePointView>(ArrangePointView.PrefabPath);
            points.Init(events.Last<AttriPointMsg>(GameEventType.GAME_PLAYER_ATTRI_POINT_INFO_EVENT));
            // Four clicks against three available points. The fourth finds none left, so newNumber
            // stops at 3 and surpPoints at 0.
            for (int i = 0; i < 4; i++)
            {
                Play.Click(PathOf(points.licell.addButton));
            }
            Assert.Equal(0, points.surpPoints);
            Assert.Equal(3, points.licell.newNumber);
            // One point goes back, leaving 2 in that cell and 1 unspent. Cutting a cell that is
            // already at 0 leaves it at 0 and refunds nothing.
            Play.Click(PathOf(points.licell.cutButton));
            Play.Click(PathOf(points.mincell.cutButton));
            Assert.Equal(1, points.surpPoints);
            Assert.Equal("2", points.licell.newPointText.text);
            Assert.Equal(0, points.mincell.newNumber);

            Play.Click(PathOf(points.sureButton));
            // The second point event is the reply to jd, which confirms that the sure button sent
            // exactly 2 0 0 0.
            Wait(server, () => events.Got.Count(e => e.Key == GameEventType.GAME_PLAYER_ATTRI_POINT_INFO_EVENT) == 2);
            // The stored count follows the latest reply's point count, 1 here and 3 after the
            // reset.
            Assert.Equal(1, PlayerPrefs.GetInt("hasAttPoint tester"));

            Play.Click(PathOf(points.resetPointButton));
            Wait(server, () => events.Got.Count(e => e.Key == GameEventType.GAME_PLAYER_ATTRI_POINT_INFO_EVENT) == 3);
            Assert.Equal(3, events.Last<AttriPointMsg>(GameEventType.GAME_PLAYER_ATTRI_POINT_INFO_EVENT).existPoints);
            Assert.Equal(3, PlayerPrefs.GetInt("hasAttPoint tester"));
            Assert.Empty(Engine.Exceptions);
        }
    }

    [Fact]
    public void StatusPanelShowsTheReviewReply()
    {
        // The reply's first section carries level 12, exp 456 and 1000. The second holds 28
        // attribute values after the first eight. The third lists three buffs, of which only the
        // first has time left.
        using (Listener events = new Listener())
        using (GameServerProcess server = Connect(
            "tcp {tcp0} cksx 42 => 210|1||0^Arthur^12^Knights^2^456^1000|900^300^50^7^3^1^35^20^1^2^3^4^5^6^7^8^9^10^11^12^13^14^15^16^17^18^19^20^21^22^23^24^25^26^27^28|Gold~65^^Gold~0"))
        {
            ProxyManager.Instance.RetrieveProxy<PlayerStateAttriProxy>().RequestPlayerReviewAttri("42");
            Wait(server, () => events.Last<PlayerStateMsg>(GameEventType.GAME_PLAYER_REVIEW_ATTRI_INFO_EVENT) != null);

            // The status panel, as the character screen opens it on that reply.
            PlayerStateView state = Play.Open<PlayerStateView>(PlayerStateView.PrefabPath);
            // The reply is read straight from the listener, without the character screen in
            // between.
            state.Init(events.Last<PlayerStateMsg>(GameEventType.GAME_PLAYER_REVIEW_ATTRI_INFO_EVENT));
            Assert.Equal("LV.12", state.levelText.text);
            Assert.Equal("Warrior", state.jobText.text);
            // 456 of 1000 gives a fill of 0.456 and, rounded, 46%.
            Assert.Equal("46%", state.expPercentText.text);
            Assert.Equal(0.456f, state.expPercentImage.fillAmount, 3);
            PlayerStateItemView items = state.playerStateItemView;
            Assert.Equal("900", items.lifeText.text);
            Assert.Equal("35", items.gongjiliText.text);
            Assert.Equal("28", items.mofafangyuText.text);
            // The food buff's 65 seconds read as 00:01:05. The empty entry and the entry with 0
            // both leave their countdown blank.
            Assert.Equal("00:01:05", items.shiwubuffcountdowntime.text);
            Assert.Equal(string.Empty, items.yaojibuffcountdowntime.text);
            Assert.Equal(string.Empty, items.daojubuffcountdowntime.text);
            Assert.Empty(Engine.Exceptions);
        }
    }

    [Fact]
    public void TaskListReplyListsTheTasksAndATouchedTaskOpensItsDetail()
    {
        using (Listener events = new Listener())
        using (GameServerProcess server = Connect("tcp {tcp0} rwxq 1001 => 20042|1||1001^t_wolf^t_wolf_desc|50^100|||0"))
        {
            // Task 1001 carries progress 3/10 and task 1002 an empty progress field. Both use rwxq
            // as the command a touch sends.
            EventCenter.HandleNetEvent(DeserializeMsg.Deserialize(
                "20040|1|100^5|2|1001~3~npc_elder~elder~t_wolf~kill_fmt wolf 3/10~rwxq^1002~2~npc_smith~smith~t_ore~~rwxq"));
            TaskListMsg list = events.Last<TaskListMsg>(GameEventType.GAME_SHOW_TASK_LIST_VIEW_EVENT);
            Assert.Equal("100", list.goldNum);

            // The list, as the communication screen opens it on that reply.
            TaskListView view = Play.Open<TaskListView>(TaskListView.PrefabPath);
            view.Init(list);
            Play.Frames(1);
            // taskCount shows the number of tasks in the list, not the 5 in the header.
            Assert.Equal("2", view.taskCount.text);
            TaskCell[] cells = view.GetComponentsInChildren<TaskCell>();
            Assert.Equal(new[] { "1001", "1002" }, cells.Select(c => c.taskid).ToArray());
            // Progress 3/10 becomes a fill of 0.3. The task with no progress text is shown as
            // done.
            Assert.Equal(0.3f, cells[0].degreeImage.fillAmount, 3);
            Assert.True(cells[1].doneTask.activeSelf);

            // Touching a task sends rwxq with its id. The reply's 50 and 100 then fill the
            // detail's exp and gold labels.
            Play.Click(PathOf(cells[0].operateButton));
            Wait(server, () => view.detail != null && server.Printed("< rwxq 1001"));
            // Only the touched cell stays highlighted.
            Assert.True(cells[0].hightImage.enabled);
            Assert.False(cells[1].hightImage.enabled);
            Assert.Equal("50", view.detail.expText.text);
            Assert.Equal("100", view.detail.goldText.text);
            // The reply's empty button sections leave the abandon button hidden.
            Assert.False(view.detail.abandonButton.gameObject.activeSelf);
            Assert.Empty(Engine.Exceptions);

            // A main quest comes without its name, which the quest table gives.
            TaskDetailMsg main = (TaskDetailMsg)DeserializeMsg.Deserialize("20042|1||1001|50^100|||0");
            Assert.Equal("The Wolf Pack", main.detailInfo.TaskName);
        }
    }

    [Fact]
    public void ClaimedMailLeavesTheListAndClearsTheMailRedPoint()
    {
        using (Listener events = new Listener())
        using (GameServerProcess server = Connect(
            "tcp {tcp0} ckem 7 => 362|1||7|Gold|goldmail^Gold^100|0",
            "tcp {tcp0} getem Gold 7, 100 => 364|1||7"))
        {
            // The reminder manager has to exist before message 150 arrives, or the red point would
            // not be switched on.
            new GameObject("reminders").AddComponent<ReminderManager>();
            // Message 150 with email^1 turns the mail red point on.
            EventCenter.HandleNetEvent(DeserializeMsg.Deserialize("150|1||email^1"));
            Assert.True(ReminderManager.BtnisRed((int)redPointType.email));

            // Two mails, 7 and 8, each carrying the ckem command a touch sends.
            EventCenter.HandleNetEvent(DeserializeMsg.Deserialize("360|1||100^5|7~Gold~mail~ckem 7^8~Notice~mail~ckem 8"));
            // The mail box, as the city screen opens it on that reply.
            EmailInforView box = Play.Open<EmailInforView>(EmailInforView.PrefabPath);
            box.Init(events.Last<EmailListMsg>(GameEventType.GAME_SHOW_EMAILLISTVIEW_EVENT));
            Play.Frames(1);
            EmailItem[] mails = box.GetComponentsInChildren<EmailItem>();
            Assert.Equal(new[] { "Gold", "Notice" }, mails.Select(m => m.titleDesc.text).ToArray());

            Play.Click(PathOf(mails[0].operateButton));
            EmailDetailView detail = null;
            // The detail view is found by type, not by path, as it appears only after the ckem 7
            // reply.
            Wait(server, () => (detail = UnityEngine.Object.FindObjectOfType<EmailDetailView>()) != null);
            Play.Frames(1);
            Assert.Equal("100", detail.goldNum.text);
            Assert.True(mails[0].hightImage.enabled);

            // Claiming sends getem with the title, id and gold. The 364 reply naming mail 7
            // removes that row and clears the red point.
            Play.Click(PathOf(detail.GetBtn));
            Wait(server, () => box.GetComponentsInChildren<EmailItem>().Length == 1 && server.Printed("< getem Gold 7, 100"));
            Assert.Equal("8", box.GetComponentsInChildren<EmailItem>()[0].id);
            Assert.False(ReminderManager.BtnisRed((int)redPointType.email));
            Assert.Empty(Engine.Exceptions);
        }
    }

    [Fact]
    public void NoticeMailIsDeletedAndAnAttachedMailShowsItsGoodsAndIsClaimed()
    {
        using (Listener events = new Listener())
        using (GameServerProcess server = Connect(
            "tcp {tcp0} ckem 8 => 362|1||8|Notice|Welcome|0",
            "tcp {tcp0} delm 8, => 364|1||8",
            "tcp {tcp0} ckem 9 => 362|1||9|Notice|A gift|0|getem|1001~2~5~potion~~~~3^1002~1~~sword",
            "tcp {tcp0} getem 9 => 364|1||9"))
        {
            EventCenter.HandleNetEvent(DeserializeMsg.Deserialize("360|1||100^5|8~Notice~mail~ckem 8^9~Notice~mail~ckem 9"));
            EmailInforView box = Play.Open<EmailInforView>(EmailInforView.PrefabPath);
            box.Init(events.Last<EmailListMsg>(GameEventType.GAME_SHOW_EMAILLISTVIEW_EVENT));
            Play.Frames(1);
            Play.Click(PathOf(box.GetComponentsInChildren<EmailItem>()[0].operateButton));
            EmailDetailView detail = null;
            Wait(server, () => (detail = UnityEngine.Object.FindObjectOfType<EmailDetailView>()) != null);
            Play.Frames(1);
            Play.Click(PathOf(detail.GetBtn));
            Wait(server, () => box.GetComponentsInChildren<EmailItem>().Length == 1 && server.Printed("< delm 8,"));

            Play.Click(PathOf(box.GetComponentsInChildren<EmailItem>()[0].operateButton));
            Wait(server, () => (detail = UnityEngine.Object.FindObjectOfType<EmailDetailView>()) != null);
            // The first item carries a count of 3. The second leaves its count and level fields
            // empty.
            ShopItem[] goods = detail.itemParent.GetComponentsInChildren<ShopItem>();
            Assert.Equal(2, goods.Length);
            Assert.Equal("3", goods[0].countText.text);
            // Goods without a count or a level limit hide those labels and stay shown.
            Assert.True(goods[1].gameObject.activeInHierarchy);
            Assert.False(goods[1].countText.gameObject.activeInHierarchy);
            Play.Click(PathOf(detail.GetBtn));
            // The box ends empty once both replies have removed their mails.
            Wait(server, () => box.GetComponentsInChildren<EmailItem>().Length == 0 && server.Printed("< getem 9"));
            Assert.Empty(Engine.Exceptions);
        }
    }

    [Fact]
    public void AchievementShowsItsRewardWithoutACountAndSendsItsClaim()
    {
        // The detail reply's last section, lqjl 10^claim, is the command and label given to the
        // abandon button clicked below.
        using (Listener events = new Listener())
        using (GameServerProcess server = Connect("tcp {tcp0} lqcj 10 kill => 20042|1||10^ach_kill^ach_kill_desc|50^100|1003~1~~shield|lqjl 10^claim|"))
        {
            // One achievement with id 10 and the command lqcj, whose detail the view asks for with
            // lqcj 10 kill.
            EventCenter.HandleNetEvent(DeserializeMsg.Deserialize("366|1||10~ach_kill~1~3~lqcj"));
            AchievementView view = Play.Open<AchievementView>(AchievementView.PrefabPath);
            // The first achievement's detail is asked for at once.
            view.Init(events.Last<AchievementMsg>(GameEventType.GAME_SHOW_ACHIEVEMENT_EVENT));
            Wait(server, () => view.itemParent.GetComponentsInChildren<ShopItem>().Length == 1);
            Assert.Equal("100", view.goldText.text);
            Assert.Contains("shield", view.itemParent.GetComponentInChildren<ShopItem>().nameText.text);

            // The abandon button sends the reply's command lqjl 10, not a fixed claim line.
            Play.Click(PathOf(view.abandonButton));
            Wait(server, () => server.Printed("< lqjl 10"));
            Assert.Empty(Engine.Exceptions);
        }
    }

    [Fact]
    public void CitysRewardButtonAsksForTheBoxesAndABoxShowsItsGoodsAndSendsItsClaim()
    {
        // reward_daily returns two boxes. The first comes with its goods, a potion with count 3,
        // and getbox 1. lookbox 2 returns the second box with 30 seconds left, exp 200 and one
        // item.
        using (GameServerProcess server = Connect(
            "tcp {tcp0} reward_daily day => 367|1||100^5|1~goldlei~1~1~lookbox 1^2~explei~1~2~lookbox 2|1^goldlei^1^^^^0|exp~100^gold~50|1001~2~5~potion~~~~3|getbox 1",
            "tcp {tcp0} lookbox 2 => 368|1||2^explei^1^^^^30^10|exp~200^gold~80|1003~1~~shield|getbox 2"))
        {
            // Entering a scene creates the city's reward button, which is then clicked by its
            // hierarchy path.
            EventCenter.HandleNetEvent(DeserializeMsg.Deserialize("2000|1||p1|1|1|village^Village^Village_BGM^Village~r1~0~m/1^1|"));
            Wait(server, () => OpenRewardView.Instance != null);
            // Two frames let the button finish its layout before the click.
            Play.Frames(2);
            Play.Click(PathOf(OpenRewardView.Instance));
            RewardView view = null;
            Wait(server, () => (view = UnityEngine.Object.FindObjectOfType<RewardView>()) != null);
            Play.Frames(1);
            Assert.Equal("3", view.RewardBoxDetail.GoodListScroller.GetComponentInChildren<ShopItem>().countText.text);

            Play.Click(PathOf(view.boxListScroller.GetComponentsInChildren<BoxRewardItem>()[1].boxBtn));
            Wait(server, () => view.RewardBoxDetail.exp.text == "200");
            Play.Frames(1);
            ShopItem[] goods = view.RewardBoxDetail.GoodListScroller.GetComponentsInChildren<ShopItem>();
            Assert.Contains("shield", goods.Single().nameText.text);
            // The 30 in the lookbox reply shows as 00:00:30.
            Assert.Equal("00:00:30", view.RewardBoxDetail.countdowntime.text);
            Play.Click(PathOf(view.RewardBoxDetail.GetBtn));
            Wait(server, () => server.Printed("< getbox 2"));
            // Claiming a box sets start on the city's reward button.
            Assert.True(OpenRewardView.Instance.start);
            Assert.Empty(Engine.Exceptions);
        }
    }

    [Fact]
    public void ChosenDifficultyIsSentAndShownOnTheSettingsPage()
    {
        using (Listener events = new Listener())
        using (GameServerProcess server = Connect("tcp {tcp0} sglv 3 => 301|1||hellBtn|hellDesc"))
        {
            // Hero index 0 is set before message 297, whose 1^ordinaryBtn marks the current
            // difficulty as Normal.
            UserData.Instance.SetHeroIndex = 0;
            EventCenter.HandleNetEvent(DeserializeMsg.Deserialize("297|1||100^5|1^ordinaryBtn"));
            UserSetView settings = Play.Open<UserSetView>(UserSetView.PrefabPath);
            settings.Init(events.Last<UserSetMsg>(GameEventType.GAME_SHOW_USER_SET_VIEW_EVENT));
            Assert.Equal("Normal", settings.cuttentlevel.Value.text);
            // The current difficulty's own button is disabled.
            Assert.False(settings.levelSetItems[0].levelSetButton.interactable);

            // Clicking a difficulty raises GAME_SHOW_TIP_EVENT with its level as a boxed int. That
            // is why the payload is read as object and cast.
            Play.Click(PathOf(settings.diyuji.btn));
            // The tip, as the city screen opens it for the chosen difficulty.
            LevelTip tip = Play.Open<LevelTip>(LevelTip.PrefabPath);
            tip.Init((int)events.Last<object>(GameEventType.GAME_SHOW_TIP_EVENT));
            Assert.Equal("Hell difficulty: the strongest monsters, the best rewards.", tip.descText.text);

            // Confirming sends sglv 3, and the 301 reply's hellDesc reaches the refresh event as
            // text from the language table.
            Play.Click(PathOf(tip.sureButton));
            Wait(server, () => settings.cuttentlevel.Value.text == "Hell" && server.Printed("< sglv 3"));
            Assert.Equal("Hell difficulty: the strongest monsters, the best rewards.", events.Last<UserSetLevelMsg>(GameEventType.GAME_REFRESHSHOW_TIP_EVENT).levelDesc);

            // The page's music slider sets the music's volume.
            MusicController music = settings.GetComponentInChildren<MusicController>();
            // Setting the slider's value alone, with no click, updates the sound manager, the
            // audio source's volume and the 50% label.
            music.musicSlider.value = 0.5f;
            Assert.Equal(0.5f, SoundManager.Instance.BKmusicValue);
            Assert.Equal(0.5f, SoundManager.Instance.GetComponent<AudioSource>().volume);
            Assert.Equal("50%", music.music.Value.text);
            Assert.Empty(Engine.Exceptions);
        }
    }

    [Fact]
    public void EmailToBindAndNewPasswordAreSentAsTyped()
    {
        using (GameServerProcess server = Connect())
        {
            BindEmailView bind = Play.Open<BindEmailView>(BindEmailView.PrefabPath);
            // Both texts are checked in the lines the game sends after bdem and czpw, unchanged.
            bind.inpuText.Type("ann@mail.example");
            Play.Click(PathOf(bind.sureButton));
            ResetPassword reset = Play.Open<ResetPassword>(ResetPassword.PrefabPath);
            reset.inpuText.Type("n3wpass");
            Play.Click(PathOf(reset.sureButton));
            Wait(server, () => server.Printed("< bdem ann@mail.example") && server.Printed("< czpw n3wpass"));
        }
    }

    [Fact]
    public void WalkServersNoticeOfTheOwnExitAsksToGoBackToLoginOrQuit()
    {
        // Starting from the login scene means no business connection exists. The WalkerProxy and
        // CityViews are created by hand to receive message 55.
        Play.Start("login");
        ProxyManager.Instance.RetrieveProxy<WalkerProxy>();
        new GameObject("city").AddComponent<CityViews>();
        // A dialog already open keeps the notice's dialog waiting until it is closed.
        ViewUtil.ShowOptionUI(new OptionInfo { contentDesc = "Earlier" });
        // Message 55 is the walk server's notice that this player left.
        EventCenter.HandleNetEvent(DeserializeMsg.Deserialize("55|1|"));
        CommonOptionUI dialog = null;
        Play.Until(() => (dialog = UnityEngine.Object.FindObjectOfType<CommonOptionUI>()) != null);
        Play.Frames(1);
        // Only the earlier dialog is on screen while it is open. The notice's dialog appears only
        // after it is cancelled.
        Assert.Single(UnityEngine.Object.FindObjectsOfType<CommonOptionUI>());
        Assert.Equal("Earlier", dialog.contentText.text);
        Play.Click(PathOf(dialog.cancleButton));
        Play.Until(() => (dialog = UnityEngine.Object.FindObjectOfType<CommonOptionUI>()) != null && dialog.contentText.text != "Earlier");
        Assert.Equal("Go back to the login screen, or quit the game?", dialog.contentText.text);
    }

    [Fact]
    public void QuickKeyPickerMarksTheSlotsChoiceAndSendsANewOne()
    {
        using (Listener events = new Listener())
        using (GameServerProcess server = Connect("tcp {tcp0} kjo yao => 226|1||y1~hp~hp~hpd~1^y2~mp~mp~mpd~1"))
        {
            // Three slots. The trailing ^ yields a third, empty slot whose keyID is null. The
            // second slot is a potion key on item y1 with Number 4.
            EventCenter.HandleNetEvent(DeserializeMsg.Deserialize("70|1||2~5201~1~s1~3~0~sk^3~y1~2~hp~5~4~yao^"));
            OperateInfo[] slots = events.Last<QueryFightOperateMsg>(GameEventType.GAME_SHOW_OPERATE_BUTTONS_EVENT).operates;
            Assert.Equal(3, slots.Length);
            Assert.Equal(OperateInfo.QuickKeyType.YAO_KEY, slots[1].keyType);
            Assert.Equal(4, slots[1].Number);
            Assert.Null(slots[2].keyID);

            // The picker, as the city screen opens it when the potion slot is held down.
            SetQuickKeyView picker = Play.Open<SetQuickKeyView>(SetQuickKeyView.PrefabPath);
            // Opening the picker for the potion slot sends kjo yao. Its reply lists y1 and y2, and
            // y1, the slot's current item, starts highlighted.
            picker.CurrentIndex(slots[1]);
            Wait(server, () => events.Last<QuickOptionsMsg>(GameEventType.GAME_REFRESH_QUICK_VIEW_OPTIONS_EVENT) != null);
            picker.InitOptionsInfo(events.Last<QuickOptionsMsg>(GameEventType.GAME_REFRESH_QUICK_VIEW_OPTIONS_EVENT));
            Play.Frames(1);
            OptionGoodsItem[] options = picker.GetComponentsInChildren<OptionGoodsItem>();
            Assert.True(options[0].hightImage.enabled);
            Assert.False(options[1].hightImage.enabled);

            // Touching another option moves the highlight. Confirming sends kjs with the slot,
            // item and a 1, followed by fm.
            Play.Click(PathOf(options[1].iconButton));
            Assert.False(options[0].hightImage.enabled);
            Assert.True(options[1].hightImage.enabled);
            Play.Click(PathOf(picker.sureButton));
            Wait(server, () => server.Printed("< kjs 2 y2 1") && server.Printed("< fm"));
            Assert.Empty(Engine.Exceptions);
        }
    }

    [Fact]
    public void ChosenLanguageIsKeptAndItsTextsAreRead()
    {
        // The game's Resources with a second language's texts beside the English ones.
        string root = Path.Combine(Path.GetTempPath(), "character-resources");
        // Copies the Resources folder beside the test assembly into a temp folder, so that writing
        // CN.txt leaves the built files untouched.
        CopyTree(Path.Combine(Path.GetDirectoryName(new Uri(typeof(Localization).Assembly.CodeBase).LocalPath), "Resources"), root);
        // The CN file maps three keys: language, CN and EN.
        File.WriteAllText(Path.Combine(root, "Localization/CN.txt"), "language=\u8bed\u8a00\nCN=\u7b80\u4f53\u4e2d\u6587\nEN=English\n");
        Engine.Init(root);
        Play.Frames(1);
        // The texts as the game's first start reads them, which also keeps the device's language.
        Localization.Instance.contentKeyValueDic = null;
        Assert.Equal("English", Localization.Instance["EN"]);
        ChangeLanguageView view = Play.Open<ChangeLanguageView>(ChangeLanguageView.PrefabPath);
        view.Init(null);
        Assert.Equal("Language", view.titleText.text);
        Assert.Equal("Simplified Chinese", view.languageNames[(int)CurrentLanguageType.CN].text);
        Assert.True(view.chooseImages[(int)CurrentLanguageType.EN].enabled);
        // CF has no text file here, and its button is disabled.
        Assert.False(view.languageButtons[(int)CurrentLanguageType.CF].interactable);
        try
        {
            Play.Click(PathOf(view.languageButtons[(int)CurrentLanguageType.CN]));
            // Choosing a language stores its index under LanguageValue and swaps every visible
            // text for the CN file's value.
            Assert.Equal((int)CurrentLanguageType.CN, PlayerPrefs.GetInt("LanguageValue"));
            Assert.Equal((int)CurrentLanguageType.CN, Localization.currentLanguage);
            Assert.Equal("\u8bed\u8a00", view.titleText.text);
            Assert.Equal("\u7b80\u4f53\u4e2d\u6587", view.languageNames[(int)CurrentLanguageType.CN].text);
            Assert.True(view.chooseImages[(int)CurrentLanguageType.CN].enabled);
            Assert.False(view.chooseImages[(int)CurrentLanguageType.EN].enabled);
        }
        finally
        {
            // Switching back in finally keeps later tests in this process reading English even
            // when an assertion above fails.
            Play.Click(PathOf(view.languageButtons[(int)CurrentLanguageType.EN]));
        }
        Assert.Equal("Language", view.titleText.text);
        Assert.Equal((int)CurrentLanguageType.EN, Localization.currentLanguage);
        Assert.Empty(Engine.Exceptions);
    }

    /// <summary>
    /// Copies every file under from into to, keeping its relative path and overwriting earlier
    /// copies. from must not end in a separator, or Substring would cut the first character of each
    /// relative path.
    /// </summary>
    private static void CopyTree(string from, string to)
    {
        foreach (string file in Directory.GetFiles(from, "*", SearchOption.AllDirectories))
        {
            string target = Path.Combine(to, file.Substring(from.Length + 1));
            Directory.CreateDirectory(Path.GetDirectoryName(target));
            File.Copy(file, target, true);
        }
    }

    /// <summary>
    /// Joins the object's name with each ancestor's, root first, as in Canvas/Panel/addButton,
    /// which is the path form Play.Click takes.
    /// </summary>
    private static string PathOf(Component c)
    {
        string path = c.name;
        for (Transform t = c.transform.parent; t != null; t = t.parent)
        {
            path = t.name + "/" + path;
        }
        return path;
    }
}

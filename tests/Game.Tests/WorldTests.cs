/*
 * Tests the city world against a scripted server: entering a scene and connecting to the walk
 * server, the player's head view, other players and monsters, NPCs, doors and hot points, the task
 * guide, and the skill bar's cooldowns. EnterCity reproduces a login by connecting the business
 * server, pointing the walk server at the second scripted port and feeding an enter-game reply. It
 * then waits for CityGame, and the city sends its refresh commands, which the rules answer.
 * Receive dispatches a server line directly and is handled before it returns, which lets tests
 * assert right after it. StartCity instead builds the camera, player, head bars and unit
 * controller by hand.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class WorldTests
{

    /// <summary>
    /// The city's world as its scene holds it: the camera, the player, the units and their head
    /// bars.
    /// </summary>
    private static OtherNpcController StartCity()
    {
        // The user, room and level are set by hand, with no server.
        Play.Start("login");
        UserData.Instance.SetUserUniqueID("p1");
        UserData.Instance.CurrentRoomID = "r7";
        UserData.Instance.Level = 10;
        GameObject camera = new GameObject("Main Camera");
        // Tagged MainCamera so Unity's Camera.main finds it.
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        new GameObject("player").AddComponent<CityPlayer>();
        new GameObject("HeroTopViews").AddComponent<HeroTopViews>();
        OtherNpcController controller = new GameObject("OtherNpcController").AddComponent<OtherNpcController>();
        // One frame lets the new components start before the caller sends messages.
        Play.Frames(1);
        return controller;
    }

    /// <summary>
    /// Enters the city as a login leaves the game: the business server connected and the walk
    /// server's port known ({tcp1}), then the enter-game reply, whose refresh commands the city
    /// sends ("pi", "snpc", "sdoor", "stp"); waits for the city's scene.
    /// </summary>
    private static void EnterCity(GameServerProcess server)
    {
        Play.Start("login");
        // Both servers sit on this machine; the walk server is the second scripted TCP port, which
        // the enter reply's room then logs into.
        UserData.Instance.mSData.BusinessIP = UserData.Instance.mSData.WalkIP = "127.0.0.1";
        UserData.Instance.mSData.WalkPort = server.TcpPorts[1];
        UserData.Instance.CurrentRoleMsg = new RoleMsg();
        server.ConnectBusiness();
        // An enter-game reply: it loads the scene and queues the refresh commands listed after it,
        // which the rules can answer.
        Receive("2000|1||p1|100|1|village^Village^Village_BGM^Village~r7~0~m/1^a1|pi^snpc^^^sdoor^stp^^");
        // The loading screen shows for a second, in real time as in the player.
        Play.For(1);
        // Loading a scene takes longer, so this wait has a larger limit of 20.
        Play.Until(() => Object.FindObjectOfType<CityGame>() != null, 20);
    }

    /// <summary>A line from the game's servers, as NetManager hands it on.</summary>
    private static void Receive(string payload)
    {
        // Handled before it returns, so a test can read the views on the very next line.
        EventCenter.HandleNetEvent(DeserializeMsg.Deserialize(payload));
    }

    [Fact]
    public void LevelUpAndHitPointsNoticesMoveTheHead()
    {
        // The second port is the walk server and needs no replies here.
        using (var server = new GameServerProcess("tcp {tcp0} pi => 2001|1||Aldric^1^3^450^600^120^400^80", "tcp {tcp1}"))
        {
            EnterCity(server);
            Play.Until(() => Object.FindObjectOfType<PlayerHeadView>() != null);
            PlayerHeadView head = Object.FindObjectOfType<PlayerHeadView>();
            Assert.Equal("3", head.levelText.text);
            // The fill is current over maximum hit points: 450 of 600 gives 0.75.
            Assert.Equal(0.75f, head.hpImage.fillAmount);

            Receive("19|1||4");
            Assert.Equal("4", head.levelText.text);
            // The level notice updates the head and turns on its highlight.
            Assert.True(head.twinkle.activeSelf);
            // The role's new level is told to the account server too.
            Play.Until(() => server.Printed("< PUT http://game-server.example:6060/api/role?role_id=0&level=4"));

            Receive("20|1||150^600");
            // Both hit-point notices set the fill the same way: 150 of 600 gives 0.25 and 300 of
            // 600 gives 0.5.
            Assert.Equal(0.25f, head.hpImage.fillAmount);
            Receive("56|1||300^600");
            Assert.Equal(0.5f, head.hpImage.fillAmount);
        }
    }

    [Fact]
    public void PlayerLogsIntoTheWalkServerAndReportsWhereItWalks()
    {
        using (var server = new GameServerProcess("tcp {tcp0} wl => 50|1|"))
        {
            Play.Start("login");
            UserData.Instance.SetUserUniqueID("p1");
            UserData.Instance.CurrentRoomID = "r7";
            // The walk server is connected directly, and its login sends the user and room set
            // above.
            NetManager.Instance.ConnectWalkServer("127.0.0.1", server.TcpPorts[0]);
            Play.Until(() => server.Printed("< wl p1 r7"));

            CityPlayer player = new GameObject("player").AddComponent<CityPlayer>();
            player.transform.position = new Vector3(3, 0, 4);
            // The position goes out as x*y*z, so (3, 0, 4) is sent as "3*0*4".
            Play.Until(() => server.Printed("< wm 3*0*4"));
        }
    }

    [Fact]
    public void PlayersInTheRoomAppearWhenTheCityLoadsThenWalkAndLeave()
    {
        // The walk login's reply lists two players in the room.
        using (var server = new GameServerProcess("tcp {tcp0}", "tcp {tcp1} wl p1 r7 => 51|1||a1~p2~Bob~2~0~2~0~100~7~2~2^a1~p3~Cai~3~0~3~0~100~7~2~2"))
        {
            EnterCity(server);
            OtherNpcController controller = Object.FindObjectOfType<OtherNpcController>();
            // An entry can exist before its unit is built, so the wait also needs a non-null value
            // for each id.
            Play.Until(() => new[] { "p2", "p3" }.All(id => controller.netPlayerDic.ContainsKey(id) && controller.netPlayerDic[id] != null));
            NetPlayer bob = controller.netPlayerDic["p2"];
            NetPlayer cai = controller.netPlayerDic["p3"];
            Assert.Equal("Bob", bob.otherData.userName);

            // Every player that one move message lists walks.
            EventCenter.HandleNetEvent(DeserializeMsg.Deserialize("53|1||a1~p2~Bob~6~0~2~0~100~7~2~2^a1~p3~Cai~6~0~3~0~100~7~2~2"));
            Play.Until(() => Vector3.Distance(bob.transform.position, new Vector3(6, 0, 2)) < 0.1f && Vector3.Distance(cai.transform.position, new Vector3(6, 0, 3)) < 0.1f);

            // The leave notice drops p2 from the dictionary at once; the frame lets Unity destroy
            // the unit.
            EventCenter.HandleNetEvent(DeserializeMsg.Deserialize("54|1||p2"));
            Play.Frames(1);
            Assert.False(controller.netPlayerDic.ContainsKey("p2"));
            // A destroyed Unity object compares equal to null, which is what this checks.
            Assert.True(bob == null);
        }
    }

    [Fact]
    public void HurtMessageCutsTheMonstersHitPoints()
    {
        OtherNpcController controller = StartCity();
        // A monster spawn for m1; its head bar follows a transform named after the id, as checked
        // below.
        EventCenter.HandleNetEvent(DeserializeMsg.Deserialize("2003|1||m1~Wolf~Wolf~1~31~3~1*0*1~~~0"));
        Play.Until(() => Object.FindObjectsOfType<ModelNameView>().Any(v => v.followTransform != null && v.followTransform.name == "怪:m1"));
        ModelNameView bar = Object.FindObjectsOfType<ModelNameView>().First(v => v.followTransform.name == "怪:m1");
        // The bar's fill lives in its material's "_Fill" value and starts full.
        Assert.Equal(1f, bar.bloodImage.material.GetFloat("_Fill"));

        // The hurt message carries 0.4 for m1, and after two frames the fill matches it.
        EventCenter.HandleNetEvent(DeserializeMsg.Deserialize("80|1||m1~3~~25~0.4|p1~~0.9"));
        Play.Frames(2);
        Assert.Equal(0.4f, bar.bloodImage.material.GetFloat("_Fill"));
    }

    [Fact]
    public void CityPlacesTheNpcsAndDoorsThatTheEnterGameCommandsBring()
    {
        using (var server = new GameServerProcess(
            "tcp {tcp0} qnpc => 2002|1||n1~Elder~VillageGuard~34~0~4*0*4~talk n1",
            "tcp {tcp0} qdoor => 2005|1||go w2/Gate~0"))
        {
            Play.Start("login");
            server.ConnectBusiness();
            // The enter reply here names scene w1 and queues "qnpc" and "qdoor".
            EventCenter.HandleNetEvent(DeserializeMsg.Deserialize("2000|1||p1|100|1|Village^w1^^w1~r7~0~m/1^a1|^qnpc^^^qdoor^^"));
            Play.Until(() => UnityEngine.SceneManagement.SceneManager.GetActiveScene().name == "w1");

            GameObject camera = new GameObject("Main Camera");
            camera.tag = "MainCamera";
            camera.AddComponent<Camera>();
            // The city is built from its prefab once the scene is active, with a main camera made
            // first.
            GameObject city = Object.Instantiate(Resources.Load<GameObject>("Prefabs/City/CityGame"));
            CityGame game = city.GetComponent<CityGame>();
            // The first door point is moved before the door reply is placed, so the door appears
            // at (10, 0, 3).
            game.doorPoints[0].position = new Vector3(10, 0, 3);
            Play.Until(() => game.SearchModel("n1") != null && game.SearchModel("Gate") != null);

            // The NPC stands where its record's "4*0*4" puts it, and its trigger carries the id
            // n1.
            Assert.Equal(new Vector3(4, 0, 4), game.SearchModel("n1").position);
            Assert.Equal("n1", game.SearchModel("n1").GetComponent<NPCTrigger>().NpcID);
            // Doors go into the static doormap, keyed by name, with their type and the door
            // point's position.
            Assert.Equal(ModelInfo.ModelType.DOOR_TYPE, CityGame.doormap["Gate"].type);
            Assert.Equal(new Vector3(10, 0, 3), CityGame.doormap["Gate"].v2pos);
            Assert.Equal(new Vector3(10, 0, 3), game.SearchModel("Gate").position);

            // The removal notice takes the NPC away at once, with no frame waited.
            EventCenter.HandleNetEvent(DeserializeMsg.Deserialize("2017|1||n1"));
            Assert.Null(game.SearchModel("n1"));
        }
    }

    [Fact]
    public void WalkingIntoAnNpcOpensItsPanelWhoseTalkLeadsToANamingThatReachesTheHead()
    {
        // Naming has two rules: "nm n1 Rex" returns the renamed player, while the bare "nm n1"
        // returns the prompt "Name me".
        using (var server = new GameServerProcess(
            "tcp {tcp0} pi => 2001|1||Aldric^1^3^450^600^120^400^80",
            "tcp {tcp0} snpc => 2002|1||n1~Elder~VillageGuard~31~0~4*0*4~talk n1",
            "tcp {tcp0} talk n1 => 20020|1||n1|0~tk n1~Talk",
            "tcp {tcp0} tk n1 => 20021|1||n1^Elder^VillageGuard^Hello|nm n1~Name",
            "tcp {tcp0} nm n1 Rex => 2001|1||Rex^1^3^450^600^120^400^80",
            "tcp {tcp0} nm n1 => 20023|1|Name me|n1^Elder^VillageGuard^Who are you?|nm n1~OK",
            "tcp {tcp1}"))
        {
            EnterCity(server);
            CityGame game = Object.FindObjectOfType<CityGame>();
            Play.Until(() => game.SearchModel("n1") != null && Object.FindObjectOfType<PlayerHeadView>() != null);
            // Standing on the NPC opens its panel, and the "talk n1" request is sent without a
            // click.
            UserData.Instance.myPlayer.transform.position = new Vector3(4, 0, 4);
            Play.Until(() => Play.Find("NpcStateCanvas/NpcStateView 1(Clone)/NpcFuncButton2(Clone)/funcButton") != null);
            Assert.True(server.Printed("< talk n1"));

            Play.Click("NpcStateCanvas/NpcStateView 1(Clone)/NpcFuncButton2(Clone)/funcButton");
            Play.Until(() => Object.FindObjectOfType<NpcTalkView>() != null);
            NpcTalkView talk = Object.FindObjectOfType<NpcTalkView>();
            Assert.Equal("Hello", talk.descText.text);
            Play.Click("Canvas/CityViews/NpcTalkView(Clone)/multiScroller/Viewport/Content/itemCell0/titleButton");
            Play.Until(() => talk.ndView.descText.text == "Name me");
            // The naming form replaces the list of talk options while it shows.
            Assert.False(talk.multiScroller.gameObject.activeSelf);

            talk.ndView.nameField.Type("Rex");
            Play.Click("Canvas/CityViews/NpcTalkView(Clone)/ndView/makeSureButton");
            // The renamed reply updates the head's name.
            Play.Until(() => Object.FindObjectOfType<PlayerHeadView>().nameText.text == "Rex");
            // The name over the player's own unit, too.
            Assert.Equal("Rex", Play.Find("HeroTopViews/血条:" + UserData.Instance.UserUniqueID).GetComponent<ModelNameView>().modelNameText.text);

            // A talk with no commands shows its words and no buttons.
            Receive("20021|1||n1^Elder^VillageGuard^Farewell|");
            // The talk view takes a pushed reply in place, at once.
            Assert.Equal("Farewell", talk.descText.text);
            // With no commands after the last bar, the option list is left empty.
            Assert.Equal(0, talk.multiScroller.DataCount);
        }
    }

    [Fact]
    public void TaskDetailPointsTheGuideArrowAndMarksTheMinimapBesideTheScenesDoors()
    {
        using (var server = new GameServerProcess(
            "tcp {tcp0} sdoor => 2005|1||go w2/Gate~0",
            "tcp {tcp0} stp => 2006|1||e1^tp dungeons",
            "tcp {tcp0} rwlb => 20040|1|100^5|1|1001~3~npc_elder~elder~t_wolf~~rwxq 1001",
            "tcp {tcp0} rwxq 1001 => 20042|1||1001^t_wolf^t_wolf_desc|50^100|||Village^10^0^20",
            "tcp {tcp1}"))
        {
            // doormap is static and shared across tests; this entry must be gone after entering,
            // as the key check below shows.
            CityGame.doormap["OldGate"] = new ModelTypeAndVector3(ModelInfo.ModelType.DOOR_TYPE, Vector3.zero);
            EnterCity(server);
            MapArrow map = Object.FindObjectOfType<MapArrow>();
            ((RectTransform)map.transform).sizeDelta = new Vector2(400, 400);
            // Counts the minimap's marks of one kind by their object name.
            System.Func<string, int> marks = name => map.GetComponentsInChildren<RectTransform>().Count(t => t.name == name);
            // The hot point from "stp" gets one mark, and the door from "sdoor" gets one.
            Play.Until(() => marks("hotPrefab(Clone)") == 1);
            // Entering rebuilt the map: only the scene's door and the hot point, under
            // "hotPointTitle", remain.
            Assert.Equal(new[] { "Gate", "hotPointTitle" }, CityGame.doormap.Keys.OrderBy(k => k).ToArray());
            Assert.Equal(1, marks("doorPrefab(Clone)"));

            Play.Click("Canvas/CityViews/cityMenu/taskMenu");
            Play.Until(() => Object.FindObjectOfType<TaskCell>() != null);
            Play.Frames(1);
            // The cell's button sends "rwxq 1001", whose detail reply starts the guide.
            UnityEngine.EventSystems.ExecuteEvents.Click(Object.FindObjectOfType<TaskCell>().operateButton.gameObject);
            Play.Until(() => Object.FindObjectOfType<GuideLookAt>() != null && Object.FindObjectOfType<TaskDetailView>() != null);
            GuideLookAt guide = Object.FindObjectOfType<GuideLookAt>();
            // The guide arrow hangs under the player's own unit.
            Assert.Same(UserData.Instance.myPlayer.transform, guide.transform.parent);
            Assert.True(guide.gameObject.activeSelf);
            // The expected place of the task mark depends on the 400 by 400 size set above.
            Assert.Equal(220, map.taskTrans.anchoredPosition.x, 3);
            Assert.Equal(240, map.taskTrans.anchoredPosition.y, 3);
        }
    }

    [Fact]
    public void WalkingIntoADoorAndThroughTheDungeonListLoadsTheScenesWithTheirDoorsAndRooms()
    {
        // The first scene's door leads through "go w2/Gate" into OutVillage with its own door and
        // hot point. That hot point opens a dungeon list whose "fb 1" loads FightScene in room
        // r11.
        using (var server = new GameServerProcess(
            "tcp {tcp0} sdoor => 2005|1||go w2/Gate~0",
            "tcp {tcp0} go w2/Gate => 2000|1||p1|100|1|w2^OutVillage^Village_BGM^OutVillage~r9~0~m/1^a1|^^^^odoor^otp^^",
            "tcp {tcp0} odoor => 2005|1||go w1/Home~0",
            "tcp {tcp0} otp => 2006|1||e1^tp dungeons",
            "tcp {tcp0} tp dungeons => 6500|1||fb 1~Wolf Den",
            "tcp {tcp0} fb 1 => 2000|1||p1|100|1|w3^FightScene^Village_BGM^FightScene~r11~0~m/1^a1|^^^^^^^",
            "tcp {tcp1}"))
        {
            EnterCity(server);
            Play.Until(() => Object.FindObjectOfType<CityGame>().SearchModel("Gate") != null);
            // The test expects a player at the origin to touch the door and walk through it.
            UserData.Instance.myPlayer.transform.position = Vector3.zero;
            // A count of 2 means OutVillage's own door and hot point have both arrived.
            Play.Until(() => SceneManager.GetActiveScene().name == "OutVillage" && CityGame.doormap.Count == 2, 20);
            Assert.Equal(new[] { "Home", "hotPointTitle" }, CityGame.doormap.Keys.OrderBy(k => k).ToArray());
            // The menu shows the localized name of the new city, w2.
            Assert.Equal(Localization.Instance["w2"], Play.Find("Canvas/CityViews/cityMenu/cityNameText").GetComponent<UnityEngine.UI.Text>().text);
            // Each new room logs into the walk server with its own room id.
            Play.Until(() => server.Printed("< wl p1 r9"));

            Play.Until(() => Object.FindObjectOfType<CityGame>().SearchModel("hotPointTitle") != null);
            // The player is moved back to the origin to reach this scene's hot point, which opens
            // the dungeon list.
            UserData.Instance.myPlayer.transform.position = Vector3.zero;
            Play.Until(() => Object.FindObjectOfType<HotPointItem>() != null);
            Play.Frames(1);
            // The first row is "fb 1", from the "tp dungeons" reply.
            Play.Click("Canvas/CityViews/HotPointListView(Clone)/shopMultiScroller/Viewport/Content/itemCell0/hotPointButton");
            Play.Until(() => SceneManager.GetActiveScene().name == "FightScene" && server.Printed("< wl p1 r11"), 20);
        }
    }

    [Fact]
    public void EachNewRoomsWalkConnectionStartsWithItsLoginAfterTwoSceneChangesInARow()
    {
        // No replies: the scene changes come from enter-game lines pushed straight in.
        using (var server = new GameServerProcess("tcp {tcp0}", "tcp {tcp1}"))
        {
            EnterCity(server);
            Play.Until(() => server.Printed("< wl p1 r7"));
            Receive("2000|1||p1|100|1|w2^OutVillage^Village_BGM^OutVillage~r9~0~m/1^a1|^^^^^^^");
            Play.Until(() => SceneManager.GetActiveScene().name == "OutVillage" && server.Printed("< wl p1 r9"), 20);
            Receive("2000|1||p1|100|1|w3^FightScene^Village_BGM^FightScene~r11~0~m/1^a1|^^^^^^^");
            Play.Until(() => SceneManager.GetActiveScene().name == "FightScene" && server.Printed("< wl p1 r11"), 20);

            // No position or heartbeat of the old room goes out on a new connection before its login
            // (the first connection is the stand-in's own check that the port listens).
            string walk = "[tcp " + server.TcpPorts[1] + "] ";
            // Keeps only the walk port's connect markers and the lines the client sent there.
            string[] lines = server.Output.Where(l => l.StartsWith(walk + "connected") || l.StartsWith(walk + "<")).ToArray();
            // Splits the output at each connect marker and drops the first chunk. The first line
            // of each remaining chunk is what a connection sent first.
            string[] firsts = string.Join("\n", lines).Split(new[] { walk + "connected" }, System.StringSplitOptions.RemoveEmptyEntries)
                .Skip(1).Select(c => c.Trim().Split('\n')[0].Replace(walk, "")).ToArray();
            Assert.Equal(new[] { "< wl p1 r7", "< wl p1 r9", "< wl p1 r11" }, firsts);
        }
    }

    [Fact]
    public void UsedSkillCoolsDownOnItsOwnAndTheOthersWaitTheCommonCooldown()
    {
        Play.Start("login");
        FightOperatesView view = Object.Instantiate(Resources.Load<GameObject>(FightOperatesView.PrefabPath)).GetComponent<FightOperatesView>();
        // Three keys: the first two name skills, while the third, "lost", has no skill in the
        // table.
        QueryFightOperateMsg bar = (QueryFightOperateMsg)DeserializeMsg.Deserialize("70|1||2~shengdianzhanshi1~1~s1~0~0~jn^2~mofashi1~2~s2~0~0~jn^2~lost~3~s3~0~0~jn^");
        view.RefreshOperates(bar);
        // The first key is the current quick key.
        UserData.Instance.currentQuickKey = bar.operates[0];
        Play.Frames(1);
        // A key whose skill the table does not hold does nothing when tapped.
        UnityEngine.EventSystems.ExecuteEvents.Click(view.skillOperateIcon[2].touchButton.gameObject);
        // The tap on the unknown skill threw nothing.
        Assert.Empty(Engine.Exceptions);

        // The cooldown notice for the first key's skill, with 0.5.
        EventCenter.HandleNetEvent(DeserializeMsg.Deserialize("93|1||shengdianzhanshi1|0.5"));
        Play.Frames(1);
        // The used key's cooldown starts near full, and jumping is blocked while it runs.
        Assert.True(view.skillOperateIcon[0].cdImage.fillAmount > 0.9f);
        Assert.False(view.jumpBtn.interactable);

        Play.Frames(30);
        // After 30 frames the used key has cooled down while the second key still waits, so the
        // wait on the other keys outlasts the skill's own cooldown.
        Assert.True(view.skillOperateIcon[0].cdImage.fillAmount <= 0);
        Assert.True(view.skillOperateIcon[1].cdImage.fillAmount > 0);
    }
}

/*
 * Runs the login scene as a player would, clicking by hierarchy path and typing into input fields.
 * Each test builds a GameServerProcess whose rules answer HTTP requests by method and path and TCP
 * lines by port; {tcp0} and {tcp1} name its two TCP ports. The helpers chain in order: StartLogin
 * clears stored preferences and waits for the notice, OpenChooseAccount and LogIn follow, and
 * EnterTheCity walks all the way to the Village scene. The checks read the resulting views,
 * UserData and the lines the server printed.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The jobs of the login scene, run as the player runs them against the game-server stand-in.
/// </summary>
public class LoginTests
{
    /// <summary>
    /// A reply with 1.0 in both version fields, so no update tip is shown.
    /// </summary>
    const string Notice = "GET /html/unity7/tips.jsp 200 0|1|Double experience this weekend|1.0|1.0";
    /// <summary>
    /// One server whose port is {tcp0}, the business connection's port.
    /// </summary>
    const string Servers = "GET /api/server 200 [{\"id\":1,\"name\":\"Dawn\",\"num\":1,\"ip\":\"127.0.0.1\",\"port\":{tcp0},\"born\":1700000000000.0}]";
    const string Roles = "GET /api/role 200 [{\"name\":\"Aldric\",\"id\":42,\"born\":1700000000000.0,\"user_id\":7,\"server_id\":1,\"level\":3,\"hero_type\":0}]";
    /// <summary>
    /// The reply to this POST is the second TCP port, which later becomes UserData's WalkPort.
    /// </summary>
    const string WalkPort = "POST /html/unity7/duankou.jsp 200 {tcp1}";
    /// <summary>
    /// The id 0000042_1 becomes UserUniqueID. The scene section's Village becomes the current scene
    /// id.
    /// </summary>
    const string EnterGame = "2000|1||0000042_1|1|1|village^Village^Village_BGM^Village~r1~0~m/1^1|pi^snpc^smon^sop^sdoor^stp^sgoods^sroom";

    /// <summary>
    /// Returns null when no object of the type exists, which is what the Play.Until conditions poll
    /// for.
    /// </summary>
    static T Find<T>() where T : Object
    {
        return Object.FindObjectsOfType<T>().FirstOrDefault();
    }

    static void StartLogin()
    {
        // Deleting every preference removes saved tokens and language from earlier tests, so login
        // always starts at the account choice.
        PlayerPrefs.DeleteAll();
        Play.Start("login");
        // ServerTips appears once the notice request has been answered, so the login buttons are
        // ready.
        Play.Until(() => Find<ServerTips>() != null);
    }

    static void OpenChooseAccount()
    {
        Play.Click("LoginOptionView/AccountLoginBtn");
        Play.Until(() => Find<ChooseAccountView>() != null);
        // One frame lets the account view lay out before its buttons are clicked.
        Play.Frames(1);
    }

    static void LogIn(string password)
    {
        OpenChooseAccount();
        Play.Click("LoginOptionView/ChooseAccountView(Clone)/AccountLoginBtn");
        Play.Until(() => Find<LoginInputView>() != null);
        Play.Find("LoginOptionView/LoginInputView(Clone)/accountField").GetComponent<InputField>().Type("tester");
        Play.Find("LoginOptionView/LoginInputView(Clone)/passwordField").GetComponent<InputField>().Type(password);
        Play.Click("LoginOptionView/LoginInputView(Clone)/makeSureButton");
    }

    static void EnterTheCity(GameServerProcess server)
    {
        StartLogin();
        LogIn("secret");
        // Waits for both the role list and the walk port before picking the first role, so
        // entering uses the second TCP port.
        Play.Until(() => Find<ExitUserItem>() != null && UserData.Instance.mSData.WalkPort == server.TcpPorts[1]);
        Play.Click("LoginOptionView/ExitUserView(Clone)/multiScroller/Viewport/Content/itemCell0/cellButton");
        // Entering loads scenes and connects twice, so this wait gets 20 as its limit.
        Play.Until(() => SceneManager.GetActiveScene().name == "Village", 20);
    }

    static string TipText()
    {
        // All visible floating tips joined with |, so a test can wait for one text among several.
        return string.Join("|", Object.FindObjectsOfType<FloatingText>().Select(t => t.childText.text));
    }

    [Fact]
    public void ServerNoticeIsShownAndAnOldVersionIsToldToUpdate()
    {
        // Versions 2.0 and 1.5 differ, which brings up the update tip with 1.5 in colour after the
        // notice text.
        using (var server = new GameServerProcess("GET /html/unity7/tips.jsp 200 0|1|Double experience this weekend|2.0|1.5"))
        {
            StartLogin();
            Assert.Equal("Double experience this weekend", Find<ServerTips>().contentText.text);
            Play.Until(() => Find<VersionTips>() != null);
            Assert.Equal("Double experience this weekend\n<color=#a223e3>1.5</color>", Find<VersionTips>().contentText.text);
            Assert.True(server.Printed("GET http://game.example:8080/html/unity7/tips.jsp"));
        }
    }

    [Fact]
    public void ClosedServerShowsItsStateInsteadOfTheNotice()
    {
        // A notice whose second field is 0 shows its text in the version tip and no ServerTips.
        using (new GameServerProcess("GET /html/unity7/tips.jsp 200 6|0|Maintenance until 10:00"))
        {
            PlayerPrefs.DeleteAll();
            Play.Start("login");
            Play.Until(() => Find<VersionTips>() != null);
            Assert.Equal("Maintenance until 10:00", Find<VersionTips>().contentText.text);
            Assert.Null(Find<ServerTips>());
        }
    }

    [Fact]
    public void AccountLoginListsTheRolesAndServers()
    {
        using (var server = new GameServerProcess(Notice, "PUT /api/user/passwd 200 {\"token\":\"tok123\"}",
            "GET /api/user/auth 200 {\"id\":7,\"born\":1700000000000.0}", Servers, Roles, WalkPort))
        {
            StartLogin();
            LogIn("secret");
            Play.Until(() => Find<ExitUserItem>() != null && Find<ServerItem>() != null);
            Assert.Equal("Aldric", Find<ExitUserItem>().uNameText.text);
            Assert.Equal("Dawn(1)", Find<ServerItem>().nameText.text);
            // The login request carries account and password in its JSON body.
            Assert.True(server.Printed("body: {\"username\":\"tester\",\"password\":\"secret\"}"));
        }
    }

    [Fact]
    public void TwoServersAreListedWithoutAnException()
    {
        using (new GameServerProcess(Notice, "PUT /api/user/passwd 200 {\"token\":\"tok123\"}",
            "GET /api/user/auth 200 {\"id\":7,\"born\":1700000000000.0}", Roles, WalkPort,
            Servers.Replace("}]", "},{\"id\":2,\"name\":\"Dusk\",\"num\":2,\"ip\":\"127.0.0.1\",\"port\":{tcp0},\"born\":1700000000000.0}]")))
        {
            StartLogin();
            LogIn("secret");
            Play.Until(() => Object.FindObjectsOfType<ServerItem>().Length == 2);
            // Keeps running a little longer so an exception from the filled list still shows up in
            // Engine.Exceptions.
            Play.For(1);
            // Only the first server gets its number in brackets. Sorting makes the check
            // independent of find order.
            Assert.Equal(new[] { "Dawn(1)", "Dusk" }, Object.FindObjectsOfType<ServerItem>().Select(s => s.nameText.text).OrderBy(n => n));
            Assert.Empty(Engine.Exceptions);
        }
    }

    [Fact]
    public void RefusedPasswordShowsTheServersMessage()
    {
        using (var server = new GameServerProcess(Notice, "PUT /api/user/passwd 401 Wrong account or password"))
        {
            StartLogin();
            // The & must go out percent-encoded as %26 in the query. The 401 reply's body becomes
            // the tip.
            LogIn("bad&1");
            Play.Until(() => TipText().Contains("Wrong account or password"));
            Assert.Null(Find<ExitUserView>());
            Assert.True(server.Printed("passwd?username=tester&password=bad%261"));
        }
    }

    [Fact]
    public void LoginThatReachesNoServerShowsTheNetworkError()
    {
        GameServerProcess server = new GameServerProcess(Notice);
        StartLogin();
        // The server is disposed after the notice has loaded, so login requests find nothing
        // listening.
        server.Dispose();
        // A tip of an earlier game in this process would hide the same text.
        ViewUtil.ClearFloatResc();
        // The server went down: its port refuses the game's requests.
        System.Net.WebRequest.DefaultWebProxy = new System.Net.WebProxy("http://127.0.0.1:" + server.HttpPort);
        LogIn("secret");
        Play.Until(() => TipText() == "Network error, please try again");
        Assert.Empty(Engine.Exceptions);
        System.Net.WebRequest.DefaultWebProxy = null;
    }

    [Fact]
    public void ShortAccountIsRefusedBeforeAnyRequest()
    {
        using (var server = new GameServerProcess(Notice))
        {
            StartLogin();
            OpenChooseAccount();
            Play.Click("LoginOptionView/ChooseAccountView(Clone)/RegisterAccountBtn");
            Play.Until(() => Find<RegInputView>() != null);
            // abc is three characters, under the four that registering needs.
            Play.Find("LoginOptionView/RegInputView(Clone)/accountField").GetComponent<InputField>().Type("abc");
            Play.Find("LoginOptionView/RegInputView(Clone)/passwordField").GetComponent<InputField>().Type("secret");
            Play.Click("LoginOptionView/RegInputView(Clone)/makeSureButton");
            Play.Until(() => TipText() == "The account needs 4 to 8 characters");
            // No request reached the server, so the check happened in the game.
            Assert.False(server.Printed("/api/user/passwd"));
        }
    }

    [Fact]
    public void RegisterThenCreateARoleEntersTheGame()
    {
        // Registering uses POST on passwd where login uses PUT. The empty role list sends the
        // player to the 2.Select scene to create a role.
        using (var server = new GameServerProcess(Notice, "POST /api/user/passwd 200 {\"token\":\"tok456\"}",
            "GET /api/user/auth 200 {\"id\":8,\"born\":1700000000000.0}", Servers, "GET /api/role 200 []", WalkPort,
            "POST /api/role 200 {\"name\":\"Brenna\",\"id\":43,\"born\":1700000000000.0,\"user_id\":8,\"server_id\":1,\"level\":1,\"hero_type\":1}",
            "tcp {tcp0} zc 0000043 0000043 => 11|1||1|jr 0000043^Enter",
            "tcp {tcp0} jr 0000043 => " + EnterGame.Replace("0000042", "0000043"),
            "tcp {tcp0} hb => 3|1|", "tcp {tcp1}"))
        {
            StartLogin();
            OpenChooseAccount();
            Play.Click("LoginOptionView/ChooseAccountView(Clone)/RegisterAccountBtn");
            Play.Until(() => Find<RegInputView>() != null);
            Play.Find("LoginOptionView/RegInputView(Clone)/accountField").GetComponent<InputField>().Type("brenna");
            Play.Find("LoginOptionView/RegInputView(Clone)/passwordField").GetComponent<InputField>().Type("secret");
            Play.Click("LoginOptionView/RegInputView(Clone)/makeSureButton");
            Play.Until(() => SceneManager.GetActiveScene().name == "2.Select" && Find<HeroShowViews>() != null);
            Play.Frames(2);

            // Hero icon 1 becomes hero_type 1 in the role request and HeroIndex 1 afterwards.
            Play.Click("HeroShowViews/HeroIconsView/iconButtons/1");
            Play.Find("HeroShowViews/InputName").GetComponent<InputField>().Type("Brenna");
            Play.Click("HeroShowViews/ChooseSeverBtn");
            Play.Until(() => Find<ServerCell>() != null && Find<ServerCell>().nameText.text == "Dawn");
            Play.Click("HeroShowViews/ServerView(Clone)/Scroller/Viewport/Content/itemCell0/serverBtn");
            // The walk port must have arrived before confirming, as with EnterTheCity.
            Play.Until(() => UserData.Instance.mSData.WalkPort == server.TcpPorts[1]);
            Play.Click("HeroShowViews/makeSuerButton");

            Play.Until(() => SceneManager.GetActiveScene().name == "Village", 20);
            Assert.True(server.Printed("body: {\"name\":\"Brenna\",\"server_id\":\"1\",\"hero_type\":\"1\"}"));
            // The created role's id, padded to seven digits, is sent twice after zc.
            Assert.True(server.Printed("< zc 0000043 0000043"));
            Assert.Equal(1, UserData.Instance.HeroIndex);
            Assert.Equal("Brenna", UserData.Instance.UserName);
        }
    }

    [Fact]
    public void ThirdPartySignInThatFailsIsReported()
    {
        using (new GameServerProcess(Notice))
        {
            StartLogin();
            OpenChooseAccount();
            Play.Click("LoginOptionView/ChooseAccountView(Clone)/WeChatLoginBtn");
            Play.Until(() => TipText() == "Sign-in failed");
        }
    }

    [Fact]
    public void ChoosingARoleEntersTheCity()
    {
        // The 2001 reply's 450 and 600 are the hp that the head view shows as a 0.75 fill.
        using (var server = new GameServerProcess(Notice, "PUT /api/user/passwd 200 {\"token\":\"tok123\"}",
            "GET /api/user/auth 200 {\"id\":7,\"born\":1700000000000.0}", Servers, Roles, WalkPort,
            "tcp {tcp0} dl 0000042 0000042 0 => 10|1||0|jr 0000042^Enter",
            "tcp {tcp0} jr 0000042 => " + EnterGame,
            "tcp {tcp0} pi => 2001|1||Aldric^1^3^450^600^120^400^80",
            "tcp {tcp0} hb => 3|1|", "tcp {tcp1}"))
        {
            EnterTheCity(server);
            Assert.Equal("0000042_1", UserData.Instance.UserUniqueID);
            Assert.Equal("Village", UserData.Instance.CurrentSceneID);
            Assert.Equal("Village", ProxyManager.Instance.RetrieveProxy<LoginProxy>().EGameMsg.SInfo.SceneID);
            // The walk connection on the second port opens after entering.
            Play.Until(() => server.Printed("[tcp " + server.TcpPorts[1] + "] connected"));
            // The role list records the account id and the level 3 from the roles reply.
            Assert.Contains(ProxyManager.Instance.RetrieveProxy<ExitUserProxy>().ExitUserList, u => u.Account == "0000042" && u.Level == 3);

            Play.Until(() => Find<PlayerHeadView>() != null);
            PlayerHeadView head = Find<PlayerHeadView>();
            Assert.Equal("Aldric", head.nameText.text);
            Assert.Equal("3", head.levelText.text);
            Assert.Equal(0.75f, head.hpImage.fillAmount);
            Assert.Equal("Village", head.cityName.text);
            Assert.Equal("Village", Play.Find("Canvas/CityViews/cityMenu/cityNameText").GetComponent<Text>().text);
        }
    }

    [Fact]
    public void SavedTokenGoesStraightToTheServerList()
    {
        using (var server = new GameServerProcess(Notice, Servers, Roles, WalkPort))
        {
            StartLogin();
            // A saved token makes the start button go straight to the server list, skipping the
            // account view. It is set after StartLogin because StartLogin deletes preferences.
            PlayerPrefs.SetString("tokenValue", "dG9rMTIzOg==");
            Play.Click("LoginOptionView/StartGameBtn");
            Play.Until(() => Find<ExitUserItem>() != null);
            Assert.Null(Find<ChooseAccountView>());
            Assert.True(server.Printed("GET http://game-server.example:6060/api/server"));
        }
    }

    [Fact]
    public void ReconnectLogsTheRoleBackInAndClosesThePrompt()
    {
        // hb is not answered, so the business connection is given up 10 seconds after entering.
        using (var server = new GameServerProcess(Notice, "PUT /api/user/passwd 200 {\"token\":\"tok123\"}",
            "GET /api/user/auth 200 {\"id\":7,\"born\":1700000000000.0}", Servers, Roles, WalkPort,
            "tcp {tcp0} dl 0000042 0000042 0 => 10|1||0|jr 0000042^Enter",
            "tcp {tcp0} dl 0000042 0000042 1 => 9|1|",
            "tcp {tcp0} jr 0000042 => " + EnterGame, "tcp {tcp1}"))
        {
            EnterTheCity(server);
            // The reconnect prompt appears only after the heartbeat has gone unanswered long
            // enough, so the wait runs up to 30.
            Play.Until(() => Find<ReConnectTipUI>() != null, 30);
            Play.Frames(1);
            Play.Click("Canvas/CityViews/ReConnectTipUI(Clone)/reconnectBtn");

            Play.Until(() => Find<ReConnectTipUI>() == null);
            Assert.True(server.Printed("< dl 0000042 0000042 1"));
            Assert.False(UserData.Instance.IsReConnect);
            // Counts the heartbeats sent so far, then waits for a new one as proof that the
            // heartbeat restarted after reconnecting.
            int beats = server.Output.Count(l => l.Contains("< hb"));
            Play.Until(() => server.Output.Count(l => l.Contains("< hb")) > beats);
        }
    }
}

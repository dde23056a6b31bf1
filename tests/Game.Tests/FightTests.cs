/*
 * Runs the city's combat and world-object features end to end. Each test enters Village as p1
 * through EnterCity and feeds server messages straight into EventCenter.HandleNetEvent. It then
 * clicks, or moves myPlayer, and waits with Play.Until for the scene or the GameServerProcess to
 * show the result. Tests that check outgoing commands open the server in a using block and call
 * ConnectBusiness after EnterCity. They then look for each command in its "< " form with Printed.
 * UserData.Instance and the scene objects are shared, so every test rebuilds the city through
 * EnterCity.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The fight in the city, run as the player runs it against the game-server stand-in.
/// </summary>
public class FightTests
{
    /// <summary>
    /// The city as a login leaves it: the paladin p1 in the Village scene.
    /// </summary>
    private static OtherNpcController EnterCity()
    {
        // Starts from the login scene but skips the login views: the unique ID and hero index are
        // set by hand before Village loads, so the city takes p1 as myPlayer.
        Play.Start("login");
        UserData.Instance.SetUserUniqueID("p1");
        UserData.Instance.SetHeroIndex = 0;
        SceneManager.LoadScene("Village");
        // Callers use both the controller and myPlayer, so the wait needs both; one more frame
        // passes before the controller is returned.
        Play.Until(() => Object.FindObjectOfType<OtherNpcController>() != null && UserData.Instance.myPlayer != null);
        Play.Frames(1);
        return Object.FindObjectOfType<OtherNpcController>();
    }

    [Fact]
    public void PickedTargetShowsItsPortraitAndTheAttackButtonSendsTheAttackAndItsHit()
    {
        // The script answers "pt m1" with two replies, 83 and 84, both naming m1.
        using (var server = new GameServerProcess("tcp {tcp0} pt m1 => 83|1| ;; 84|1||p1|m1|0|12"))
        {
            EnterCity();
            server.ConnectBusiness();
            EventCenter.HandleNetEvent(DeserializeMsg.Deserialize("2003|1||m1~Wolf~Wolf~1~31~3~1*0*-5~~~0"));
            EventCenter.HandleNetEvent(DeserializeMsg.Deserialize("70|1||^^^"));
            Play.Until(() => Object.FindObjectOfType<Monster>() != null && Object.FindObjectOfType<FightOperatesView>() != null);

            // Wolf is the only monster announced, so ChangeTarget picks it and the head view shows
            // the name from the 2003 message.
            Play.Click("Canvas/ChangeTarget");
            Play.Until(() => Object.FindObjectOfType<TargetHeadView>() != null);
            Assert.Equal("Wolf", Object.FindObjectOfType<TargetHeadView>().otherNameText.text);

            Play.Click("Canvas/CityViews/FightOperatesView 1(Clone)/normalOperateIcon/touchButton");
            // Waiting for "ptk m1" and only then checking "pt m1" shows that one press of the
            // normal attack sends both commands for the picked target.
            Play.Until(() => server.Printed("< ptk m1"));
            Assert.True(server.Printed("< pt m1"));
        }
    }

    [Fact]
    public void DeathNoticeLaysThePlayerDown()
    {
        EnterCity();
        // 6400 names p1, the player's own ID, so myPlayer is the one marked dead; the check needs
        // no wait.
        EventCenter.HandleNetEvent(DeserializeMsg.Deserialize("6400|1||p1"));
        Assert.True(UserData.Instance.myPlayer.isDie);
    }

    [Fact]
    public void WalkingOntoADropSendsThePickUpAndItsAnswerRemovesIt()
    {
        using (var server = new GameServerProcess("tcp {tcp0} uci g1 => 20081|1||g1"))
        {
            EnterCity();
            server.ConnectBusiness();
            // The drop lies at 0*0*-3, the point the player is moved to below, and its last field
            // is the "uci g1" command the script answers.
            EventCenter.HandleNetEvent(DeserializeMsg.Deserialize("2007|1||g1~0~Sword~1~sword~0*0*-3~uci g1"));
            CityGame city = Object.FindObjectOfType<CityGame>();
            Play.Until(() => city.SearchModel("g1") != null);

            // No click is made; standing on the drop sends the pick-up, and the 20081 reply
            // removes the model.
            UserData.Instance.myPlayer.transform.position = new Vector3(0, 0, -3);
            Play.Until(() => server.Printed("< uci g1") && city.SearchModel("g1") == null);
        }
    }

    /// <summary>
    /// The first function button the goods panel builds; it exists only while the player stands on
    /// goods.
    /// </summary>
    private const string GoodsButton = "NpcStateCanvas/GoodStateView/NpcFuncButton1(Clone)/funcButton";

    /// <summary>Places goods as the scene-goods reply does and walks the player onto them.</summary>
    private static CityGame WalkOntoGoods(string goods)
    {
        EventCenter.HandleNetEvent(DeserializeMsg.Deserialize("2007|1||" + goods));
        CityGame city = Object.FindObjectOfType<CityGame>();
        // The first ~ field of the goods string is its ID, e.g. "c1" for the chest, which is how
        // its model is found.
        Play.Until(() => city.SearchModel(goods.Split('~')[0]) != null);
        // Every caller places its goods at 0*0*-3, so this puts the player on them and the wait
        // ends once the button appears.
        UserData.Instance.myPlayer.transform.position = new Vector3(0, 0, -3);
        Play.Until(() => Play.Find(GoodsButton) != null);
        return city;
    }

    [Fact]
    public void ChestWalkedOntoShowsItsButtonWhoseCommandOpensTheGrabListAndWalkingOffHidesIt()
    {
        using (var server = new GameServerProcess("tcp {tcp0} kbx c1 => 20082|1||c1|sword^helm"))
        {
            EnterCity();
            server.ConnectBusiness();
            WalkOntoGoods("c1~1~chest~1~chest~0*0*-3~20072*49*kbx c1");
            Assert.Contains("Chest", Play.Find("NpcStateCanvas/GoodStateView/NpcFuncButton1(Clone)/nameText").GetComponent<Text>().text);

            Play.Click(GoodsButton);
            Play.Until(() => Object.FindObjectOfType<ShowGrabGoodsView>() != null);
            Assert.True(server.Printed("< kbx c1"));

            // Moving from z -3 to -6 takes the player three units off the chest, and the button
            // goes away.
            UserData.Instance.myPlayer.transform.position = new Vector3(0, 0, -6);
            Play.Until(() => Play.Find(GoodsButton) == null);
        }
    }

    [Fact]
    public void OreIsDugBeforeItsCommandGoesAndItsAnswerShowsItsTextAndTakesItAway()
    {
        using (var server = new GameServerProcess("tcp {tcp0} dig o1 => 20083|1|Mined|o1"))
        {
            EnterCity();
            server.ConnectBusiness();
            CityGame city = WalkOntoGoods("o1~1~chest~1~ore~0*0*-3~20073*50*dig o1");

            Play.Click(GoodsButton);
            Play.Until(() => Object.FindObjectOfType<DigCourseView>() != null);
            // The dig view comes before the command: "dig o1" is not yet sent when the view
            // appears, only by the time the ore's model is gone.
            Assert.False(server.Printed("< dig o1"));
            Play.Until(() => city.SearchModel("o1") == null);
            Assert.True(server.Printed("< dig o1"));
            Play.Until(() => Object.FindObjectsOfType<FloatingText>().Any(t => t.childText.text == "Mined"));
        }
    }

    [Fact]
    public void GiftBoxOpensAndItsOpenedLidSendsItsCommand()
    {
        // The script gives no reply, so this only checks that opening the gift box sends "obx b1".
        using (var server = new GameServerProcess("tcp {tcp0}"))
        {
            EnterCity();
            server.ConnectBusiness();
            WalkOntoGoods("b1~1~chest~1~GiftBox~0*0*-3~20072*53*obx b1");

            Play.Click(GoodsButton);
            Play.Until(() => server.Printed("< obx b1"));
        }
    }

    [Fact]
    public void AnotherPlayerPickedAsTargetShowsTheirNameAndLevel()
    {
        OtherNpcController controller = EnterCity();
        // Bob (p2) arrives with 0.5 and 7, which the head view shows as a fill of 0.5 and "LV7".
        EventCenter.HandleNetEvent(DeserializeMsg.Deserialize("51|1||a1~p2~Bob~2~0~-4~0~0.5~7~2~2"));
        Play.Until(() => controller.netPlayerDic.ContainsKey("p2") && controller.netPlayerDic["p2"] != null);

        Play.Click("Canvas/ChangeTarget");
        Play.Until(() => Object.FindObjectOfType<TargetHeadView>() != null);
        TargetHeadView head = Object.FindObjectOfType<TargetHeadView>();
        Assert.Equal("Bob", head.otherNameText.text);
        Assert.Equal("LV7", head.lvText.text);
        Assert.Equal(0.5f, head.hpImage.fillAmount);
    }

    [Fact]
    public void HeldSkillIconOpensThePickerAndTheKeySetReachesTheSkillBar()
    {
        using (var server = new GameServerProcess(
            "tcp {tcp0} kjo skill => 226|1||s2~mofashi1~Fire~Fire~2",
            "tcp {tcp0} kjs 1 s2 2 => 230|1||2~mofashi1~1~s2~0~0~jn^^^"))
        {
            EnterCity();
            server.ConnectBusiness();
            EventCenter.HandleNetEvent(DeserializeMsg.Deserialize("70|1||2~shengdianzhanshi1~1~s1~0~0~jn^^^"));
            Play.Until(() => Object.FindObjectOfType<FightOperatesView>() != null);
            OperateIcon icon = Object.FindObjectOfType<FightOperatesView>().skillOperateIcon[0];

            // Sends a pointer-down straight to the first skill icon with null event data; the
            // press opens the quick-key picker.
            ExecuteEvents.Execute<IPointerDownHandler>(icon.touchButton.gameObject, null, (h, d) => h.OnPointerDown(null));
            Play.Until(() => Object.FindObjectOfType<SetQuickKeyView>() != null && Object.FindObjectOfType<OptionGoodsItem>() != null);
            Play.Click("Canvas/CityViews/SetQuickKeyView(Clone)/sureButton");
            // keyID moving from shengdianzhanshi1 to mofashi1 shows that the 230 reply to "kjs 1
            // s2 2" reached the icon.
            Play.Until(() => icon.oInfo.keyID == "mofashi1");
            Assert.True(server.Printed("< kjs 1 s2 2"));
        }
    }

    [Fact]
    public void PetAnnouncedAgainTakesItsOwnersNameAndTheControllerKeepsItsOwn()
    {
        OtherNpcController controller = EnterCity();
        EventCenter.HandleNetEvent(DeserializeMsg.Deserialize("51|1||a1~p2~Bob~2~0~2~0~100~7~2~2"));
        Play.Until(() => controller.netPlayerDic.ContainsKey("p2") && controller.netPlayerDic["p2"] != null);
        string pet = "2003|1||f1~Fang~Wolf~1~31~3~1*0*1~~p2~0";
        EventCenter.HandleNetEvent(DeserializeMsg.Deserialize(pet));
        Play.Until(() => controller.monsterFollowDic["f1"] != null);

        // The pet is announced a second time with the same message: it must take its owner Bob's
        // name while the controller keeps its own name.
        EventCenter.HandleNetEvent(DeserializeMsg.Deserialize(pet));
        Assert.Equal("Bob's pet", controller.monsterFollowDic["f1"].name);
        Assert.Equal("OtherNpcController", controller.name);
    }
}

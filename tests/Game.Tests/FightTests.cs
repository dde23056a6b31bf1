using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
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
        Play.Start("login");
        UserData.Instance.SetUserUniqueID("p1");
        UserData.Instance.SetHeroIndex = 0;
        SceneManager.LoadScene("Village");
        Play.Until(() => Object.FindObjectOfType<OtherNpcController>() != null && UserData.Instance.myPlayer != null);
        Play.Frames(1);
        return Object.FindObjectOfType<OtherNpcController>();
    }

    [Fact]
    public void PickedTargetShowsItsPortraitAndTheAttackButtonSendsTheAttackAndItsHit()
    {
        using (var server = new GameServerProcess("tcp {tcp0} pt m1 => 83|1| ;; 84|1||p1|m1|0|12"))
        {
            EnterCity();
            server.ConnectBusiness();
            EventCenter.HandleNetEvent(DeserializeMsg.Deserialize("2003|1||m1~Wolf~Wolf~1~31~3~1*0*-5~~~0"));
            EventCenter.HandleNetEvent(DeserializeMsg.Deserialize("70|1||^^^"));
            Play.Until(() => Object.FindObjectOfType<Monster>() != null && Object.FindObjectOfType<FightOperatesView>() != null);

            Play.Click("Canvas/ChangeTarget");
            Play.Until(() => Object.FindObjectOfType<TargetHeadView>() != null);
            Assert.Equal("Wolf", Object.FindObjectOfType<TargetHeadView>().otherNameText.text);

            Play.Click("Canvas/CityViews/FightOperatesView 1(Clone)/normalOperateIcon/touchButton");
            Play.Until(() => server.Printed("< ptk m1"));
            Assert.True(server.Printed("< pt m1"));
        }
    }

    [Fact]
    public void DeathNoticeLaysThePlayerDown()
    {
        EnterCity();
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
            EventCenter.HandleNetEvent(DeserializeMsg.Deserialize("2007|1||g1~0~Sword~1~sword~0*0*-3~uci g1"));
            CityGame city = Object.FindObjectOfType<CityGame>();
            Play.Until(() => city.SearchModel("g1") != null);

            UserData.Instance.myPlayer.transform.position = new Vector3(0, 0, -3);
            Play.Until(() => server.Printed("< uci g1") && city.SearchModel("g1") == null);
        }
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

            ExecuteEvents.Execute<IPointerDownHandler>(icon.touchButton.gameObject, null, (h, d) => h.OnPointerDown(null));
            Play.Until(() => Object.FindObjectOfType<SetQuickKeyView>() != null && Object.FindObjectOfType<OptionGoodsItem>() != null);
            Play.Click("Canvas/CityViews/SetQuickKeyView(Clone)/sureButton");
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

        EventCenter.HandleNetEvent(DeserializeMsg.Deserialize(pet));
        Assert.Equal("Bob's pet", controller.monsterFollowDic["f1"].name);
        Assert.Equal("OtherNpcController", controller.name);
    }
}

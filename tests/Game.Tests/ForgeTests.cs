/*
 * Tests the NPC craft screens, each opened from an NPC's function panel and driven by command and
 * reply pairs in a GameServerProcess. NpcPanel must run first: it starts the login scene, connects
 * the business link, enters Village with a 2000 message and builds the panel from a 20020 message.
 * Open clicks one of the returned buttons, which sends that function's command, and waits for the
 * screen its reply opens. Each test then traces the reply fields onto the view, clicks the
 * screen's action and checks the values that the second reply refreshes.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

public class ForgeTests
{
    /// <summary>
    /// The city as entering the game leaves it, with an NPC's function panel opened by its reply
    /// (20020): the panel's buttons.
    /// </summary>
    static NpcFuncButton[] NpcPanel(GameServerProcess server, string functions)
    {
        Play.Start("login");
        // ConnectBusiness comes before any message, so commands sent from the panel reach the
        // script.
        server.ConnectBusiness();
        EventCenter.HandleNetEvent(DeserializeMsg.Deserialize("2000|1||p1|100|1|Village^Village^Village_BGM^Village~r7~0~m/1^a1|^^^^^^^"));
        Play.Until(() => Object.FindObjectOfType<CityGame>() != null, 20);
        // functions holds ^-separated entries such as "13~lf 2~Forge~0", each becoming one button
        // whose command is the second field; the buttons come back in entry order, so index 0 is
        // the first entry.
        EventCenter.HandleNetEvent(DeserializeMsg.Deserialize("20020|1||n1|" + functions));
        Play.Frames(2);
        return Object.FindObjectOfType<NpcStateView1>().GetComponentsInChildren<NpcFuncButton>();
    }

    /// <summary>Clicks an NPC's function button: its reply opens the screen.</summary>
    static T Open<T>(NpcFuncButton button) where T : Component
    {
        // The screen only exists once the button's command has been answered; the two frames let
        // it fill in from the reply.
        ExecuteEvents.Click(button.funcButton.gameObject);
        Play.Until(() => Object.FindObjectOfType<T>() != null);
        Play.Frames(2);
        return Object.FindObjectOfType<T>();
    }

    [Fact]
    public void ForgeShowsTheSkillsMaterialsAndMakingRaisesTheLevelThatUnlocksSkills()
    {
        using (GameServerProcess server = new GameServerProcess(
            "tcp {tcp0} lf 2 => 3003|1||500^20|2^3^100 gold^lv2|Sword~3~1~4~sword~lfs sword~20 gold~^Axe~5~2~0~axe~lfs axe~~10s",
            "tcp {tcp0} lfs sword => 3004|1||500^20|Sword^3^30^120|mk sword^Make|4~sword~~~lg sword|1~iron~3~5~lg iron^2~coal~1~2~lg coal",
            "tcp {tcp0} mk sword => 3005|1||480^20|Sword^5^60^120|mk sword^Make|4~sword~~~lg sword|1~iron~0~5~lg iron^2~coal~0~2~lg coal"))
        {
            // The lf 2 reply lists Sword and Axe, and Sword's detail is fetched with "lfs sword"
            // without a click; its "Make" title is the sign that this detail has loaded.
            ForgeView view = Open<ForgeView>(NpcPanel(server, "13~lf 2~Forge~0")[0]);

            ForgeSkillDetailView detail = view.skillDetailView;
            Play.Until(() => detail.buttonTitle.text == "Make");
            // resultMaterial is also a MaterialItem under the detail, so it is left out to keep
            // only iron and coal.
            MaterialItem[] materials = detail.GetComponentsInChildren<MaterialItem>().Where(m => m != detail.resultMaterial).ToArray();
            // Each count is have/need from the reply: iron 3 of 5 and coal 1 of 2.
            Assert.Equal(new[] { "3/5", "1/2" }, materials.Select(m => m.countText.text));
            Assert.False(detail.resultMaterial.numberGm.activeSelf);
            // "Sword^3^30^120" gives Level:3 and 30 of 120, shown as 25%.
            Assert.Equal("25%", detail.percent.text);
            Assert.Equal("Level:3", detail.levelText.text);

            ForgeSkillItem axe = view.GetComponentsInChildren<ForgeSkillItem>().Single(i => i.nameText.text == "Axe");
            // Axe carries 5 where Sword carries 3, so at forge level 3 Axe is still locked.
            Assert.Contains("Level too low", axe.stateText.text);

            // The mk reply takes iron from 3 to 0, gold from 500 to 480 and the level from 3 to 5,
            // the Axe's 5. Axe is looked up again after the refresh.
            ExecuteEvents.Click(detail.operateButton.gameObject);
            Play.Until(() => materials[0].countText.text == "0/5");
            Assert.True(server.Printed("< mk sword"));
            Assert.Equal("480", detail.glodText.text);
            axe = view.GetComponentsInChildren<ForgeSkillItem>().Single(i => i.nameText.text == "Axe");
            Assert.Contains("Can learn", axe.stateText.text);
        }
    }

    [Fact]
    public void RefiningListsItemsWithAndWithoutALevelLimitAndAResultAsksForTheRefinedItemAgain()
    {
        // ring_1 has 10 in its level-limit field and neck_1 leaves it empty, yet both must be
        // listed.
        using (GameServerProcess server = new GameServerProcess(
            "tcp {tcp0} jll => 4003|1||900^30|ring_1~3~10~ring~~1~~~~~~ljd^neck_1~3~~neck~~1~~~~~~ljd",
            "tcp {tcp0} ljd ring_1 => 4004|1||jl ring_1|3~ring~~~lg ring~12~8~6~10~80%~200|1~stone~2~1~lg stone",
            "tcp {tcp0} jl ring_1 => 4005|1|Refined|ljn ring_1",
            "tcp {tcp0} ljn ring_1 => 4004|1||jl ring_1|3~ring~~~lg ring~15~8~6~10~60%~300|1~stone~1~1~lg stone"))
        {
            JinglianView view = Open<JinglianView>(NpcPanel(server, "16~jll~Refine~0")[0]);
            // Only cells whose childParent is active in the hierarchy are counted as listed items.
            PackageItem[] listed = view.skillMultiScroller.GetComponentsInChildren<PackageItem>().Where(i => i.childParent.activeInHierarchy).ToArray();
            Assert.Equal(2, listed.Length);
            Assert.Contains("Necklace", listed[1].nameText.text);
            Assert.Equal("10", listed[0].lvLmitText.text);

            JinglianDetailView detail = view.skillDetailView;
            // "ljd ring_1" brings 12, 80% and 200 gold. Refining sends "jl ring_1", and its 4005
            // reply carries "ljn ring_1". The client asks that again, and the answer shows 15, 60%
            // and 300.
            Play.Until(() => detail.successratevalue.text == "80%");
            Assert.Equal("12", detail.liliangvalue.text);
            Assert.Equal("Gold needed: 200", detail.needgold.text);

            ExecuteEvents.Click(detail.operateButton.gameObject);
            Play.Until(() => detail.successratevalue.text == "60%");
            Assert.True(server.Printed("< jl ring_1"));
            Assert.Equal("15", detail.liliangvalue.text);
            Assert.Equal("Gold needed: 300", detail.needgold.text);
        }
    }

    [Fact]
    public void GemInlayListsEquipmentWithoutALevelLimitAndSetsTheGemInItsSocket()
    {
        // ge lists sword_1 with a level limit of 10 and axe_1 with none, and gem_red_1 in the gem
        // list.
        using (GameServerProcess server = new GameServerProcess(
            "tcp {tcp0} ge => 313|1||sword_1~3~10~sword~~1~0~1~1~0~100 000~lks~-1^axe_1~3~~axe~~1~0~1~1~0~100 000~lks~-1|gem_red_1~1~~gem_red_1~~2~0~0~0~1~~lkg~-1",
            "tcp {tcp0} lkg gem_red_1 => 321|1||Set the ruby in the sword?|xq gem_red_1 sword_1",
            "tcp {tcp0} xq gem_red_1 sword_1 => 319|1|Ruby set"))
        {
            EquipGemView view = Open<EquipGemView>(NpcPanel(server, "7~ge~Inlay~0")[0]);
            PackageItem[] equipment = view.equipGoodsScroller.GetComponentsInChildren<PackageItem>().Where(i => i.childParent.activeInHierarchy).ToArray();
            Assert.Contains("axe", equipment[1].nameText.text);
            Assert.False(view.gemIcons[0].enabled);

            // Clicking the gem sends lkg. The 321 reply opens a confirmation whose sure button
            // sends the xq command carried in that reply. The 319 answer then lights socket 0
            // alone, leaving socket 2 dark.
            ExecuteEvents.Click(view.gemsScroller.GetComponentInChildren<PackageItem>().iconButton.gameObject);
            Play.Until(() => Object.FindObjectOfType<CommonOptionUI>() != null);
            ExecuteEvents.Click(Object.FindObjectOfType<CommonOptionUI>().sureButton.gameObject);
            Play.Until(() => view.gemIcons[0].enabled);
            Assert.True(server.Printed("< xq gem_red_1 sword_1"));
            Assert.False(view.gemIcons[2].enabled);
        }
    }

    [Fact]
    public void EnchantingShowsItsAnswerAndTakesTheUsedScrollOffTheOpenBag()
    {
        using (GameServerProcess server = new GameServerProcess(
            "tcp {tcp0} ck => 341|1||800^3||sword_1~3~~sword~~1~0~1~1~0~~lk~-1^scroll_1~1~~sword_jz~~1~0~0~0~1~~lk~-1|0^20",
            "tcp {tcp0} fmw sword_1 => 334|1|Enchanted|scroll_1",
            "tcp {tcp0} fm => 330|1||800^3|sword_jz|sword~3~sword~10~50~~fmw sword_1"))
        {
            // The warehouse opens first so its bag is on screen when the enchant result comes; its
            // second cell is scroll_1 from the ck reply.
            NpcFuncButton[] functions = NpcPanel(server, "20~ck~Warehouse~0^8~fm~Enchant~0");
            WareHouseView ware = Open<WareHouseView>(functions[0]);
            ShowFuMoWeaponListView weapons = Open<ShowFuMoWeaponListView>(functions[1]);
            Assert.True(ware.packageMultiScroller.GetComponentsInChildren<PackageItem>()[1].childParent.activeSelf);

            // Picking the sword sends "fmw sword_1"; the 334 reply names scroll_1, which empties
            // that bag cell and closes the weapon list.
            ExecuteEvents.Click(weapons.GetComponentInChildren<FuMoWeaponItem>().cellButton.gameObject);
            Play.Until(() => Object.FindObjectsOfType<FloatingText>().Any(t => t.childText.text == "Enchanted"));
            Assert.True(server.Printed("< fmw sword_1"));
            Assert.False(ware.packageMultiScroller.GetComponentsInChildren<PackageItem>()[1].childParent.activeSelf);
            Assert.False(weapons.gameObject.activeSelf);
        }
    }

    [Fact]
    public void APrestigeExchangeRefreshesTheShopsGoldAndMedals()
    {
        // The sw reply gives gold 1000, prestige 42.6 shown as 43%, and counts 3, 0, 0, 0. The "ex
        // 1" answer gives gold 900 and counts 2, 1, 0, 0.
        using (GameServerProcess server = new GameServerProcess(
            "tcp {tcp0} sw => 255|1||1000^50|1^Knight^42.6|1~3~gd 1^2~0~gd 2^3~0~^4~0~|ex 1~Trade~Three bronze for one silver|sword_1~3~10~sword~~~lk",
            "tcp {tcp0} ex 1 => 263|1|exOk^medal|900^50|1~2~gd 1^2~1~gd 2^3~0~^4~0~"))
        {
            PrestageShopView view = Open<PrestageShopView>(NpcPanel(server, "6~sw~Prestige~0")[0]);
            Assert.Equal("1000", view.goldText.text);
            Assert.Equal("43%", view.prestageMax.text);
            Assert.Equal("Bronze Medal", view.medalTitle.text);
            Assert.Equal("3", view.goldItems[0].countText.text);
            Assert.Contains("sword", view.shopMultiScroller.GetComponentInChildren<ShopItem>().nameText.text);

            ExecuteEvents.Click(view.exchangeButton.gameObject);
            Play.Until(() => view.goldText.text == "900");
            Assert.True(server.Printed("< ex 1"));
            Assert.Equal("2", view.goldItems[0].countText.text);
            Assert.Equal("1", view.goldItems[1].countText.text);
        }
    }
}

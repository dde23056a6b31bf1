/*
 * Drives the bag, shop, repair, auction, warehouse, sale and premium-shop screens against a
 * scripted server. Each test builds a GameServerProcess from rules of the form "tcp {tcp0} request
 * => reply", connects, and clicks views by scene path through Play. It then waits with Play.Until
 * until a view shows what the scripted reply carries. City prepares the logged-in user and the
 * Canvas/CityViews parent that the long paths start from. Text and Tipped read what the views
 * show, and the using blocks dispose each server when its test ends.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

public class PackageTests
{
    /// <summary>
    /// Prefix of the character screen's bag cells: each slot is a cell named itemCellN, with its
    /// count, name and icon button under it.
    /// </summary>
    const string Bag = "Canvas/CityViews/RoleAttriView(Clone)/midTran/RoleEquipView(Clone)/packageView/multiScroller/Viewport/Content/";
    /// <summary>
    /// Operate button of PropGoodsDetailView; the same path is the use button in the bag and the
    /// buy button in the smith's shop, since both open that view.
    /// </summary>
    const string Use = "Canvas/CityViews/PropGoodsDetailView(Clone)/bottomTran/OperateButton(Clone)/operateButton";
    /// <summary>
    /// Tail of an equipment detail record that a test puts after an id; swapping kj_01 for kj_02
    /// gives the worn piece a value of its own, which the compare view then shows.
    /// </summary>
    const string Equip = "~1~kj_01~100~0~1~25~5~~1~1~0~1~30/30";

    /// <summary>
    /// The city's screen under its canvas, where the replies open the package's windows, connected
    /// as a login leaves it.
    /// </summary>
    private static GameServerProcess City(params string[] rules)
    {
        // The rules are fixed here; requests the client sends later are answered from them in the
        // test that follows.
        GameServerProcess server = new GameServerProcess(rules);
        Play.Start();
        server.ConnectBusiness();
        // The id p1 is what the "lc p1" rules expect the attribute request to carry.
        UserData.Instance.SetUserUniqueID("p1");
        UserData.Instance.SetHeroIndex = 1;
        // Views open under Canvas/CityViews, so a CityViews object under a Canvas object has to
        // exist before any path below can resolve.
        new GameObject("CityViews").AddComponent<CityViews>().transform.SetParent(new GameObject("Canvas").transform);
        return server;
    }

    /// <summary>Clicks an NPC's function button as its side panel shows it.</summary>
    private static void NpcFunction(string state)
    {
        NpcFuncButton button = Object.Instantiate(Resources.Load<GameObject>(NpcFuncButton.PrefabPath2)).GetComponent<NpcFuncButton>();
        // The state string is what the click sends on, e.g. "4~tj~Smith~0" makes the server see
        // "tj", which the smith test's rule answers.
        button.Init(new NpcStateInfo(state), 0);
        // One frame passes between setup and click, so the button is in the scene when Play.Click
        // looks it up by name.
        Play.Frames(1);
        Play.Click(button.name + "/funcButton");
    }

    /// <summary>
    /// Returns null while the path is missing, so Play.Until can poll before a view has been
    /// opened.
    /// </summary>
    private static string Text(string path)
    {
        GameObject go = Play.Find(path);
        return go != null ? go.GetComponent<Text>().text : null;
    }

    private static bool Tipped(string text)
    {
        // Matches a substring of any floating tip on screen, so a refusal is found whatever text
        // surrounds it.
        return Object.FindObjectsOfType<FloatingText>().Any(t => t.childText.text.Contains(text));
    }

    [Fact]
    public void CharacterScreensBagListsItsGoodsAndAUseTakesOneUnlessRefused()
    {
        // The "op" reply fills the bag with g1 (shown as 4) and g2 (shown as 2). Using g1 comes
        // back with a count of 3, and using g2 is refused with "learn2".
        using (City(
            "tcp {tcp0} lc p1 => 31|1||p1~0~Aldric~3",
            "tcp {tcp0} op => 35|1||g1~1~3~potion~~4~0~0~0~1~~lk~-1^g2~1~1~elixir~~2~0~0~0~1~~lk~-1|2^10",
            "tcp {tcp0} lk g1 => 37|1||g1~1~potion~30~~~4~1|use g1~Use",
            "tcp {tcp0} lk g2 => 37|1||g2~1~elixir~30~~~2~1|use g2~Use",
            "tcp {tcp0} use g1 => 202|1||g1~3",
            "tcp {tcp0} use g2 => 202|0|learn2|"))
        {
            // The head's button asks for the player's attributes; their answer opens the bag.
            ProxyManager.Instance.RetrieveProxy<EquipPackageProxy>().RequestEquipedEquipInfo("p1");
            // Both cells come from one reply, so once the second cell shows its count the first
            // can be read at once.
            Play.Until(() => Text(Bag + "itemCell1/childParent/count/countText") == "2");
            Assert.Equal("4", Text(Bag + "itemCell0/childParent/count/countText"));

            // Opening g1's detail view first makes the Use button's path exist; clicking before it
            // appears would find nothing.
            Play.Click(Bag + "itemCell0/iconButton");
            Play.Until(() => Play.Find(Use) != null);
            Play.Click(Use);
            Play.Until(() => Text(Bag + "itemCell0/childParent/count/countText") == "3");

            Play.Click(Bag + "itemCell1/iconButton");
            // The detail view keeps the same path for every item, so waiting on g2's value makes
            // sure the next Use click acts on g2 rather than on the g1 view still shown.
            Play.Until(() => Text("Canvas/CityViews/PropGoodsDetailView(Clone)/goodValue") == "2");
            Play.Click(Use);
            // The reply's "learn2" is expected to surface as the "Level too low" tip. The count
            // staying at 2 shows that a refused use changes nothing.
            Play.Until(() => Tipped("Level too low"));
            Assert.Equal("2", Text(Bag + "itemCell1/childParent/count/countText"));
        }
    }

    [Fact]
    public void EquipmentWornFromTheBagIsComparedFirstAndLeavesWhatItReplacedInItsPlace()
    {
        // The wear reply carries e1 and an axe record w9, which takes e1's place in the bag.
        using (var server = City(
            "tcp {tcp0} lc p1 => 31|1||p1~0~Aldric~3",
            "tcp {tcp0} op => 35|1||e1~2~1~sword~~1~0~1~1~0~~lk~0|1^10",
            "tcp {tcp0} lk e1 => 36|1||e1" + Equip + "|wear~Wear|w9" + Equip.Replace("kj_01", "kj_02"),
            "tcp {tcp0} wear e1 => 38|1||e1^w9~2~1~axe~~1~0~1~1~0~~lk~0"))
        {
            ProxyManager.Instance.RetrieveProxy<EquipPackageProxy>().RequestEquipedEquipInfo("p1");
            // Only the cell's content is awaited here; the click below then opens the compare view
            // rather than a plain detail.
            Play.Until(() => Play.Find(Bag + "itemCell0/childParent") != null);
            Play.Click(Bag + "itemCell0/iconButton");
            const string compare = "Canvas/CityViews/EquipDetailView2(Clone)/";
            Play.Until(() => Play.Find(compare + "bottomTran/OperateButton(Clone)/operateButton") != null);
            // equipName2 shows the worn piece (w9's kj_02) beside the one being put on.
            Assert.Contains("kj_02", Text(compare + "equipName2"));

            Play.Click(compare + "bottomTran/OperateButton(Clone)/operateButton");
            // The slot keeps its index: cell 0, which held the sword, now shows the axe the wear
            // reply returned.
            Play.Until(() => Text(Bag + "itemCell0/childParent/nameText").Contains("axe"));
            // The compare view closes once the wear is accepted.
            Assert.Null(Play.Find(compare));
            // The worn gear is asked for again.
            Play.Until(() => server.Output.Count(l => l.Contains("< lc p1")) == 2);
        }
    }

    [Fact]
    public void SmithSellsFromItsShopAndARefusedPurchaseShowsWhy()
    {
        // Count of the first bag cell inside the shop window, which shows the bag next to the
        // goods.
        const string bagItem = "Canvas/CityViews/CommonShopView(Clone)/packageMultiScroller/Viewport/Content/itemCell0/childParent/count/countText";
        const string shop = "Canvas/CityViews/CommonShopView(Clone)/shopMultiScroller/Viewport/Content/";
        // The "tj" reply lists two goods (s1 and s2) and a bag with the potion at 4. The s1
        // purchase returns the potion record with 1 in its count field, and the bag is expected to
        // go from 4 to 5, so the returned count adds to the stack. The s2 purchase is refused with
        // "nomoney".
        using (City(
            "tcp {tcp0} tj => 232|1||800^3|s1&0~1~1~potion~~~lks~1~30^s2&0~1~9~elixir~~~lks~1~500|g1~1~3~potion~~4~0~0~0~1~~lksp~-1|0^0",
            "tcp {tcp0} lks s1&0 => 235|1||s1~1~potion~30~~~1~0~1|buy s1~Buy",
            "tcp {tcp0} lks s2&0 => 235|1||s2~1~elixir~500~~~1~0~9|buy s2~Buy",
            "tcp {tcp0} buy s1 => 237|1|bought^potion^30^gold|g1~1~3~potion~~1~0~0~0~1~~lksp~-1",
            "tcp {tcp0} buy s2 => 237|0|nomoney|"))
        {
            // Opening the shop sends "tj", and the shop window's bag then shows the potion's 4.
            NpcFunction("4~tj~Smith~0");
            Play.Until(() => Text(bagItem) == "4");

            Play.Click(shop + "itemCell0/iconButton");
            Play.Until(() => Play.Find(Use) != null);
            Play.Click(Use);
            Play.Until(() => Text(bagItem) == "5");

            Play.Click(shop + "itemCell1/iconButton");
            // Waiting on s2's level limit of 9 confirms the detail view now shows s2 before Use is
            // clicked again.
            Play.Until(() => Text("Canvas/CityViews/PropGoodsDetailView(Clone)/levelLimitValue") == "9");
            Play.Click(Use);
            Play.Until(() => Tipped("nomoney"));
            // A refused purchase leaves the bag's count at 5.
            Assert.Equal("5", Text(bagItem));
        }
    }

    [Fact]
    public void RepairSmithMendsAPieceAndARefusedRepairKeepsTheGold()
    {
        // Root of the repair window; its money, fix-all cost and per-piece rows are read below.
        const string fix = "Canvas/CityViews/VulcanFixView(Clone)/";
        // The "xlv" reply gives 800 gold and a fix-all cost of 40, plus two pieces: w1 at 10/30
        // costing 30 and w2 at 20/30 costing 10. Mending w1 returns 770 and w1 at 30/30, while
        // mending w2 is refused with "nofix".
        using (City(
            "tcp {tcp0} xlv => 247|1||800^3|xlall^40|w1~1~1~~sword~1~10/30~30~~xl w1^w2~1~1~~helm~1~20/30~10~~xl w2|p1~0~Aldric~3",
            "tcp {tcp0} xl w1 => 246|1||770^3|w1~1~1~~sword~1~30/30~0",
            "tcp {tcp0} xl w2 => 246|0|nofix|"))
        {
            NpcFunction("2~xlv~Repair~0");
            Play.Until(() => Text(fix + "moneyText") == "800");

            // Each row's fixButton sends that piece's "xl" command.
            Play.Click(fix + "multiScroller/Viewport/Content/itemCell0/fixButton");
            // Money follows the reply: 800 goes to 770 after w1's repair.
            Play.Until(() => Text(fix + "moneyText") == "770");
            // The fix-all cost drops from 40 to 10, the cost of the one piece still worn down.
            Assert.Equal("10", Text(fix + "fixAllSpend"));
            Assert.Equal("30/30", Text(fix + "multiScroller/Viewport/Content/itemCell0/naijiuduText"));

            Play.Click(fix + "multiScroller/Viewport/Content/itemCell1/fixButton");
            Play.Until(() => Tipped("nofix"));
            // The refused repair keeps the money at 770.
            Assert.Equal("770", Text(fix + "moneyText"));
        }
    }

    [Fact]
    public void AuctionListingTakesAPlaceWhichACancelGivesBackAndABoughtListingOnlyLeavesTheList()
    {
        const string company = "Canvas/CityViews/AuctionCompany(Clone)/";
        // Listings for sale on the auction screen.
        const string list = company + "AuctionEquipListView(Clone)/multiScroller/Viewport/Content/";
        // The player's own listings inside the auction screen.
        const string mine = company + "MyAuctionView(Clone)/shopMultiScroller/Viewport/Content/";
        // Operate button of the equipment detail view, which reads buy for a listed item and
        // cancel for one of the player's own.
        const string detail = "Canvas/CityViews/EquipDetailView(Clone)/bottomTran/OperateButton(Clone)/operateButton";
        using (City(
            "tcp {tcp0} pmh => 351|1||800^3",
            "tcp {tcp0} auc zb => 352|1||a1&0~2~1~sword~~~lkos~1~300^a2&0~2~1~helm~~~lkos~1~200",
            "tcp {tcp0} lkos a1&0 => 120|1||a1" + Equip + "|buyo~Buy",
            "tcp {tcp0} buyo a1 => 122|1|||a1&0",
            "tcp {tcp0} pm => 136|1||800^3|s9&1~2~5~sword~~~lkmy~1~300||1^10",
            "tcp {tcp0} lkmy s9&1 => 120|1||s9" + Equip + "|cancel~Cancel",
            "tcp {tcp0} cancel s9 => 123|1|||s9~2~5~sword~~1~0~1~1~0~~lk~0|s9&1"))
        {
            // Opening the auction house sends "pmh"; its reply shows the company window.
            NpcFunction("15~pmh~Auction~0");
            Play.Until(() => Play.Find(company + "myAuctionBtn") != null);
            // A cancel that comes before the own listings were opened has no count to give back.
            EventCenter.HandleNetEvent(DeserializeMsg.Deserialize("123|1|||s8~2~5~axe~~1~0~1~1~0~~lk~0|s8&1"));
            Play.Click(company + "myAuctionBtn");
            Play.Until(() => Play.Find(mine + "itemCell0") != null);
            // "1/10" is the count from the "pm" reply's "1^10", so the early cancel above changed
            // nothing.
            Assert.Equal("1/10", Text(company + "describe"));

            // A put-in notice adds one listing without a new request, and the count reads 2/10
            // right after dispatch, with no frame waited.
            EventCenter.HandleNetEvent(DeserializeMsg.Deserialize("344|1|ok|putin^axe|s5&1~2~5~axe~~~lkmy~1~300"));
            Assert.Equal("2/10", Text(company + "describe"));

            Play.Click(mine + "itemCell0/iconButton");
            Play.Until(() => Play.Find(detail) != null);
            // This sends "cancel s9"; its reply hands s9 back and takes one off the count, giving
            // 1/10.
            Play.Click(detail);
            Play.Until(() => Text(company + "describe") == "1/10");

            Play.Click(company + "auctionListBtn");
            Play.Until(() => Play.Find(list + "itemCell1") != null);
            // Buying a1 sends "buyo a1"; the reply names a1&0 as gone from the list.
            Play.Click(list + "itemCell0/iconButton");
            Play.Until(() => Play.Find(detail) != null);
            Play.Click(detail);
            // The list shrinks to one row, with the helm moving up into cell 0.
            Play.Until(() => Play.Find(list + "itemCell1") == null);
            Assert.Contains("helm", Text(list + "itemCell0/nameText"));
            Assert.Null(Play.Find(detail));
            // Buying someone else's listing leaves the player's own count at 1/10.
            Assert.Equal("1/10", Text(company + "describe"));
        }
    }

    [Fact]
    public void MyAuctionsReplyListsTheBagAndTheSlotsUsed()
    {
        // The reply lists one listing but ends with "2^10". The bag part holds a potion, an empty
        // slot (the "^^") and a sword.
        using (var server = new GameServerProcess(
            "tcp {tcp0} pm => 136|1||1500^20|s9&1~2~5~sword~~~lkgs~1~300|g1~1~3~potion~~4~0~0~0~1~~lk~-1^^g2~2~5~sword~~1~0~1~1~0~~lk~1|2^10"))
        {
            Play.Start();
            server.ConnectBusiness();
            // No City setup here: the company view is opened alone and found by its own name.
            GameObject company = Play.Open<Transform>(AuctionCompanyView.PrefabPath).gameObject;

            Play.Click(company.name + "/myAuctionBtn");
            Play.Until(() => server.Printed("< pm"));
            // The own-listings view is built after the "pm" reply arrives, and two more frames let
            // its scrollers fill their cells.
            Play.Until(() => company.GetComponentInChildren<MyAuctionView>() != null);
            Play.Frames(2);

            // Two listings are counted although only one is shown, so the count follows the
            // reply's number, not the rows.
            Assert.Equal("2/10", company.GetComponent<AuctionCompanyView>().describe.text);
            MyAuctionView mine = company.GetComponentInChildren<MyAuctionView>();
            PackageItem[] bag = mine.packageMultiScroller.GetComponentsInChildren<PackageItem>();
            // The bag always shows packageGoodsLimit cells, however few items the reply lists.
            Assert.Equal(PackageMsg.packageGoodsLimit, bag.Length);
            Assert.Contains("potion", bag[0].nameText.text);
            Assert.Equal("4", bag[0].countText.text);
            // The empty slot keeps its cell with its content hidden, so the sword stays in the
            // third cell.
            Assert.False(bag[1].childParent.activeSelf);
            Assert.False(bag[1].nameText.gameObject.activeInHierarchy);
            Assert.Contains("sword", bag[2].nameText.text);
            ShopItem[] onSale = mine.shopMultiScroller.GetComponentsInChildren<ShopItem>();
            Assert.Single(onSale);
        }
    }

    [Fact]
    public void WarehouseTakesTheWholeStackPutInFromTheBag()
    {
        // The "fr" reply is a put-in notice that adds the potion g1 to the warehouse list.
        using (var server = new GameServerProcess(
            "tcp {tcp0} fr => 344|1|ok|putin^potion|g1&0~1~3~potion~~~frl~4~~~~~~4"))
        {
            Play.Start();
            server.ConnectBusiness();
            WareHouseView ware = Play.Open<WareHouseView>(WareHouseView.PrefabPath);
            // The view is filled from messages built here rather than from requests, so only "fr"
            // reaches the server; the "0^20" gives an empty warehouse of 20.
            ware.Init((CommonShopMsg)DeserializeMsg.Deserialize("341|1||800^3||g1~1~3~potion~~4~0~0~0~1~~lk~-1|0^20"));
            WareHousePropGoodsDetailView form = Play.Open<WareHousePropGoodsDetailView>(WareHousePropGoodsDetailView.PrefabPath);
            form.Init((PropDetailMsg)DeserializeMsg.Deserialize("343|1||g1~1~potion~5~~~4~3|"));

            Assert.Equal("Put in", form.SureButton.GetComponentInChildren<Text>().text);
            // Typing the whole stack of 4 takes every potion out of the bag.
            form.countInput.text = "4";
            Play.Click(form.name + "/SureButton");
            // The put-in request carries the item, 0, the count typed and "cfm".
            Play.Until(() => server.Printed("< fr g1 0 4 cfm"));
            Play.Until(() => ware.shopMultiScroller.GetComponentsInChildren<ShopItem>().Length == 1);

            // With the whole stack moved, the bag's first cell is left empty.
            Assert.False(ware.packageMultiScroller.GetComponentsInChildren<PackageItem>()[0].childParent.activeSelf);
            // The warehouse count moves from 0/20 to 1/20 for the one listing added.
            Assert.Equal("1/20", ware.addBtnProcess.text);
        }
    }

    [Fact]
    public void SaleFormComputesTheTotalAndTheFeeAndSendsTheSale()
    {
        // A rule with no replies: the server only records what the form sends.
        using (var server = new GameServerProcess("tcp {tcp0}"))
        {
            Play.Start();
            UserData.Instance.SetHeroIndex = 1;
            server.ConnectBusiness();
            CanSaleEquipDetailView form = Play.Open<CanSaleEquipDetailView>(CanSaleEquipDetailView.PrefabPath);
            // Record e7 with the command "fgs~put", which the Sure button uses to send the sale.
            form.Init((EquipmentDetailMsg)DeserializeMsg.Deserialize("139|1||e7~1~kj_01~100~0~1~25~5~~1~1~0~1~30/30|fgs~put"));

            // Typing the unit price updates the total and fee at once: a price of 250 is expected
            // to give a total of 250 and a fee of 13.
            form.perPriceInput.text = "250";
            Assert.Equal("250", form.prices.text);
            Assert.Equal("13", form.serviceFee.text);
            // A price of 60 is expected to give a fee of 5.
            form.perPriceInput.text = "60";
            Assert.Equal("5", form.serviceFee.text);

            Play.Click(form.name + "/SureButton");
            // The sale goes out with the last price typed (60), the count 1 and "ask".
            Play.Until(() => server.Printed("< fgs e7 60 1 ask"));
        }
    }

    [Fact]
    public void DiamondPackBoughtInThePremiumShopIsLeftUnpaidAndARefusedExchangeShowsWhy()
    {
        // The purchase event is static, so the handler is removed in finally; otherwise it would
        // outlive this test and record purchases made in later ones.
        var results = new List<BillingResult>();
        Action<BillingResult> record = r => results.Add(r);
        AndroidInAppPurchaseManager.ActionProductPurchased += record;
        try
        {
            // Only the exchange request "dh 1" has a rule, and it is refused with "nogold".
            using (City("tcp {tcp0} dh 1 => 285|0|nogold|"))
            {
                GameObject shop = Play.Open<Transform>(RmbShopCityView.PrefabPath).gameObject;
                // The shop message holds the diamond packs (shown as items named zs_N) and the
                // exchanges "dh 1" and "dh 2".
                shop.GetComponent<RmbShopCityView>().Init((ShopCityMsg)DeserializeMsg.Deserialize(
                    "279|1||c1~2~10~potion~lkrmb~50~3725|dh 1~10000~10^dh 2~50000~45|zs~60^zs~300|1"));
                Play.Frames(2);

                Play.Click(shop.name + "/rmbGoodsItems/zs_1/iconButton");
                Play.Frames(2);

                // Clicking the pack raises one purchase result, for zs_1, and it is not a success.
                Assert.Single(results);
                Assert.Equal("zs_1", results[0].Purchase.SKU);
                Assert.False(results[0].IsSuccess);
                // An unsuccessful purchase stores no order id for the user, so nothing is left to
                // pay out later.
                Assert.False(PlayerPrefs.HasKey("googleOrderId|" + UserData.Instance.UserUniqueIDNoIdx));

                // The first exchange sends "dh 1", and its refusal is shown as a tip.
                Play.Click(shop.name + "/exchangeItems/0/iconButton");
                Play.Until(() => Tipped("nogold"));
            }
        }
        finally
        {
            // Unhooking here runs even when an assertion above fails.
            AndroidInAppPurchaseManager.ActionProductPurchased -= record;
        }
    }
}

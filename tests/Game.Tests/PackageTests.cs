using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class PackageTests
{
    [Fact]
    public void MyAuctionsReplyListsTheBagAndTheSlotsUsed()
    {
        using (var server = new GameServerProcess(
            "tcp {tcp0} pm => 136|1||1500^20|s9&1~2~5~sword~~~lkgs~1~300|g1~1~3~potion~~4~0~0~0~1~~lk~-1^^g2~2~5~sword~~1~0~1~1~0~~lk~1|2^10"))
        {
            Play.Start();
            server.ConnectBusiness();
            GameObject company = Play.Open<Transform>(AuctionCompanyView.PrefabPath).gameObject;

            Play.Click(company.name + "/myAuctionBtn");
            Play.Until(() => server.Printed("< pm"));
            Play.Until(() => company.GetComponentInChildren<MyAuctionView>() != null);
            Play.Frames(2);

            Assert.Equal("2/10", company.GetComponent<AuctionCompanyView>().describe.text);
            MyAuctionView mine = company.GetComponentInChildren<MyAuctionView>();
            PackageItem[] bag = mine.packageMultiScroller.GetComponentsInChildren<PackageItem>();
            Assert.Equal(PackageMsg.packageGoodsLimit, bag.Length);
            Assert.Contains("potion", bag[0].nameText.text);
            Assert.Equal("4", bag[0].countText.text);
            Assert.False(bag[1].childParent.activeSelf);
            Assert.Contains("sword", bag[2].nameText.text);
            ShopItem[] onSale = mine.shopMultiScroller.GetComponentsInChildren<ShopItem>();
            Assert.Single(onSale);
        }
    }

    [Fact]
    public void WarehouseTakesTheWholeStackPutInFromTheBag()
    {
        using (var server = new GameServerProcess(
            "tcp {tcp0} fr => 344|1|ok|putin^potion|g1&0~1~3~potion~~~frl~4~~~~~~4"))
        {
            Play.Start();
            server.ConnectBusiness();
            WareHouseView ware = Play.Open<WareHouseView>(WareHouseView.PrefabPath);
            ware.Init((CommonShopMsg)DeserializeMsg.Deserialize("341|1||800^3||g1~1~3~potion~~4~0~0~0~1~~lk~-1|0^20"));
            WareHousePropGoodsDetailView form = Play.Open<WareHousePropGoodsDetailView>(WareHousePropGoodsDetailView.PrefabPath);
            form.Init((PropDetailMsg)DeserializeMsg.Deserialize("343|1||g1~1~potion~5~~~4~3|"));

            form.countInput.text = "4";
            Play.Click(form.name + "/SureButton");
            Play.Until(() => server.Printed("< fr g1 0 4 cfm"));
            Play.Until(() => ware.shopMultiScroller.GetComponentsInChildren<ShopItem>().Length == 1);

            Assert.False(ware.packageMultiScroller.GetComponentsInChildren<PackageItem>()[0].childParent.activeSelf);
        }
    }

    [Fact]
    public void SaleFormComputesTheTotalAndTheFeeAndSendsTheSale()
    {
        using (var server = new GameServerProcess("tcp {tcp0}"))
        {
            Play.Start();
            UserData.Instance.SetHeroIndex = 1;
            server.ConnectBusiness();
            CanSaleEquipDetailView form = Play.Open<CanSaleEquipDetailView>(CanSaleEquipDetailView.PrefabPath);
            form.Init((EquipmentDetailMsg)DeserializeMsg.Deserialize("139|1||e7~1~kj_01~100~0~1~25~5~~1~1~0~1~30/30|fgs~put"));

            form.perPriceInput.text = "250";
            Assert.Equal("250", form.prices.text);
            Assert.Equal("13", form.serviceFee.text);
            form.perPriceInput.text = "60";
            Assert.Equal("5", form.serviceFee.text);

            Play.Click(form.name + "/SureButton");
            Play.Until(() => server.Printed("< fgs e7 60 1 ask"));
        }
    }

    [Fact]
    public void DiamondPackBoughtInThePremiumShopIsLeftUnpaid()
    {
        Play.Start();
        var results = new List<BillingResult>();
        Action<BillingResult> record = r => results.Add(r);
        AndroidInAppPurchaseManager.ActionProductPurchased += record;
        try
        {
            GameObject shop = Play.Open<Transform>(RmbShopCityView.PrefabPath).gameObject;
            shop.GetComponent<RmbShopCityView>().Init((ShopCityMsg)DeserializeMsg.Deserialize(
                "279|1||c1~2~10~potion~lkrmb~50~3725|dh 1~10000~10^dh 2~50000~45|zs~60^zs~300|1"));
            Play.Frames(2);

            Play.Click(shop.name + "/rmbGoodsItems/zs_1/iconButton");
            Play.Frames(2);

            Assert.Single(results);
            Assert.Equal("zs_1", results[0].Purchase.SKU);
            Assert.False(results[0].IsSuccess);
            Assert.False(PlayerPrefs.HasKey("googleOrderId|" + UserData.Instance.UserUniqueIDNoIdx));
        }
        finally
        {
            AndroidInAppPurchaseManager.ActionProductPurchased -= record;
        }
    }
}

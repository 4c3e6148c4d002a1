using System.Collections.Generic;
using feudals2;
using UnityEngine;
using Xunit;

namespace Feudals2.Tests
{
    // Jobs G and H: the market, the bank and billing, premium items, promotions and the bonuses,
    // run from the start through host/ against the server's stand-in with its shipped data.
    [Collection("PostWorker")]
    public class JobsGHTests
    {
        // G1: buy a lot (and a lot the city's silver cannot pay: its message), sell wood for silver, take off an own lot.
        [Fact]
        public void MarketBuySellAndCancel()
        {
            using var run = new ProgramRun(new Dictionary<string, string> { ["2171.json"] = @"{""count"": 2, ""mass"": [
                {""id"": 7, ""user_id"": 2, ""user_name"": ""Trader"", ""city_id"": 2, ""city_name"": ""Harbour"", ""cell_coordinates"": 520048,
                 ""offer_food"": 300, ""require_silver"": 60, ""walk_time"": 600},
                {""id"": 9, ""user_id"": 2, ""user_name"": ""Trader"", ""city_id"": 2, ""city_name"": ""Harbour"", ""cell_coordinates"": 520048,
                 ""offer_iron"": 3000, ""require_silver"": 600, ""walk_time"": 600}]}" });
            var host = run.StartHost();
            // Lot 9 is opened first, so the refused buy is tried before any purchase changes the
            // city's silver.
            host.Do("click UI Root/ViewportRight/Market", "wait 2", "click UI Root/Market/9", "wait 1", "click UI Root/MarketLotInfo/Buy");
            host.WaitForScreen("Label \"NOT_ENOUGH_SILVER\"");
            host.Do("click UI Root/AssistantSmallWindow/Button", "click UI Root/MarketLotInfo/Close", "click UI Root/Market/7", "wait 1");
            // The time shown is the lot's walk_time: 600 s is 00:10:00.
            host.WaitForScreen("City \"Harbour (48:52)\"", "ResCount \"300\"", "Sum \"60\"", "Time \"00:10:00\"");
            host.Do("click UI Root/MarketLotInfo/Buy", "wait 1", "click UI Root/Header4/Tab3", "wait 1",
                "slide UI Root/MarketSend/WoodCard 0.5", "slide UI Root/MarketSend/SilverCard 0.2");
            // 1234 wood, half of it at 1 silver each, less the tax of the market building (20%)
            host.WaitForScreen("SellCount \"617\"", "SellPrice \"617\"", "Profit \"494\"", "Carriage \"1 / 2\"");
            // Lot 8 comes from the shipped data (200 for 50), not from the lot just made. Taking
            // it off logs "getter 132 8 1".
            host.Do("click UI Root/MarketSend/MakeLot", "wait 1", "click UI Root/Header4/Tab4", "wait 1", "click UI Root/MarketMyLots/8", "wait 1");
            host.WaitForScreen("MarketLotInfoMy", "ResCount \"200\"", "Sum \"50\"");
            host.Do("click UI Root/MarketLotInfoMy/TakeOff", "wait 2");
            host.WaitForScreen("MarketMyLots");
            Assert.Contains("getter 133 1 7", run.ServerLog);
            // The refused buy of lot 9 must never reach the server.
            Assert.DoesNotContain("getter 133 1 9", run.ServerLog);
            Assert.Contains("getter 131 1 0 {\"offer_wood\":617,\"require_silver\":617}", run.ServerLog);
            Assert.Contains("getter 132 8 1", run.ServerLog);
        }

        // H3 and H1: the promotion's notice leads to the bank with the promotion and its sale pack; a card asks Unibill's
        // stand-in for its item of the inventory, which does not pay: no payment is sent and the crystals stay.
        [Fact]
        public void PromotionLeadsToTheBankWhereNothingIsPaid()
        {
            // The shipped promotion file is read from the source tree, so this test follows any
            // edit to it.
            string promo = System.IO.File.ReadAllText(System.IO.Path.Combine(ProgramRun.Root, "stubs/GameServer/data/3002.json"));
            // The Replace needs the exact text with one space after the colon. If the shipped
            // file's spacing changes, nothing is replaced and the notice never shows.
            using var run = new ProgramRun(new Dictionary<string, string> { ["3002.json"] = promo.Replace("\"show_info_window\": 0", "\"show_info_window\": 1") });
            var host = run.StartHost();
            host.WaitForScreen("ActivePromoLongName \"Summer sale\"", "ActivePromoDescription \"Crystals at half price\"");
            host.Do("click UI Root/PromoNotification/PromoNotification_Button", "wait 1");
            host.WaitForScreen("Price1 \"$0.99\"", "CrystalsNew \"550\"", "PriceNew \"$4.99\"", "BankTextLeft \"Summer sale\"",
                "CrystalCnt \"300\"", "Count \"×1000\"");
            // Card2 is the 550-crystal card, which the log line at 56 confirms.
            host.Do("click UI Root/Bank/Card2", "wait 1", "click UI Root/Header1/Close", "wait 1");
            // 89 is the count StartHost waited for, so the crystals are unchanged.
            host.WaitForScreen("CrystalCount \"89\"");
            Assert.Contains("Unibiller.initiatePurchase: crystals_550 ", host.Log);
            Assert.DoesNotContain("getter 39 ", run.ServerLog);
            Assert.DoesNotContain("getter 3017 ", run.ServerLog);
        }

        // H4 and H2: take the daily bonus from the chest; the active bonuses; buy a premium item with crystals (too few
        // crystals: the message and the way to the bank), use one from the inventory.
        [Fact]
        public void PremiumItemsAndBonuses()
        {
            using var run = new ProgramRun();
            var host = run.StartHost();
            host.Do("click UI Root/BonusSlider/aChestCard/ChestOpen", "wait 1");
            host.WaitForScreen("Bonus1", "Silver \"50\"", "Food \"200\"");
            host.Do("click UI Root/DailyBonus/Bonus1/FurtherGreen", "wait 2");
            // Only the "00:" prefix is matched, because the countdown keeps changing.
            host.WaitForScreen("ChestClose", "TimeClose \"00:");
            host.Do("click UI Root/BonusSlider/BonusCard", "wait 1");
            host.WaitForScreen("Desc \"Attack bonus Attack 10%\"");
            host.Do("click UI Root/Header1/Close", "wait 1", "click UI Root/ViewportRight/Premium", "wait 1", "click UI Root/Premium/Resources", "wait 1",
                "click UI Root/Premium/shop2/BuyButton", "wait 1", "click UI Root/Premium/shop3/BuyButton");
            host.WaitForScreen("Label \"NOT_ENOUGH_CRYSTALS\"");
            host.Do("click UI Root/AssistantSmallWindow/Button1", "wait 1");
            host.WaitForScreen("Title \"BANK_TITLE\"");
            host.Do("click UI Root/Header1/Back", "wait 1", "click UI Root/Header2/Tab2", "wait 1", "click UI Root/Premium/inventory2/UseButton");
            host.WaitForScreen("Label \"PREMIUM_ITEM_SUCCESS_USE Wood pack\"");
            Assert.Contains("getter 33 2 1 0", run.ServerLog);
            Assert.DoesNotContain("getter 33 3 ", run.ServerLog);
            Assert.Contains("getter 34 2 1", run.ServerLog);
            Assert.Contains("getter 32 1", run.ServerLog);
            Assert.Contains("getter 2037 1", run.ServerLog);
        }

        // H1's completed path, in-process: asking Unibill's stand-in pays nothing; only the test's own call completes the
        // purchase: API.onPurchased keeps the receipt and sends it (39); the next login's check (3017) forgets a registered one.
        [Fact]
        public void OnlyTheTestsOwnCallCompletesAPurchase()
        {
            // Only the check 3017 gets an answer naming crystals_100. Every other request gets an
            // empty object.
            using var wrapper = new LocalWrapper(f => f["id"] == "3017" ? "{\"mass\":[{\"transId\":\"crystals_100\"}]}" : "{}");
            new GameObject("API").AddComponent<API>();
            GameState.currentUser.globalId = 7;
            var item = new PurchasableItem("crystals_100", 0.99m, "USD");

            Unibiller.initiatePurchase(item);
            // Request 2001 serves as a marker: requests go out in order, so by the time it
            // arrives, a 39 queued by initiatePurchase would already have come.
            PostHelper.getServerTime();
            wrapper.WaitFor("2001");
            Assert.DoesNotContain(wrapper.Got, f => f["id"] == "39");

            Unibiller.TestOnlyCompletePurchase(item, "receipt-1");
            var sent = wrapper.WaitFor("39");
            Assert.Equal("7", sent["param1"]);
            Assert.Equal("104", sent["param2"]);
            Assert.Equal("crystals_100", sent["param4"]);
            Assert.Equal("receipt-1", sent["param5"]);
            Assert.Equal("receipt-1", GameState.MyPurchaseRecieptList["crystals_100"]);

            PostHelper.checkMyGooglePurchase();
            wrapper.WaitFor("3017");
            // Pump fails after 10 s unless the stored receipt has been dropped.
            LocalWrapper.Pump(() => GameState.MyPurchaseRecieptList.Count == 0);
        }
    }
}

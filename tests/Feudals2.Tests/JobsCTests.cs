using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

namespace Feudals2.Tests
{
    // Jobs C, troops, run as the user runs them: HUD Armies → ArmyCategory → UnitBuy, UnitInfo, UnitBuyQueue, UnitUpgrade;
    // HUD Constr → BuildingAgregator → the hospital → Hospital; UnitBuy → CityArmy (garrison, shelter).
    [Collection("PostWorker")]
    public class JobsCTests
    {
        // The city's data with wood 10 (less than one spearman costs), no War Academy and 20000 wounded spearmen (their heal is not free).
        static Dictionary<string, string> PoorCity()
        {
            // string.Replace leaves the text unchanged when it finds no match, so if the shipped
            // JSON's spacing changes, the city keeps its wood and its academy and the checks
            // relying on this city fail.
            var files = new Dictionary<string, string>();
            foreach (string name in new[] { "2010.json", "2011.json" })
                files[name] = File.ReadAllText(Path.Combine(ProgramRun.Root, "stubs", "GameServer", "data", name))
                    .Replace("\"store_wood\": 1234", "\"store_wood\": 10")
                    .Replace("{\"city_building_id\": 1502, \"building_id\": 271, \"level\": 1, \"city_building_location\": 640052},", "");
            files["2055.json"] = "{\"city_id\": 1, \"mass\": [{\"troop_id\": 1, \"troop_count\": 20000}]}";
            return files;
        }

        /// <summary>
        /// The steps are joined by '|' so they can be split for host.Do; no step may hold a '|'
        /// itself.
        /// </summary>
        const string OpenHospital = "click UI Root/ViewportRight/Constr|wait 1|click UI Root/BuildingCategory/Agregator|wait 1|"
            + "click UI Root/Header4/Tab4|wait 1|click UI Root/BuildingAgregator/1503|wait 1|click UI Root/BuildingAgregator/1503|wait 1|"
            + "click UI Root/Header2/Tab2";

        // C1: the cards show the city's troops (asked at the start); two "+" of 61 spearmen the resources allow make 2
        // (wood 2 × 20); hiring sends the barracks, the troop and the count; the queue then shows the city's training; a second
        // click on a card opens its unit info. Six minutes into a session the training still runs: its queue is asked once.
        [Fact]
        public void TrainTroopsThenSeeTheQueueAndUnitInfo()
        {
            // The time is in milliseconds: 1500000360000 is 1500000360 s, 360 s (six minutes) past
            // 1500000000.
            using var run = new ProgramRun(new Dictionary<string, string> { ["2001.json"] = "{\"time\": 1500000360000}" });
            var host = run.StartHost();
            host.Do("click UI Root/ViewportRight/Armies", "wait 1", "click UI Root/ArmyCategory/UnitBuy", "wait 1",
                "click UI Root/UnitBuy/Plus", "click UI Root/UnitBuy/Plus");
            // Need 40 is 2 spearmen × 20 wood; Have 1234 is the city's wood.
            host.WaitForScreen("Count \"12\"", "2002Need \"40\"", "2002Have \"1234\"", "CountText \"2\"");
            host.Do("click UI Root/UnitBuy/BuyButton", "wait 2");
            host.WaitForScreen("FooterProgress");
            // Barracks 1501, troop 1, count 2.
            Assert.Contains("getter 100 1501 1 2", run.ServerLog);
            host.Do("click UI Root/Header3/Close", "wait 1", "click UI Root/ViewportRight/Armies", "wait 1",
                "click UI Root/ArmyCategory/TroopQueue");
            host.WaitForScreen("UnitName \"Spearman 1LVL\"", "UnitCount \"5\"");
            host.Do("click UI Root/Header1/Back", "wait 1", "click UI Root/ArmyCategory/UnitBuy", "wait 1",
                "click UI Root/UnitBuy/2", "wait 0.5", "click UI Root/UnitBuy/2");
            host.WaitForScreen("Title \"Horseman\"", "AttackCount \"25\"", "TROOP_TRAIN_IS_COMING Spearman(5 SHT)");
            // The queue screen and the unit info both show the training, yet 2143 must be asked
            // only once.
            Assert.Single(Regex.Matches(run.ServerLog, "getter 2143 1"));
        }

        // C2: the War Academy's upgrades of the chosen unit with their cost; the upgrade sends the academy and the research,
        // then the academy's queue shows its progress.
        [Fact]
        public void UpgradeAUnit()
        {
            using var run = new ProgramRun();
            var host = run.StartHost();
            host.Do("click UI Root/ViewportRight/Armies", "wait 1", "click UI Root/ArmyCategory/Upgrade", "wait 1",
                "click UI Root/UnitUpgrade/Horseman");
            host.WaitForScreen("Title \"Horseman\"", "Silver \"80\"", "Iron \"150\"", "Time \"00:15:00\"");
            host.Do("click UI Root/UnitUpgrade/DefButton");
            host.WaitForScreen("ProgressFrame");
            Assert.Contains("getter 70 1502 1504", run.ServerLog);
        }

        // C3 then C4: the hospital's wounded, half the spearmen healed for resources (free below 10000 wounded); the heal
        // brings the city's troops, and the garrison's archers are sent to the shelter: the troops asked anew (the server's
        // list now has the archers in the shelter) leave the garrison without them and the shelter with them.
        [Fact]
        public void HealWoundedThenShelterTroops()
        {
            using var run = new ProgramRun();
            var host = run.StartHost();
            host.Do(OpenHospital.Split('|'));
            host.WaitForScreen("UnitName \"Archer\"", "FullCount \"4\"");
            host.Do("slide UI Root/Hospital/1/ScrollBar 0.5");
            host.WaitForScreen("ChosenCount \"4\"", "FullCount \"3\"", "ForResCost \"4\"", "2002Need \"0\"");
            host.Do("click UI Root/Hospital/ForResButtonSmall", "wait 2", "click UI Root/Header2/Close", "wait 1",
                "click UI Root/ViewportRight/Armies", "wait 1", "click UI Root/ArmyCategory/UnitBuy", "wait 1", "click UI Root/Header3/Tab2");
            host.WaitForScreen("UnitName \"Archer\"", "UnitCount \"8\"", "AtkCount \"405\"", "[SendToShelter]");
            Assert.Contains("getter 103 1 1503 0 {\"1\":4,\"3\":0}", run.ServerLog);
            // Rewritten before the send, so the troops asked after it list the archers with
            // disposition 1, the shelter.
            File.WriteAllText(Path.Combine(run.Data, "2047.json"), File.ReadAllText(Path.Combine(run.Data, "2047.json"))
                .Replace("\"troop_id\": 3, \"troop_count\": 8", "\"troop_id\": 3, \"troop_count\": 8, \"disposition\": 1"));
            host.Do("click UI Root/CityArmy/SendToShelter", "wait 0.5", "click UI Root/CityArmy/troop3/tumbler", "click UI Root/CityArmy/Send", "wait 1");
            // 405 = 245 left in the garrison + 160 of the archers, which the shelter tab shows.
            Assert.DoesNotContain("UnitName \"Archer\"", host.WaitForScreen("AtkCount \"245\"", "[SendToShelter]"));
            // City 1, disposition 1, troop ids [3].
            Assert.Contains("getter 102 1 1 [3]", run.ServerLog);
            host.Do("click UI Root/Header3/Tab3");
            host.WaitForScreen("UnitName \"Archer\"", "AtkCount \"160\"", "[SendToGarrison]");
        }

        // The checks: hiring with less wood than a unit costs, upgrading units without a War Academy, and a heal for crystals
        // the user has not, show their messages and send nothing.
        [Fact]
        public void TooFewResourcesNoAcademyOrTooFewCrystalsShowTheirMessages()
        {
            using var run = new ProgramRun(PoorCity());
            var host = run.StartHost();
            host.Do("click UI Root/ViewportRight/Armies", "wait 1", "click UI Root/ArmyCategory/UnitBuy", "wait 1",
                "click UI Root/UnitBuy/BuyButton");
            // Have 10 is the wood PoorCity sets.
            host.WaitForScreen("2002Have \"10\"", "Label \"NOT_ENOUGH_RES_GO_TO_PREMIUM\"");
            host.Do("click UI Root/Header3/Close", "wait 1", "click UI Root/ViewportRight/Armies", "wait 1", "click UI Root/ArmyCategory/Upgrade");
            host.WaitForScreen("NEED_BUILD_WAR_ACADEMY");
            host.Do("click UI Root/AssistantSmallWindow/Button", "wait 1", "click UI Root/Header1/Close", "wait 1");
            host.Do(OpenHospital.Split('|'));
            // OpenHospital ends on a tab click with no wait after it.
            host.Do("wait 1", "slide UI Root/Hospital/1/ScrollBar 0.5", "click UI Root/Hospital/ForGoldButtonSmall");
            host.WaitForScreen("Cost \"300\"", "Label \"NOT_ENOUGH_CRYSTALS\"");
            // None of the three refusals may reach the server.
            Assert.DoesNotContain("getter 100 ", run.ServerLog);
            Assert.DoesNotContain("getter 103 ", run.ServerLog);
            Assert.DoesNotContain("getter 70 ", run.ServerLog);
        }
    }
}

using System.Collections.Generic;
using System.IO;
using Xunit;

namespace Feudals2.Tests
{
    // Jobs C, troops, run as the user runs them: HUD Armies → ArmyCategory → UnitBuy, UnitInfo, UnitBuyQueue.
    [Collection("PostWorker")]
    public class JobsCTests
    {
        // The city's data with wood 10: less than one spearman costs.
        static Dictionary<string, string> LittleWood()
        {
            var files = new Dictionary<string, string>();
            foreach (string name in new[] { "2010.json", "2011.json" })
                files[name] = File.ReadAllText(Path.Combine(ProgramRun.Root, "stubs", "GameServer", "data", name))
                    .Replace("\"store_wood\": 1234", "\"store_wood\": 10");
            return files;
        }

        // C1: two "+" of 61 spearmen the resources allow make 2 (wood 2 × 20); hiring sends the barracks, the troop and
        // the count; the queue then shows the city's training; a second click on a card opens its unit info.
        [Fact]
        public void TrainTroopsThenSeeTheQueueAndUnitInfo()
        {
            using var run = new ProgramRun();
            var host = run.StartHost();
            host.Do("click UI Root/ViewportRight/Armies", "wait 1", "click UI Root/ArmyCategory/UnitBuy", "wait 1",
                "click UI Root/UnitBuy/Plus", "click UI Root/UnitBuy/Plus");
            host.WaitForScreen("2002Need \"40\"", "2002Have \"1234\"", "CountText \"2\"");
            host.Do("click UI Root/UnitBuy/BuyButton", "wait 2");
            host.WaitForScreen("FooterProgress");
            Assert.Contains("getter 100 1501 1 2", run.ServerLog);
            Assert.Contains("getter 2143 1", run.ServerLog);
            host.Do("click UI Root/Header3/Close", "wait 1", "click UI Root/ViewportRight/Armies", "wait 1",
                "click UI Root/ArmyCategory/TroopQueue");
            host.WaitForScreen("UnitName \"Spearman 1LVL\"", "UnitCount \"5\"");
            host.Do("click UI Root/Header1/Back", "wait 1", "click UI Root/ArmyCategory/UnitBuy", "wait 1",
                "click UI Root/UnitBuy/2", "wait 0.5", "click UI Root/UnitBuy/2");
            host.WaitForScreen("Title \"Horseman\"", "AttackCount \"25\"", "TROOP_TRAIN_IS_COMING Spearman(5 SHT)");
        }

        // C1's check: with less wood than one spearman costs, hiring shows the message and sends nothing.
        [Fact]
        public void HiringWithoutTheResourcesShowsTheMessage()
        {
            using var run = new ProgramRun(LittleWood());
            var host = run.StartHost();
            host.Do("click UI Root/ViewportRight/Armies", "wait 1", "click UI Root/ArmyCategory/UnitBuy", "wait 1",
                "click UI Root/UnitBuy/BuyButton");
            host.WaitForScreen("2002Have \"10\"", "Label \"NOT_ENOUGH_RES_GO_TO_PREMIUM\"");
            Assert.DoesNotContain("getter 100 ", run.ServerLog);
        }
    }
}

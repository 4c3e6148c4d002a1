using System.IO;
using Xunit;

namespace Feudals2.Tests
{
    // Jobs D (army and world map), run as host/ joins them: the world map of map.json (the own city at 50:50, "Rival Town"
    // of "Rival" at 52:50), a tap on a tile opens the Loupe of its kind; from the enemy's Loupe the army is sent.
    [Collection("PostWorker")]
    public class JobsDTests
    {
        // D1 + D2 + D5: map, tap the free tile, the own city, the enemy city; attack → type → units → buffs → final → send;
        // the army shows in the movements. Error paths on the way: massacre of a low-level city, no unit chosen.
        [Fact]
        public void BrowseTheMapThenPlunderTheRivalAndTrackTheArmy()
        {
            using var run = new ProgramRun();
            var host = run.StartHost();
            host.Do("click UI Root/ViewportRight/Map", "wait 3", "tap 512 384", "wait 1");
            host.WaitForScreen("[Loupe1]", "COORDINATES: 49:51");
            host.Do("tap 768 336", "wait 1");   // one tile right-down of 49:51: the own city
            host.WaitForScreen("[Loupe3]", "OWNER: Player", "COORDINATES: 50:50");
            host.Do("tap 768 296", "wait 1");
            host.WaitForScreen("[Loupe46713]", "CityName \"Rival Town\"", "OWNER: Rival");

            host.Do("click UI Root/Loupe46713/Attack", "wait 1", "click UI Root/SendArmyAttackType/Mission1Button",
                "click UI Root/SendArmyAttackTypeHeader/NextButton", "wait 1");
            host.WaitForScreen("TO_LOW_LEVEL_MAIN_BUILDING");
            host.Do("click UI Root/AssistantSmallWindow/Button", "click UI Root/SendArmyAttackType/Mission2Button",
                "click UI Root/SendArmyAttackTypeHeader/NextButton", "wait 1", "click UI Root/SendArmyChooseUnitsHeader/NextButton");
            host.WaitForScreen("NEED_SELECT_ARMY", "TroopsCount \"0/100\"");
            host.Do("click UI Root/AssistantSmallWindow/Button", "click UI Root/SendArmyChooseUnits/SelectAll", "wait 1");
            host.WaitForScreen("TroopsCount \"25/100\"", "ChosenCount \"12\"");
            host.Do("click UI Root/SendArmyChooseUnitsHeader/NextButton", "wait 1", "click UI Root/SendArmyChooseBuffsHeader/NextButton");
            host.WaitForScreen("City2Name \"Rival Town", "Time \"00:06:00\"", "CapacityCount \"520\"");
            Assert.Contains("getter 3011 1 2 2 {\"1\":{\"1\":\"12\",\"2\":\"5\",\"3\":\"8\"}}", run.ServerLog);

            int from = run.ServerLog.Length;
            host.Do("click UI Root/SendArmyAttackHeader/NextButton", "wait 2");
            // the send leaves no window nor HUD (ICloseClick without normal state); closing a Loupe brings the HUD back
            host.Do("tap 640 360", "wait 1", "click UI Root/Loupe46713", "wait 1", "click UI Root/ViewportRight/Armies", "wait 1", "click UI Root/ArmyCategory/ArmyMovement");
            host.WaitForScreen("ArmyMovements", "User2City \"Rival Town", "MISSION_TYPE_PLUNDER");
            string log = run.ServerLog.Substring(from);
            Assert.Contains("getter 120 1 2 2 {\"1\":{\"1\":\"12\",\"2\":\"5\",\"3\":\"8\"}}", log);
            Assert.Contains("getter 2160 1", log);
        }
    }
}

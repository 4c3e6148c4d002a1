using System.Collections.Generic;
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
        // D1 under the rival's immortality (type 1, until after the server's now): Attack first asks whether to drop it.
        [Fact]
        public void AttackTheRivalUnderImmortality()
        {
            string data = Path.Combine(ProgramRun.Root, "stubs", "GameServer", "data");
            using var run = new ProgramRun(new Dictionary<string, string> { ["map.json"] = File.ReadAllText(Path.Combine(data, "map.json"))
                .Replace("\"CityUserId\": 2, ", "\"CityUserId\": 2, \"UserImmortalType\": 1, \"UserImmortalExpire\": 1600000000, ") });
            var host = run.StartHost();
            host.Do("click UI Root/ViewportRight/Map", "wait 3", "tap 768 296", "wait 1");
            host.WaitForScreen("[Loupe46713]", "CityName \"Rival Town\"");
            host.Do("click UI Root/Loupe46713/Attack", "wait 1");
            host.WaitForScreen("DROP_IMMORTAL_EXPL");
        }

        // D6: bookmark the rival's city from its Loupe (201 with the tile x*10000+y, the name typed over the one the window
        // proposes, the image of a level-3 city), then the marks list shows what the server keeps; go to a mark (its tile opens
        // the field's Loupe); delete a mark (200).
        [Fact]
        public void BookmarksOfTheMap()
        {
            using var run = new ProgramRun();
            var host = run.StartHost();
            host.Do("click UI Root/ViewportRight/Map", "wait 3", "tap 768 296", "wait 1", "click UI Root/Loupe46713/Mark");
            host.WaitForScreen("Coord \"52:50\"", "LabelName \"520050_Rival Town\"");
            host.Do("type UI Root/MarkerName/Input Rival gate", "click UI Root/MarkerName/TakeMark", "wait 1");
            Assert.Contains("getter 201 520050 Rival gate city_1", WaitForLog(run, "getter 201 "));

            File.WriteAllText(Path.Combine(run.Data, "2121.json"), "{\"mass\": [{\"map_cell\": 500052, \"title\": \"Wood field\", " +
                "\"image\": \"icon_fieldwood\"}, {\"map_cell\": 520050, \"title\": \"520050_Rival Town\", \"image\": \"city_1\"}]}");
            host.Do("click UI Root/ViewportRight/Marks", "wait 1");
            host.WaitForScreen("card500052", "Description \"Wood field\"", "card520050", "Coord \"52:50\"");
            host.Do("click UI Root/Marks/card500052/GoTo", "wait 2", "tap 640 360", "wait 1");   // the map now centres the mark
            host.WaitForScreen("PROFILE_OF_FIELD", "COORDINATES: 50:52");
            host.Do("click UI Root/Loupe46713", "wait 1");
            host.Do("click UI Root/ViewportRight/Marks", "wait 1", "click UI Root/Marks/card520050/Delete", "wait 1");
            Assert.Contains("getter 200 520050", WaitForLog(run, "getter 200 "));
        }

        // D10: the own second city's Loupe (Loupe2) → SendRes: the recipient, the armory's tax, each resource's most
        // (the stock, within 2 carriages) computed from the data; the sliders choose half the wood and a tenth of the food:
        // the counts, their tax, the carriages and the space left; Send sends 130 from city 1 to city 4 with those amounts.
        [Fact]
        public void SendResourcesToTheOwnSecondCity()
        {
            using var run = new ProgramRun();
            var host = run.StartHost();
            host.Do("click UI Root/ViewportRight/Map", "wait 3", "tap 512 424", "wait 1");
            host.WaitForScreen("[Loupe2]", "CityName \"Second Town\"", "OWNER: Player");
            host.Do("click UI Root/Loupe2/SendRes", "wait 1");
            string screen = host.WaitForScreen("Recipient \"Second Town (48:50)\"", "Tax \"20%:\"", "Carriage \"0 / 2\"");
            Assert.Contains("FoodCard\n    FullCount \"4567\"", screen.Replace("\r", ""));
            host.Do("slide UI Root/SendRes/WoodCard 0.5", "slide UI Root/SendRes/FoodCard 0.1", "wait 1");
            screen = host.WaitForScreen("Carriage \"1 / 2\"", "WoodTax \"123\"", "FoodTax \"91\"").Replace("\r", "");
            Assert.Contains("WoodCard\n    ScrollValue \"0.5\"\n    FullCount \"18926\"\n    ChosenCount \"617\"", screen);
            host.Do("click UI Root/SendRes/Button", "wait 1");
            Assert.Contains("getter 130 1 4 0 {\"food\":\"457\",\"wood\":\"617\",\"iron\":\"0\"", WaitForLog(run, "getter 130 "));
        }

        // D10, the wood slider moved twice, the second time to its end: the most is still the city's wood, within the carriages' room.
        [Fact]
        public void SendAllTheWoodAfterMovingItsSliderTwice()
        {
            using var run = new ProgramRun();
            var host = run.StartHost();
            host.Do("click UI Root/ViewportRight/Map", "wait 3", "tap 512 424", "wait 1", "click UI Root/Loupe2/SendRes", "wait 1",
                "slide UI Root/SendRes/WoodCard 0.5", "wait 1", "slide UI Root/SendRes/WoodCard 1", "wait 1");
            host.WaitForScreen("ChosenCount \"1234\"");
        }

        // D5: the city's army stationed in its second city (2043): defence and upkeep summed from the troops' data; recall (121).
        [Fact]
        public void ReinforcementsAndTheirRecall()
        {
            using var run = new ProgramRun();
            var host = run.StartHost();
            host.Do("click UI Root/ViewportRight/Armies", "wait 1", "click UI Root/ArmyCategory/Reinforce", "wait 1");
            host.WaitForScreen("REINFORCEMENTS", "Defence \"DEFENCE_COLON 270\"", "Upkeep \"UPKEEP_COLON 6\"");
            host.Do("click UI Root/Reinforces/card/Return", "wait 1");
            Assert.Contains("getter 121 9", WaitForLog(run, "getter 121 "));
        }

        // D5: the own army on its way (2160) and a rival's coming, the player in clan 5: accelerate the own with the
        // one-hour timer bought for crystals (122: army 7, timer 1, for gold), then the movements anew; ask the clan for
        // help against the rival's (124: army 8, clan 5), its button gives way; the caravan to the second city (2038) and
        // its load (the caravan's card reads the player's clan).
        [Fact]
        public void AccelerateTheArmyAndAskTheClanForHelp()
        {
            string data = Path.Combine(ProgramRun.Root, "stubs", "GameServer", "data"), armies = File.ReadAllText(Path.Combine(data, "2160.json"));
            using var run = new ProgramRun(new Dictionary<string, string>
            {
                ["2010.json"] = File.ReadAllText(Path.Combine(data, "2010.json"))
                    .Replace("\"login\": \"Player\", ", "\"login\": \"Player\", \"clan_id\": 5, \"clan_name\": \"Lions\", "),
                ["2160.json"] = armies.Substring(0, armies.LastIndexOf(']')) + ", {\"id\": 8, \"home_city_id\": 2, \"dest_city_id\": 1, \"dest_user_avatar\": 1, " +
                    "\"mission_type\": 1, \"move_start\": 1500000000, \"move_finish\": 1500000300, \"troops\": []}]}",
                ["2038.json"] = "{\"mass\": [{\"home_city_id\": 1, \"last_city_id\": 1, \"dest_city_id\": 4, \"dest_city_name\": \"Second Town\", " +
                    "\"move_start\": 1500000000, \"move_finish\": 1500000600, \"store_wood\": 617, \"store_food\": 457, \"carriage_count\": 1}]}"
            });
            var host = run.StartHost();
            host.Do("click UI Root/ViewportRight/Map", "wait 3", "click UI Root/ViewportRight/Armies", "wait 1", "click UI Root/ArmyCategory/ArmyMovement");
            host.WaitForScreen("[Accelerate]", "[NeedHelp]");
            host.Do("click UI Root/ArmyMovements/Accelerate", "wait 1");
            host.WaitForScreen("Tab1Text \"PROGRESS_TEXT_MOVEMENT_PLUNDER Rival Town(52,50)\"", "[Buy_1]");
            int from = run.ServerLog.Length;
            host.Do("click UI Root/Accelerate/Buy_1", "wait 1");
            Assert.Contains("getter 122 7 1 1", WaitForLog(run, "getter 122 "));
            Assert.Contains("getter 2160 1", WaitForLog(run, "getter 2041 ").Substring(from));
            host.Do("click UI Root/Header1/Back", "wait 1", "click UI Root/ArmyMovements/NeedHelp", "wait 1");
            Assert.Contains("getter 124 8 5", WaitForLog(run, "getter 124 "));
            Assert.DoesNotContain("[NeedHelp]", host.WaitForScreen("ArmyMovements"));
            host.Do("click UI Root/ArmyMovements/TradeCard/More", "wait 1");
            host.WaitForScreen("MissionType \"SENDING_RESOURCES\"", "CARRIAGE_COUNT2 1", "FoodCount \"457\"", "WoodCount \"617\"");
        }

        // D4: the wood field's Loupe (Loupe6 on the GO Loupe46713) and profile from 2330; capture it with the whole army
        // (the march's time, 3011, and 120 from city 1 to field 3, mission 6).
        [Fact]
        public void CaptureTheWoodField()
        {
            using var run = new ProgramRun();
            var host = run.StartHost();
            host.Do("click UI Root/ViewportRight/Map", "wait 3", "tap 512 296", "wait 1");
            host.WaitForScreen("PROFILE_OF_FIELD", "COORDINATES: 50:52", "UserName \"IS_FREE\"", "Label \"CAPTURE\"");
            host.Do("click UI Root/Loupe46713/CityProfile", "wait 1");
            host.WaitForScreen("Title \"Wood field\"", "gather up to 500 wood", "2002 \"500\"");
            host.Do("click UI Root/Field/Footer/Button", "wait 1", "click UI Root/SendArmyChooseUnits/SelectAll", "wait 1",
                "click UI Root/SendArmyChooseUnitsHeader/NextButton", "wait 1", "click UI Root/SendArmyChooseBuffsHeader/NextButton");
            host.WaitForScreen("Title \"FIELD_CAPTURE\"", "UserAvatar2 sprite fieldwood_100x85");
            Assert.Contains("getter 3011 1 3 6 {\"1\":{\"1\":\"12\",\"2\":\"5\",\"3\":\"8\"}}", WaitForLog(run, "getter 3011 "));
            host.Do("click UI Root/SendArmyAttackHeader/NextButton", "wait 1");
            Assert.Contains("getter 120 1 3 6 {\"1\":{\"1\":\"12\",\"2\":\"5\",\"3\":\"8\"}}", WaitForLog(run, "getter 120 "));
        }

        // D7: teleport the city to a free cell with the premium item 26: without one the window offers to buy it; with one
        // (2036) it moves the city: 34 with the item, the city and the cell (y*10000+x), then the city anew (2011).
        [Fact]
        public void TeleportTheCityToAFreeCell()
        {
            using var run = new ProgramRun();
            var host = run.StartHost();
            host.Do("click UI Root/ViewportRight/Map", "wait 3", "tap 512 384", "wait 1", "click UI Root/Loupe1/FoundCity", "wait 1");
            host.WaitForScreen("CANT_CREATE_CITY_EXPL");   // D8: the Loupe's only answer to founding a city
            host.Do("click UI Root/AssistantSmallWindow/Button", "click UI Root/Loupe1/Teleport", "wait 1");
            host.WaitForScreen("RollName \"Teleport\"", "OkLabel \"BUY\"");
            File.WriteAllText(Path.Combine(run.Data, "2036.json"), "{\"mass\": [{\"id\": 1, \"user_id\": 1, \"item_id\": 26, \"item_count\": 1}]}");
            host.Do("click UI Root/Teleport/Cancel", "wait 1", "tap 640 360", "wait 1", "click UI Root/Loupe1/Teleport", "wait 1");
            host.WaitForScreen("COORDINATES: 49:51", "OkLabel \"MOVE\"");
            int from = run.ServerLog.Length;
            host.Do("click UI Root/Teleport/Ok", "wait 2");
            string log = WaitForLog(run, "getter 2011 ").Substring(from);
            Assert.Contains("getter 34 26 1 510049", log);
            Assert.Contains("getter 2011 1", log);
        }

        // D9: the campaign from the Quests' third tab: region and point of the static data, the current point (3013);
        // attack it with the whole army (125 from city 1 to point 1), then the campaign maps show again.
        [Fact]
        public void AttackTheCampaignPoint()
        {
            using var run = new ProgramRun();
            var host = run.StartHost();
            host.Do("click UI Root/ViewportRight/Quests", "wait 1", "click UI Root/Header3/Tab3", "wait 2");
            host.WaitForScreen("Label \"Misty Vale 0/1\"");
            host.Do("click UI Root/CampaignGlobalMap/Location1", "wait 1");
            host.WaitForScreen("CampaignLocalMap", "Icon sprite bandit_camp");
            host.Do("click UI Root/CampaignLocalMap/Point1/Attack", "wait 1", "click UI Root/SendArmyChooseUnits/SelectAll", "wait 1",
                "click UI Root/SendArmyChooseUnitsHeader/NextButton", "wait 1", "click UI Root/SendArmyChooseBuffsHeader/NextButton");
            host.WaitForScreen("SendArmyAttack", "MissionTypeIcon sprite massacre_green");
            host.Do("click UI Root/SendArmyAttackHeader/NextButton", "wait 1");
            Assert.Contains("getter 125 1 1 {\"1\":{\"1\":\"12\",\"2\":\"5\",\"3\":\"8\"}}", WaitForLog(run, "getter 125 "));
            host.WaitForScreen("CampaignLocalMap", "Point1");
        }

        // The player's campaign army marches behind another's (second in its list of 2160): the point shows its march, not Attack.
        [Fact]
        public void CampaignPointWhileTheArmyMarchesBehindAnother()
        {
            using var run = new ProgramRun(new Dictionary<string, string> { ["2160.json"] =
                "{\"mass\": [{\"id\": 7, \"user_id\": 3, \"move_start\": 1500000000, \"move_finish\": 1500000360}, {\"id\": 8, " +
                "\"initiator_army_id\": 7, \"user_id\": 1, \"company_pvp\": 1, \"move_start\": 1500000000, \"move_finish\": 1500000360}]}" });
            var host = run.StartHost();
            host.Do("click UI Root/ViewportRight/Map", "wait 3", "click UI Root/ViewportRight/City", "wait 3", "click UI Root/ViewportRight/Quests",
                "wait 1", "click UI Root/Header3/Tab3", "wait 2", "click UI Root/CampaignGlobalMap/Location1", "wait 1");
            Assert.DoesNotContain("[Attack]", host.WaitForScreen("CampaignLocalMap", "PointName \"Bandit Camp\""));
        }

        // D3: reinforce the own second city from its Loupe: choose the sending city, all its units; 120 mission 3 to city 4.
        // Then Rival Town as a clan-mate's city (the player and Rival in clan 5): its Loupe5 reinforces it, 120 to city 2.
        // The stand-in answers one city per getter: here 2040 of city 4 is the second city's.
        [Fact]
        public void ReinforceTheOwnSecondCity()
        {
            string data = Path.Combine(ProgramRun.Root, "stubs", "GameServer", "data");
            using var run = new ProgramRun(new Dictionary<string, string> { ["2040_4.json"] =
                "{\"id\": 4, \"user_id\": 1, \"name\": \"Second Town\", \"level\": 1, \"cell_coordinates\": 500048, \"state\": 1}",
                ["2010.json"] = File.ReadAllText(Path.Combine(data, "2010.json")).Replace("\"login\": \"Player\", ", "\"login\": \"Player\", \"clan_id\": 5, "),
                ["map.json"] = File.ReadAllText(Path.Combine(data, "map.json")).Replace("\"CityUserId\": 2, ", "\"CityUserId\": 2, \"UserClanId\": 5, ") });
            var host = run.StartHost();
            host.Do("click UI Root/ViewportRight/Map", "wait 3", "tap 512 424", "wait 1", "click UI Root/Loupe2/Reinforce", "wait 1");
            host.WaitForScreen("Title \"REINFORCEMENT\"", "[citycardStand-in Town]");
            host.Do("click UI Root/SendArmyChooseUnits/citycardStand-in Town", "wait 1", "click UI Root/SendArmyChooseUnits/SelectAll",
                "wait 1", "click UI Root/SendArmyChooseUnitsHeader/NextButton", "wait 1", "click UI Root/SendArmyChooseBuffsHeader/NextButton");
            host.WaitForScreen("MissionType \"REINFORCEMENT\"", "City2Name \"Second Town\n(48, 50)\"".Replace("\n", System.Environment.NewLine));
            host.Do("click UI Root/SendArmyAttackHeader/NextButton", "wait 1");
            Assert.Contains("getter 120 1 4 3 {\"1\":{\"1\":\"12\",\"2\":\"5\",\"3\":\"8\"}}", WaitForLog(run, "getter 120 "));

            // the map is centred on 48:50; SelectAll still shows the last choice: undo it, then all
            host.Do("tap 896 232", "wait 1", "click UI Root/Loupe5/Reinforce", "wait 1", "click UI Root/SendArmyChooseUnits/citycardStand-in Town",
                "wait 1", "click UI Root/SendArmyChooseUnits/SelectAll", "click UI Root/SendArmyChooseUnits/SelectAll", "wait 1",
                "click UI Root/SendArmyChooseUnitsHeader/NextButton", "wait 1", "click UI Root/SendArmyChooseBuffsHeader/NextButton");
            host.WaitForScreen("MissionType \"REINFORCEMENT\"", "City2Name \"Rival Town\n(52, 50)\"".Replace("\n", System.Environment.NewLine));
            host.Do("click UI Root/SendArmyAttackHeader/NextButton", "wait 1");
            Assert.Contains("getter 120 1 2 3 {\"1\":{\"1\":\"12\",\"2\":\"5\",\"3\":\"8\"}}", WaitForLog(run, "getter 120 1 2 "));
        }

        // Without a rally point (none in 2010, 2011, 2042) the clan-mate's Loupe5 still opens Rival Town's profile (2040 of city 2).
        [Fact]
        public void ClanMatesCityProfileWithoutARallyPoint()
        {
            string data = Path.Combine(ProgramRun.Root, "stubs", "GameServer", "data");
            string rallyPoint = "{\"city_building_id\": 5, \"building_id\": 81, \"level\": 1, \"city_building_location\": 400060},";
            using var run = new ProgramRun(new Dictionary<string, string> {
                ["2010.json"] = File.ReadAllText(Path.Combine(data, "2010.json")).Replace(rallyPoint, "").Replace("\"login\": \"Player\", ", "\"login\": \"Player\", \"clan_id\": 5, "),
                ["2011.json"] = File.ReadAllText(Path.Combine(data, "2011.json")).Replace(rallyPoint, ""),
                ["2042.json"] = File.ReadAllText(Path.Combine(data, "2042.json")).Replace(rallyPoint, ""),
                ["map.json"] = File.ReadAllText(Path.Combine(data, "map.json")).Replace("\"CityUserId\": 2, ", "\"CityUserId\": 2, \"UserClanId\": 5, ") });
            var host = run.StartHost();
            host.Do("click UI Root/ViewportRight/Map", "wait 3", "tap 768 296", "wait 1", "click UI Root/Loupe5/CityProfile", "wait 2");
            Assert.Contains("getter 2040 2 ", WaitForLog(run, "getter 2040 2 "));
        }

        // The server's log once it holds the text (at most 20 s).
        static string WaitForLog(ProgramRun run, string text)
        {
            for (int i = 0; i < 40 && !run.ServerLog.Contains(text); i++) System.Threading.Thread.Sleep(500);
            return run.ServerLog;
        }
    }
}

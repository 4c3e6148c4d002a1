using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

namespace Feudals2.Tests
{
    // Jobs B (city and buildings) as the user runs them: the world map and back, upgrading and building, the building
    // queue, resources; and the checks those jobs rest on (too few resources).
    [Collection("PostWorker")]
    public class JobsBTests
    {
        static string QueuePush(string mass)
        {
            // The queue goes out as a JSON string inside an array, so the quotes in mass are
            // escaped. For example, {"id": 5} becomes {"CityQueBuilding": ["{\"city_id\": 1,
            // \"mass\": [{\"id\": 5}]}"]}.
            return "{\"CityQueBuilding\": [\"{\\\"city_id\\\": 1, \\\"mass\\\": [" + mass.Replace("\"", "\\\"") + "]}\"]}";
        }

        static Match WaitForLog(ProgramRun run, string pattern)
        {
            Match m = Match.Empty;
            // The wait is at most 40 tries 500 ms apart, about 20 s. The sleep sits in the
            // iterator, so it also follows the matching try.
            for (int i = 0; i < 40 && !m.Success; i++, System.Threading.Thread.Sleep(500))
                m = Regex.Match(run.ServerLog, pattern, RegexOptions.Multiline);
            Assert.True(m.Success, "the server was never asked " + pattern);
            return m;
        }

        [Fact]
        public void SwitchesMapUpgradesBuildsAndUpdatesResources()
        {
            using var run = new ProgramRun();
            var host = run.StartHost();

            // B1: the map's HUD with the city's cell, its requests, then the city again
            host.Do("click UI Root/ViewportRight/Map");
            host.WaitForScreen("ViewportCoord", "\"50 : 50\"", "[Grid]");
            Assert.Contains("getter 2160 1", run.ServerLog);
            host.Do("click UI Root/ViewportRight/City");
            host.WaitForScreen("WoodCount] \"1234\"");

            // B3: the agregator lists the own buildings; the sawmill's next level (12) at its place
            host.Do("click UI Root/ViewportRight/Constr", "wait 1", "click UI Root/BuildingCategory/Agregator");
            host.WaitForScreen("Text \"Sawmill\"", "2002Need \"100\"", "Time \"00:01:00\"", "[ForResButtonSmall]");
            host.Do("click UI Root/BuildingAgregator/ForResButtonSmall");
            // ( |$) ends the last argument, so 0 does not also match a longer value such as 05.
            WaitForLog(run, "getter 50 1 12 560056 0( |$)");
            host.WaitForScreen("[ForResButtonSmall]");   // back once the server started it: a second upgrade can be asked
            host.Do("click UI Root/BuildingAgregator/ForResButtonSmall");
            // This needs two such lines, one for each click.
            WaitForLog(run, "getter 50 1 12 560056 0( |$)[\\s\\S]*getter 50 1 12 560056 0( |$)");
            host.Do("click UI Root/Header4/Back", "wait 1", "click UI Root/Header1/Close", "wait 1");

            // B2: a sawmill from the shop, placed and confirmed; the queue the server then sends shows it, and
            // once the queue is empty it stands done
            host.Do("click UI Root/ViewportRight/Constr", "wait 1", "click UI Root/BuildingCategory/Shop", "wait 1",
                "click UI Root/ShopWindow/cardwoodcutter_hut/ForRes");
            host.WaitForScreen("CONSTRUCTOR_MODE", "[ButtonOk]");
            host.Do("click UI Root/Constructor/ButtonOk", "wait 2");
            // The place the user picked is read from the log, so the queue and progress names
            // below match it.
            string location = WaitForLog(run, "getter 50 1 11 (\\d+) 0[\\s\\S]*getter 2063 1").Groups[1].Value;
            run.Push("queue", QueuePush("{\"id\": 5, \"location_id\": " + location +
                ", \"start_time\": 1500000000, \"finish_time\": 1500000600, \"building_id\": 11}"));
            host.Do("wait 2", "click UI Root/ViewportBottom/Build");
            host.WaitForScreen("BuildProgress" + location, "\"Sawmill (1 LEVEL)\"");

            // B6: its accelerate window offers the one-hour timer for 10 crystals; buying it asks 52 for queue element 5
            host.Do("click UI Root/ProgressAgregator/Accelerate");
            host.WaitForScreen("Description \"Finishes a construction one hour sooner.\"", "[Buy_1]", "Cost \"10\"");
            host.Do("click UI Root/Accelerate/Buy_1");
            WaitForLog(run, "getter 52 1 5 1 1");
            // it then ends within the free minutes, the farm's upgrade (queue 6) behind it: the card's FREE asks 56 for it, then the
            // queue (the farm's alone) and the buildings (2042), and the farm's upgrade stays in the window
            string farm = "{\"id\": 6, \"location_id\": 620040, \"start_time\": 1500000000, \"finish_time\": 1500036000, \"building_id\": 22}";
            // The same element now ends 120 s after its start instead of 600 s. The farm's element
            // follows it.
            run.Push("done", QueuePush("{\"id\": 5, \"location_id\": " + location +
                ", \"start_time\": 1500000000, \"finish_time\": 1500000120, \"building_id\": 11}, " + farm));
            // 2063 now serves the farm alone, so the queue asked after 56 no longer holds element
            // 5.
            File.WriteAllText(Path.Combine(run.Data, "2063.json"), "{\"mass\": {\"city_id\": 1, \"mass\": [" + farm + "]}}");
            host.Do("wait 2", "click UI Root/ViewportBottom/Build");
            host.WaitForScreen("Label \"FREE\"", "BuildProgress620040");
            host.Do("click UI Root/ProgressAgregator/Scroll View/BuildProgress" + location + "/Accelerate");
            WaitForLog(run, "getter 56 5[\\s\\S]*getter 2063 1[\\s\\S]*getter 2042 1");
            host.Do("wait 2", "click UI Root/ProgressAgregator/NullWindow", "wait 1", "click UI Root/ViewportBottom/Build");
            host.WaitForScreen("BuildProgress620040", "\"Farm (2 LEVEL)\"");

            // B9: the resources window (its title with the wood and its store) with the sawmill's production (the buildings 2042 gave);
            // the websocket's needUpdateResources asks 2041 again and the HUD shows its answer
            host.Do("click UI Root/ProgressAgregator/NullWindow", "wait 1", "click UI Root/ViewportTop/WoodCount");
            host.WaitForScreen("ResourceTitle \"WOOD_COUNT 1234 10000\"", "StoreBuildCount \"10000\"", "MainBuildCount \"200 SPACE_IN_HOUR\"");
            // The wood is changed before the push, so the 2041 asked because of it brings 2000.
            File.WriteAllText(Path.Combine(run.Data, "2041.json"),
                File.ReadAllText(Path.Combine(run.Data, "2041.json")).Replace("\"store_wood\": 1234", "\"store_wood\": 2000"));
            run.Push("resources", "{\"NeedUpdateResources\": [1]}");
            host.Do("wait 2", "click UI Root/Header1/Close");
            host.WaitForScreen("WoodCount] \"2000\"");
        }

        // B12: the city's info shows the city's own resources; its rename (with the scroll the user holds) asks 42 with
        // the typed name, then the city's name (2056: the HUD and the city's info show it) and list (2021). B7: a castle room and its
        // bonus; B11: a respect contract, then running; B8: a science. B12: the city's info switches to the second city (2011 4), whose
        // HUD stays. B7 again: a city that already has the room logs in.
        // B3 behind a building in the queue, with 10 wood, less than the sawmill's upgrade asks: "for resources" says so,
        // it offers no paid place in the queue.
        [Fact]
        public void UpgradesWithTooFewResourcesBehindTheQueue()
        {
            var files = new Dictionary<string, string>();
            // Both frames carry the wood store, so both get 10. The other entries fall back to the
            // stub's files.
            foreach (string name in new[] { "2010.json", "2011.json" })
                files[name] = File.ReadAllText(Path.Combine(ProgramRun.Root, "stubs", "GameServer", "data", name))
                    .Replace("\"store_wood\": 1234", "\"store_wood\": 10");
            using var run = new ProgramRun(files);
            var host = run.StartHost();
            // The pushed queue puts the sawmill's upgrade behind a building.
            run.Push("queue", QueuePush("{\"id\": 6, \"location_id\": 620040, \"start_time\": 1500000000, \"finish_time\": 1500036000, \"building_id\": 22}"));
            host.Do("wait 2", "click UI Root/ViewportRight/Constr", "wait 1", "click UI Root/BuildingCategory/Agregator", "wait 1",
                "click UI Root/BuildingAgregator/ForResButtonSmall", "wait 1");
            host.WaitForScreen("NOT_ENOUGH_RES_GO_TO_PREMIUM");
        }

        [Fact]
        public void ShowsCityInfoRenamesTheCityAndBuildsARoom()
        {
            using var run = new ProgramRun();
            var host = run.StartHost();
            host.Do("click UI Root/ViewportLeftTop/cityInfo");
            host.WaitForScreen("Title \"Stand-in Town\"", "Coord \"COORDINATES - 50:50\"", "WoodCount \"1234\"");
            host.Do("click UI Root/CityInfo1/Edit", "wait 1", "click UI Root/CityInfo1/Popup/info", "wait 1");
            // Which of the popup's entries opens the rename window rests on the stub data.
            host.WaitForScreen("EnterCityNameWindow", "[Enter]");
            host.Do("type EnterCityNameWindow/Input New Town", "click UI Root/EnterCityNameWindow/Enter");
            WaitForLog(run, "getter 42 1 New Town[\\s\\S]*getter 2021 1");
            Assert.DoesNotContain("EnterCityNameWindow", host.WaitForScreen("CityName \"New Town\""));
            host.Do("click UI Root/ViewportLeftTop/cityInfo");
            host.WaitForScreen("Title \"New Town\"");
            host.Do("click UI Root/Header3/Close", "wait 1");

            // B7: the castle's rooms offer the hall with its costs; building it for resources asks 60 (city, room, type, not for gold),
            // then the city's rooms (2046) hold it: its bonus activated asks 64, then the bonus's times (2074), a day
            string[] toRooms = { "click UI Root/ViewportRight/Constr", "wait 1", "click UI Root/BuildingCategory/Castle" };
            host.Do(toRooms);
            host.WaitForScreen("Name \"Hall\"", "2002Need \"30\"", "Time \"00:01:00\"");
            host.Do("click UI Root/Rooms/ForRes");
            // A room bought for resources goes through the server. The window then shows the next
            // level.
            WaitForLog(run, "getter 60 1 1 1 0");
            host.WaitForScreen("LevelText \"UPGRADE_TO 2 LVL\"", "[Prolong]", "ProlongCost \"15\"");
            host.Do("click UI Root/Rooms/Prolong");
            WaitForLog(run, "getter 64 1[\\s\\S]*getter 2074 1");
            // Only the hours and minutes are checked, because the seconds run on.
            host.WaitForScreen("ProgressText \"23:59:");

            // B11: the castle's respect contracts with their times and respect; the second one started asks 250 for it
            host.Do("click UI Root/Header4Respect/Tab3", "wait 1", "click UI Root/CastleRespect/Contract2");
            host.WaitForScreen("Description \"Serve the lord.\"", "Time \"00:20:00\"", "Honor \"60\"");
            host.Do("click UI Root/CastleRespect/ActivateButton");
            WaitForLog(run, "getter 250 2");
            // Only the first minute of the 00:20:00 contract is checked, because it is already
            // running.
            host.WaitForScreen("FooterProgress", "Time \"00:19:");   // the running contract the server then gives (3008)

            // B8: the university's sciences; the first one researched for resources asks 80 (university 5, science 1)
            host.Do("click UI Root/Header4Respect/Back", "wait 1", "click UI Root/Header1/Close", "wait 1",
                "click UI Root/ViewportRight/More", "click UI Root/ViewportRight/Sciences", "wait 1", "click UI Root/ScienceWindow/scienceCard1");
            host.WaitForScreen("Name \"Agriculture\"", "Description \"More food from the farms.\"", "TimeCount \"00:02:00\"");
            host.Do("click UI Root/ScienceWindow/ForResButtonSmall");
            WaitForLog(run, "getter 80 7 1 0");

            host.Do("click UI Root/Header4/Close", "wait 1", "click UI Root/ViewportLeftTop/cityInfo", "wait 1", "click UI Root/CityInfo1/Icon1");
            WaitForLog(run, "getter 2011 4");
            host.WaitForScreen("CityName \"Second Town\"", "WoodCount] \"300\"");
            Assert.True(host.Quit());

            // CityRooms is added ahead of CitySciences in both frames. The next start's city then
            // already holds room 1 and is shown its next level.
            foreach (string file in new[] { "2010.json", "2011.json" })
                File.WriteAllText(Path.Combine(run.Data, file), File.ReadAllText(Path.Combine(run.Data, file))
                    .Replace("\"CitySciences\"", "\"CityRooms\": {\"mass\": [{\"room_id\": 1}]}, \"CitySciences\""));
            host = run.StartHost();
            host.Do(toRooms);
            host.WaitForScreen("LevelText \"UPGRADE_TO 2 LVL\"");
        }

        // B4: in constructor mode a tap picks the sawmill (56:56) up, the next tap puts it down, Ok asks 53 with its new
        // place; a second sawmill (50:62) dropped there cannot stand; back in the city a tap there opens it. B5: its destroy
        // window (10 crystals, half its building time); "for free" asks 54, and the destroy queue the server then gives shows.
        [Fact]
        public void MovesAndDemolishesABuilding()
        {
            string sawmill = "{\"city_building_id\": 2, \"building_id\": 11, \"level\": 1, \"city_building_location\": 560056},";
            // 560056 is the sawmill at 56:56. The copy at 500062 (50:62) gets city_building_id 9.
            // The comma is part of sawmill, so the copy lands as a list entry of its own.
            string city = File.ReadAllText(Path.Combine(ProgramRun.Root, "stubs", "GameServer", "data", "2010.json"))
                .Replace(sawmill, sawmill + sawmill.Replace("\"city_building_id\": 2", "\"city_building_id\": 9").Replace("560056", "500062"));
            using var run = new ProgramRun(new Dictionary<string, string> { { "2010.json", city } });
            var host = run.StartHost();
            // Taps are screen points: 640 298 is the sawmill, and 760 298 is the place it is moved
            // to.
            host.Do("click UI Root/ViewportRight/More", "click UI Root/ViewportRight/Constructor", "wait 1", "tap 640 298", "wait 1");
            host.WaitForScreen("CONSTRUCTOR_MODE", "[ButtonOk]");
            host.Do("tap 760 298", "wait 1", "click UI Root/Constructor/ButtonOk");
            // Only the moved sawmill's place goes to 53, and its city_building_id is 2.
            WaitForLog(run, "getter 53 1 2 620050");
            // The second sawmill is dropped on the occupied place, so Ok may not send a move for
            // it.
            host.Do("wait 1", "tap 520 298", "wait 1", "tap 760 298", "wait 1", "click UI Root/Constructor/ButtonOk", "wait 1");
            host.Do("click UI Root/Header1/Close", "wait 1", "tap 760 298");
            host.WaitForScreen("Title \"Sawmill\"", "[ForResButton]");

            host.Do("click UI Root/Header1/Close", "wait 1", "click UI Root/ViewportRight/More", "click UI Root/ViewportRight/Constructor",
                "wait 1", "tap 760 298", "wait 1", "click UI Root/Constructor/ButtonDestroy");
            host.WaitForScreen("DestroyBuilding", "Cost \"10\"", "Time \"00:00:15\"");
            host.Do("click UI Root/DestroyBuilding/ForFree");
            // The trailing space ends the building id, so 2 does not match 20.
            WaitForLog(run, "getter 54 1 2 [\\s\\S]*getter 2066 1");
            host.Do("click UI Root/Header1/Close", "wait 1", "click UI Root/ViewportBottom/Build");
            host.WaitForScreen("DestroyProgress560056", "LabelType \"PROCESS_DESTROY_BUILDING Sawmill (1 LEVEL)\"");
            // A refused drop sends nothing: no 53 ever names building 9.
            Assert.DoesNotContain("getter 53 1 9 ", run.ServerLog);
        }

        // B10: the altar (the city is of level 5) from the agregator's "others": its bless (the attack bonus, notice 1) and the
        // reward of the given essence; refreshing the bless asks 46 for bonus 1, the reward 35, the slider let go at half 45
        // (50 essence an hour). A city below level 5 gets the code's message instead of the altar.
        [Fact]
        public void UsesTheAltarFromCityLevel5()
        {
            using var run = new ProgramRun();
            string[] toAltar = { "click UI Root/ViewportRight/Constr", "wait 1", "click UI Root/BuildingCategory/Agregator", "wait 1",
                "click UI Root/Header4/Tab4", "wait 1", "click UI Root/BuildingAgregator/8", "wait 1", "click UI Root/BuildingAgregator/8",
                "wait 1", "click UI Root/Header2/Tab2" };
            var host = run.StartHost();
            host.Do(toAltar);
            host.WaitForScreen("EssenceBlessed \"LEVEL_UP_TAKE_REWARD\"", "[Refresh]", "Description \"ALTAR_LEVEL_TOO_SMALL\"");
            host.Do("click UI Root/Altar/Bless1/Refresh", "wait 1", "click UI Root/Altar/Panel", "wait 1", "slide UI Root/Altar/SliderShort 0.5");
            // The slider let go at half sends -50. The trailing space keeps -50 from matching
            // -500.
            WaitForLog(run, "getter 46 1 [\\s\\S]*getter 35 1 [\\s\\S]*getter 45 1 -50 ");
            Assert.True(host.Quit());

            // Level 5 becomes 1 in both frames, so the altar is refused on the next start.
            foreach (string file in new[] { "2010.json", "2011.json" })
                File.WriteAllText(Path.Combine(run.Data, file), File.ReadAllText(Path.Combine(run.Data, file))
                    .Replace("\"name\": \"Stand-in Town\", \"level\": 5", "\"name\": \"Stand-in Town\", \"level\": 1"));
            host = run.StartHost();
            host.Do(toAltar);
            host.WaitForScreen("NEED_CASTLE5_FOR_ALTAR");
        }

        // B13: the city's garbage (2053, asked as the city loads) lies on the map's only garbage place, 44:52: a tap on it asks 43
        // (city, type, position), then the garbage anew; the new piece finds no free place and is left. The map's gift at 51:51
        // (2126, asked on entering the map): a tap on its cell asks 203 with the cell; once taken the gifts are asked anew, and
        // without it the cell is a free one.
        [Fact]
        public void TakesTheGiftOfAMapCell()
        {
            using var run = new ProgramRun();
            var host = run.StartHost();
            WaitForLog(run, "getter 2053 1");
            // The garbage is rewritten before the tap, so the re-ask after 43 returns the piece
            // that finds no place.
            File.WriteAllText(Path.Combine(run.Data, "2053.json"), "{\"mass\": [{\"type\": 2, \"position\": 2}]}");
            host.Do("tap 560 378");
            WaitForLog(run, "getter 43 1 1 1[\\s\\S]*getter 2053 1");
            host.Do("wait 1", "click UI Root/ViewportRight/Map");
            WaitForLog(run, "getter 2126 1");
            // Gifts are emptied before the tap, so after 203 the re-ask leaves 51:51 a free cell.
            File.WriteAllText(Path.Combine(run.Data, "2126.json"), "{\"mass\": {}}");
            host.Do("wait 2", "tap 640 320");
            WaitForLog(run, "getter 203 1 510051 [\\s\\S]*getter 2126 1");
            host.Do("wait 1", "tap 640 360");
            host.WaitForScreen("[Loupe1]", "COORDINATES: 51:51");
        }

        // B11, the respect shop: the castle's "spend respect" lists the speed-up for 20 respect; the welcome frame (2010) tells
        // the user's 60 respect, so buying it asks 33 (item 1, city 1, for respect) and the respect anew (3009, 10 here). With 10
        // buying shows the code's message, whose Ok leads to the contracts: a finished one's reward (2010's RespectEvents) is
        // taken (251), then the contracts are asked anew (3008).
        [Fact]
        public void BuysAPremiumItemForRespect()
        {
            // A finished contract in RespectEvents gives the contracts tab a reward to TAKE.
            string frame = File.ReadAllText(Path.Combine(ProgramRun.Root, "stubs", "GameServer", "data", "2010.json")).Replace("\"RespectEvents\": {\"mass\": []}",
                "\"RespectEvents\": {\"mass\": [{\"id\": 7, \"contract_id\": 1, \"start_time\": 1499999000, \"finish_time\": 1499999600, \"cooldown_time\": 1500003600}]}");
            // 3009 serves 10, so after the purchase the screen shows 10, not 60 − 20 = 40.
            using var run = new ProgramRun(new Dictionary<string, string> { { "2010.json", frame }, { "3009.json", "{\"respect\": 10}" } });
            var host = run.StartHost();
            host.Do("click UI Root/ViewportRight/Constr", "wait 1", "click UI Root/BuildingCategory/Castle", "wait 1", "click UI Root/Header4Respect/Tab4");
            host.WaitForScreen("Name \"Speed-up 1 hour\"", "Cost \"20\"", "RespectText \"60\"");
            host.Do("click UI Root/CastleRespectPremiumItems/shop1/BuyButton");
            WaitForLog(run, "getter 33 1 1 1[\\s\\S]*getter 3009");
            // Leaving the tab and coming back redraws it with the respect re-asked.
            host.Do("wait 1", "click UI Root/Header4Respect/Tab3", "wait 1", "click UI Root/Header4Respect/Tab4");
            host.WaitForScreen("RespectText \"10\"");
            host.Do("click UI Root/CastleRespectPremiumItems/shop1/BuyButton");
            host.WaitForScreen("NOT_ENOUGH_RESPECT");
            host.Do("click UI Root/AssistantSmallWindow/Button1");
            host.WaitForScreen("CastleRespect", "TAKE");
            host.Do("click UI Root/CastleRespect/ActivateButton");
            WaitForLog(run, "getter 251 7[\\s\\S]*getter 3008");
        }

        // Too few resources or crystals: the shop's and the agregator's "for resources" (45 wood: the farm's next level needs
        // 80, its own 40) and the accelerate window's "buy" show the code's message instead of asking the server.
        [Fact]
        public void TooFewResourcesShowTheirMessage()
        {
            string city = File.ReadAllText(Path.Combine(ProgramRun.Root, "stubs", "GameServer", "data", "2010.json"))
                .Replace("\"store_wood\": 1234", "\"store_wood\": 45");
            // The one-hour speed-up now costs 100 crystals, more than the 89 held.
            string statics = File.ReadAllText(Path.Combine(ProgramRun.Root, "stubs", "GameServer", "data", "10001.json"))
                .Replace("\"Amount\": 3600, \"Cost\": 10,", "\"Amount\": 3600, \"Cost\": 100,");
            using var run = new ProgramRun(new Dictionary<string, string> { { "2010.json", city }, { "10001.json", statics } });
            var host = run.StartHost();
            host.Do("click UI Root/ViewportRight/Constr", "wait 1", "click UI Root/BuildingCategory/Shop", "wait 1",
                "click UI Root/ShopWindow/cardwoodcutter_hut/ForRes");
            host.WaitForScreen("NOT_ENOUGH_RES_GO_TO_PREMIUM");
            host.Do("click UI Root/AssistantSmallWindow/Sprite", "wait 1", "click UI Root/Header4/Back", "wait 1",
                "click UI Root/BuildingCategory/Agregator", "wait 1", "click UI Root/BuildingAgregator/3", "wait 1",
                "click UI Root/BuildingAgregator/ForResButtonSmall");
            host.WaitForScreen("NOT_ENOUGH_RES_GO_TO_PREMIUM", "2002Need \"80\"", "2002Have \"45\"");
            run.Push("queue", QueuePush("{\"id\": 6, \"location_id\": 560056, \"start_time\": 1500000000, \"finish_time\": 1500003600, \"building_id\": 12}"));
            host.Do("click UI Root/AssistantSmallWindow/Sprite", "wait 1", "click UI Root/Header4/Back", "wait 1",
                "click UI Root/Header1/Close", "wait 2", "click UI Root/ViewportBottom/Build", "wait 1",
                "click UI Root/ProgressAgregator/Accelerate", "wait 1", "click UI Root/Accelerate/Buy_1");
            host.WaitForScreen("NOT_ENOUGH_CRYSTALS");
            // The messages must come from the client's checks: neither 50 nor 52 may reach the
            // server.
            Assert.DoesNotContain("getter 50 ", run.ServerLog);
            Assert.DoesNotContain("getter 52 ", run.ServerLog);
        }
    }
}

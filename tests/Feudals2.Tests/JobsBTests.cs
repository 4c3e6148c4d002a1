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
            return "{\"CityQueBuilding\": [\"{\\\"city_id\\\": 1, \\\"mass\\\": [" + mass.Replace("\"", "\\\"") + "]}\"]}";
        }

        static Match WaitForLog(ProgramRun run, string pattern)
        {
            Match m = Match.Empty;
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
            WaitForLog(run, "getter 50 1 12 560056 0( |$)");
            host.Do("click UI Root/Header4/Back", "wait 1", "click UI Root/Header1/Close", "wait 1");

            // B2: a sawmill from the shop, placed and confirmed; the queue the server then sends shows it, and
            // once the queue is empty it stands done
            host.Do("click UI Root/ViewportRight/Constr", "wait 1", "click UI Root/BuildingCategory/Shop", "wait 1",
                "click UI Root/ShopWindow/cardwoodcutter_hut/ForRes");
            host.WaitForScreen("CONSTRUCTOR_MODE", "[ButtonOk]");
            host.Do("click UI Root/Constructor/ButtonOk", "wait 2");
            string location = WaitForLog(run, "getter 50 1 11 (\\d+) 0[\\s\\S]*getter 2063 1").Groups[1].Value;
            run.Push("queue", QueuePush("{\"id\": 5, \"location_id\": " + location +
                ", \"start_time\": 1500000000, \"finish_time\": 1500000600, \"building_id\": 11}"));
            host.Do("wait 2", "click UI Root/ViewportBottom/Build");
            host.WaitForScreen("BuildProgress" + location, "\"Sawmill (1 LEVEL)\"");
            run.Push("done", QueuePush(""));
            host.Do("wait 2", "click UI Root/ProgressAgregator/NullWindow", "wait 1", "click UI Root/ViewportBottom/Build");
            host.WaitForScreen("NoProgress \"NOTHING_BUILD\"");

            // B9: the resources window; the websocket's needUpdateResources asks 2041 again and the HUD shows its answer
            host.Do("click UI Root/ProgressAgregator/NullWindow", "wait 1", "click UI Root/ViewportTop/WoodCount");
            host.WaitForScreen("ResourceTitle \"WOOD_COUNT\"", "StoreBuildCount \"10000\"");
            File.WriteAllText(Path.Combine(run.Data, "2041.json"),
                File.ReadAllText(Path.Combine(run.Data, "2041.json")).Replace("\"store_wood\": 1234", "\"store_wood\": 2000"));
            run.Push("resources", "{\"NeedUpdateResources\": [1]}");
            host.Do("wait 2", "click UI Root/Header1/Close");
            host.WaitForScreen("WoodCount] \"2000\"");
        }

        // Too few resources: the shop's and the agregator's "for resources" show the code's message instead of building.
        [Fact]
        public void TooFewResourcesShowTheirMessage()
        {
            string city = File.ReadAllText(Path.Combine(ProgramRun.Root, "stubs", "GameServer", "data", "2010.json"))
                .Replace("\"store_wood\": 1234", "\"store_wood\": 10");
            using var run = new ProgramRun(new Dictionary<string, string> { { "2010.json", city } });
            var host = run.StartHost();
            host.Do("click UI Root/ViewportRight/Constr", "wait 1", "click UI Root/BuildingCategory/Shop", "wait 1",
                "click UI Root/ShopWindow/cardwoodcutter_hut/ForRes");
            host.WaitForScreen("NOT_ENOUGH_RES_GO_TO_PREMIUM");
            host.Do("click UI Root/AssistantSmallWindow/Sprite", "wait 1", "click UI Root/Header4/Back", "wait 1",
                "click UI Root/BuildingCategory/Agregator", "wait 1", "click UI Root/BuildingAgregator/ForResButtonSmall");
            host.WaitForScreen("NOT_ENOUGH_RES_GO_TO_PREMIUM", "2002Have \"10\"");
            Assert.DoesNotContain("getter 50 ", run.ServerLog);
        }
    }
}

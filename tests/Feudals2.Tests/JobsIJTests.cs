/*
 * Runs the game end to end through xUnit facts. One fact loads the quest file directly and feeds
 * events to the quest handler, reading which tutorial conditions are accomplished after each
 * event. The other facts start a ProgramRun, script clicks and waits on its host, then check both
 * the text on screen and the requests written to the server log. The tutorial fact changes
 * process-wide state, an environment variable and static GameState fields, and puts it back in
 * finally. The PostWorker collection keeps these facts from running in parallel with other tests
 * in that collection.
 */
using System;
using System.Collections.Generic;
using System.IO;
using feudals2;
using Xunit;

namespace Feudals2.Tests
{
    // Jobs I and J through the program as host/ joins it: quests and their rewards, achievements, the profile,
    // ratings and settings (and the map's grid toggle), each from the HUD's "More" bar, and a building's FAQ, with the shipped data;
    // a newer game version on the server (2002) asks to update: its button opens the store's page and ends the game.
    // The tutorial's rule: the shipped quest file moves on only in its order (Quests shown, then its quest's answer).
    [Collection("PostWorker")]
    public class JobsIJTests
    {
        [Fact]
        public void TutorialMovesOnOnlyInItsOrder()
        {
            // The old value is kept so finally can restore it; if it was null, setting null again
            // removes the variable.
            string prefs = Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH");
            // A directory unique to this run, named with a GUID in N format (32 hex digits, no
            // dashes).
            string dir = Path.Combine(Path.GetTempPath(), "feudals2-quests-" + Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", dir);
            int finished = GameState.tutorialFinish;
            try
            {
                // Starting from 0 lets the last assert show that finishing the tutorial sets it to
                // 1.
                GameState.tutorialFinish = 0;
                // The function list is set up before the quest file is parsed and before any event
                // is handled, in that order.
                QuestEventHandler.initFunctionList();
                QCQuestsParser.parseFile("quests_en_US");
                // The blocks are looked up once after parsing and kept, so their state can be read
                // after each event.
                QCConditionBlock open = QuestEventHandler.getConditionByName("tutorial", "open_quests");
                QCConditionBlock done = QuestEventHandler.getConditionByName("tutorial", "done");
                // The complete event comes before Quests has been shown; the assert below shows it
                // accomplishes nothing yet.
                QuestEventHandler.handleEvent(new QuestEvent(QuestConstants.EVENT_TYPE_COMPLETE, QuestConstants.COMPLETE_MAIN, "1", "2"));
                // The same kind of event as the Quests one below, but naming Settings, so it must
                // not satisfy open_quests.
                QuestEventHandler.handleEvent(new QuestEvent(6, 2, "Settings", null));
                Assert.False(open.isAccomplishment() || done.isAccomplishment());
                QuestEventHandler.handleEvent(new QuestEvent(6, 2, "Quests", null));
                Assert.True(open.isAccomplishment());
                Assert.False(done.isAccomplishment());
                // Accomplishing open_quests queues quest 1 for the server check; the list is
                // static, so finally clears it.
                Assert.Contains(1, GameState.serverQuestToCheck);
                // The same complete event as before, now sent after Quests, is what accomplishes
                // done.
                QuestEventHandler.handleEvent(new QuestEvent(QuestConstants.EVENT_TYPE_COMPLETE, QuestConstants.COMPLETE_MAIN, "1", "2"));
                Assert.True(done.isAccomplishment());
                Assert.Equal(1, GameState.tutorialFinish);
            }
            finally
            {
                // Restores the static state so later tests see the value they had before this one.
                GameState.tutorialFinish = finished;
                GameState.serverQuestToCheck.Clear();
                Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", prefs);
                // Deleted recursively, and only if something created it during the run.
                if (Directory.Exists(dir)) Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void QuestsAchievementsAndProfile()
        {
            // Using disposes the run when the fact ends, even when an assert fails.
            using var run = new ProgramRun();
            var host = run.StartHost();
            host.Do("click UI Root/ViewportRight/More", "wait 1", "click UI Root/ViewportRight/Quests", "wait 1",
                "click UI Root/Quests/quest2", "wait 1");
            host.WaitForScreen("RecommendedQuest \"A second farm\"", "Label \"First recruits\"",
                "Ttitle \"Train ten spearmen to guard the castle.\"", "IronRew \"60\"", "FoodRew \"120\"");
            // After Take_1 the reward window lists the completed quest's rewards; taking them
            // leaves Take_2 on screen.
            host.Do("click UI Root/Header3/Tab2", "wait 1", "click UI Root/QuestComplete/Take_1", "wait 1");
            host.WaitForScreen("Ttitle \"Build a second farm to feed the growing city.\"", "WoodRew \"100\"", "StoneRew \"80\"", "MoneyRew \"2\"");
            host.Do("click UI Root/QuestTakeReward/takeBTN", "wait 2");
            host.WaitForScreen("[Take_2]");
            // The trailing space ends the match at the argument, so a longer argument such as "230
            // 10" would not pass.
            Assert.Contains("getter 230 1 ", run.ServerLog);
            Assert.Contains("getter 28 ", run.ServerLog);   // the tutorial (Resources/quests_en_US): Quests shown, quest checked, finished

            host.Do("click UI Root/Header3/Close", "wait 1", "click UI Root/ViewportRight/More", "wait 1",
                "click UI Root/ViewportRight/Achievements", "wait 1");
            host.WaitForScreen("Title \"Builder (1 LVL)\"", "Description \"Buildings built: 7\"", "Title \"Warrior (NOT_ACHIEVED)\"");

            host.Do("click UI Root/Header1/Close", "wait 1", "click UI Root/ViewportRight/More", "wait 1",
                "click UI Root/ViewportRight/Profile", "wait 3");
            host.WaitForScreen("About input \"Lord of Stand-in Town\"", "Progress3Title \"DEVELOPMENT 50%\"");
            // Text typed into About is sent when Edit is clicked; the assert below finds it as the
            // last argument of getter 20 0.
            host.Do("type UserProfile1/About Hello from the test", "click UI Root/UserProfile1/Edit", "wait 1",
                "click UI Root/Header2/Tab2", "wait 2");
            host.WaitForScreen("UserProfile2", "Name \"Stand-in Town\"", "Position \"50:50\"");
            Assert.Contains("getter 20 0 Hello from the test", run.ServerLog);
            Assert.Contains("getter 2021 1", run.ServerLog);
        }

        [Fact]
        public void SettingsAndRatings()
        {
            using var run = new ProgramRun();
            var host = run.StartHost();
            host.Do("click UI Root/ViewportRight/Map", "wait 4", "click UI Root/ViewportMapLeftTop/Grid", "wait 1",
                "click UI Root/ViewportRight/City", "wait 4", "click UI Root/ViewportRight/More", "wait 1",
                "click UI Root/ViewportRight/Settings", "wait 1", "click UI Root/Settings/Music", "wait 1");
            host.WaitForScreen("Title \"SETTINGS\"");
            // Two settings payloads must appear: one with music true and one, after the Music
            // click, with music false and every other field unchanged; grid is false in both,
            // after the map's Grid toggle.
            Assert.Contains("\"music\":true,\"quests\":true,\"sound\":true,\"levels\":true,\"building\":true,\"battles\":true,\"grid\":false", run.ServerLog);
            Assert.Contains("\"music\":false,\"quests\":true,\"sound\":true,\"levels\":true,\"building\":true,\"battles\":true,\"grid\":false", run.ServerLog);

            host.Do("click UI Root/Header1/Close", "wait 1", "click UI Root/ViewportRight/More", "wait 1",
                "click UI Root/ViewportRight/Rating", "wait 1", "click UI Root/RatingCategory/User", "wait 2");
            host.WaitForScreen("Name \"Baron\"", "Clan \"Knights\"", "Points \"900\"", "PageNum \"1/1\"");
            host.Do("click UI Root/Header4/Tab2", "wait 2");
            host.WaitForScreen("Name \"Baron\"");
            // Tab2 repeats the same request with 2 in place of 1; both requests must be in the
            // log.
            Assert.Contains("getter 2130 1 10 0 Player", run.ServerLog);
            Assert.Contains("getter 2130 2 10 0 Player", run.ServerLog);
            host.Do("click UI Root/Header4/Close", "wait 1", "click UI Root/ViewportRight/More", "wait 1",
                "click UI Root/ViewportRight/Rating", "wait 1", "click UI Root/RatingCategory/Clan", "wait 2");
            host.WaitForScreen("Title \"CLAN_RATING\"", "Name \"Knights\"", "Clan \"Baron\"", "Points \"5000\"");
            Assert.Contains("getter 2131 1 10 0", run.ServerLog);
            // Back returns to the category list without closing, so ClanHall is picked from the
            // same window.
            host.Do("click UI Root/Header4/Back", "wait 1", "click UI Root/RatingCategory/ClanHall", "wait 2");
            host.WaitForScreen("Name \"Knights' Hall\"", "Points \"3000\"");
            Assert.Contains("getter 2132 1 10 0", run.ServerLog);

            // help: the FAQ of a building, from its info window (city info, houses)
            host.Do("click UI Root/Header1/Back", "wait 1", "click UI Root/Header1/Close", "wait 1", "click UI Root/ViewportLeftTop/cityInfo", "wait 1",
                "click UI Root/Header3/Tab2", "wait 1", "click UI Root/CityInfoCategory/farm", "wait 1", "click UI Root/BuildingInfo/FAQ", "wait 1");
            // The FAQ window shows the farm's name, description and values from the shipped data.
            host.WaitForScreen("LabelName \"Farm\"", "DescriptionAll \"Produces food.\"", "ResCount1 \"80\"", "ResCount4 \"00:01:00\"");
        }

        [Fact]
        public void NewerGameVersionAsksToUpdate()
        {
            // The server answers 2002 with an apk_version of 2, so start-up shows the update
            // window and not the city.
            using var run = new ProgramRun(new Dictionary<string, string> { ["2002.json"] = "{\"db_version\": 1, \"apk_version\": 2}" });
            var host = run.StartHost();
            host.WaitForScreen("ExplicationBigWindow", "Text \"NEED_UPDATE_APK\"");
            Assert.Contains("getter 2002 en_US", run.ServerLog);
            // Ended is read right after the click, with no wait step between them.
            host.Do("click UI Root/ExplicationBigWindow/Button");
            Assert.True(host.Ended());
        }
    }
}

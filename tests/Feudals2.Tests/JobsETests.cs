using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

namespace Feudals2.Tests
{
    // Jobs E (reports, mail, chat, notifications), run as their user runs them (host/ against the server's stand-in).
    [Collection("PostWorker")]
    public class JobsETests
    {
        /// <summary>
        /// The grid's first card, the newest of the tab.
        /// </summary>
        const string Card = "click UI Root/Reports/Grid/Mail(Clone)";

        // E1: HUD Mail → Reports, a tab each kind (newest card first), each card opens its window with what the code
        // computes from the report (a scouting without a communication center shows "???"; the reinforcement's defence is
        // the troops' defences summed; the market's profit is the silver less the tax) and marks it read (89).
        // E4: a "troops arrived" note (pushed) makes the code ask for reports again 3 s later: the new ones show at once.
        [Fact]
        public void ReadsReportsOfEveryKind()
        {
            using var run = new ProgramRun();
            var host = run.StartHost();
            host.Do("click UI Root/ViewportRight/Mail", "wait 1", "click UI Root/Header4/Tab2", "wait 1", Card);
            host.WaitForScreen("ReportScoutingWin", "[CityName] \"Robber Keep (48:52)\"", "Title \"BUILDINGS\"\n      Label2 \"TOTAL_COLON ???\"");
            host.Do("click UI Root/Header4/Tab3", "wait 1", Card);
            host.WaitForScreen("User1Name \"Ally\"", "DefenceCount \"455\"", "UnitsCount \"11\"", "UnitName \"Archer\"");
            host.Do("click UI Root/Header4/Tab4", "wait 1", Card);
            host.WaitForScreen("DeliveryReport", "Name \"Robber\"", "WoodCount \"300\"", "SilverCount \"120\"");
            // Each opened report is marked read: ids 2, 5 and 4.
            foreach (string id in new[] { "2", "5", "4" }) Assert.Contains("getter 89 " + id + " ", run.ServerLog);

            // Reports 1 and 3 are renumbered 6 and 7 so the reports asked after the note are new
            // ones.
            string shipped = File.ReadAllText(Path.Combine(run.Data, "2110.json"));
            File.WriteAllText(Path.Combine(run.Data, "2110.json"), shipped.Replace("\"ReportId\": 1,", "\"ReportId\": 6,")
                .Replace("\"ReportId\": 3,", "\"ReportId\": 7,"));
            // Split gives one more part than there are matches; only the growth matters.
            int asked = run.ServerLog.Split("getter 2110 ").Length;
            run.Push("arrival", "{\"Notes\": [{\"Type\": \"SELF_TROOP_ARRIVAL\", \"Params\": [1, 2, 1]}]}");
            // Waits for the ask the note brings 3 s later.
            WaitFor(() => run.ServerLog.Split("getter 2110 ").Length > asked);
            host.Do("wait 1", Card);
            // Profit 108 = silver 120 − tax 12, which is 10% of 120.
            host.WaitForScreen("ReportNum \"REPORT\n№7\"", "ProfitCount \"108\"", "TaxCount \"12\"", "TaxPercent \"10%\"");
            host.Do("click UI Root/Header4/Tab2", "wait 1", Card);
            host.WaitForScreen("ReportNum \"REPORT\n№6\"", "Label \"ATACK_WIN\"", "UnitName \"Spearman\"\n        AllCount \"10\"\n        WoundedCount \"1\"\n        KilledCount \"2\"");
            Assert.True(host.Quit());
        }

        // E2: Mail → the dialog with Robber → Correspond shows the chain (2103), his unread mail is marked read once (92, besides
        // the click's own); an empty message is not sent; a typed one goes out as 90 to the opponent. E4: a "new mail" note
        // (pushed) makes the code ask 2101: the new sender's dialog shows; a clanmate's call for help (pushed) asks 2191 and
        // shows the assistant's message; an event message (pushed) shows its text in the language 2002 named, with its
        // variables put in.
        [Fact]
        public void ReadsAndWritesMailAndHearsNotes()
        {
            using var run = new ProgramRun(new Dictionary<string, string> { { "2101.json",
                "{\"mass\": [{\"id\": 21, \"sender_id\": 4, \"sender_name\": \"Herald\", \"receiver_id\": 1, \"message\": \"Come to court.\", \"time\": 1500000000, \"receiver_read\": 0}]}" } });
            string chain = Path.Combine(run.Data, "2103.json");
            // Robber's mail is made unread so opening the chain marks it read.
            File.WriteAllText(chain, File.ReadAllText(chain).Replace("1499996400, \"receiver_read\": 1", "1499996400, \"receiver_read\": 0"));
            var host = run.StartHost();
            host.Do("click UI Root/ViewportRight/Mail", "wait 1", Card);
            host.WaitForScreen("Correspond", "Message \"Leave my town alone.\"", "Message \"Pay or burn.\"");
            host.Do("click UI Root/Correspond/Send", "wait 2");
            Assert.DoesNotContain("getter 90 ", run.ServerLog);
            host.Do("type UI Root/Correspond/SendText Then come and get it.", "click UI Root/Correspond/Send");
            WaitFor(() => run.ServerLog.Contains("getter 90 2 Then come and get it."));
            // Two 92s: one for the chain's unread mail, one for the click.
            Assert.Equal(2, Regex.Matches(run.ServerLog, "getter 92 2 ").Count);

            // I2: the dialog's title → Robber's profile → "show all": his achievements (2024: his battles won)
            host.Do("click UI Root/Correspond/Title", "wait 2", "click UI Root/UserProfile1/ShowAll");
            host.WaitForScreen("Achievements", "Description \"Battles won: 2\"");
            host.Do("click UI Root/Header1/Back", "wait 1", "click UI Root/Header2/Close", "wait 1", "click UI Root/ViewportRight/Mail", "wait 1");
            run.Push("mail", "{\"Notes\": [{\"Type\": \"ALIEN_SEND_MESSAGE\"}]}");
            host.WaitForScreen("UserName \"Herald\"", "Unreads \"1\"");
            run.Push("help", "{\"Notes\": [{\"Type\": \"CLAN_SEND_NEED_HELP\", \"Data\": \"{\\\"coord\\\": 480051, \\\"userId\\\": 3, " +
                "\\\"login\\\": \\\"Ally\\\", \\\"name\\\": \\\"Ally Hold\\\"}\"}]}");
            // 48 51 comes from coord 480051, as x × 10000 + y.
            host.WaitForScreen("AssistantSmallWindow\n  Label \"REINFORCEMENT_NEED Ally Ally Hold 48 51\"", "ButtonText \"OK\"");
            Assert.Contains("getter 2191 0", run.ServerLog);
            run.Push("event", "{\"EventMessages\": [{\"UserId\": 2, \"Shared\": true, \"MsgCode\": \"CITY_ATTACKED\", \"TextArray\": " +
                "\"{\\\"en\\\": \\\"%city% is under attack\\\", \\\"variables\\\": {\\\"%city%\\\": \\\"Robber Keep\\\"}}\"}]}");
            host.WaitForScreen("Notification\n  Text \"Robber Keep is under attack\"");
            Assert.True(host.Quit());
        }

        // E3: the HUD's chat strip → the global chat with the last messages (2401); an empty message is not sent, a typed
        // one is (240); the open chat polls 2402, whose new message shows. Clan tab without a clan: the "join a clan" card;
        // with one (the user's clan_id in the login frame): the clan's chat.
        [Fact]
        public void ChatsInTheGlobalAndTheClanChat()
        {
            using var run = new ProgramRun();
            var host = run.StartHost();
            host.Do("click UI Root/Chat");
            host.WaitForScreen("Text \"Herald: Welcome to the realm!\"", "Text \"Robber: Anyone selling iron?\"", "[Send]");
            host.Do("click UI Root/Chat/Send", "wait 2");
            Assert.DoesNotContain("getter 240 ", run.ServerLog);
            host.Do("type UI Root/Chat/EnterMessage Two hundred iron, ten silver.", "click UI Root/Chat/Send");
            WaitFor(() => run.ServerLog.Contains("getter 240 Two hundred iron, ten silver. 0"));

            File.WriteAllText(Path.Combine(run.Data, "2402.json"),
                "{\"mass\": [{\"id\": 3, \"sender_id\": 2, \"sender_name\": \"Robber\", \"clan_id\": 0, \"message\": \"Deal.\", \"time\": 1500000100}]}");
            host.WaitForScreen("Text \"Robber: Deal.\"");
            Assert.Contains("getter 2402 1499999500 0", run.ServerLog);
            host.Do("click UI Root/Chat/ClanChat1");
            host.WaitForScreen("ClanBenefit\n    [Join]");
            // The host quits so the next start reads the rewritten login and chat data.
            Assert.True(host.Quit());

            // a member of clan 7: its tab shows the clan's messages only, and sends to the clan
            string user = File.ReadAllText(Path.Combine(run.Data, "2010.json"));
            // Only the first "id": 1 gets clan_id 7; later matches stay as they are.
            File.WriteAllText(Path.Combine(run.Data, "2010.json"), new Regex("\"id\": 1,").Replace(user, "\"id\": 1, \"clan_id\": 7,", 1));
            File.WriteAllText(Path.Combine(run.Data, "2401.json"), "{\"mass\": [{\"id\": 4, \"sender_id\": 5, \"sender_name\": \"Squire\", " +
                "\"clan_id\": 7, \"message\": \"Clan meets at dusk.\", \"time\": 1499999600}, {\"id\": 5, \"sender_id\": 2, \"sender_name\": \"Robber\", " +
                "\"clan_id\": 0, \"message\": \"Anyone?\", \"time\": 1499999700}]}");
            host = run.StartHost();
            host.Do("click UI Root/Chat", "wait 1", "click UI Root/Chat/ClanChat1");
            string screen = host.WaitForScreen("Text \"Squire: Clan meets at dusk.\"");
            // Robber's clan-0 message is left out of the clan tab.
            Assert.DoesNotContain("Anyone?", screen);
            host.Do("type UI Root/Chat/EnterMessage For the clan!", "click UI Root/Chat/Send");
            // 7 is the clan the message goes to; the global chat sent 0.
            WaitFor(() => run.ServerLog.Contains("getter 240 For the clan! 7"));
            Assert.True(host.Quit());
        }

        /// <summary>
        /// 100 × 200 ms = 20 s; the final Assert fails the test if the condition never came true.
        /// </summary>
        static void WaitFor(Func<bool> condition)
        {
            for (int i = 0; i < 100 && !condition(); i++) Thread.Sleep(200);
            Assert.True(condition());
        }
    }
}

/*
 * Drives the game client through clan scenarios from start to finish. Each test starts a
 * ProgramRun, optionally replacing some of the server's data files by name, then starts the host
 * and feeds it click, tap, type, slide and wait commands. WaitForScreen checks what the screen
 * shows, and the requests the client made are checked as "getter" lines in run.ServerLog. Files
 * written into run.Data during a test change what later requests return, so each rewrite must come
 * before the step that reads it, and run.Push delivers server events. A test often polls ServerLog
 * for its last expected request, up to twenty times half a second apart, and then asserts on the
 * whole log.
 */
using System.Collections.Generic;
using System.IO;
using Xunit;

namespace Feudals2.Tests
{
    // Jobs F, the clan, through the program as its user runs it (host/ with the shipped data of the server's stand-in).
    [Collection("PostWorker")]
    public class JobsFTests
    {
        // F1: HUD Clan -> ClanJoin -> the list of clans (2196) -> a clan's card -> join (157); the server's event
        // CLAN_INVITE_ACCEPT shows the clan joined with its leader and clan hall (2181, 2013); F7 Help speeds up a clan-mate's
        // building (2195, 59) within the rank's daily limit; then Info -> More -> leave (142).
        [Fact]
        public void FindJoinThenLeaveAClan()
        {
            // The only override gives the leave request an empty JSON object as its answer; every
            // other file comes from the shipped data, where the player has no clan.
            using var run = new ProgramRun(new Dictionary<string, string> { ["142.json"] = "{}" });
            var host = run.StartHost();
            host.Do("click UI Root/ViewportRight/Clan", "wait 2", "click UI Root/ClanJoin/joinClan", "wait 2");
            host.WaitForScreen("name \"Iron Wolves\"", "leader \"Wolfgang\"", "points \"4200\"", "JoinLabel \"REQUEST_JOIN_CLAN\"");
            // The clan's card is addressed by its id 5, which is also the first argument of the
            // join request checked below.
            host.Do("click UI Root/ListOfClan/5", "wait 1", "click UI Root/ListOfClan/5/join", "wait 2");
            host.WaitForScreen("ViewportRight");
            // This is checked without polling, so the join request must already be in the log by
            // the time ViewportRight shows again.
            Assert.Contains("getter 157 5 ", run.ServerLog);

            // The note's Data is itself a JSON string, hence the double escaping. The clan id and
            // name in it must match the clan joined above.
            run.Push("accept", "{\"Notes\":[{\"Type\":\"CLAN_INVITE_ACCEPT\",\"Data\":\"{\\\"clanId\\\":5,\\\"clanName\\\":\\\"Iron Wolves\\\"}\"}]}");
            host.WaitForScreen("ClanJoinSucccessful", "Name \"Iron Wolves\"", "LEADER_CLAN_COLON Wolfgang", "CLAN_CITADEL_COLON Wolf Keep");
            host.Do("click UI Root/ClanJoinSucccessful/Sprite", "wait 1", "click UI Root/ViewportRight/Clan", "wait 2",
                "click UI Root/CategoryClan/Help", "wait 2");
            // Hilda's sawmill entry, at 1 of 5 helps, and the limit of 0 of 3 come from the
            // shipped help data.
            host.WaitForScreen("Column1 \"Hilda\"", "Column2 \"Sawmill 2 LVL\"", "Column3 \"1/5\"", "Limit \"LIMIT: 0/3\"");
            // Help is clicked on entry 11 but nothing is asserted until after the leave prompt,
            // which gives the 59 request time to reach the log.
            host.Do("click UI Root/ClanHelp/11/Help", "wait 1", "click UI Root/Header3/Back", "wait 1", "click UI Root/CategoryClan/Info", "wait 2");
            host.WaitForScreen("Members \"3/20\"", "About \"We hunt together.\"");
            host.Do("click UI Root/ClanInfo/More", "wait 1", "click UI Root/ClanInfo/PopupUser/LeaveClan", "wait 1");
            host.WaitForScreen("Label \"ASK_LEAVE_CLAN Iron Wolves\"");
            // The help request carries a JSON array of user and queue ids, 9 and 77 here, followed
            // by a space.
            Assert.Contains("getter 59 [{\"user_id\":9,\"queue_id\":77}] ", run.ServerLog);
            // Button2 confirms leaving. The join window that opens next shows that the client
            // dropped its clan state.
            host.Do("click UI Root/AssistantSmallWindow/Button2", "wait 2");
            host.WaitForScreen("ClanJoin", "[joinClan]");   // out of the clan: Clan opens the join window again
            Assert.Contains("getter 142 1 ", run.ServerLog);
        }

        // F2: ClanJoin -> create: the name field greys "Next" while empty (IChangeClanCreateInput), then an avatar and
        // create send the name and the chosen avatar (140), the city again.
        [Fact]
        public void CreateAClan()
        {
            // On the shipped data the player has no clan, so Clan opens the join window, which
            // offers createClan.
            using var run = new ProgramRun();
            var host = run.StartHost();
            // The name is typed and then typed again with no text, which clears the field. The
            // next check therefore sees an empty input and an inactive Next.
            host.Do("click UI Root/ViewportRight/Clan", "wait 2", "click UI Root/ClanJoin/createClan", "wait 1",
                "type ClanCreate/Input Lions", "type ClanCreate/Input", "wait 1");
            host.WaitForScreen("[Next] sprite button_small_inactive", "Input input \"\"");
            // Typing the name again switches the sprite back, showing that the greying follows
            // every change of the input.
            host.Do("type ClanCreate/Input Lions", "wait 1");
            host.WaitForScreen("[Next] sprite button_blue_small", "Input input \"Lions\"");
            host.Do("click UI Root/ClanCreate/Next", "wait 1", "click UI Root/AvatarChange/avatar_2", "wait 1");
            // The card named avatar_2 shows the sprite avatar_clan_3, so card names and sprite
            // names are numbered differently.
            host.WaitForScreen("[avatar_2] sprite avatar_clan_3", "[BlueButton] sprite button_blue_small");
            host.Do("click UI Root/AvatarChange/BlueButton", "wait 3");
            host.WaitForScreen("ViewportRight");   // the city again, not a blank screen
            // The user info request comes after the creation, so the loop waits up to ten seconds
            // for it before both requests are asserted.
            for (int i = 0; i < 20 && !run.ServerLog.Contains("getter 2020 1 "); i++) System.Threading.Thread.Sleep(500);
            // The two spaces mean that an empty argument lies between the clan's name and the
            // avatar's number 2.
            Assert.Contains("getter 140 Lions  2 ", run.ServerLog);
            Assert.Contains("getter 2020 1 ", run.ServerLog);   // the clan made, the user's info again
        }

        // F2 with the name left empty: "Next" only looks grey, it opens the avatars, and one chosen there shows.
        [Fact]
        public void ChooseAClanAvatarBeforeTheName()
        {
            using var run = new ProgramRun();
            var host = run.StartHost();
            // Next is clicked while the name field is still empty, which the previous test shows
            // with the inactive sprite.
            host.Do("click UI Root/ViewportRight/Clan", "wait 2", "click UI Root/ClanJoin/createClan", "wait 1",
                "click UI Root/ClanCreate/Next", "wait 1", "click UI Root/AvatarChange/avatar_2", "wait 1");
            // No request is checked here, only that the chosen avatar is marked even though no
            // name was given.
            host.WaitForScreen("[avatar_2] sprite avatar_clan_3");
        }
            // F3-F5 as the clan's leader (the login frame with the clan, 2181 with the user as leader, 2182 with rank X):
        // the description (147), privacy (161), rename: too few crystals for the item, then with the
        // item (144); news: an empty text sends nothing, a text is added (146), one deleted (166); members: rank up (149),
        // battle role (155); F6 a union science: too little silver in the clan hall, then started (81),
        // among the rituals (2342); disband (141), the city again.
        [Fact]
        public void LeadAClan()
        {
            // Puts the player into clan 5, "Lions", by inserting fields right after the login. The
            // Replace only works if that exact text is present in the shipped file.
            string login = File.ReadAllText(Path.Combine(ProgramRun.Root, "stubs", "GameServer", "data", "2010.json"))
                .Replace("\"login\": \"Player\", ", "\"login\": \"Player\", \"clan_id\": 5, \"clan_name\": \"Lions\", ");
            // The clan answer makes user 1, the player, its leader. The member list gives the
            // player rang 10 and Hilda rang 2, which show as the ranks X and II.
            using var run = new ProgramRun(new Dictionary<string, string>
            {
                ["2010.json"] = login,
                ["2181.json"] = "{\"id\": 5, \"name\": \"Lions\", \"leader\": 1, \"leader_name\": \"Player\", \"level\": 1, \"member_count\": 2, \"citadel_id\": 50}",
                ["2182.json"] = "{\"mass\": [{\"user_id\": 1, \"clan_id\": 5, \"user_name\": \"Player\", \"rang\": 10, \"battle_role\": 1}," +
                    " {\"user_id\": 9, \"clan_id\": 5, \"user_name\": \"Hilda\", \"rang\": 2, \"battle_role\": 1}]}"
            });
            var host = run.StartHost();
            host.Do("click UI Root/ViewportRight/Clan", "wait 2", "click UI Root/CategoryClan/Info", "wait 2");
            host.WaitForScreen("Leader \"Player\"", "[Edit]");
            // Edit sends the typed description and OpenClose toggles privacy. Buy in the rename
            // window then fails, because the inventory holds no rename item.
            host.Do("type ClanInfo/FooterInClan/About New rules.", "click UI Root/ClanInfo/FooterInClan/Edit", "wait 2",
                "click UI Root/ClanInfo/More", "click UI Root/ClanInfo/PopupLeader/OpenClose", "wait 1",
                "click UI Root/ClanInfo/PopupLeader/RenameClan", "wait 2", "click UI Root/ChangeClanName/Buy", "wait 1");
            host.WaitForScreen("Label \"NOT_ENOUGH_CRYSTALS\"", "Cost \"100\"");

            // From here on the inventory answer holds one item 31, so the reopened rename window
            // renames with it instead of buying.
            File.WriteAllText(Path.Combine(run.Data, "2036.json"), "{\"mass\": [{\"item_id\": 31, \"item_count\": 1}]}");
            // Ok is clicked in the news window with nothing typed. It must show the empty-text
            // message and send no 146.
            host.Do("click UI Root/AssistantSmallWindow/Button2", "click UI Root/ChangeClanName/Cancel", "wait 1",
                "click UI Root/ViewportRight/Clan", "wait 1", "click UI Root/CategoryClan/Info", "wait 1", "click UI Root/ClanInfo/More",
                "click UI Root/ClanInfo/PopupLeader/RenameClan", "wait 2", "type ChangeClanName/Input Prides",
                "click UI Root/ChangeClanName/Change", "wait 1",
                "click UI Root/ViewportRight/Clan", "wait 1", "click UI Root/CategoryClan/News", "wait 2",
                "click UI Root/ClanNews/Add", "wait 1", "click UI Root/AddClanNew/Ok", "wait 1");
            host.WaitForScreen("MesLabel \"ENTER_MESSAGE_TEXT\"", "Text \"Gather at the keep at dawn.\"");
            // Deleting card 21 puts the news id 21 into the 166 request.
            host.Do("type AddClanNew/Memo Muster at noon", "click UI Root/AddClanNew/Ok", "wait 1",
                "click UI Root/ClanNews/21/Delete", "wait 1", "click UI Root/Header1/Back", "wait 1",
                "click UI Root/CategoryClan/Clanlist", "wait 2");
            host.WaitForScreen("Name \"Hilda\"", "Rank \"II\"", "Rank \"X\"");
            // RankUp moves Hilda from rang 2 to 3, as the 149 request shows. Status changes her
            // battle role from 1 to 2, which is sent as 155.
            host.Do("click UI Root/ClanList/9", "wait 1", "click UI Root/ClanList/9/RankUp",
                "wait 1", "click UI Root/ClanList/9", "wait 1", "click UI Root/ClanList/9/Status", "wait 1", "click UI Root/Header1/Back",
                "wait 1", "click UI Root/CategoryClan/Sciences", "wait 2");
            host.WaitForScreen("Name \"War cry\"", "Cost \"2K\"", "Restriction \"NOT_ENOUGH_RESOURSE\"");   // the clan hall's 90 silver

            // The hall's silver rises from 90 to 5000 so that studying science 501 goes through.
            // The file is read back from run.Data, so any earlier changes to it are kept.
            File.WriteAllText(Path.Combine(run.Data, "2013.json"), File.ReadAllText(Path.Combine(run.Data, "2013.json"))
                .Replace("\"store_silver\": 90", "\"store_silver\": 5000"));
            // Sciences is reopened after the rewrite so the client reads the hall again instead of
            // keeping the old silver.
            host.Do("click UI Root/Header3/Back", "wait 1", "click UI Root/CategoryClan/Sciences", "wait 2",
                "click UI Root/ClanSciences/unionScience501/StudyButton", "wait 2", "click UI Root/ViewportRight/Clan",
                "wait 1", "click UI Root/CategoryClan/Sciences", "wait 2", "click UI Root/Header3/Tab2", "wait 2");
            host.WaitForScreen("Name \"War cry\"", "CostIcons sprite ic_blood");   // studied (2342): among the rituals
            host.Do("click UI Root/Header3/Back", "wait 1", "click UI Root/CategoryClan/Info", "wait 2", "click UI Root/ClanInfo/More",
                "click UI Root/ClanInfo/PopupLeader/DisbandClan", "wait 1");
            host.WaitForScreen("Button2Text \"DISBAND_CLAN\"");
            host.Do("click UI Root/AssistantSmallWindow/Button2", "wait 2");
            Assert.DoesNotContain("DISBAND_CLAN", host.WaitForScreen("ViewportRight"));   // the city again, not a blank screen
            // Disband is the last request, so waiting for it also gives the earlier requests time
            // to arrive.
            for (int i = 0; i < 20 && !run.ServerLog.Contains("getter 141 5 "); i++) System.Threading.Thread.Sleep(500);
            string log = run.ServerLog;
            Assert.Contains("getter 147 5 New rules. ", log);
            Assert.Contains("getter 161 5 1 ", log);
            Assert.Contains("getter 144 5 Prides ", log);
            // Splitting on the marker gives one more piece than it has occurrences. Two pieces
            // mean exactly one news post, the typed one, so the empty Ok sent nothing.
            Assert.Equal(1, log.Split("getter 146 ").Length - 1);
            Assert.Contains("getter 146 5 Muster at noon ", log);
            Assert.Contains("getter 166 5 21 ", log);
            Assert.Contains("getter 149 5 9 3 ", log);
            Assert.Contains("getter 155 5 9 2 ", log);
            Assert.Contains("getter 81 5 501 ", log);
            Assert.Contains("getter 141 5 ", log);
        }

        // F8 as the clan's leader with its clan hall (level 1, 90 silver): upgrading it sends 50 for level 2; Ministries lists
        // the treasury with its costs, building it sends 50; built, its minister is appointed from the member list: a
        // member below the post's rank gets its message, Otto is appointed (162); as the minister the user starts its work (163)
        // and Bonuses shows it working; the hall's Send stuff gives crystals to the clan (22).
        [Fact]
        public void RunTheClanHall()
        {
            string data = Path.Combine(ProgramRun.Root, "stubs", "GameServer", "data");
            // There are three members: the player as leader at rang 10, Hilda at rang 2 and Otto
            // at rang 6. The later rewrites of this list each add a post to one of them.
            string members = "{\"mass\": [{\"user_id\": 1, \"clan_id\": 5, \"user_name\": \"Player\", \"rang\": 10, \"battle_role\": 1}," +
                " {\"user_id\": 9, \"clan_id\": 5, \"user_name\": \"Hilda\", \"rang\": 2, \"battle_role\": 1}," +
                " {\"user_id\": 12, \"clan_id\": 5, \"user_name\": \"Otto\", \"rang\": 6, \"battle_role\": 1}]}";
            using var run = new ProgramRun(new Dictionary<string, string>
            {
                ["2010.json"] = File.ReadAllText(Path.Combine(data, "2010.json"))
                    .Replace("\"login\": \"Player\", ", "\"login\": \"Player\", \"clan_id\": 5, \"clan_name\": \"Lions\", "),
                ["2181.json"] = "{\"id\": 5, \"name\": \"Lions\", \"leader\": 1, \"leader_name\": \"Player\", \"level\": 1, \"member_count\": 3, \"citadel_id\": 50}",
                ["2182.json"] = members
            });
            var host = run.StartHost();
            host.Do("click UI Root/ViewportRight/Clan", "wait 2", "click UI Root/CategoryClan/ClanHouse", "wait 2");
            host.WaitForScreen("SilverCount \"90\"", "LvlCitadel \"1\"", "2008Need \"80\"", "[ForRes]");
            // ForRes sends the hall's upgrade, and Tab3 then lists the ministries.
            host.Do("click UI Root/ClanHall/ForRes", "wait 2", "click UI Root/ViewportRight/Clan", "wait 1", "click UI Root/CategoryClan/ClanHouse",
                "wait 2", "click UI Root/Header4/Tab3", "wait 2");
            host.WaitForScreen("Title \"Treasury\"", "Silver \"50\"", "Wood \"300\"");
            host.Do("click UI Root/MinistryBuild/cardtreasury/ForRes", "wait 2");

            // Adds the built treasury (building 94361 at location 3610361) after the hall entry
            // that ends in 500050, so reopening the hall finds it built.
            File.WriteAllText(Path.Combine(run.Data, "2013.json"), File.ReadAllText(Path.Combine(run.Data, "2013.json")).Replace("500050}",
                "500050}, {\"city_building_id\": 94502, \"building_id\": 94361, \"level\": 1, \"location_id\": 3610361}"));
            host.Do("click UI Root/ViewportRight/Clan", "wait 1", "click UI Root/CategoryClan/ClanHouse", "wait 2", "click UI Root/Header4/Tab3",
                "wait 2", "click UI Root/MinistryBuild/cardtreasury/Enter", "wait 1", "click UI Root/Ministry/ChangeMinister", "wait 2",
                "click UI Root/ClanList/9", "wait 1", "click UI Root/ClanList/9/Popup2/Function", "wait 1");
            host.WaitForScreen("NEED_RANG");
            // Otto now holds post 1 in the member list, so once he is appointed the ministry names
            // him.
            File.WriteAllText(Path.Combine(run.Data, "2182.json"), members.Replace("\"rang\": 6,", "\"rang\": 6, \"post\": 1,"));
            host.Do("click UI Root/AssistantSmallWindow/Button", "wait 1", "click UI Root/ClanList/12", "wait 1",
                "click UI Root/ClanList/12/Popup2/Function", "wait 2", "click UI Root/Header1/Back", "wait 2");
            // Otto is appointed but not yet working.
            host.WaitForScreen("MinisterName \"MINISTER2 Otto\"", "MinistrText \"MINISTER_DONT_WORK\"");

            // Moving post 1 to the player makes the player the minister, which shows Work.
            // Switching tabs forces the client to read the list again.
            File.WriteAllText(Path.Combine(run.Data, "2182.json"), members.Replace("\"rang\": 10,", "\"rang\": 10, \"post\": 1,"));
            host.Do("click UI Root/Ministry/Header/Back", "wait 1", "click UI Root/Header4/Tab4", "wait 2", "click UI Root/Header4/Tab3", "wait 2",
                "click UI Root/MinistryBuild/cardtreasury/Enter", "wait 1");
            host.WaitForScreen("MinistrText \"YOU_ARE_MINISTER_START_WORK\"", "[Work]");
            // The answer holds one entry with object type 36, the number that 163 sends. It lasts
            // 1500086400 − 1500000000 = 86400 seconds, 24 hours, and the countdown is matched only
            // on its hours, "23:".
            File.WriteAllText(Path.Combine(run.Data, "2193.json"), "{\"mass\": [{\"id\": 1, \"object_type\": 36, \"made\": 1500000000, \"expire\": 1500086400}]}");
            host.Do("click UI Root/Ministry/Work", "wait 2", "click UI Root/Ministry/Header/Back", "wait 1", "click UI Root/Header4/Tab4", "wait 2");
            host.WaitForScreen("Ministry \"Treasury\"", "Activity \"23:");
            // Tab1 returns to the hall. The crystal slider set to half decides the amount in the
            // 22 request, whose value is not pinned down.
            host.Do("click UI Root/Header4/Tab1", "wait 2", "click UI Root/ClanHall/SendStuff", "wait 2", "slide GiveResToClan/CrystalCard 0.5", "wait 1",
                "click UI Root/GiveResToClan/Button", "wait 2");
            for (int i = 0; i < 20 && !run.ServerLog.Contains("getter 22 "); i++) System.Threading.Thread.Sleep(500);
            string log = run.ServerLog;
            // The two 50 requests differ in building and location: 94352 with zeros is the hall's
            // upgrade, and 94361 at 3610361 is the treasury.
            Assert.Contains("getter 50 50 94352 0 0", log);
            Assert.Contains("getter 50 50 94361 3610361 0", log);
            // Hilda's refusal stays in the client: no 162 for user 9 reaches the server.
            Assert.DoesNotContain("getter 162 9 ", log);
            Assert.Contains("getter 162 12 1 ", log);
            Assert.Contains("getter 163 5 36 ", log);
            Assert.Contains("getter 22 5 1 {\"crystal\":\"", log);
        }

        // F9 the treasury of the clan hall: as a plain member a request for resources (two of the five sliders moved) is
        // sent (164), without the hall's treasury it gets its message; as the leader the tax slider
        // gives 15% (156) and the purse delivers Hilda the wood she asked for (2194, 165).
        [Fact]
        public void KeepTheClanPurse()
        {
            string data = Path.Combine(ProgramRun.Root, "stubs", "GameServer", "data");
            // The player starts at rang 3, a plain member, and later becomes the leader through a
            // rewrite to rang 10.
            string members = "{\"mass\": [{\"user_id\": 1, \"clan_id\": 5, \"user_name\": \"Player\", \"rang\": 3, \"battle_role\": 1}," +
                " {\"user_id\": 9, \"clan_id\": 5, \"user_name\": \"Hilda\", \"rang\": 2, \"battle_role\": 1}]}";
            string hall = File.ReadAllText(Path.Combine(data, "2013.json"));
            // The clan's tax of 10 shows as "10%". The hall override adds the same treasury
            // building that RunTheClanHall writes, so the first request is allowed.
            using var run = new ProgramRun(new Dictionary<string, string>
            {
                ["2010.json"] = File.ReadAllText(Path.Combine(data, "2010.json"))
                    .Replace("\"login\": \"Player\", ", "\"login\": \"Player\", \"clan_id\": 5, \"clan_name\": \"Lions\", "),
                ["2181.json"] = "{\"id\": 5, \"name\": \"Lions\", \"leader\": 1, \"leader_name\": \"Player\", \"level\": 1, \"member_count\": 2, \"citadel_id\": 50, \"tax\": 10}",
                ["2182.json"] = members,
                ["2013.json"] = hall.Replace("500050}", "500050}, {\"city_building_id\": 94502, \"building_id\": 94361, \"level\": 1, \"location_id\": 3610361}")
            });
            var host = run.StartHost();
            // The request steps are kept in an array so they can be replayed later with a
            // different stone slider.
            string[] request = { "click UI Root/Header3/Tab2", "wait 2", "slide PublicPurseRequest/WoodCard 0.01",
                "slide PublicPurseRequest/StoneCard 0.5", "wait 1",
                "click UI Root/PublicPurseRequest/Request", "wait 2" };
            host.Do("click UI Root/ViewportRight/Clan", "wait 2", "click UI Root/CategoryClan/PublicPurse", "wait 2");
            host.WaitForScreen("Tax \"10%\"", "Wood \"500\"", "Carriages \"2 / 2\"", "Tab2Text \"INQUIRY_RES\"");
            host.Do(request);
            for (int i = 0; i < 20 && !run.ServerLog.Contains("getter 164 "); i++) System.Threading.Thread.Sleep(500);
            // The wood slider at 0.01 gives 5 and the stone slider at 0.5 gives 300. The three
            // resources left untouched are sent as 0.
            Assert.Contains("getter 164 5 {\"food\":0,\"wood\":5,\"stone\":300,\"iron\":0,\"silver\":0} ", run.ServerLog);

            // Putting back the shipped hall removes the treasury building again, so the next
            // request is refused.
            File.WriteAllText(Path.Combine(run.Data, "2013.json"), hall);
            host.Do("click UI Root/Header3/Back", "wait 1", "click UI Root/CategoryClan/PublicPurse", "wait 2");
            host.Do(System.Array.ConvertAll(request, c => c.Replace("StoneCard 0.5", "StoneCard 0.25")));   // a new choice: a new click
            host.WaitForScreen("NECESSARY_TO_CAPTURE_CLANHALL_AND_BUILD_MINISTRY");

            // The player becomes rang 10 before the purse is reopened, which brings up the
            // leader's tax slider and the delivery tab.
            File.WriteAllText(Path.Combine(run.Data, "2182.json"), members.Replace("\"rang\": 3,", "\"rang\": 10,"));
            host.Do("click UI Root/AssistantSmallWindow/Button", "wait 1", "click UI Root/Header3/Back", "wait 1", "click UI Root/CategoryClan/PublicPurse",
                "wait 2", "slide ClanPublicPurse/ScrollBar 0.5", "wait 1");
            host.WaitForScreen("Tax \"15%\"", "[SaveBtn]", "Tab2Text \"DELIVERY_RES\"");
            host.Do("click UI Root/ClanPublicPurse/SaveBtn", "wait 1", "click UI Root/Header3/Tab2", "wait 2", "click UI Root/PublicPurseGive/9", "wait 2",
                "slide PublicPurseGive/WoodCard 0.2", "wait 1");
            // Hilda asked for 100 wood and 50 food. The wood slider at 0.2 picks 100, which takes
            // one carriage.
            host.WaitForScreen("WoodRequest \"100\"", "FoodRequest \"50\"", "ChosenCount \"100\"", "SendCount \"1\"");
            host.Do("click UI Root/PublicPurseGive/Send", "wait 2");
            for (int i = 0; i < 20 && !run.ServerLog.Contains("getter 165 "); i++) System.Threading.Thread.Sleep(500);
            string log = run.ServerLog;
            // There is still exactly one 164, so the request made without the treasury never
            // reached the server.
            Assert.Equal(1, log.Split("getter 164 ").Length - 1);
            Assert.Contains("getter 156 5 15 ", log);
            Assert.Contains("getter 165 9 {\"food\":0,\"wood\":100,\"stone\":0,\"iron\":0,\"silver\":0} ", log);
        }

        // F10 a member's war overview: the clan's attacks (2197), the clan halls' positions while the clan has no hall
        // (2201), the attacks on the clan (2198) with an army's details, all the clan's attacks (2199); once the clan's info gave
        // its hall, the attacks on the hall (2200), hidden by the hall's low watchtower level.
        [Fact]
        public void WatchTheClanWars()
        {
            // The shipped clan data is kept so it can be restored later. Removing citadel_id first
            // leaves the clan without a hall.
            string clan = File.ReadAllText(Path.Combine(ProgramRun.Root, "stubs", "GameServer", "data", "2181.json"));
            using var run = new ProgramRun(new Dictionary<string, string>
            {
                ["2010.json"] = File.ReadAllText(Path.Combine(ProgramRun.Root, "stubs", "GameServer", "data", "2010.json"))
                    .Replace("\"login\": \"Player\", ", "\"login\": \"Player\", \"clan_id\": 5, \"clan_name\": \"Iron Wolves\", "),
                ["2181.json"] = clan.Replace("\"citadel_id\": 50, ", "")
            });
            var host = run.StartHost();
            host.Do("click UI Root/ViewportRight/Clan", "wait 2", "click UI Root/CategoryClan/Armies", "wait 2");
            host.WaitForScreen("Name \"Hilda\"", "AttackGoal \"Rival<Silent Order>\"", "Coord \"52, 50\"");
            host.Do("click UI Root/Header4/Tab4", "wait 2");
            // Without a hall, Tab4 lists the positions of all clan halls (2201) instead of attacks
            // on a hall.
            host.WaitForScreen("ClanHall \"Wolf Keep\"", "Owner \"[Iron Wolves] Wolfgang\"", "Coord \"55, 45\"");
            // Tab2 lists the attacks on the clan, and its card opens the attacking army's details.
            host.Do("click UI Root/Header4/Tab2", "wait 2", "click UI Root/ClanAttacksOnClan/ClanAttacksOnClanCard(Clone)", "wait 2");
            host.WaitForScreen("Name \"Robber<Silent Order>\"", "Deffencer \"Hilda\"", "Coord \"40, 40\"", "User1Clan \"Silent Order\"", "MissionType \"MASSACRE\"");
            host.Do("click UI Root/ArmyMovementDetail/Close", "wait 1", "click UI Root/Header4/Tab3", "wait 2");
            host.WaitForScreen("ClanAttacks", "Name \"Wolfgang\"");
            // Restoring the hall's id only matters once the clan info is read again. Info does
            // that before Armies and Tab4 ask for the attacks on hall 50.
            File.WriteAllText(Path.Combine(run.Data, "2181.json"), clan);
            host.Do("click UI Root/Header4/Back", "wait 1", "click UI Root/CategoryClan/Info", "wait 2", "click UI Root/Header1/Back", "wait 1",
                "click UI Root/CategoryClan/Armies", "wait 2", "click UI Root/Header4/Tab4", "wait 2");
            host.WaitForScreen("ClanAttacksOnClanhall", "Name \"??? <???>\"", "Army \"???\"");
            string log = run.ServerLog;
            // Each request is asserted by its prefix. The trailing space stops an id such as 5
            // from matching a longer one such as 50.
            foreach (string asked in new[] { "getter 2197 5 ", "getter 2201 ", "getter 2198 5 ", "getter 2199 5 ", "getter 2200 50 " })
                Assert.Contains(asked, log);
        }

        // F4 the leader's member list of a closed clan: lowering a treasurer below the post's rank asks first, then sends (149);
        // kicking asks first (142); the applications list Bruno (2188), accepted (158) or denied (159); handing over the lead asks
        // first (143).
        [Fact]
        public void ManageMembersAndApplications()
        {
            // Both the login and the user info get the clan fields, and the clan is private. Otto
            // has rang 5 and post 1 and shows as the Treasurer.
            using var run = new ProgramRun(new Dictionary<string, string>
            {
                ["2010.json"] = File.ReadAllText(Path.Combine(ProgramRun.Root, "stubs", "GameServer", "data", "2010.json"))
                    .Replace("\"login\": \"Player\", ", "\"login\": \"Player\", \"clan_id\": 5, \"clan_name\": \"Lions\", "),
                ["2020.json"] = File.ReadAllText(Path.Combine(ProgramRun.Root, "stubs", "GameServer", "data", "2020.json"))
                    .Replace("\"login\": \"Player\", ", "\"login\": \"Player\", \"clan_id\": 5, \"clan_name\": \"Lions\", "),
                ["2181.json"] = "{\"id\": 5, \"name\": \"Lions\", \"leader\": 1, \"leader_name\": \"Player\", \"level\": 1, \"member_count\": 3, \"private\": 1}",
                ["2182.json"] = "{\"mass\": [{\"user_id\": 1, \"clan_id\": 5, \"user_name\": \"Player\", \"rang\": 10, \"battle_role\": 1}," +
                    " {\"user_id\": 9, \"clan_id\": 5, \"user_name\": \"Hilda\", \"rang\": 2, \"battle_role\": 1}," +
                    " {\"user_id\": 12, \"clan_id\": 5, \"user_name\": \"Otto\", \"rang\": 5, \"post\": 1, \"battle_role\": 1}]}"
            });
            var host = run.StartHost();
            host.Do("click UI Root/ViewportRight/Clan", "wait 2", "click UI Root/CategoryClan/Clanlist", "wait 2", "click UI Root/ClanList/12", "wait 1");
            host.WaitForScreen("PostX \"Treasurer\"", "[RankDown]");
            // Lowering Otto from rang 5 to 4 takes him below his post's rank, so a prompt comes
            // first. Button1 then sends 149 5 12 4.
            host.Do("click UI Root/ClanList/12/RankDown", "wait 1");
            host.WaitForScreen("Label \"RANG_DOWN_EXPLICATION\"");
            // In this prompt Button2 confirms the kick of Hilda, sent as 142 9.
            host.Do("click UI Root/AssistantSmallWindow/Button1", "wait 1", "click UI Root/ClanList/9", "wait 1", "click UI Root/ClanList/9/Kick", "wait 1");
            host.WaitForScreen("Label \"ASK_KICK_MEMBER Hilda\"");
            host.Do("click UI Root/AssistantSmallWindow/Button2", "wait 1", "click UI Root/Header2/Tab2", "wait 2");
            host.WaitForScreen("Name \"Bruno\"", "Points \"120\"");
            // Application 94801 is Bruno's. Both accept and deny send user 14 rather than the
            // application's id, and the list's own request is 2188.
            host.Do("click UI Root/ClanInviteList/94801", "wait 1", "click UI Root/ClanInviteList/94801/Accept", "wait 2",
                "click UI Root/ClanInviteList/94801", "wait 1", "click UI Root/ClanInviteList/94801/Deny", "wait 2",
                "click UI Root/Header2/Tab1", "wait 2", "click UI Root/ClanList/9", "wait 1", "click UI Root/ClanList/9/ChangeLeader", "wait 1");
            host.WaitForScreen("Label \"ARE_YOU_SHURE_TO_CHANGE_LEADER Hilda\"");
            host.Do("click UI Root/AssistantSmallWindow/Button1", "wait 1");
            // The lead handover is the last request, so the loop waits for it before all requests
            // are checked.
            for (int i = 0; i < 20 && !run.ServerLog.Contains("getter 143 "); i++) System.Threading.Thread.Sleep(500);
            string log = run.ServerLog;
            foreach (string asked in new[] { "getter 149 5 12 4 ", "getter 142 9 ", "getter 143 9 ", "getter 2188 5 ", "getter 158 5 14 ", "getter 159 5 14 " })
                Assert.Contains(asked, log);
            // the lead passes from the player to Hilda (CLAN_ROLE_CHANGED: the old leader, the new one): his daily helps are a rank 9's
            run.Push("lead", "{\"Notes\": [{\"Type\": \"CLAN_ROLE_CHANGED\", \"Params\": [1, 9]}]}");
            // Help is reopened after the event, so its limit is read with the rank the player has
            // now.
            host.Do("wait 2", "click UI Root/Header2/Back", "wait 1", "click UI Root/CategoryClan/Help", "wait 2");
            host.WaitForScreen("Limit \"LIMIT: 0/8\"");
        }

        // F6 a studied union science among the clan's rituals: too little essence in the clan hall shows its restriction, with
        // enough the leader activates it (82), the city again.
        [Fact]
        public void ActivateAUnionScience()
        {
            // The clan override lists union science 501 as already studied, so War cry appears on
            // the rituals tab. The player is the only member, at rang 10.
            using var run = new ProgramRun(new Dictionary<string, string>
            {
                ["2010.json"] = File.ReadAllText(Path.Combine(ProgramRun.Root, "stubs", "GameServer", "data", "2010.json"))
                    .Replace("\"login\": \"Player\", ", "\"login\": \"Player\", \"clan_id\": 5, \"clan_name\": \"Lions\", "),
                ["2181.json"] = "{\"id\": 5, \"name\": \"Lions\", \"leader\": 1, \"leader_name\": \"Player\", \"level\": 1, \"member_count\": 1," +
                    " \"citadel_id\": 50, \"unionsciece\": [{\"unionscience_id\": 501}]}",
                ["2182.json"] = "{\"mass\": [{\"user_id\": 1, \"clan_id\": 5, \"user_name\": \"Player\", \"rang\": 10, \"battle_role\": 1}]}"
            });
            var host = run.StartHost();
            // The steps to the rituals tab are replayed after the hall changes, so the client
            // reads the hall's resources again.
            string[] rituals = { "click UI Root/ViewportRight/Clan", "wait 1", "click UI Root/CategoryClan/Sciences", "wait 2", "click UI Root/Header3/Tab2", "wait 2" };
            host.Do(rituals);
            host.WaitForScreen("Name \"War cry\"", "Restriction \"NOT_ENOUGH_RESOURSE\"");
            // Adds 50 essence to the hall, which lifts the restriction and shows StudyButton.
            File.WriteAllText(Path.Combine(run.Data, "2013.json"), File.ReadAllText(Path.Combine(run.Data, "2013.json"))
                .Replace("\"store_silver\": 90", "\"store_silver\": 90, \"essence\": 50"));
            host.Do("click UI Root/Header3/Back", "wait 1");
            host.Do(rituals);
            host.WaitForScreen("Name \"War cry\"", "[StudyButton]");
            // StudyButton on an already studied science activates it, and the client returns to
            // the city.
            host.Do("click UI Root/ClanSciences/unionScience501/StudyButton", "wait 2");
            host.WaitForScreen("ViewportRight");   // the city again, not a blank screen
            for (int i = 0; i < 20 && !run.ServerLog.Contains("getter 82 "); i++) System.Threading.Thread.Sleep(500);
            Assert.Contains("getter 82 5 501 ", run.ServerLog);
        }

        // F7 a member helps: Hilda's research is sped up (84) with 2 of the rank's 3 daily helps used; at the limit the list
        // gives way to its explanation; Armies lists her city that can take 50 more troops (2191), Help there opens the
        // reinforcement's troop choice for it (2040); Resources: Help sends half the wood to her capital (130).
        [Fact]
        public void HelpClanMates()
        {
            // The help queue says the player has used 2 helps today. It lists Hilda's research at
            // queue 78 and object 31, with 0 of 5 helps received.
            string queue = "{\"my_help_count\": 2, \"mass\": [{\"user_id\": 9, \"login\": \"Hilda\", \"queue_id\": 78, \"object_id\": 31," +
                " \"name\": 301, \"level\": 1, \"type\": 2, \"help_count\": 0, \"max_count\": 5}]}";
            using var run = new ProgramRun(new Dictionary<string, string>
            {
                ["2010.json"] = File.ReadAllText(Path.Combine(ProgramRun.Root, "stubs", "GameServer", "data", "2010.json"))
                    .Replace("\"login\": \"Player\", ", "\"login\": \"Player\", \"clan_id\": 5, \"clan_name\": \"Iron Wolves\", \"clan_rang\": 1, "),
                ["2195.json"] = queue,
                ["2020_9.json"] = "{\"id\": 9, \"login\": \"Hilda\", \"main_city\": 90, \"capital\": 90, \"clan_id\": 5}"
            });
            var host = run.StartHost();
            host.Do("click UI Root/ViewportRight/Clan", "wait 2", "click UI Root/CategoryClan/Help", "wait 2");
            host.WaitForScreen("Column1 \"Hilda\"", "Column2 \"Agriculture 1 LVL\"", "Limit \"LIMIT: 2/3\"");
            // This is written before Help is clicked, so the refreshed queue reports 3 helps used,
            // and at 3/3 the research drops off the list.
            File.WriteAllText(Path.Combine(run.Data, "2195.json"), queue.Replace("\"my_help_count\": 2", "\"my_help_count\": 3"));
            host.Do("click UI Root/ClanHelp/31/Help", "wait 2", "click UI Root/Header3/Tab1", "wait 2");
            string screen = host.WaitForScreen("Limit \"LIMIT: 3/3\"");
            Assert.DoesNotContain("Agriculture", screen);
            host.Do("click UI Root/Header3/Tab2", "wait 2");
            host.WaitForScreen("Column1 \"Hilda\"", "Column2 \"Hilda's Hold\"", "Column3 \"50\"");
            // Entry 1 is the city that can take 50 more troops. Its Help opens the reinforcement's
            // troop choice for that city.
            host.Do("click UI Root/ClanHelp/1/Help", "wait 2");
            host.WaitForScreen("Title \"REINFORCEMENT\"");
            // Closing the troop choice sends no army. Tab3 then lists the clan-mates to send
            // resources to.
            host.Do("click UI Root/SendArmyChooseUnitsHeader/Close", "wait 1", "click UI Root/ViewportRight/Clan", "wait 2",
                "click UI Root/CategoryClan/Help", "wait 2", "click UI Root/Header3/Tab3", "wait 2");
            host.WaitForScreen("Name \"Hilda\"", "City \"Hilda's Hold (52:50)\"");
            // Setting the wood slider to half gives 617 wood, the amount the 130 request carries.
            host.Do("click UI Root/ClanHelpRes/9/Help", "wait 2", "slide UI Root/SendRes/WoodCard 0.5", "wait 1", "click UI Root/SendRes/Button", "wait 2");
            for (int i = 0; i < 20 && !run.ServerLog.Contains("getter 130 "); i++) System.Threading.Thread.Sleep(500);
            // These are checked only after the 130 request, the last one, has arrived.
            Assert.Contains("getter 84 [{\"user_id\":9,\"queue_id\":78}] ", run.ServerLog);
            Assert.Contains("getter 2191 5 ", run.ServerLog);
            Assert.Contains("getter 2040 90 ", run.ServerLog);   // the city to defend
            Assert.Contains("getter 130 1 2 0 {\"food\":\"0\",\"wood\":\"617\"", run.ServerLog);   // half the wood to the city 2040 describes
        }
    }
}

/*
 * Sends "data changed" signals to the controls on screen. Registration builds two lookup tables:
 * one maps dotted state paths such as "GameState.currentUser.money" to the controls that show
 * them, and one maps numeric getter ids to the paths each getter fills. initAllLinks fills both
 * tables from hard-coded lists and then raises a ready flag. When a getter completes,
 * startUpdateInterfacesByGetter schedules a coroutine that waits one frame, checks the flag, turns
 * the id into a set of controls and calls update() on each visible one. Lookup reaches one level
 * up and one level down a dotted path. A change to a parent path therefore also refreshes controls
 * bound to its direct children, and a change to a child refreshes controls bound to its parent.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Text.RegularExpressions;
using C5;

namespace feudals2{

	/// <summary>
	/// All tables and the ready flag are static, so every caller shares one set of links for the
	/// whole run. Nothing in this class removes an entry once it has been added.
	/// </summary>
	public class DataLinks {

		/// <summary>
		/// Sets nothing, so an instance carries no state of its own; every member is used through
		/// the type.
		/// </summary>
		public DataLinks ()
		{

		}

		/// <summary>
		/// Matches a name with at least two dots. Group 1 captures everything before the last dot,
		/// because the greedy first [\S]* backs off only as far as the rest needs. Example:
		/// "GameState.currentUser.clan.members" gives group 1 "GameState.currentUser.clan" and
		/// group 2 "members". "GameState.targetUser" has one dot and does not match. The pattern is
		/// not anchored, but with the whitespace-free names used here the match starts at the first
		/// character.
		/// </summary>
		private static String twiceDottedStructure = @"([\S]*\.[\S]*)\.([\S]*)";

		/// <summary>
		/// Maps a full path, exactly as registered, to the controls bound to it. Every registration
		/// lands here, so one-dot paths such as "GameState.targetUser" live only in this table.
		/// </summary>
		private static HashDictionary<String, HashSet<Control>> structureToInterfacesLink = new HashDictionary<String, HashSet<Control>>(); 
		/// <summary>
		/// Maps a parent path to the controls bound to any of its direct children. A registration
		/// on "GameState.currentUser.quests" also files its control under "GameState.currentUser"
		/// here. Only names with two or more dots reach this table, and only their immediate parent
		/// is used: "GameState.currentUser.clan.news" is filed under "GameState.currentUser.clan",
		/// not under "GameState.currentUser".
		/// </summary>
		private static HashDictionary<String, HashSet<Control>> shortStructureToInterfacesLink = new HashDictionary<String, HashSet<Control>>(); 
		/// <summary>
		/// Maps a getter id to the state paths that getter fills. The key type is int? while
		/// lookups start from an int, so getInterfacesListByGetter converts first. Paths sit in a
		/// set of strings, so listing the same path twice for one id keeps one copy.
		/// </summary>
		private static HashDictionary<int?, HashSet<String>> getterToStructuresLink = new HashDictionary<int?, HashSet<String>>();
		/// <summary>
		/// Raised only by initAllLinks after both tables are filled. The update coroutine does
		/// nothing while it is false; getInterfacesListByGetter itself does not check it.
		/// </summary>
		private static bool linksInitialized = false;

		/// <summary>
		/// Resolves the control by name in ControlCollection at the moment of registration and
		/// stores the object returned then. The link is to that object, not to the name, so if the
		/// collection later returns a different object for the name, this entry still holds the
		/// earlier one.
		/// </summary>
		public static void addStructToIntrNameLink(String structName, String intrfcName) {
			// The value is stored as returned; the update coroutine skips null entries when it
			// walks the resulting sets.
			addStructToInterfaceLink(structName, ControlCollection.getInstance().getNamedControl(intrfcName));
		}

		/// <summary>
		/// Files one control under a path in both tables where the path allows it. Example:
		/// ("GameState.currentUser.quests", QuestComplete) adds QuestComplete to the short table
		/// under "GameState.currentUser" and to the full table under
		/// "GameState.currentUser.quests". ("GameState.targetUser", Loupe) touches only the full
		/// table.
		/// </summary>
		private static void addStructToInterfaceLink(String structName, Control intrfc) {
			
			// Uses the same pattern as the lookup side, so registration and lookup agree on what a
			// path's parent is.
			Match match = Regex.Match(structName, twiceDottedStructure);
			if (match.Success) {
				String shortName = match.Groups[1].Value;
				// Creates the parent's set on first use. Later registrations under the same parent
				// add into it, and a control already present is not added a second time.
				if (!shortStructureToInterfacesLink.Contains(shortName)) {
					shortStructureToInterfacesLink.Add(shortName, new HashSet<Control>());
				}
				shortStructureToInterfacesLink[shortName].Add(intrfc);
			}
			// The full-path entry is written for every name, whether or not it matched the
			// pattern.
			if (!structureToInterfacesLink.Contains(structName)) {
				structureToInterfacesLink.Add(structName, new HashSet<Control>());
			}
			structureToInterfacesLink[structName].Add(intrfc);

		}

		/// <summary>
		/// Records that a getter fills a path, using the same create-on-first-use pattern as the
		/// interface tables. The path is not checked against any binding here; a path with no
		/// controls is kept and simply adds nothing at lookup.
		/// </summary>
		public static void addGetterToStructsLink(int? getterId, String structName) {
			
			if (!getterToStructuresLink.Contains(getterId)) {
				getterToStructuresLink.Add(getterId, new HashSet<string>());
			}
			getterToStructuresLink[getterId].Add(structName);
			
		}

		/// <summary>
		/// Hard-coded bindings between state paths and the names of the controls that display them.
		/// Every call goes through addStructToIntrNameLink, so each name is resolved against
		/// whatever ControlCollection holds when this runs. Pairs that repeat, such as the second
		/// BonusSlider on "GameState.userOnlineBonus", are absorbed by the sets and change nothing.
		/// </summary>
		private static void initStructToInterfacesLinks() {
						
			// A one-dot path, found only under its own text. Getter 2202 lists exactly this path,
			// so CategoryClan refreshes when that getter completes.
			addStructToIntrNameLink("GameState.clanActivities", "CategoryClan");
			
						
			// The Loupe family is bound to the four top-level city and user paths. These have one
			// dot, so a getter reaches them either by naming the path itself (2010, 2020 and 2040
			// name several) or by naming a direct child, whose parent lookup lands here. Example:
			// getter 22 lists "GameState.currentUser.money", whose parent "GameState.currentUser"
			// yields every Loupe control and CityInfo1.
			addStructToIntrNameLink("GameState.targetUser", "Loupe");
			addStructToIntrNameLink("GameState.targetCity", "Loupe");
			addStructToIntrNameLink("GameState.currentUser", "Loupe");
			addStructToIntrNameLink("GameState.currentCity", "Loupe");
			addStructToIntrNameLink("GameState.targetUser", "Loupe5");
			addStructToIntrNameLink("GameState.targetCity", "Loupe5");
			addStructToIntrNameLink("GameState.currentUser", "Loupe5");
			addStructToIntrNameLink("GameState.currentCity", "Loupe5");
			addStructToIntrNameLink("GameState.targetUser", "Loupe7");
			addStructToIntrNameLink("GameState.targetCity", "Loupe7");
			addStructToIntrNameLink("GameState.currentUser", "Loupe7");
			addStructToIntrNameLink("GameState.currentCity", "Loupe7");
			addStructToIntrNameLink("GameState.targetUser", "Loupe46713");
			addStructToIntrNameLink("GameState.targetCity", "Loupe46713");
			addStructToIntrNameLink("GameState.currentUser", "Loupe46713");
			addStructToIntrNameLink("GameState.currentCity", "Loupe46713");
			addStructToIntrNameLink("GameState.targetUser", "Loupe1");
			addStructToIntrNameLink("GameState.targetCity", "Loupe1");
			addStructToIntrNameLink("GameState.currentUser", "Loupe1");
			addStructToIntrNameLink("GameState.currentCity", "Loupe1");
			addStructToIntrNameLink("GameState.targetUser", "Loupe10");
			addStructToIntrNameLink("GameState.targetCity", "Loupe10");
			addStructToIntrNameLink("GameState.currentUser", "Loupe10");
			addStructToIntrNameLink("GameState.currentCity", "Loupe10");
			// Getter 2127 names this path, so FoundCity refreshes when that getter completes.
			addStructToIntrNameLink("GameState.randomFreeCord", "FoundCity");
			addStructToIntrNameLink("GameState.targetUser", "Loupe11");
			addStructToIntrNameLink("GameState.targetCity", "Loupe11");
			addStructToIntrNameLink("GameState.currentUser", "Loupe11");
			addStructToIntrNameLink("GameState.currentCity", "Loupe11");
			addStructToIntrNameLink("GameState.targetUser", "Loupe3");
			addStructToIntrNameLink("GameState.targetCity", "Loupe3");
			addStructToIntrNameLink("GameState.currentUser", "Loupe3");
			addStructToIntrNameLink("GameState.currentCity", "Loupe3");
			addStructToIntrNameLink("GameState.targetUser", "Loupe2");
			addStructToIntrNameLink("GameState.targetCity", "Loupe2");
			addStructToIntrNameLink("GameState.currentUser", "Loupe2");
			addStructToIntrNameLink("GameState.currentCity", "Loupe2");
			
			
		
			// cityGetResources is filled by getter 2041. That getter therefore refreshes
			// ViewportTop, and also GiveResToClan and Bank, which are bound to the same path
			// further down.
			addStructToIntrNameLink("GameState.cityGetResources", "ViewportTop");
			
			
			addStructToIntrNameLink("GameState.targetUser", "Loupe9");
			addStructToIntrNameLink("GameState.targetCity", "Loupe9");
			addStructToIntrNameLink("GameState.currentUser", "Loupe9");
			addStructToIntrNameLink("GameState.currentCity", "Loupe9");
		
			
			
			// The path has two dots, so QuestComplete is also filed under "GameState.currentUser"
			// in the short table. It refreshes for getters naming the quests path (230, 2028,
			// 2010) and also for getters naming the whole current user (2020, 2021, 2024, 2040).
			addStructToIntrNameLink("GameState.currentUser.quests", "QuestComplete");
			
			
			// Three current-city queue paths feed Accelerate. Each is also filed under
			// "GameState.currentCity" in the short table, so getters 2011, 2020, 2040, 2056 and
			// 2072, which name the current city, refresh Accelerate as well.
			addStructToIntrNameLink("GameState.currentCity.buildings", "Accelerate");
			addStructToIntrNameLink("GameState.currentCity.unitProductionQueue", "Accelerate");
			addStructToIntrNameLink("GameState.currentCity.buildingDestroyQueue", "Accelerate");
			
			addStructToIntrNameLink("GameState.currentCity.buildingDestroyQueue", "BuildingInfo");
			
			
			// Keys match only by exact text, so "GameState.currentUser.sityList" and
			// "GameState.currentUser.cityList" are separate entries. Getter 2021 lists both, so it
			// reaches UserProfile2 and ResourceInterface here, and CityInfo1 and UserProfile1
			// through the other spelling.
			addStructToIntrNameLink("GameState.currentUser.sityList", "UserProfile2");
			
			addStructToIntrNameLink("GameState.currentUser.sityList", "ResourceInterface");
			
			// This path has three dots and its parent is "GameState.currentUser.clan". Getter 140
			// names that parent, so it reaches ClanNews through the short table without listing
			// the news path. Getters 146 and 2185 name the path directly.
			addStructToIntrNameLink("GameState.currentUser.clan.news", "ClanNews");
			
			// Achievements listens on two different paths. Getters 2150 and 2152 name the
			// top-level one; getters 110, 2010 and 2024 name the targetUser child.
			addStructToIntrNameLink("GameState.targetUser.achievements", "Achievements");
			addStructToIntrNameLink("GameState.achievements", "Achievements");

			
			
			// clanHall has two dots, so its controls are also filed under "GameState.currentUser"
			// and refresh when the whole current user is fetched. Getters 13, 22 and 2042 name
			// clanHall itself.
			addStructToIntrNameLink("GameState.currentUser.clanHall", "ClanHall");
			
			addStructToIntrNameLink("GameState.currentUser.money", "ClanHall");
			// This path has three dots. Getter 2063 names it, so it reaches ClanHall and
			// MinistryBuild directly. Through the parent lookup on
			// "GameState.currentUser.clanHall" it also reaches every control bound there:
			// Ministry, ClanPublicPurse, ClanStatistics, ClanInfo, ClanSciences and
			// ClanHallBonuses.
			addStructToIntrNameLink("GameState.currentUser.clanHall.buildingQueue", "ClanHall");

			addStructToIntrNameLink("GameState.currentUser.clanHall", "Ministry");
			addStructToIntrNameLink("GameState.currentUser.clanHall", "ClanPublicPurse");
			addStructToIntrNameLink("GameState.currentUser.clanHall", "ClanStatistics");
			addStructToIntrNameLink("GameState.currentUser.clanHall", "ClanInfo");
			addStructToIntrNameLink("GameState.currentUser.clanHall", "ClanSciences");

			// The members path "GameState.currentUser.clan.members" has parent
			// "GameState.currentUser.clan". Getters 142 and 2182, which name members, also pull in
			// every control bound to the clan path through the parent lookup.
			addStructToIntrNameLink("GameState.currentUser.clan", "Ministry");
			addStructToIntrNameLink("GameState.currentUser.clan", "ClanJoinSucccessful");
			addStructToIntrNameLink("GameState.currentUser.clan.members", "ClanJoinSucccessful");
			addStructToIntrNameLink("GameState.currentUser.clan.members", "Ministry");
			addStructToIntrNameLink("GameState.currentUser.clan.bonuses", "Ministry");

			addStructToIntrNameLink("GameState.currentUser.clan.bonuses", "MinistryBuild");
			addStructToIntrNameLink("GameState.currentUser.clanHall", "MinistryBuild");
			addStructToIntrNameLink("GameState.currentUser.clan", "MinistryBuild");
			addStructToIntrNameLink("GameState.currentUser.clan.members", "MinistryBuild");

			addStructToIntrNameLink("GameState.currentUser.clanHall", "ClanHallBonuses");
			addStructToIntrNameLink("GameState.currentUser.clan", "ClanHallBonuses");
			addStructToIntrNameLink("GameState.currentUser.clan.members", "ClanHallBonuses");

			addStructToIntrNameLink("GameState.currentUser.clanHall.buildingQueue", "MinistryBuild");

			
			addStructToIntrNameLink("GameState.targetCity", "Teleport");		
			
			
			
			// armyMovement has one dot. Getter 2160 names it and reaches Accelerate here, plus
			// CampaignLocalMap, CampaignGlobalMap, BonusSlider, ArmyMovements and
			// ProgressAgregator, which are bound to the same path below.
			addStructToIntrNameLink("GameState.armyMovement", "Accelerate");
			
			
			
			addStructToIntrNameLink("GameState.currentCity.buildings", "Accelerate");
			addStructToIntrNameLink("GameState.currentCity.buildingQueue", "Accelerate");
			// premiumItems feeds six controls here and SendArmyChooseBuffs further down. Getters
			// 52, 55, 58, 63, 83, 2036 and 2075 name it. Because it is a current-user child,
			// naming the whole current user reaches these controls too.
			addStructToIntrNameLink("GameState.currentUser.premiumItems", "Accelerate");
			addStructToIntrNameLink("GameState.currentUser.premiumItems", "Premium");
			addStructToIntrNameLink("GameState.currentUser.premiumItems", "ChangeName");
			addStructToIntrNameLink("GameState.currentUser.premiumItems", "CastleRespectPremiumItems");
			addStructToIntrNameLink("GameState.currentUser.premiumItems", "EnterCityNameWindow");
			addStructToIntrNameLink("GameState.currentUser.premiumItems", "ChangeClanName");
			
			// Getter 2037 names userOnlineBonus and so refreshes every control on these lines.
			// BonusSlider is listed twice and kept once.
			addStructToIntrNameLink("GameState.userOnlineBonus", "DailyBonus");
			addStructToIntrNameLink("GameState.userOnlineBonus", "Chest");
			addStructToIntrNameLink("GameState.userOnlineBonus", "BonusSlider");
			addStructToIntrNameLink("GameState.userOnlineBonus", "CastleRespectPremiumItems");
			addStructToIntrNameLink("GameState.userOnlineBonus", "BonusSlider");
			addStructToIntrNameLink("GameState.userOnlineBonus", "CityArmy");
			
			addStructToIntrNameLink("GameState.currentUser.bonuses", "BonusSlider");
			addStructToIntrNameLink("GameState.currentUser.bonuses", "Premium");
			

			
			// Getters 2401 and 2402 each name both chat paths, so either one yields Chat, held
			// once in the result.
			addStructToIntrNameLink("GameState.chat", "Chat");
			addStructToIntrNameLink("GameState.clanChat", "Chat");
			
			// Reports and ViewportRight follow all three mail-type paths. Getters 92, 2101, 2103,
			// 2104, 2105 and 2107 name dialogs; getters 89 and 2110 name reports.
			addStructToIntrNameLink("GameState.currentUser.dialogs", "Reports");
			addStructToIntrNameLink("GameState.currentUser.reports", "Reports");
			addStructToIntrNameLink("GameState.currentUser.reportsReconnoitre", "Reports");
			
			addStructToIntrNameLink("GameState.currentUser.dialogs", "ViewportRight");
			addStructToIntrNameLink("GameState.currentUser.reports", "ViewportRight");
			addStructToIntrNameLink("GameState.currentUser.reportsReconnoitre", "ViewportRight");
			
			
			// Getter 2055 names HospitalTroops; its parent lookup also adds the controls bound to
			// the whole current city.
			addStructToIntrNameLink("GameState.currentCity.HospitalTroops", "Hospital");


			// clanHalls is named by getter 2201 and is bound to ClanInfo as well, further down.
			addStructToIntrNameLink("GameState.clanHalls", "ClanClanHallPositions");
			
			addStructToIntrNameLink("GameState.currentUser.clan", "ClanSciences");
			addStructToIntrNameLink("GameState.unionScience", "ClanSciences");
			addStructToIntrNameLink("GameState.currentUser.clan.members", "ClanSciences");

			addStructToIntrNameLink("GameState.currentUser.clan.members", "ClanPublicPurse");
			addStructToIntrNameLink("GameState.currentUser.clan.members", "PublicPurseGive");

			addStructToIntrNameLink("GameState.currentUser.clan.dictMemberCallHelpRes", "PublicPurseGive");
			
			addStructToIntrNameLink("GameState.currentUser.clan.members", "PublicPurseRequest");
			addStructToIntrNameLink("GameState.currentUser.clan.members", "PublicPurseStatistics");
			addStructToIntrNameLink("GameState.currentUser.clan.members", "ClanInfo");

			
			// The campaign maps follow army movement, the current campaign point and campaign
			// reports. Getter 2162 names armyMovementCompany, getter 3013 names the campaign
			// point, and getters 89 and 2110 name companyReports.
			addStructToIntrNameLink("GameState.armyMovementCompany", "CampaignLocalMap");
			
			addStructToIntrNameLink("GameState.armyMovement", "CampaignLocalMap");
			
			
			addStructToIntrNameLink("GameState.currentCampaignPoint", "CampaignLocalMap");
			
			addStructToIntrNameLink("GameState.currentUser.companyReports", "CampaignLocalMap");
			
			
			
			addStructToIntrNameLink("GameState.armyMovementCompany", "CampaignGlobalMap");
			
			addStructToIntrNameLink("GameState.armyMovement", "CampaignGlobalMap");
			
			
			addStructToIntrNameLink("GameState.currentCampaignPoint", "CampaignGlobalMap");
			
			addStructToIntrNameLink("GameState.currentUser.companyReports", "CampaignGlobalMap");
			
			
			
			addStructToIntrNameLink("GameState.armyMovementCompany", "BonusSlider");
			
			addStructToIntrNameLink("GameState.armyMovement", "BonusSlider");
			
			
			addStructToIntrNameLink("GameState.currentCampaignPoint", "BonusSlider");
			addStructToIntrNameLink("GameState.currentUser.companyReports", "BonusSlider");
			
			addStructToIntrNameLink("GameState.armyMovement", "ArmyMovements");
			addStructToIntrNameLink("GameState.carriageMovement", "ArmyMovements");
			
			// The market windows are bound both to carriageMovement, named by getter 2038, and to
			// the current city's carriage path, named by getters 130, 131, 132, 2057, 2172, 2173
			// and 2174.
			addStructToIntrNameLink("GameState.carriageMovement", "Market");
			addStructToIntrNameLink("GameState.carriageMovement", "MarketLotInfo");
			addStructToIntrNameLink("GameState.carriageMovement", "MarketMyLots");
			addStructToIntrNameLink("GameState.carriageMovement", "MarketLotInfoMy");
			addStructToIntrNameLink("GameState.carriageMovement", "MarketSend");
			
			
			addStructToIntrNameLink("GameState.currentCity.carriage", "ArmyMovements");
			
			addStructToIntrNameLink("GameState.currentCity.carriage", "Market");
			addStructToIntrNameLink("GameState.currentCity.carriage", "MarketLotInfo");
			addStructToIntrNameLink("GameState.currentCity.carriage", "MarketMyLots");
			addStructToIntrNameLink("GameState.currentCity.carriage", "MarketLotInfoMy");
			addStructToIntrNameLink("GameState.currentCity.carriage", "MarketSend");
			
			
			// Getters 3001 and 3002 name priceList.
			addStructToIntrNameLink("GameState.priceList", "Bank");
			

			// BuildingInfo depends on many fields of the current city. Each has two dots, so all
			// of them are also filed under "GameState.currentCity" in the short table, and a
			// getter naming only the current city refreshes BuildingInfo too.
			addStructToIntrNameLink("GameState.currentCity.productivity", "BuildingInfo");
			addStructToIntrNameLink("GameState.currentCity.resProductivity", "BuildingInfo");
			addStructToIntrNameLink("GameState.currentCity.resourcesTimestamp", "BuildingInfo");
			addStructToIntrNameLink("GameState.currentCity.buildingQueue", "BuildingInfo");
			addStructToIntrNameLink("GameState.currentCity.store", "BuildingInfo");
			addStructToIntrNameLink("GameState.currentCity.maxStore", "BuildingInfo");
			addStructToIntrNameLink("GameState.currentUser.money", "BuildingInfo");
			// purchaseType has one dot; getter 2320 names it.
			addStructToIntrNameLink("GameState.purchaseType", "BuildingInfo");
			addStructToIntrNameLink("GameState.currentCity.objectsEvents", "BuildingInfo");
			addStructToIntrNameLink("GameState.currentUser.queueLength", "BuildingInfo");
			
			
			// Getter 2196 names listOfClan.
			addStructToIntrNameLink("GameState.listOfClan", "ListOfClan");
			
			addStructToIntrNameLink("GameState.currentUser.reports", "Reports");
			addStructToIntrNameLink("GameState.currentUser.clan.members", "ClanMe");
			addStructToIntrNameLink("GameState.currentUser.reportsReconnoitre", "Reports");
			addStructToIntrNameLink("GameState.currentUser.dialogs", "Reports");
			addStructToIntrNameLink("GameState.currentUser.dialogs", "Correspond");
			addStructToIntrNameLink("GameState.targetUser", "Correspond");
			addStructToIntrNameLink("GameState.cityForClanHelp", "ClanHelp");
			addStructToIntrNameLink("GameState.currentUser.clan.members", "ClanHelpRes");
			addStructToIntrNameLink("GameState.currentUser.clanInvites", "ClanJoin");
			
			addStructToIntrNameLink("GameState.currentCity.troopsList", "CityArmy");
			// reinforce is named by getters 121 and 2043. It feeds CityArmy and Reinforces here,
			// and ProgressAgregator and ClanHallArmy further down.
			addStructToIntrNameLink("GameState.reinforce", "CityArmy");
			addStructToIntrNameLink("GameState.reinforce", "Reinforces");

			// CityInfo1 is bound to specific fields here and, on later lines, to the whole city
			// and user paths. A field such as "GameState.targetCity.name" also reaches the
			// controls bound to "GameState.targetCity" through the parent lookup. Getter 42 names
			// the city name paths, so it refreshes the Loupe family, Teleport and SendRes
			// alongside CityInfo1.
			addStructToIntrNameLink("GameState.profileCityVec", "CityInfo1");
			addStructToIntrNameLink("GameState.targetCity.name", "CityInfo1");
			addStructToIntrNameLink("GameState.targetCity.cellCoordinates", "CityInfo1");
			addStructToIntrNameLink("GameState.targetCity.cultureProductivity", "CityInfo1");
			addStructToIntrNameLink("GameState.targetCity.population", "CityInfo1");
			addStructToIntrNameLink("GameState.targetUser.id", "CityInfo1");
			addStructToIntrNameLink("GameState.targetUser.login", "CityInfo1");
			addStructToIntrNameLink("GameState.targetUser.clan", "CityInfo1");
			addStructToIntrNameLink("GameState.targetUser.culture", "CityInfo1");
			addStructToIntrNameLink("GameState.targetUser.relation", "CityInfo1");
			addStructToIntrNameLink("GameState.currentUser.cityList", "CityInfo1");
			addStructToIntrNameLink("GameState.currentUser.culture", "CityInfo1");
			
			addStructToIntrNameLink("GameState.currentCity.buildings", "CityInfo1");
			
			addStructToIntrNameLink("GameState.currentCity.resourcesTimestamp", "CityInfo1");
			
			addStructToIntrNameLink("GameState.currentCity.store", "CityInfo1");
			addStructToIntrNameLink("GameState.currentCity.maxStore", "CityInfo1");
			addStructToIntrNameLink("GameState.currentCity.science", "CityInfo1");
			addStructToIntrNameLink("GameState.currentCity.troops", "CityInfo1");
			// These top-level paths make CityInfo1 respond to getters that fetch a whole city or
			// user, such as 2010, 2011, 2020 and 2040, independently of the field-level entries
			// above.
			addStructToIntrNameLink("GameState.currentCity", "CityInfo1");
			addStructToIntrNameLink("GameState.currentUser", "CityInfo1");
			addStructToIntrNameLink("GameState.targetCity", "CityInfo1");
			addStructToIntrNameLink("GameState.targetUser", "CityInfo1");

			// Getter 2181 names targetClan. Getter 2187 names its achievements child, whose parent
			// lookup also lands on this entry.
			addStructToIntrNameLink("GameState.targetClan", "ClanInfo");

			addStructToIntrNameLink("GameState.currentUser.clan", "ClanInfo");
			addStructToIntrNameLink("GameState.targetClan.achievements", "ClanInfo");
			
			addStructToIntrNameLink("GameState.clanHalls", "ClanInfo");
			
			
			addStructToIntrNameLink("GameState.currentUser.clan.clanInvites", "ClanInviteList");

			addStructToIntrNameLink("GameState.currentUser.clan.members", "ClanList");
			addStructToIntrNameLink("GameState.currentUser.clan.members", "ClanStatistics");
			addStructToIntrNameLink("GameState.currentUser.clan.members", "MinistryAppoint");

			// Only the bonuses child of targetField is bound. Getter 2330 names
			// "GameState.targetField", and the short table maps that parent to FieldArmy, Field
			// and Loupe6.
			addStructToIntrNameLink("GameState.targetField.bonuses", "FieldArmy");
			addStructToIntrNameLink("GameState.targetField.bonuses", "Field");
			addStructToIntrNameLink("GameState.targetField.bonuses", "Loupe6");

			// Marks follows the marker list and the world map tiles. Getters 200, 201 and 2121
			// name the markers; getter 2122 names the tiles.
			addStructToIntrNameLink("GameState.currentUser.markers", "Marks");
			addStructToIntrNameLink("WorldMap.allWmTiles", "Marks");
			
			// Premium and CastleRespectPremiumItems share the same five source paths.
			// fillWarehouse is named by getters 2012, 2321 and 2323, lstSubscriptions by 2300, and
			// lstMercenaries by 2370.
			addStructToIntrNameLink("GameState.currentUser.money", "Premium");
			addStructToIntrNameLink("GameState.lstSubscriptions", "Premium");
			addStructToIntrNameLink("GameState.currentUser.subscriptions", "Premium");
			addStructToIntrNameLink("GameState.lstMercenaries", "Premium");
			addStructToIntrNameLink("GameState.fillWarehouse", "Premium");
			
			
			
			addStructToIntrNameLink("GameState.currentUser.money", "CastleRespectPremiumItems");
			addStructToIntrNameLink("GameState.lstSubscriptions", "CastleRespectPremiumItems");
			addStructToIntrNameLink("GameState.currentUser.subscriptions", "CastleRespectPremiumItems");
			addStructToIntrNameLink("GameState.lstMercenaries", "CastleRespectPremiumItems");
			addStructToIntrNameLink("GameState.fillWarehouse", "CastleRespectPremiumItems");
			
			// UserProfile1 mixes one-dot paths (profileUserVec, achievements, authData,
			// targetUser) with current-user fields; the fields also reach it through the short
			// table. authData is named by getters 10, 11, 13 and 14.
			addStructToIntrNameLink("GameState.profileUserVec", "UserProfile1");
			addStructToIntrNameLink("GameState.currentUser.id", "UserProfile1");
			addStructToIntrNameLink("GameState.achievements", "UserProfile1");
			addStructToIntrNameLink("GameState.currentUser.achievements", "UserProfile1");
			addStructToIntrNameLink("GameState.targetUser.achievements", "UserProfile1");
			addStructToIntrNameLink("GameState.currentUser.cityList", "UserProfile1");
			addStructToIntrNameLink("GameState.currentUser.money", "UserProfile1");
			addStructToIntrNameLink("GameState.authData", "UserProfile1");
			addStructToIntrNameLink("GameState.authData", "EnterNameWindow");
			addStructToIntrNameLink("GameState.targetUser", "UserProfile1");
			
			
			// targetUser now also feeds UserProfile2 and ResourceInterface, which are otherwise
			// bound to the current user's city list.
			addStructToIntrNameLink("GameState.targetUser", "UserProfile2");
			addStructToIntrNameLink("GameState.targetUser", "ResourceInterface");
			addStructToIntrNameLink("GameState.currentCity.buildings", "UserProfile2");
			addStructToIntrNameLink("GameState.currentUser.sityList", "CityInfo1");
			addStructToIntrNameLink("GameState.targetUser", "CityInfo1");
			addStructToIntrNameLink("GameState.targetCity", "CityInfo1");
			

			// ViewportLeftTop follows quests through several paths. Getter 2350 names
			// "GameState.quest". Its children restrictions and condition, named by getters 2352
			// and 2351, reach this entry through the parent lookup.
			addStructToIntrNameLink("GameState.currentUser.quests", "ViewportLeftTop");
			addStructToIntrNameLink("GameState.recommendedQuestId", "ViewportLeftTop");
			addStructToIntrNameLink("GameState.quest", "ViewportLeftTop");
			addStructToIntrNameLink("GameState.currentCity.buildings", "ViewportLeftTop");

			// The page fields are two-dot children of "GameState.rating", so they fill the short
			// table under that parent. Getter 2130 names the parent and collects Rating from both
			// tables, held once in the result set.
			addStructToIntrNameLink("GameState.rating", "Rating");
			addStructToIntrNameLink("GameState.rating.onPage", "Rating");
			addStructToIntrNameLink("GameState.rating.page", "Rating");
			addStructToIntrNameLink("GameState.rating.numRecords", "Rating");
			addStructToIntrNameLink("GameState.rating.records", "Rating");
			
			
			// ratingClan has the same layout and is named by getter 2131; it also feeds ClanInfo
			// below. ratingClanHall follows the same pattern and is named by getter 2132.
			addStructToIntrNameLink("GameState.ratingClan", "Rating");
			addStructToIntrNameLink("GameState.ratingClan.onPage", "Rating");
			addStructToIntrNameLink("GameState.ratingClan.page", "Rating");
			addStructToIntrNameLink("GameState.ratingClan.numRecords", "Rating");
			addStructToIntrNameLink("GameState.ratingClan.records", "Rating");

			addStructToIntrNameLink("GameState.ratingClan", "ClanInfo");

			addStructToIntrNameLink("GameState.ratingClanHall", "Rating");
			addStructToIntrNameLink("GameState.ratingClanHall.onPage", "Rating");
			addStructToIntrNameLink("GameState.ratingClanHall.page", "Rating");
			addStructToIntrNameLink("GameState.ratingClanHall.numRecords", "Rating");
			addStructToIntrNameLink("GameState.ratingClanHall.records", "Rating");
			
			// researchEvents is named by getters 70, 2082 and 2083, which refresh UnitUpgrade here
			// and ProgressAgregator below.
			addStructToIntrNameLink("GameState.currentCity.researchEvents", "UnitUpgrade");
			
			// unitProductionQueue is named by getters 100, 101, 2143 and 2145, and troops by
			// getters 101 and 2047.
			addStructToIntrNameLink("GameState.currentCity.unitProductionQueue", "UnitBuyQueue");
			addStructToIntrNameLink("GameState.currentCity.unitProductionQueue", "UnitBuy");
			addStructToIntrNameLink("GameState.currentCity.unitProductionQueue", "UnitInfo");
			addStructToIntrNameLink("GameState.currentCity.troops", "UnitBuyQueue");
			addStructToIntrNameLink("GameState.currentCity.troops", "UnitBuy");
			addStructToIntrNameLink("GameState.currentCity.troops", "UnitInfo");
			
			// Getter 2140 names troopShop. Getter 2141 names its restriction child, whose parent
			// lookup also reaches UnitBuy.
			addStructToIntrNameLink("GameState.troopShop", "UnitBuy");
			
			
			// Getters 2170 and 2171 name tradeLots; getter 2176 names tradeUserLots, which feeds
			// MarketMyLots.
			addStructToIntrNameLink("GameState.tradeLots", "Market");
			addStructToIntrNameLink("GameState.currentCity.carriage", "Market");
			
			addStructToIntrNameLink("GameState.currentCity.carriage", "MarketSend");
			
			addStructToIntrNameLink("GameState.tradeUserLots", "MarketMyLots");
						

			// ServerBuildingList is named by getters 2011, 2042, 2060 and 2061. The current-city
			// fields here also put ShopWindow under "GameState.currentCity" in the short table.
			addStructToIntrNameLink("GameState.currentCity.state", "ShopWindow");
			addStructToIntrNameLink("GameState.ServerBuildingList", "ShopWindow");
			addStructToIntrNameLink("GameState.currentCity.religionId", "ShopWindow");
			addStructToIntrNameLink("GameState.currentUser.capitalId", "ShopWindow");
			addStructToIntrNameLink("GameState.currentCity.id", "ShopWindow");
			addStructToIntrNameLink("GameState.currentCity.objectsEvents", "ShopWindow");
			addStructToIntrNameLink("GameState.currentCity.store", "ShopWindow");
			addStructToIntrNameLink("GameState.currentUser.money", "ShopWindow");
			
			
			addStructToIntrNameLink("GameState.currentCity.troops", "SendArmyChooseUnits");

			
			// Getters 2090 and 2095 name "GameState.science". Getter 2091 names its restrictions
			// child, whose parent lookup also reaches ScienceWindow.
			addStructToIntrNameLink("GameState.currentCity.scienceEvents", "ScienceWindow");
			addStructToIntrNameLink("GameState.currentCity.science", "ScienceWindow");
			addStructToIntrNameLink("GameState.currentCity.productivity", "ScienceWindow");
			addStructToIntrNameLink("GameState.ServerBuildingList", "ScienceWindow");
			addStructToIntrNameLink("GameState.science", "ScienceWindow");
			addStructToIntrNameLink("GameState.currentUser.money", "ScienceWindow");
			addStructToIntrNameLink("GameState.currentCity.store", "ScienceWindow");
			
			// Rooms and RoomInfo share six source paths. Getters 63 and 2070 name
			// "GameState.rooms". Getter 2071 names its restrictions child and reaches both
			// controls through the parent lookup.
			addStructToIntrNameLink("GameState.rooms", "Rooms");
			addStructToIntrNameLink("GameState.currentCity.rooms", "Rooms");
			addStructToIntrNameLink("GameState.currentCity.roomEvents", "Rooms");
			addStructToIntrNameLink("GameState.currentUser.money", "Rooms");
			addStructToIntrNameLink("GameState.currentCity.roomBonusMade", "Rooms");
			addStructToIntrNameLink("GameState.currentCity.roomBonusExpire", "Rooms");
			
			addStructToIntrNameLink("GameState.rooms", "RoomInfo");
			addStructToIntrNameLink("GameState.currentCity.rooms", "RoomInfo");
			addStructToIntrNameLink("GameState.currentCity.roomEvents", "RoomInfo");
			addStructToIntrNameLink("GameState.currentUser.money", "RoomInfo");
			addStructToIntrNameLink("GameState.currentCity.roomBonusMade", "RoomInfo");
			addStructToIntrNameLink("GameState.currentCity.roomBonusExpire", "RoomInfo");
			
			// Altar refreshes through the bonuses path (getters 2010 and 2022) and the resource
			// productivity path (getter 2041).
			addStructToIntrNameLink("GameState.currentUser.bonuses", "Altar");
			addStructToIntrNameLink("GameState.currentCity.resProductivity", "Altar");

			// ProgressAgregator is bound to the timed queues and movements, so a getter naming any
			// one of them refreshes it.
			addStructToIntrNameLink("GameState.armyMovement", "ProgressAgregator");
			addStructToIntrNameLink("GameState.carriageMovement", "ProgressAgregator");
			addStructToIntrNameLink("GameState.currentCity.carriage", "ProgressAgregator");
			addStructToIntrNameLink("GameState.currentCity.science", "ProgressAgregator");
			addStructToIntrNameLink("GameState.currentCity.scienceEvents", "ProgressAgregator");
			addStructToIntrNameLink("GameState.currentCity.unitProductionQueue", "ProgressAgregator");
			addStructToIntrNameLink("GameState.currentCity.researchEvents", "ProgressAgregator");
			addStructToIntrNameLink("GameState.currentCity.buildingDestroyQueue", "ProgressAgregator");
			addStructToIntrNameLink("GameState.reinforce", "ProgressAgregator");

			addStructToIntrNameLink("GameState.currentUser.bonuses", "SendArmyChooseBuffs");
			addStructToIntrNameLink("GameState.currentUser.premiumItems", "SendArmyChooseBuffs");

			// Getters 251 and 3008 name respectContractsEvents.
			addStructToIntrNameLink("GameState.currentCity.respectContractsEvents", "CastleRespect");

			// Getter 2195 names clanmateHelpQueue, and getter 3009 names respect. Getter 2191
			// reaches ClanHelp through cityForClanHelp, bound above.
			addStructToIntrNameLink("GameState.clanmateHelpQueue", "ClanHelp");
			addStructToIntrNameLink("GameState.currentUser.respect", "ClanHelp");

			addStructToIntrNameLink("GameState.targetCity", "SendRes");
			addStructToIntrNameLink("GameState.currentCity.carriage", "SendRes");

			// The four attack lists are named by getters 2197, 2198, 2199 and 2200 in the same
			// order as these bindings.
			addStructToIntrNameLink("GameState.currentUser.clan.attacksFromClan", "ClanAlliesAttacks");

			addStructToIntrNameLink("GameState.currentUser.money", "GiveResToClan");
			addStructToIntrNameLink("GameState.cityGetResources", "GiveResToClan");

			addStructToIntrNameLink("GameState.currentUser.clan.attacksToClan", "ClanAttacksOnClan");
			addStructToIntrNameLink("GameState.currentUser.clan.clanAttacks", "ClanAttacks");
			addStructToIntrNameLink("GameState.currentUser.clan.attacksToClanhall", "ClanAttacksOnClanhall");

			addStructToIntrNameLink("GameState.cityGetResources", "Bank");

			addStructToIntrNameLink("GameState.reinforce", "ClanHallArmy");

			addStructToIntrNameLink("GameState.targetUser", "CampaignPointInfo");

			// BuildingAgregator follows the building queue (getter 2063), the buildings list and
			// objectsEvents (getters 51, 52, 55, 58 and 2062).
			addStructToIntrNameLink("GameState.currentCity.buildingQueue", "BuildingAgregator");
			addStructToIntrNameLink("GameState.currentCity.buildings", "BuildingAgregator");
			addStructToIntrNameLink("GameState.currentCity.objectsEvents", "BuildingAgregator");

			// This path lies outside GameState. Getter 3002 names both it and
			// "GameState.priceList", so completing 3002 yields Bank and ViewportTop, with Bank
			// held once.
			addStructToIntrNameLink("PriceListNew.Promo", "ViewportTop");
			addStructToIntrNameLink("PriceListNew.Promo", "Bank");
			
		}

		/// <summary>
		/// Hard-coded list of the state paths each numbered getter fills. An id may appear in
		/// several places (2077 and 2110 each appear twice), and a path may repeat for one id; the
		/// per-id set keeps each path once. Only the id-to-path relation matters at lookup, so the
		/// order of these calls has no effect.
		/// </summary>
		private static void initGetterToStructsLinks() {
			
			addGetterToStructsLink(2202, "GameState.clanActivities");
			
			addGetterToStructsLink(2107, "GameState.currentUser.dialogs");

			addGetterToStructsLink(2013, "GameState.currentUser.clanHall");
			addGetterToStructsLink(2193, "GameState.currentUser.clan.bonuses");
			//Add to chat
			addGetterToStructsLink(2402, "GameState.chat");
			addGetterToStructsLink(2402, "GameState.clanChat");

			addGetterToStructsLink(2401, "GameState.chat");
			addGetterToStructsLink(2401, "GameState.clanChat");

			//Add to reports
			addGetterToStructsLink(2110, "GameState.currentUser.reports");
			addGetterToStructsLink(2110, "GameState.currentUser.companyReports");

			addGetterToStructsLink(2104, "GameState.currentUser.dialogs");
			addGetterToStructsLink(2103, "GameState.currentUser.dialogs");
			addGetterToStructsLink(2107, "GameState.currentUser.dialogs");
			addGetterToStructsLink(2036, "GameState.currentUser.premiumItems");
			addGetterToStructsLink(2037, "GameState.userOnlineBonus");
			//Authorization
			addGetterToStructsLink(10, "GameState.authData");
			// Getters 11 and 13 list the same five one-dot paths, so they resolve to the same
			// controls. They get UserProfile1 and EnterNameWindow through authData, and nothing
			// through token, user_id, server or currentState, which have no bindings in
			// initStructToInterfacesLinks.
			addGetterToStructsLink(11, "GameState.authData");
			addGetterToStructsLink(11, "GameState.token");
			addGetterToStructsLink(11, "GameState.user_id");
			addGetterToStructsLink(11, "GameState.server");
			addGetterToStructsLink(11, "GameState.currentState");

			addGetterToStructsLink(13, "GameState.authData");
			addGetterToStructsLink(13, "GameState.token");
			addGetterToStructsLink(13, "GameState.user_id");
			addGetterToStructsLink(13, "GameState.server");
			addGetterToStructsLink(13, "GameState.currentState");

			addGetterToStructsLink(14, "GameState.authData");
			// Getter 20 names three current-user fields that have no bindings of their own. It
			// still yields controls because each field's parent, "GameState.currentUser", is
			// looked up in the full table, which gives the Loupe family and CityInfo1.
			addGetterToStructsLink(20, "GameState.currentUser.gender");
			addGetterToStructsLink(20, "GameState.currentUser.email");
			addGetterToStructsLink(20, "GameState.currentUser.About");
			addGetterToStructsLink(22, "GameState.currentUser.money");
			addGetterToStructsLink(22, "GameState.currentUser.clanHall");
			addGetterToStructsLink(22, "GameState.currentCity.essence");
			addGetterToStructsLink(23, "GameState.currentUser.subscriptions");
			addGetterToStructsLink(23, "GameState.currentUser.money");
			addGetterToStructsLink(23, "GameState.currentUser.queueLength");

			addGetterToStructsLink(2034, "GameState.currentUser.subscriptions");
			addGetterToStructsLink(2034, "GameState.currentUser.money");
			addGetterToStructsLink(2034, "GameState.currentUser.queueLength");


			addGetterToStructsLink(24, "GameState.currentUser.money");
			addGetterToStructsLink(24, "GameState.mercenaries");


			addGetterToStructsLink(26, "GameState.currentUser.money");
			addGetterToStructsLink(26, "GameState.currentUser.timers");

			addGetterToStructsLink(27, "GameState.targetUser.login");
			addGetterToStructsLink(27, "GameState.currentUser.login");

			addGetterToStructsLink(28, "GameState.tutorialFinish");
			addGetterToStructsLink(41, "GameState.currentUser.money");

			addGetterToStructsLink(42, "GameState.currentCity.name");
			addGetterToStructsLink(42, "GameState.targetCity.name");
			// Getter 50 resolves "GameState.currentCity.buildings" to Accelerate, CityInfo1,
			// UserProfile2, ViewportLeftTop and BuildingAgregator. Through the parent of each
			// current-city field, it also reaches the controls bound to the whole current city.
			addGetterToStructsLink(50, "GameState.currentCity.buildings");
			addGetterToStructsLink(50, "GameState.currentCity.mintHouse");
			addGetterToStructsLink(50, "GameState.currentCity.mintCoef");
			addGetterToStructsLink(50, "GameState.currentCity.university");
			addGetterToStructsLink(50, "GameState.currentCity.warAcademy");
			addGetterToStructsLink(50, "GameState.currentCity.mainBuilding");
			addGetterToStructsLink(50, "GameState.objects");
			// This path has two dots, so the parent lookup tries "VisibleMap.instance()". Neither
			// that name nor the full path is bound in initStructToInterfacesLinks, so the entry
			// adds controls only if a binding for one of them is added through
			// addStructToIntrNameLink.
			addGetterToStructsLink(50, "VisibleMap.instance().objects");

			addGetterToStructsLink(51, "GameState.objectforcancel");
			addGetterToStructsLink(51, "GameState.currentCity.objectsEvents");
			addGetterToStructsLink(51, "GameState.currentCity.objectsEvents");
			addGetterToStructsLink(51, "GameState.objectforcancel");
			addGetterToStructsLink(51, "GameState.event");

			addGetterToStructsLink(52, "GameState.tmpArray");
			addGetterToStructsLink(52, "GameState.currentCity.buildings");
			addGetterToStructsLink(52, "GameState.currentCity.objectsEvents");
			addGetterToStructsLink(52, "GameState.currentUser.money");
			addGetterToStructsLink(52, "GameState.currentUser.premiumItems");



			// Getters 53 and 54 list most of getter 50's paths. A path repeated for the same id,
			// as here with the VisibleMap path, is stored once.
			addGetterToStructsLink(53, "VisibleMap.instance().objects");
			addGetterToStructsLink(53, "GameState.currentMovingObjectCoord");
			addGetterToStructsLink(53, "GameState.flagObjectMoving");
			addGetterToStructsLink(53, "GameState.currentUser.money");
			addGetterToStructsLink(53, "GameState.currentCity.buildings");
			addGetterToStructsLink(53, "GameState.currentCity.mintHouse");
			addGetterToStructsLink(53, "GameState.currentCity.mintCoef");
			addGetterToStructsLink(53, "GameState.currentCity.university");
			addGetterToStructsLink(53, "GameState.currentCity.warAcademy");
			addGetterToStructsLink(53, "GameState.currentCity.mainBuilding");
			addGetterToStructsLink(53, "GameState.objects");
			addGetterToStructsLink(53, "VisibleMap.instance().objects");

			addGetterToStructsLink(54, "GameState.currentCity.religionId");
			addGetterToStructsLink(54, "GameState.currentCity.buildings");
			addGetterToStructsLink(54, "GameState.currentCity.buildings");
			addGetterToStructsLink(54, "GameState.currentCity.mintHouse");
			addGetterToStructsLink(54, "GameState.currentCity.mintCoef");
			addGetterToStructsLink(54, "GameState.currentCity.university");
			addGetterToStructsLink(54, "GameState.currentCity.warAcademy");
			addGetterToStructsLink(54, "GameState.currentCity.mainBuilding");
			addGetterToStructsLink(54, "GameState.objects");
			addGetterToStructsLink(54, "VisibleMap.instance().objects");


			addGetterToStructsLink(55, "GameState.currentUser.money");
			addGetterToStructsLink(55, "GameState.currentUser.premiumItems");
			addGetterToStructsLink(55, "GameState.currentCity.objectsEvents");
			addGetterToStructsLink(52, "GameState.currentCity.buildings");

			addGetterToStructsLink(58, "GameState.currentUser.money");
			addGetterToStructsLink(58, "GameState.currentUser.premiumItems");
			addGetterToStructsLink(58, "GameState.currentCity.objectsEvents");
			addGetterToStructsLink(58, "GameState.currentCity.buildings");

			addGetterToStructsLink(60, "GameState.currentCity.rooms");
			addGetterToStructsLink(60, "GameState.currentCity.roomEvents");
			addGetterToStructsLink(60, "GameState.currentUser.money");
			// Getter 2077 is listed here and again further down with overlapping paths. The set
			// merges them into rooms, roomEvents, money, roomBonusMade and roomBonusExpire.
			addGetterToStructsLink(2077, "GameState.currentCity.roomEvents");
			addGetterToStructsLink(2077, "GameState.currentUser.money");
			addGetterToStructsLink(2077, "GameState.currentCity.roomBonusMade");
			addGetterToStructsLink(2077, "GameState.currentCity.roomBonusExpire");
			addGetterToStructsLink(61, "GameState.currentCity.rooms");
			addGetterToStructsLink(61, "GameState.currentCity.roomEvents");
			addGetterToStructsLink(62, "GameState.currentCity.rooms");
			addGetterToStructsLink(62, "GameState.currentCity.roomEvents");
			addGetterToStructsLink(63, "GameState.currentCity.rooms");
			addGetterToStructsLink(63, "GameState.currentCity.roomEvents");
			addGetterToStructsLink(63, "GameState.currentUser.money");
			addGetterToStructsLink(63, "GameState.currentUser.premiumItems");
			addGetterToStructsLink(63, "GameState.rooms");
			addGetterToStructsLink(63, "GameState.currentCity.roomBonusMade");
			addGetterToStructsLink(63, "GameState.currentCity.roomBonusExpire");
			addGetterToStructsLink(63, "GameState.currentCity.roomBonusRemainEvent");
			addGetterToStructsLink(63, "GameState.currentCity.rooms");
			addGetterToStructsLink(63, "GameState.currentCity.roomEvents");
			addGetterToStructsLink(2075, "GameState.currentUser.money");
			addGetterToStructsLink(2075, "GameState.currentUser.premiumItems");

			addGetterToStructsLink(64, "GameState.currentUser.money");
			addGetterToStructsLink(64, "GameState.currentCity.rooms");
			addGetterToStructsLink(64, "GameState.currentCity.roomBonusMade");
			addGetterToStructsLink(64, "GameState.currentCity.roomBonusExpire");
			addGetterToStructsLink(2076, "GameState.currentCity.roomBonusMade");
			addGetterToStructsLink(2076, "GameState.currentCity.roomBonusExpire");

			addGetterToStructsLink(70, "GameState.researchforresearch");
			addGetterToStructsLink(70, "GameState.currentCity.researchEvents");
			addGetterToStructsLink(2083, "GameState.currentCity.researchEvents");
			addGetterToStructsLink(80, "GameState.currentCity.science");
			addGetterToStructsLink(80, "GameState.currentUser.money");
			addGetterToStructsLink(80, "GameState.currentCity.scienceEvents");

			// Getters 81 and 82 name unionScience, which yields ClanSciences, and several clan
			// children. Those children have no bindings, but their parent
			// "GameState.currentUser.clan" does, so the parent lookup adds Ministry, ClanInfo and
			// the other clan-bound controls.
			addGetterToStructsLink(81, "GameState.unionScience");
			addGetterToStructsLink(81, "GameState.currentUser.clan.progressUnionScience");
			addGetterToStructsLink(81, "GameState.currentUser.clan.progressStartTime");
			addGetterToStructsLink(81, "GameState.currentUser.clan.progressFinishTime");
			addGetterToStructsLink(81, "GameState.currentUser.clan.unionScienceResearchEvents");

			addGetterToStructsLink(82, "GameState.unionScience");
			addGetterToStructsLink(82, "GameState.currentUser.clan.activeUnionScience");
			addGetterToStructsLink(82, "GameState.currentUser.clan.unionScienceActivateEvents");

			addGetterToStructsLink(83, "GameState.currentUser.money");
			addGetterToStructsLink(83, "GameState.currentUser.premiumItems");
			addGetterToStructsLink(83, "GameState.currentCity.scienceEvents");
			addGetterToStructsLink(83, "GameState.currentCity.science");
			addGetterToStructsLink(83, "GameState.currentCity.university");

			addGetterToStructsLink(89, "GameState.currentUser.reports");
			addGetterToStructsLink(89, "GameState.currentUser.companyReports");

			// The mail getters 90, 91, 95, 96 and 97 name the mail chain and unread counters.
			// Apart from newMes, each is a current-user field with no binding of its own. The
			// parent lookup on "GameState.currentUser" still gives them the Loupe family and
			// CityInfo1.
			addGetterToStructsLink(90, "GameState.newMes");
			addGetterToStructsLink(90, "GameState.currentUser.sendingMail");
			addGetterToStructsLink(90, "GameState.currentUser.successfullyMailSent");
			addGetterToStructsLink(90, "GameState.currentUser.mailChain");
			addGetterToStructsLink(90, "GameState.currentUser.unreadMailCount");
			addGetterToStructsLink(90, "GameState.currentUser.unreadReportount");
			addGetterToStructsLink(90, "GameState.currentUser.mdc");

			addGetterToStructsLink(91, "GameState.newMes");
			addGetterToStructsLink(91, "GameState.currentUser.mailChain");
			addGetterToStructsLink(91, "GameState.currentUser.unreadMailCount");
			addGetterToStructsLink(91, "GameState.currentUser.unreadReportount");
			addGetterToStructsLink(91, "GameState.currentUser.mdc");
			addGetterToStructsLink(92, "GameState.currentUser.dialogs");
			addGetterToStructsLink(95, "GameState.newMes");
			addGetterToStructsLink(95, "GameState.currentUser.sendingMail");
			addGetterToStructsLink(95, "GameState.currentUser.successfullyMailSent");
			addGetterToStructsLink(95, "GameState.currentUser.mailChain");
			addGetterToStructsLink(95, "GameState.currentUser.unreadMailCount");
			addGetterToStructsLink(95, "GameState.currentUser.unreadReportount");
			addGetterToStructsLink(95, "GameState.currentUser.mdc");
			addGetterToStructsLink(96, "GameState.newMes");

			addGetterToStructsLink(96, "GameState.currentUser.mailChain");
			addGetterToStructsLink(96, "GameState.currentUser.unreadMailCount");
			addGetterToStructsLink(96, "GameState.currentUser.unreadReportount");
			addGetterToStructsLink(96, "GameState.currentUser.mdc");
			addGetterToStructsLink(97, "GameState.newMes");


			addGetterToStructsLink(97, "GameState.currentUser.mailChain");
			addGetterToStructsLink(97, "GameState.currentUser.unreadMailCount");
			addGetterToStructsLink(97, "GameState.currentUser.unreadReportount");
			addGetterToStructsLink(97, "GameState.currentUser.mdc");

			addGetterToStructsLink(100, "GameState.currentCity.unitProductionQueue");
			addGetterToStructsLink(101, "GameState.currentUser.money");
			addGetterToStructsLink(101, "GameState.currentCity.unitProductionQueue");
			addGetterToStructsLink(101, "GameState.currentCity.troops");
			addGetterToStructsLink(2145, "GameState.currentCity.unitProductionQueue");

			addGetterToStructsLink(110, "GameState.currentUser.achievements");
			addGetterToStructsLink(110, "GameState.targetUser.achievements");
			addGetterToStructsLink(121, "GameState.reinforce");
			addGetterToStructsLink(122, "GameState.currentUser.money");

			addGetterToStructsLink(130, "GameState.currentCity.carriage");
			addGetterToStructsLink(131, "GameState.currentCity.carriage");
			addGetterToStructsLink(132, "GameState.currentCity.carriage");


			addGetterToStructsLink(133, "GameState.currentUser.money");
			addGetterToStructsLink(133, "GameState.exchangeCount");
			addGetterToStructsLink(133, "GameState.currentCity.resources");
			addGetterToStructsLink(133, "GameState.click");

			// Getter 140 names the clan path itself. Through the short table it also reaches
			// controls bound to clan children such as members, bonuses, news and clanInvites.
			addGetterToStructsLink(140, "GameState.currentUser.clanId");
			addGetterToStructsLink(140, "GameState.currentUser.clanRole");
			addGetterToStructsLink(140, "GameState.currentUser.clan");

			addGetterToStructsLink(140, "GameState.currentUser.clan.description");
			addGetterToStructsLink(140, "GameState.currentUser.clan.avatar");
			addGetterToStructsLink(140, "GameState.currentUser.clan.leaderId");

			addGetterToStructsLink(141, "GameState.currentUser.clanRole");

			addGetterToStructsLink(141, "GameState.currentUser.clanId");
			addGetterToStructsLink(141, "GameState.currentUser.clan");
			addGetterToStructsLink(143, "GameState.currentUser.clanRole");
			addGetterToStructsLink(144, "GameState.currentUser.clan.name");
			addGetterToStructsLink(146, "GameState.currentUser.clan.news");
			addGetterToStructsLink(147, "GameState.currentUser.clan.description");
			addGetterToStructsLink(142, "GameState.currentUser.clan.members");
			addGetterToStructsLink(150, "GameState.currentUser.clan");
			addGetterToStructsLink(150, "GameState.currentUser.clanId");
			addGetterToStructsLink(150, "GameState.currentUser.clanRole");
			addGetterToStructsLink(156, "GameState.currentUser.clan.tax");

			// Getters 200 and 201 name the marker list, which yields Marks, and the parent lookup
			// adds the controls bound to the whole current user.
			addGetterToStructsLink(200, "GameState.currentUser.markers");
			addGetterToStructsLink(200, "WorldMapTile.tiles");
			addGetterToStructsLink(201, "GameState.currentUser.markers");
			addGetterToStructsLink(201, "WorldMapTile.tiles");
			addGetterToStructsLink(202, "GameState.currentUser.exploreCoords");

			addGetterToStructsLink(220, "GameState.currentCity.settlerEvents");

			addGetterToStructsLink(221, "GameState.currentCity.money");
			addGetterToStructsLink(230, "GameState.currentCity.quests");
			addGetterToStructsLink(230, "GameState.currentUser.quests");
			addGetterToStructsLink(3002, "GameState.priceList");

			addGetterToStructsLink(3001, "GameState.priceList");
			addGetterToStructsLink(3000, "GameState.conditions");
			addGetterToStructsLink(2371, "GameState.mercenaries");
			addGetterToStructsLink(2370, "GameState.mercenaries");
			addGetterToStructsLink(2370, "GameState.lstMercenaries");

			addGetterToStructsLink(2352, "GameState.quest.restrictions");
			addGetterToStructsLink(2351, "GameState.quest.condition");
			addGetterToStructsLink(2196, "GameState.listOfClan");

			addGetterToStructsLink(2194, "GameState.currentUser.clan.dictMemberCallHelpRes");
			addGetterToStructsLink(2350, "GameState.quest");
			addGetterToStructsLink(2188, "GameState.currentUser.clan.clanInvites");
			addGetterToStructsLink(2182, "GameState.currentUser.clan.members");
			addGetterToStructsLink(2345, "GameState.currentUser.clan");
			addGetterToStructsLink(2345, "GameState.unionScience");
			addGetterToStructsLink(2344, "GameState.currentUser.clan");
			addGetterToStructsLink(2344, "GameState.unionScience");
			addGetterToStructsLink(2342, "GameState.currentUser.clan");
			addGetterToStructsLink(2342, "GameState.unionScience");
			addGetterToStructsLink(2341, "GameState.unionScience.restrictions");
			addGetterToStructsLink(2340, "GameState.unionScience");
			addGetterToStructsLink(2127, "GameState.randomFreeCord");
			addGetterToStructsLink(2330, "GameState.targetField");
			addGetterToStructsLink(2323, "GameState.fillWarehouse");
			addGetterToStructsLink(2322, "GameState.timersList");

			addGetterToStructsLink(2191, "GameState.cityForClanHelp");
			addGetterToStructsLink(2195, "GameState.clanmateHelpQueue");
			addGetterToStructsLink(2321, "GameState.fillWarehouse");
			addGetterToStructsLink(2320, "GameState.purchaseType");
			addGetterToStructsLink(2310, "GameState.dicHeroes");
			addGetterToStructsLink(2301, "GameState.dicSubscriptions.bonuses");
			addGetterToStructsLink(2300, "GameState.lstSubscriptions");
			addGetterToStructsLink(2300, "GameState.dicSubscriptions");
			addGetterToStructsLink(2188, "GameState.currentUser.clan.clanInvites");
			addGetterToStructsLink(2187, "GameState.currentUser.clan");
			addGetterToStructsLink(2187, "GameState.currentUser.clan.achievements");
			addGetterToStructsLink(2187, "GameState.targetUser.clan.achievements");
			addGetterToStructsLink(2187, "GameState.targetClan.achievements");
			addGetterToStructsLink(2186, "GameState.achievementClan");
			addGetterToStructsLink(2185, "GameState.currentUser.clan.news");
			addGetterToStructsLink(2184, "GameState.currentUser.clanInvites");
			addGetterToStructsLink(2183, "GameState.currentUser.clan.opponents");
			addGetterToStructsLink(2182, "GameState.currentUser.clan.members");
			addGetterToStructsLink(2021, "GameState.currentUser.sityList");
			addGetterToStructsLink(2181, "GameState.targetClan");
			addGetterToStructsLink(2181, "GameState.currentUser.clan");
			addGetterToStructsLink(2180, "GameState.clanLevels");
			addGetterToStructsLink(2171, "GameState.tradeLots");
			addGetterToStructsLink(2170, "GameState.tradeLots");

			addGetterToStructsLink(2161, "GameState.armyTroops.troops");
			addGetterToStructsLink(2160, "GameState.armyMovement");
			addGetterToStructsLink(2162, "GameState.armyMovementCompany");
			addGetterToStructsLink(2152, "GameState.achievements");

			addGetterToStructsLink(2150, "GameState.achievements");

			addGetterToStructsLink(2144, "GameState.troopUpgradesCost");

			addGetterToStructsLink(2143, "GameState.currentCity.unitProductionQueue");

			addGetterToStructsLink(2142, "GameState.troopUpgrades");

			addGetterToStructsLink(2141, "GameState.troopShop.restriction");
			addGetterToStructsLink(2140, "GameState.troopShop");
			addGetterToStructsLink(2130, "GameState.rating");
			addGetterToStructsLink(2131, "GameState.ratingClan");
			addGetterToStructsLink(2132, "GameState.ratingClanHall");

			addGetterToStructsLink(2122, "WorldMap.allWmTiles");
			addGetterToStructsLink(2121, "GameState.currentUser.markers");
			addGetterToStructsLink(2114, "ReportTypeStrings.strings");
			addGetterToStructsLink(2110, "GameState.currentUser.reports");
			addGetterToStructsLink(2110, "GameState.currentUser.companyReports");
			addGetterToStructsLink(2105, "GameState.currentUser.dialogs");
			addGetterToStructsLink(2104, "GameState.currentUser.dialogs");
			addGetterToStructsLink(2103, "GameState.currentUser.dialogs");
			addGetterToStructsLink(2101, "GameState.currentUser.dialogs");
			addGetterToStructsLink(2095, "GameState.currentCity.scienceEvents");
			addGetterToStructsLink(2095, "GameState.currentCity.science");
			addGetterToStructsLink(2095, "GameState.science");
			addGetterToStructsLink(2093, "GameState.currentCity.scienceEvents");
			addGetterToStructsLink(2092, "GameState.currentCity.science");
			addGetterToStructsLink(2092, "GameState.currentCity.scienceEvents");

			addGetterToStructsLink(2091, "GameState.science.restrictions");
			addGetterToStructsLink(2090, "GameState.science");
			addGetterToStructsLink(2084, "GameState.buildingTypeResearch");
			addGetterToStructsLink(2082, "GameState.currentCity.researchEvents");
			addGetterToStructsLink(2081, "GameState.researchListById.restriction");
			addGetterToStructsLink(2080, "GameState.researchListById");
			addGetterToStructsLink(2080, "GameState.researchListByData");
			addGetterToStructsLink(2074, "GameState.currentCity.roomBonusMade");
			addGetterToStructsLink(2074, "GameState.currentCity.roomBonusExpire");
			addGetterToStructsLink(2073, "GameState.currentCity.roomEvents");
			addGetterToStructsLink(2072, "GameState.currentCity");
			addGetterToStructsLink(2071, "GameState.rooms.restrictions");
			addGetterToStructsLink(2070, "GameState.rooms");
			addGetterToStructsLink(2077, "GameState.currentCity.rooms");
			addGetterToStructsLink(2077, "GameState.currentCity.roomEvents");
			addGetterToStructsLink(2077, "GameState.currentUser.money");

			addGetterToStructsLink(2064, "GameState.buildingProductivity");
			addGetterToStructsLink(2063, "GameState.currentCity.buildings");
			addGetterToStructsLink(2063, "GameState.currentCity.premiumItems");
			addGetterToStructsLink(2063, "GameState.currentCity.buildingQueue");
			addGetterToStructsLink(2063, "GameState.currentUser.clanHall.buildingQueue");
			addGetterToStructsLink(2062, "GameState.currentCity.objectsEvents");
			addGetterToStructsLink(2061, "GameState.ServerBuildingList");
			addGetterToStructsLink(2060, "GameState.ServerBuildingList");
			addGetterToStructsLink(2060, "GameState.wallCoords");
			addGetterToStructsLink(2060, "GameState.wallDestroyCoords");
			addGetterToStructsLink(2052, "GameState.currentCity.productivity");
			addGetterToStructsLink(2051, "GameState.currentCity.passiveBonuses");
			addGetterToStructsLink(2050, "GameState.currentCity.settlerEvents");
			addGetterToStructsLink(2049, "GameState.cultureCityCounts");
			addGetterToStructsLink(2048, "GameState.currentCity.hero");
			addGetterToStructsLink(2047, "GameState.currentCity.troops");
			addGetterToStructsLink(2047, "GameState.currentCity.troopsList");
			addGetterToStructsLink(2047, "GameState.currentCity.hero");
			addGetterToStructsLink(2055, "GameState.currentCity.HospitalTroops");
			addGetterToStructsLink(2043, "GameState.reinforce");
			addGetterToStructsLink(2046, "GameState.currentCity.rooms");
			addGetterToStructsLink(2045, "GameState.currentCity.science");
			addGetterToStructsLink(2044, "GameState.currentCity.research");
			addGetterToStructsLink(2042, "GameState.currentCity.buildings");
			addGetterToStructsLink(2042, "GameState.ServerBuildingList");
			addGetterToStructsLink(2042, "GameState.currentUser.clanHall");
			addGetterToStructsLink(2041, "GameState.cityGetResources");
			addGetterToStructsLink(2041, "GameState.currentCity.resProductivity");


			// Getter 2040 names all four top-level city and user paths. It collects their
			// full-table controls and, through the short table, every control bound to any direct
			// child of those paths.
			addGetterToStructsLink(2040, "GameState.targetCity");
			addGetterToStructsLink(2040, "GameState.targetUser");
			addGetterToStructsLink(2040, "GameState.currentCity");
			addGetterToStructsLink(2040, "GameState.currentUser");
			addGetterToStructsLink(2032, "GameState.createEstimateForGoldEvent");
			addGetterToStructsLink(2032, "GameState.showEstimateForGoldForCurrentuser");
			addGetterToStructsLink(2031, "GameState.tutorialFinish");
			addGetterToStructsLink(2029, "GameState.currentUser.timers");
			addGetterToStructsLink(2028, "GameState.currentUser.quests");
			addGetterToStructsLink(2028, "GameState.serverQuestToCheck");
			addGetterToStructsLink(2027, "GameState.agregator.progresses");
			addGetterToStructsLink(2038, "GameState.carriageMovement");
			addGetterToStructsLink(2057, "GameState.currentCity.carriage");
			addGetterToStructsLink(2026, "GameState.avatarList");
			addGetterToStructsLink(2026, "GameState.clanAvatarList");
			addGetterToStructsLink(2024, "GameState.targetUser.achievements");
			addGetterToStructsLink(2024, "GameState.targetUser");
			addGetterToStructsLink(2024, "GameState.currentUser.achievements");
			addGetterToStructsLink(2024, "GameState.currentUser");
			addGetterToStructsLink(2022, "GameState.currentUser.bonuses");

			addGetterToStructsLink(2021, "GameState.currentUser");
			addGetterToStructsLink(2021, "GameState.targetUser");
			addGetterToStructsLink(2021, "GameState.currentUser.cityList");
			addGetterToStructsLink(2021, "GameState.targetUser.cityList");
			addGetterToStructsLink(2020, "GameState.mainCity");
			addGetterToStructsLink(2020, "GameState.targetCity");
			addGetterToStructsLink(2020, "GameState.targetUser");
			addGetterToStructsLink(2020, "GameState.currentCity");
			addGetterToStructsLink(2020, "GameState.currentUser");
			addGetterToStructsLink(2012, "GameState.mercenaries");
			addGetterToStructsLink(2012, "GameState.currentUser.subscriptions");
			addGetterToStructsLink(2012, "GameState.currentUser.queueLength");
			addGetterToStructsLink(2012, "GameState.fillWarehouse");
			addGetterToStructsLink(2011, "GameState.currentCity");
			addGetterToStructsLink(2011, "GameState.mainCity");
			addGetterToStructsLink(2011, "GameState.currentUser.mainCityId");
			addGetterToStructsLink(2011, "GameState.currentCity.buildings");
			addGetterToStructsLink(2011, "GameState.ServerBuildingList");
			addGetterToStructsLink(2011, "VisibleMap.instance().objects");
			// Getter 2010 mixes whole-user paths with many current-user fields. The result draws
			// on all three lookups: exact, children and parent.
			addGetterToStructsLink(2010, "GameState.currentUser");
			addGetterToStructsLink(2010, "GameState.targetUser");
			addGetterToStructsLink(2010, "GameState.mainCity");
			addGetterToStructsLink(2010, "GameState.currentUser.cityList");
			addGetterToStructsLink(2010, "GameState.targetUser.cityList");
			addGetterToStructsLink(2010, "GameState.currentUser.unreadMailCount");
			addGetterToStructsLink(2010, "GameState.currentUser.bonuses");
			addGetterToStructsLink(2010, "GameState.currentUser.subscriptions");
			addGetterToStructsLink(2010, "GameState.currentUser.queueLength");
			addGetterToStructsLink(2010, "GameState.currentUser.timers");
			addGetterToStructsLink(2010, "GameState.currentUser.achievements");
			addGetterToStructsLink(2010, "GameState.targetUser.achievements");
			addGetterToStructsLink(2010, "GameState.currentUser.quests");
			addGetterToStructsLink(2010, "GameState.serverQuestToCheck");
			addGetterToStructsLink(2010, "GameState.currentUser.exploreCoords");
			addGetterToStructsLink(2003, "LocalizedStrings.strings");
			addGetterToStructsLink(2002, "GameState.dbServerVersion");
			addGetterToStructsLink(2002, "GameState.apkServerVersion");
			addGetterToStructsLink(2002, "GameState.showEstimateForGold");
			addGetterToStructsLink(2002, "GameState.serverSpeed");
			addGetterToStructsLink(2002, "GameState.serverProductivitySpeed");
			addGetterToStructsLink(2000, "GameState.serverList");

			// Getter 2056 names only the current city, but the short table gives it every control
			// bound to a direct current-city field, such as BuildingInfo, ShopWindow and Rooms.
			addGetterToStructsLink(2056, "GameState.currentCity");

			addGetterToStructsLink(3008, "GameState.currentCity.respectContractsEvents");
			addGetterToStructsLink(251, "GameState.currentCity.respectContractsEvents");
			addGetterToStructsLink(2174, "GameState.currentCity.carriage");
			addGetterToStructsLink(2172, "GameState.currentCity.carriage");
			addGetterToStructsLink(2173, "GameState.currentCity.carriage");
			addGetterToStructsLink(2176, "GameState.tradeUserLots");
			addGetterToStructsLink(2197, "GameState.currentUser.clan.attacksFromClan");
			addGetterToStructsLink(2198, "GameState.currentUser.clan.attacksToClan");
			addGetterToStructsLink(2199, "GameState.currentUser.clan.clanAttacks");
			addGetterToStructsLink(2200, "GameState.currentUser.clan.attacksToClanhall");
			addGetterToStructsLink(2201, "GameState.clanHalls");
			addGetterToStructsLink(2066, "GameState.currentCity.buildingDestroyQueue");
			addGetterToStructsLink(3009, "GameState.currentUser.respect");
			addGetterToStructsLink(3013, "GameState.currentCampaignPoint");
			addGetterToStructsLink(2058, "GameState.currentCity.buildings");
			// This is the second path for getter 3002, which also lists "GameState.priceList" near
			// the top.
			addGetterToStructsLink(3002, "PriceListNew.Promo");

		}

		/// <summary>
		/// Fills both tables, then raises the ready flag. The flag comes last, so a coroutine that
		/// checks it before this call has finished skips its refresh. Calling this again re-adds
		/// the same pairs; the sets keep them single, and the control names are resolved again.
		/// </summary>
		public static void initAllLinks() {
			
			initStructToInterfacesLinks();
			
			initGetterToStructsLinks();
			
			linksInitialized = true;
		}

		/// <summary>
		/// Collects the controls to refresh for a getter id by combining three lookups for each of
		/// its paths: the exact path, the path's children (short table) and the path's parent (full
		/// table). Example: getter 2330 names "GameState.targetField", which has no exact binding
		/// but yields FieldArmy, Field and Loupe6 as children. Returns null rather than an empty
		/// set when the id is unknown or none of its paths hits a binding.
		/// </summary>
		public static HashSet<Control> getInterfacesListByGetter(int getterId) {
			
			// Created by whichever lookup hits first, so null survives only when every lookup for
			// every path misses.
			HashSet<Control> intrfcs = null;
			
			// The getter table is keyed by int?, so the int is converted before it is used with
			// Contains and the indexer.
			int? getter = getterId;

			if (getterToStructuresLink.Contains(getter)) {

				
				// A C5 HashSet has no defined order, so neither the order of paths here nor the
				// order of controls in the result is fixed.
				foreach (String structName in getterToStructuresLink[getter]) {

					// Exact path: controls bound to this very path.
					if (structureToInterfacesLink.Contains(structName)) {

						if (intrfcs == null) {
							intrfcs = new HashSet<Control>();
						}

						intrfcs.AddAll(structureToInterfacesLink[structName]);

					}						

					// Children: the path used as a parent key. "GameState.currentUser.clan" here
					// returns controls bound to its members, news, bonuses and other direct
					// children.
					if (shortStructureToInterfacesLink.Contains(structName)) {
						
						if (intrfcs == null) {
							intrfcs = new HashSet<Control>();
						}
						
						intrfcs.AddAll(shortStructureToInterfacesLink[structName]);
						
					}
					
					// Parent: for a path with two or more dots, controls bound to the path one
					// level up. "GameState.currentUser.money" adds those bound to
					// "GameState.currentUser". Only one level is climbed, and the parent is looked
					// up in the full table only, so controls bound to sibling paths are not added.
					Match match = Regex.Match(structName, twiceDottedStructure);
					if (match.Success) {
						String shortName = match.Groups[1].Value;
						if (structureToInterfacesLink.Contains(shortName)) {
							if (intrfcs == null) {
								intrfcs = new HashSet<Control>();
							}
							
							intrfcs.AddAll(structureToInterfacesLink[shortName]);
						}

					}
				}
			}

			// The set holds each control once, even when several paths or lookups lead to it.
			return intrfcs;

		}
		
		/// <summary>
		/// Returns at once; the refresh runs later in a coroutine hosted by API.mainThread. Each
		/// call starts its own coroutine, so when several getters complete in one frame, a visible
		/// control shared by them is updated once per getter.
		/// </summary>
		public static void startUpdateInterfacesByGetter(int getterId) {
			
			API.mainThread.StartCoroutine(startUpdateInterfaces(getterId));			
			
		} 
		
		/// <summary>
		/// Iterator body for the coroutine. Unity runs it up to the first yield when it starts and
		/// resumes it on a later frame.
		/// </summary>
		static IEnumerator startUpdateInterfaces(int getterId) {
			
			// Unity treats a yielded value that is not a special yield instruction as a wait for
			// the next frame, so the refresh happens a frame after the call rather than inside the
			// caller.
			yield return true;
			
			// Checked after the wait, not at scheduling time. If initAllLinks has not run by then,
			// this getter's refresh is dropped and nothing retries it.
			if (linksInitialized) { 
				
				// Debug trace of each getter id that reaches the refresh stage.
				Log.d("WRAPPER >>>>>>>>>>>>>>>>>>>>>>>>>>>", getterId + "");
				
				// A new set built for this call, so a registration added while update() runs
				// changes the tables but not the set this loop walks.
				HashSet<Control> intrfcs = getInterfacesListByGetter(getterId);
				// Null means the id had no links, and nothing is refreshed.
				if (intrfcs != null) {
					
					foreach (Control intrfc in intrfcs) {
						// Skips null entries that a name lookup stored at registration.
						if (intrfc != null) {
							
							// Hidden controls are skipped, and nothing is queued to update them
							// later for this getter.
							if (intrfc.isVisible()) {
								Log.d("Interface >>>>>>>>>>>>>>>>>>>>>>>>>>>", getterId  + " >>>>" + intrfc.getControl().name);
								// The control refreshes itself; this class passes it no data, so
								// update() must read the state on its own.
								intrfc.update();
							}
						}
					}
				}
				
			}
			
			yield break;
			
		}
		
	}



}

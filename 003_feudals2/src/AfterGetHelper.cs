/*
 * Turns decoded server replies, passed in as JSONObject values, into updates of the shared static
 * GameState: the user, cities, buildings, troops, clans, mail, map cells and event timers. Nearly
 * every handler is a static method that checks for a key such as "mass", clears the matching
 * GameState collection and refills it row by row, so a reply replaces the previous snapshot
 * instead of merging with it. Compound replies (universal user info, universal city info, total
 * clan hall, user progresses) hand their sub-objects to the smaller handlers in a fixed order.
 * That order matters because later handlers read what earlier ones stored, such as
 * GameState.targetCity, GameState.currentUser or GameState.field. Timed work becomes event objects
 * on EventQueue, and many handlers end by refreshing named UI controls fetched from
 * ControlCollection.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Com.synelix.proto;
using UnityEngine;
using FeodalsWebsockets;

namespace feudals2
{
	/// <summary>
	/// Holds no instance state: the public handlers are static and write straight into GameState,
	/// and the private instance methods work on the same shared state.
	/// </summary>
	internal class AfterGetHelper
	{
		public AfterGetHelper ()
		{
		}
		
		
		/// <summary>
		/// Replaces GameState.serverList with one ServerInfo per entry of the "mass" array. When
		/// the key is missing, the old list is kept. An empty array leaves the list empty.
		/// </summary>
		private void afterGetServerList (JSONObject jso)
		{
			
			if (jso.has ("mass")) {
				JSONArray arr = jso.getJSONArray ("mass");
			
				GameState.serverList.Clear ();

				for (int i = 0; i < arr.length (); i++) {
					JSONObject jb = arr.getJSONObject (i);
					ServerInfo serv = new ServerInfo (jb);
					GameState.serverList.Add (serv);
				}
			}
		}
		
		/// <summary>
		/// Reacts only to the "ans" code: 1 sets needAuth and 10 clears isUserCreated. Any other
		/// code, a missing key or a null reply changes nothing.
		/// </summary>
		public static void afterCreateNewGlobalUser (JSONObject jso)
		{
			if (jso != null && jso.has ("ans")) {
				int ans = jso.getInt ("ans");
				if (ans == 1) {
					GameState.authData.needAuth = true;
				} else if (ans == 10) {
					GameState.authData.isUserCreated = false;
				}
			}
		}
		
		
		/// <summary>
		/// Stores the made and expire values of the room bonus on the current city. If either key
		/// is null, both fields get -1, so a reader can test a single field for the no-bonus case.
		/// </summary>
		public static void afterRoomBonusActivate (JSONObject jso)
		{
			if (!jso.isNull ("bonus_made") && !jso.isNull ("bonus_expire")) {
				long bonusMade = jso.getLong ("bonus_made");
				long bonusExpire = jso.getLong ("bonus_expire");
				
				GameState.currentCity.roomBonusMade = bonusMade;
				GameState.currentCity.roomBonusExpire = bonusExpire;
				
			} else {
				GameState.currentCity.roomBonusMade = -1;
				GameState.currentCity.roomBonusExpire = -1;
			}
		}

		private void afterScienceAccelerate ()
		{
			
			// Iterates over a copy because entries are removed from and re-added to scienceEvents
			// inside the loop, and changing a Dictionary while enumerating it throws.
			Dictionary<Science, GameEvent> tempDict = new Dictionary<Science, GameEvent> (GameState.currentCity.scienceEvents);
			
			// Each event leaves EventQueue before its finishTime moves to the current server time
			// and is enqueued again afterwards, so the queue holds it with the new time. The
			// dictionary entry is re-added under the same Science key.
			foreach (KeyValuePair<Science, GameEvent> entry in tempDict) {
				GameState.currentCity.scienceEvents.Remove (entry.Key);
				EventQueue.instance ().Remove (entry.Value);
				entry.Value.finishTime = ServerTimer.getCurrentServerTime ();
				GameState.currentCity.scienceEvents.Add (entry.Key, entry.Value);
				EventQueue.instance ().Enqueue (entry.Value);
			}
			
			// The science activity counter is refreshed once, after all events have been moved.
			ViewPortBottom viewPortBottom = (ViewPortBottom)ControlCollection.getInstance ().getNamedControl ("ViewportBottom");
			viewPortBottom.updateActivitiesCount (ViewPortBottom.ACTIVITY_SCIENCE);
		}
		
		private void afterRoomAccelerate ()
		{	
			// Copies the room event map for the same reason as the science version: the loop
			// removes and re-adds entries of the original.
			Dictionary<Room, GameEvent> tempDict = new Dictionary<Room, GameEvent> (GameState.currentCity.roomEvents);

			// Same order as for sciences: out of the queue, finishTime set to the current server
			// time, then back into both the map and the queue.
			foreach (KeyValuePair<Room, GameEvent> entry in tempDict) {
				GameState.currentCity.roomEvents.Remove (entry.Key);
				EventQueue.instance ().Remove (entry.Value);
				entry.Value.finishTime = ServerTimer.getCurrentServerTime ();
				GameState.currentCity.roomEvents.Add (entry.Key, entry.Value);
				EventQueue.instance ().Enqueue (entry.Value);
			}
		}
		
		/// <summary>
		/// Undoes a build the server refused. Every pending object in GameState.objectforbuild is
		/// set to DONE. Those whose current-level building id equals GameState.tmpBuildingId are
		/// also removed from the map and from the city's building list, and the unique-building
		/// data is recomputed after each removal.
		/// </summary>
		private void afterBuildingStartError (int ans)
		{
			foreach (ObjectPosition op in GameState.objectforbuild) {
				int type = op.baseObject.buildingInfo [op.buildingLevel].buildingId;
				op.setState (ObjectPosition.DONE);
				if (type == GameState.tmpBuildingId) {
					GameState.removeObject (op);
					GameState.currentCity.buildings.Remove (op);
					CommonHelper.updateUniqueBuildingForCity ();
				}
			}
		}

		private void afterSetRelation (JSONObject jso)
		{
			int userId = jso.getInt ("user_id");
			string userName = jso.getString ("user_name");
			int relType = jso.getInt ("rel_type");
			string messId = string.Empty;
			
			switch (relType) {
			case 0:
				break;
			case 1:
				break;
			case 2:
				break;
			default:
				break;
			}
		}
		
		/// <summary>
		/// Applies partial updates to entries already in GameState.fillWarehouse. It returns at
		/// once when that list is null or empty, when "mass" is missing, or when the array is
		/// empty.
		/// </summary>
		private void afterGetFillWarehouseUpdate (JSONObject jObject)
		{
			if (GameState.fillWarehouse == null || 1 > GameState.fillWarehouse.Count || !jObject.has ("mass")) {
				return;
			}
			
			JSONArray jArr = jObject.getJSONArray ("mass");
			
			if (1 > jArr.length ()) {
				return;
			}
			
			for (int i = 0; i < jArr.length (); i++) {
				JSONObject jso = jArr.getJSONObject (i);
				// Rows without an id cannot be matched and are skipped.
				if (jso.isNull ("id")) {
					continue;
				}
				
				int id = jso.getInt ("id");
				// The id is checked against every item rather than stopping at the first match, so
				// duplicate ids in the list all receive the update. Null items are passed over.
				foreach (FillWarehouse item in GameState.fillWarehouse) {
					if (item == null || id != item.id) {
						continue;
					}
					
					// Only non-null fields overwrite. For example, a row {id 4, cost 50} changes
					// the cost of item 4 and keeps its procent and marketing type.
					if (!jso.isNull ("procent")) {
						item.procent = jso.getInt ("procent");
					}
					if (!jso.isNull ("cost")) {
						item.cost = jso.getInt ("cost");
					}
					if (!jso.isNull ("marketing_type")) {
						item.marketingType = jso.getInt ("marketing_type");
					}
					
				}
			}
		}
		
		/// <summary>
		/// Loads the premium category in three optional parts: mercenaries, subscriptions and
		/// fill-warehouse offers. GameState.loadCategoryPremiumFlag is raised at the start and
		/// lowered when the method reaches its end.
		/// </summary>
		public static void afterGetTotalPremium (JSONObject jso)
		{
			GameState.loadCategoryPremiumFlag = true;
			
			if (jso.has ("mercenaries")) {
				JSONArray arr = jso.getJSONArray ("mercenaries");				
				if (arr.length () > 0)
					for (int i = 0; i < arr.length (); i++) {
						JSONObject jb = arr.getJSONObject (i);
						int id = jb.getInt ("id");

						// Mercenaries are updated in place by id. The troop description is looked
						// up in GameState.troopShop by troop_id, so both catalogs must already
						// hold these ids.
						Mercenaries merc = GameState.mercenaries [id];
						merc.troopInfo = GameState.troopShop [jb.getInt ("troop_id")];
						merc.marketingType = jb.getInt ("marketing_type");
						merc.cost = jb.getInt ("cost");
						merc.productionTime = jb.getDouble ("production_time");
						merc.amount = jb.getInt ("amount");
						merc.amountMax = jb.getInt ("amount_max");
					}
			}
			
			if (jso.has ("subscriptions")) {
				List<UserSubscription> subscriptionList = new List<UserSubscription> ();
				JSONArray arr = jso.getJSONArray ("subscriptions");
				// queueLength starts at 1 for every reply that carries subscriptions and is raised
				// to 2 when any subscription has id 12 or 5. For example, ids [3, 5] give 2 and
				// ids [3] give 1.
				GameState.currentUser.queueLength = 1;
				for (int i = 0; i < arr.length (); i++) {
					JSONObject jb = arr.getJSONObject (i);
					UserSubscription userSubscription = new UserSubscription (jb);
					// Entries whose subscription could not be resolved are dropped and do not
					// count toward queueLength.
					if (userSubscription.subscription != null) {
						subscriptionList.Add (userSubscription);
						if (userSubscription.subscription.id == 12 || userSubscription.subscription.id == 5) {
							GameState.currentUser.queueLength = 2;
						}
					}
				}
				// The list is replaced as a whole, so a subscriptions key with an empty array
				// clears the user's subscriptions.
				GameState.currentUser.subscriptions = subscriptionList;
			}

			// Same replace-whole rule: the warehouse offers become exactly the entries in the
			// reply, and an empty array leaves an empty list.
			if (jso.has ("fill_warehouse")) {
				List<FillWarehouse> listFill = new List<FillWarehouse> ();
				JSONArray jArr = jso.getJSONArray ("fill_warehouse");
				if (jArr.length () > 0) {					
					for (int i = 0; i < jArr.length (); i++) {
						JSONObject jb = jArr.getJSONObject (i);
						FillWarehouse fill = new FillWarehouse (jb);
						listFill.Add (fill);
					}
				}
				GameState.fillWarehouse = listFill;
			}
					
			GameState.loadCategoryPremiumFlag = false;
		}
		
		/// <summary>
		/// Loads the clan hall, which is kept as a City in GameState.currentUser.clanHall. An "ans"
		/// other than 1 clears the hall and stops. With no "ans" key, parsing goes ahead.
		/// </summary>
		public static void afterGetTotalClanHall (JSONObject jso)
		{
			if (jso.has ("ans")) {
				if (jso.getInt ("ans") != 1) {
					GameState.currentUser.clanHall = null;
					return;
				}
			}
			
			JSONObject jso2;
			
			// afterGetCityInfo leaves the parsed city in GameState.targetCity, which is then kept
			// as the hall. This must run before the buildings, production queue and research
			// below, because those write into clanHall.
			if (jso.has ("City")) {
				jso2 = jso.getJSONObject ("City");
				AfterGetHelper.afterGetCityInfo (jso2);
				
				GameState.currentUser.clanHall = GameState.targetCity;
			}
			
			jso2 = null;
			JSONObject jso3 = null;
			
			// Buildings are loaded only when both the list and its queue are present in the reply.
			if (jso.has ("CityBuildings") && jso.has ("CityBuildingsQueue")) {
				jso2 = jso.getJSONObject ("CityBuildings");
				jso3 = jso.getJSONObject ("CityBuildingsQueue");
				
				AfterGetHelper.afterGetClanHallBuildingList (jso2, jso3);
			}
			
			
			if (jso.has ("CityUnitProduction")) {
				jso2 = jso.getJSONObject ("CityUnitProduction");
				
				// Passing the hall explicitly sends the production queue and research list into it
				// instead of into the current city.
				AfterGetHelper.afterGetCityTroopProductionQueue (jso2, GameState.currentUser.clanHall);
			}
			
			if (jso.has ("CityResearches")) {
				jso2 = jso.getJSONObject ("CityResearches");			
				AfterGetHelper.afterGetCityResearchList (jso2, GameState.currentUser.clanHall);
			}
		}
		
		private void afterMercenariesUpgrade (JSONObject jso)
		{
			// Same per-id mercenary update as the mercenaries part of afterGetTotalPremium, but
			// read from "mass". It needs the same catalog ids in GameState.mercenaries and
			// GameState.troopShop.
			if (jso.has ("mass")) {
				JSONArray arr = jso.getJSONArray ("mass");	
				if (arr.length () > 0) {
					for (int i = 0; i < arr.length (); i++) {
						JSONObject jb = arr.getJSONObject (i);
						int id = jb.getInt ("id");

						Mercenaries merc = GameState.mercenaries [id];
						merc.troopInfo = GameState.troopShop [jb.getInt ("troop_id")];
						merc.marketingType = jb.getInt ("marketing_type");
						merc.cost = jb.getInt ("cost");
						merc.productionTime = jb.getDouble ("production_time");
						merc.amount = jb.getInt ("amount");
						merc.amountMax = jb.getInt ("amount_max");
					}
				}
			}
		}
		
		public static void afterDeanonimize (JSONObject jso)
		{
			// Closes the partner name window and restores the normal UI state before checking the
			// reply, so the window closes even when no credentials come back. With both login and
			// pass present, new AuthData replaces the stored credentials.
			EnterNamePartnerControl enterNamePartnerWindow = (EnterNamePartnerControl)ControlCollection.getInstance ().getNamedControl ("EnterNameWindowPartner");
			enterNamePartnerWindow.hide ();
			ControlHelper.showNormalState ();
			if (!jso.has ("login") || !jso.has ("pass")) {
				return;
			}
			GameState.authData = new AuthData (jso.getString ("login"), jso.getString ("pass"));
		}
		
		public static void afterGetUserQuests (JSONObject jso)
		{
			// Rebuilds the current user's quest map from "mass", keeping only rows whose user_id
			// is the current user. The value stored is true when notice equals 1.
			if (jso.has ("mass")) {
				int countOfActiveQuests = 0;
				JSONArray arr = jso.getJSONArray ("mass");
				GameState.currentUser.quests.Clear ();
				for (int i = 0; i < arr.length (); i++) {
					JSONObject jb = arr.getJSONObject (i);
					int qid = jb.getInt ("quest_id");
					bool isCompleted = (jb.getInt ("notice") == 1) ? true : false;
					if (GameState.currentUser.id == jb.getInt ("user_id")) {
						GameState.currentUser.quests.Add (qid, isCompleted);
					}
				}
				
				// The derived lists of uncompleted and recommended quests are recomputed only
				// after the map is refilled, since they read it.
				GameState.currentUser.uncompleteQuestsIds = CommonHelper.getUncompleteQuestIds ();
				GameState.recommendedQuestId = CommonHelper.getRecommendedQuestId ();
				
				// Quest ids waiting in serverQuestToCheck are resolved against the fresh map, and
				// each produces one completion event with a status string: "0" when the quest is
				// not in GameState.quest, "1" when the user does not have it, "3" when the user's
				// flag is true and "2" otherwise. The queue is emptied afterwards, so each id is
				// reported once.
				if (GameState.serverQuestToCheck.Count > 0) {
					QuestEvent e = null;
					
					foreach (int? servqid in GameState.serverQuestToCheck) {
						
						int qid = servqid.Value;
						
						if (!GameState.quest.ContainsKey (qid)) {
							e = new QuestEvent (QuestConstants.EVENT_TYPE_COMPLETE, QuestConstants.COMPLETE_MAIN, qid.ToString (), "0");
						} else if (!GameState.currentUser.quests.ContainsKey (qid)) {
							e = new QuestEvent (QuestConstants.EVENT_TYPE_COMPLETE, QuestConstants.COMPLETE_MAIN, qid.ToString (), "1");
						} else if (GameState.currentUser.quests [qid]) {
							e = new QuestEvent (QuestConstants.EVENT_TYPE_COMPLETE, QuestConstants.COMPLETE_MAIN, qid.ToString (), "3");
						} else {
							e = new QuestEvent (QuestConstants.EVENT_TYPE_COMPLETE, QuestConstants.COMPLETE_MAIN, qid.ToString (), "2");
						}
						
						QuestEventHandler.handleEvent (e);
					}
					
					GameState.serverQuestToCheck.Clear ();
				}
			}
		}
		
		public static void afterGetRandomFreeCord (JSONObject jso)
		{
			if (jso.has ("mass")) {
				JSONObject jsoMass = jso.getJSONObject ("mass");
				
				// mass.coords is a packed cell number that CommonHelper.coordsToPoint turns into
				// the point stored in GameState.randomFreeCord.
				int cell = jsoMass.getInt ("coords");
				
				GameState.randomFreeCord = CommonHelper.coordsToPoint (cell);
				
			}
		}

		public static void afterGetCityTroopProductionQueue (JSONObject jso)
		{
			// Overload that targets the current city.
			afterGetCityTroopProductionQueue (jso, GameState.currentCity);
		}
		public static void afterGetCityTroopProductionQueue (JSONObject jso, City city)
		{
			// Rebuilds a city's troop production queue from "mass".
			// setEmptyUnitQueueWithoutUpdates is called first to reset the queue. Rows are then
			// grouped by cityBuildingId into city.unitProductionQueue lists, in reply order.
			if (jso.has ("mass")) {
				JSONArray arr = jso.getJSONArray ("mass");
				JSONObject jb;
				List<ObjectPosition> listQueObj = city.setEmptyUnitQueueWithoutUpdates ();
				
				for (int i = 0; i < arr.length (); i++) {
					jb = arr.getJSONObject (i);
					UnitProduction up = new UnitProduction (jb);
					List<UnitProduction> listUp = new List<UnitProduction> ();
					// A list is created on the first row for a building and reused for later rows.
					// For example, rows for buildings 7, 7 and 9 give key 7 two entries and key 9
					// one.
					if (!city.unitProductionQueue.ContainsKey ((int)up.cityBuildingId)) {
						listUp = new List<UnitProduction> ();
						listUp.Add (up);
						city.unitProductionQueue.Add ((int)up.cityBuildingId, listUp);
					} else {
						listUp = city.unitProductionQueue [(int)up.cityBuildingId];
						listUp.Add (up);
					}
	
					if (listQueObj == null) {
						listQueObj = new List<ObjectPosition> ();
					}
					
					listQueObj.Add (city.getBuildingByCityBuildingId ((int)up.cityBuildingId));
					
					// Only rows with sequenceId 0 get a UnitProductionEvent on EventQueue. Rows
					// with other sequence ids are only stored in the list.
					if (up.sequenceId == 0) {
						UnitProductionEvent upe = new UnitProductionEvent (up, (int)up.cityBuildingId);
						EventQueue.instance ().Enqueue (upe);			
					}
				}
			}
			
			// The army production counter is refreshed even when the reply had no "mass".
			ViewPortBottom viewPortBottom = (ViewPortBottom)ControlCollection.getInstance ().getNamedControl ("ViewportBottom");
			viewPortBottom.updateActivitiesCount (ViewPortBottom.ACTIVITY_ARMY_PRODUCT);
		}
		
		public static void afterGetCityPassiveBuffs (JSONObject jso)
		{
			// Replaces the current city's passive bonuses with one PassiveBuff per row. Without
			// "mass", the old bonuses stay.
			if (jso.has ("mass")) {
				JSONArray arr = jso.getJSONArray ("mass");
				GameState.currentCity.passiveBonuses.Clear ();
				for (int i = 0; i < arr.length (); i++) {
					JSONObject jb = arr.getJSONObject (i);
					PassiveBuff passiveBuff = new PassiveBuff (jb);
					GameState.currentCity.passiveBonuses.Add (passiveBuff);
				}
			}
		}

		private void afterGetCityProductivity (JSONObject jso)
		{
			if (jso.has ("mass")) {
				JSONArray arr = jso.getJSONArray ("mass");
				for (int i = 0; i < arr.length (); i++) {
					JSONObject obj = arr.getJSONObject (i);
					Dictionary<CommonConstants.Items, int?> resources = new Dictionary<CommonConstants.Items, int?> ();
				}
			}
		}
		
		public static void afterUserGetAward (JSONObject jso)
		{
			// Marks a reward as taken only when taked is 1 and city_id matches the current city.
			// The achievement is searched by id in the current user's list, and nothing changes if
			// it is absent.
			int taked = jso.getInt ("taked");
			int city_id = jso.getInt ("city_id");
		
			if (taked == 1 && GameState.currentCity.id == city_id) {
				int achievement_id = jso.getInt ("achievement_id");
				Achievement ach = null;
				foreach (Achievement userAch in GameState.currentUser.achievements) {
					if (userAch.id == achievement_id) {
						ach = userAch;
						break;
					}
				}
				if (ach != null) {
					for (int k = 0; k < ach.rewards.Count; k++) {
						Achievement.RewardType reward1 = ach.rewards [k];
						string s = null;
					}
					
					ach.taken = CommonConstants.ACHIEVEMENT_TAKEN;
				}
			}
		}
		
		private void afterStartTroopProduction (JSONObject jso)
		{
			// Mirrors a troop order locally from the echoed input_params: param1 is the building's
			// city id, param2 the troop id and param3 the count, each parsed with Convert.ToInt32.
			if (jso.has ("input_params")) {
				RequestParams requestParams = new RequestParams (jso.getJSONObject ("input_params"));
				long cityBuildingId = Convert.ToInt32 (requestParams.param1);
				int troopId = Convert.ToInt32 (requestParams.param2);
				int number = Convert.ToInt32 (requestParams.param3);

				ObjectPosition op = GameState.currentCity.getBuildingByCityBuildingId ((int)cityBuildingId);				
				// Nothing is queued when the current city has no building with that id, but the
				// counter below is still refreshed.
				if (op != null) {
					int forgold = 0;
					Dictionary<CommonConstants.Items, int?> res = new Dictionary<CommonConstants.Items, int?> ();
					
					GameState.currentCity.decrementResources (res, number);
					// The new UnitProduction is added to the building's list, and the list is
					// created when none exists.
					UnitProduction up = new UnitProduction (cityBuildingId, troopId, number, forgold, 1, GameState.currentCity.id);
					List<UnitProduction> listUp = GameState.currentCity.unitProductionQueue [(int)up.cityBuildingId];
					if (listUp == null) {
						listUp = new List<UnitProduction> ();
						listUp.Add (up);
						GameState.currentCity.unitProductionQueue.Add ((int)up.cityBuildingId, listUp);
					} else {
						listUp.Add (up);	
					}
					
					// A production event is enqueued only when the new order is the only entry in
					// the list. With orders already in the list, no new event is created.
					if (GameState.currentCity.unitProductionQueue [(int)cityBuildingId].Count == 1) {
						
						UnitProductionEvent upe = new UnitProductionEvent (up, (int)cityBuildingId);
						EventQueue.instance ().Enqueue (upe);	
					}
				}
				
				ViewPortBottom viewPortBottom = (ViewPortBottom)ControlCollection.getInstance ().getNamedControl ("ViewportBottom");
				viewPortBottom.updateActivitiesCount (ViewPortBottom.ACTIVITY_ARMY_PRODUCT);
			}
		}

		public static void afterSendMessage (JSONObject jso)
		{
			// Stores the sent mail in its dialog through parseMessages, then sets
			// successfullyMailSent.
			parseMessages (jso);			
			GameState.currentUser.successfullyMailSent = true;
		}
		
		private void afterDeleteMessage (JSONObject jso)
		{
			// The delete step runs before the UI step that reads the same reply.
			deleteMail (jso);			
			updateUIafterDelMsg (jso);
		}
		
		private void afterRecoveryMessage (JSONObject jso)
		{
			// Recovered mails go back into their dialogs through parseMessages before the UI step.
			parseMessages (jso);			
			updateUIafterRecMsg (jso);
		}
		
		private void afterDeleteMessageChain (JSONObject jso)
		{
			deleteMailChain (jso);
			updateUIafterDelMsgChain (jso);
		}
		
		private void updateUIafterDelMsg (JSONObject jso)
		{
			if (jso.has ("mass")) {
				JSONArray arr = jso.getJSONArray ("mass");
				JSONObject jb = arr.getJSONObject (0);
				long currentMailId = jb.getLong ("mail_id");
			}
		}

		private void updateUIafterRecMsg (JSONObject jso)
		{
			if (jso.has ("mass")) {
				JSONArray arr = jso.getJSONArray ("mass");
				JSONObject jb = arr.getJSONObject (0);
			}
		}
		
		private void afterRecoveryMessageChain (JSONObject jso)
		{
			if (jso.has ("mass")) {
				JSONArray arr = jso.getJSONArray ("mass");
				JSONObject jb = arr.getJSONObject (0);
			}
		}
		
		private void updateUIafterDelMsgChain (JSONObject jso)
		{
			if (jso.has ("mass")) {
				JSONArray arr = jso.getJSONArray ("mass");
				JSONObject jb = arr.getJSONObject (0);
				int opponentId = jb.getInt ("opponent_id");
			}
		}

		public static void afterGetMailNewFromUniversalUserInfo (JSONObject jso)
		{
			if (jso.has ("unread_count")) {
				JSONArray arr = jso.getJSONArray ("unread_count");
				// Only the first element of the unread_count array is read.
				GameState.currentUser.unreadMailCount = arr.getJSONObject (0).getInt ("unread_count");
			}
		}
		
		private void afterGetMailNew (JSONObject jso)
		{			
			parseMessages (jso);
		}

		public static void afterGetMailDialogs (JSONObject jso)
		{
			// Merges dialog summaries into GameState.currentUser.dialogs, keyed by opponent id. A
			// new opponent gets its dialog added and its latest chain requested. A known one is
			// updated field by field on the existing object, so references to it stay valid.
			if (jso != null && jso.has ("mass")) {
				JSONArray arr = jso.getJSONArray ("mass");
				if (arr.length () > 0) {
					for (int i = 0; i < arr.length (); i++) {
						JSONObject jb = arr.getJSONObject (i);
						MailDialog md = new MailDialog (jb);
				
						if (GameState.currentUser.dialogs.ContainsKey (md.opponentId)) {
							MailDialog mdOld = GameState.currentUser.dialogs [md.opponentId];
							// The chain is fetched again only when the last message text differs
							// from the stored one, so an unchanged summary costs no request.
							if (!mdOld.message.Equals (md.message)) {
								PostHelper.getMessageChain (mdOld.opponentId, CommonConstants.CHAIN_LAST, 0);
							}
					
							mdOld.time = md.time;
							mdOld.message = md.message;
							mdOld.opponentName = md.opponentName;
							mdOld.inviteId = md.inviteId;
							mdOld.mailId = md.mailId;
						} else {
							GameState.currentUser.dialogs.Add (md.opponentId, md);
							PostHelper.getMessageChain (md.opponentId, CommonConstants.CHAIN_LAST, 0);
						}
					}
				}
			}
		} 
		
		private void afterGetMailDialogsCount (JSONObject jso)
		{
			if (jso != null && jso.has ("count")) {
			}
		}
		
		public static void afterGetMessageChain (JSONObject jso)
		{
			parseMessages (jso);
		}
		
		public static void parseMessages (JSONObject jso)
		{
			// Places each mail of "mass" in the dialog of the other party, creating the dialog
			// from the mail when it is new.
			if (jso != null && jso.has ("mass")) {
				JSONArray arr = jso.getJSONArray ("mass");
				if (arr.length () > 0) {
					for (int i = 0; i < arr.length (); i++) {
						JSONObject jb = arr.getJSONObject (i);						
						Mail mailItem = new Mail (jb);
						// The opponent is the receiver when the current user sent the mail,
						// otherwise the sender. For example, with current user 5, a mail 5→8 and a
						// mail 8→5 both land in dialog 8.
						int opponentId = mailItem.senderId == GameState.currentUser.id ? mailItem.receiverId : mailItem.senderId;
						if (!(GameState.currentUser.dialogs.ContainsKey (opponentId))) {
							MailDialog md = new MailDialog (mailItem);
							GameState.currentUser.dialogs.Add (md.opponentId, md);
						}
						MailDialog mailDialog = GameState.currentUser.dialogs [opponentId];
						
						// A mail id already in the chain is left as is, so parsing the same reply
						// twice adds nothing.
						if (!mailDialog.mailChain.ContainsKey (mailItem.mailId)) {
							mailDialog.mailChain.Add (mailItem.mailId, mailItem);
						}
					}
				}
			}
		}

		private void deleteMail (JSONObject jso)
		{
		}
		
		private void deleteMailChain (JSONObject jso)
		{
		}

		private void afterClanChangeLeader ()
		{
			
		}
		
		private void afterClanDestroy ()
		{
			// Clears the local clan membership by zeroing both rank and clan id.
			GameState.currentUser.clanRang = 0;
			GameState.currentUser.clanId = 0;
		}
		
		public static void afterGetPurchasePositions (JSONObject jso)
		{
		}

		public static void afterGetPromo (JSONObject jso)
		{
			// When loadPromoWithJso accepts the reply, prices are recalculated for the current
			// server time and the promos of the first price list, PLS[0], are scanned. Those
			// flagged to show an info window and typed as multi, single or holiday purchase promos
			// get a notification.
			if (PriceListNew.loadPromoWithJso (jso)) {
				PriceListNew.updatePriceAtTime (ServerTimer.getCurrentServerTime ());

				PriceListNew pl = PriceListNew.PLS [0];
				foreach (PriceListNew.Promo promo in pl.CurrentPromos) {
					if (promo.showPromoInfoWindow) {				
						if (promo.promo_type == CommonConstants.MULTY_PURCHASE_PROMO || promo.promo_type == CommonConstants.SINGLE_PURCHASE_PROMO || promo.promo_type == CommonConstants.HOLIDAY_PURCHASE_PROMO) {
							CommonHelper.addNewPromoNotification (promo);
						}
					}
				}
			}
		}
		
		public static void afterGetUserBonuses (JSONObject jso)
		{
			// Rebuilds the current user's bonuses, keyed by bonus type. Each row is parsed inside
			// its own try, so a row that throws, either while building the UserBonus or while
			// adding it, is skipped and the rest still load.
			if (jso.has ("mass")) {
				GameState.currentUser.bonuses.Clear ();
				JSONArray arr = jso.getJSONArray ("mass");
				for (int i = 0; i < arr.length (); i++) {
					JSONObject jb = arr.getJSONObject (i);
					try {					
						UserBonus item = new UserBonus (jb);
						GameState.currentUser.bonuses.Add (item.bonus.bonusType, item);
					} catch (System.Exception e) {
					}
				}
			}
		}
		
		private void afterUserBuySubscription (JSONObject jso)
		{
			// Adds or replaces one bought subscription and schedules a SubscriptionExpireEvent for
			// it, inside the same loadCategoryPremiumFlag bracket as afterGetTotalPremium.
			GameState.loadCategoryPremiumFlag = true;
			
			UserSubscription userSubscription = new UserSubscription (jso);
			if (userSubscription != null && userSubscription.subscription != null) {
				// Replacement depends on how UserSubscription compares for Contains and Remove.
				// Without a match, the new entry is simply appended.
				if (GameState.currentUser.subscriptions.Contains (userSubscription)) {
					GameState.currentUser.subscriptions.Remove (userSubscription);
				}
				GameState.currentUser.subscriptions.Add (userSubscription);
				
				SubscriptionExpireEvent subscriptionExpireEvent = new SubscriptionExpireEvent (userSubscription);
				EventQueue.instance ().Enqueue (subscriptionExpireEvent);
				
				// Subscription ids 12 or 5 raise queueLength to 2, matching the rule in
				// afterGetTotalPremium. Other ids leave the current length.
				if (userSubscription.subscription.id == 12
					|| userSubscription.subscription.id == 5) {
					GameState.currentUser.queueLength = 2;
				}
			}
			GameState.loadCategoryPremiumFlag = false;
		}
		
		public static void afterGetUserTimers (JSONObject jso)
		{
			// Replaces the user's timers with one UserTimers per row. Without "mass", the old
			// timers stay.
			if (jso.has ("mass")) {
				GameState.currentUser.timers.Clear ();
				JSONArray arr = jso.getJSONArray ("mass");
				for (int i = 0; i < arr.length (); i++) {
					JSONObject jb = arr.getJSONObject (i);
					UserTimers timer = new UserTimers (jb);
					GameState.currentUser.timers.Add (timer);
				}
			}
		}
		
		public static void afterGetCityResearchList (JSONObject jso)
		{
			// Overload that targets the current city.
			afterGetCityResearchList (jso, GameState.currentCity);
		}
		public static void afterGetCityResearchList (JSONObject jso, City city)
		{
			// Rebuilds a city's finished research list. Research ids missing from
			// GameState.researchListById are skipped.
			if (jso.has ("mass")) {
				city.research.Clear ();
				JSONArray arr = jso.getJSONArray ("mass");
				for (int i = 0; i < arr.length (); i++) {
					JSONObject jb = arr.getJSONObject (i);
					int researchId = jb.getInt ("research_id");
					Research research = GameState.researchListById.ContainsKey (researchId) ? GameState.researchListById [researchId] : null;
					if (research != null) {
						city.research.Add (research);
					}
				}
			}
		}
		
		public static void afterGetCityResources (JSONObject jso)
		{
			// Resource parsing is left to City.updateResources. The reply is ignored while there
			// is no current city.
			if (GameState.currentCity != null) {
				GameState.currentCity.updateResources (jso);
			}
		}
	
		public static void afterGetServerVersion (JSONObject jso)
		{
			// db_version is stored only when it differs from the value already held.
			if (jso.has ("db_version")) {
				int dbServerVersionOld = jso.getInt ("db_version");
				if (dbServerVersionOld != GameState.dbServerVersion) {
					GameState.dbServerVersion = dbServerVersionOld;
				}
			}
			
			// Each other server setting present in the reply is copied into GameState. Absent keys
			// keep their old values.
			if (jso.has ("apk_version")) {
				GameState.apkServerVersion = jso.getInt ("apk_version");
			}
			if (jso.has ("show_estimate_for_gold")) {
				GameState.showEstimateForGold = jso.getInt ("show_estimate_for_gold");
			}
			if (jso.has ("server_speed")) {
				GameState.serverSpeed = jso.getInt ("server_speed");
			}
			if (jso.has ("server_productivity_speed")) {
				GameState.serverProductivitySpeed = jso.getInt ("server_productivity_speed");
			}
			if (jso.has ("strings_locale")) {
				GameState.locale = jso.getString ("strings_locale");
			}
			
			int version = jso.getInt ("db_version");
			// CommonHelper.checkApkVersion runs after the values above are stored.
			CommonHelper.checkApkVersion ();
		}
		
		public static void afterLoginAction (JSONObject jso)
		{
			// Completes login: hides a visible bad-connection window, reports 0.1 progress on the
			// fromZeroToMapId stage, stores the session values, opens the socket connection and
			// queues the welcome-frame request.
			BadConnectionControl badConnect = (BadConnectionControl)ControlCollection.getInstance ().getNamedControl ("BadConnectionWindow");
			if (badConnect.isVisible ()) {
				badConnect.hide ();
				ControlHelper.showNormalState ();
			}
			if (ThreadedStagedProgress.Instance.Stages.ContainsKey (ThreadedStagedProgress.StageId.fromZeroToMapId)) {
				ThreadedStagedProgress.Instance.Stages [ThreadedStagedProgress.StageId.fromZeroToMapId].ReportCurrentProgress (0.1f);
			}
			
			if (jso.has ("login")) {
				string login = jso.getString ("login");
				// The login name may be replaced by the server's, while the previously stored
				// password is carried over into the new AuthData.
				GameState.authData = new AuthData (login, GameState.authData.Password);
			}

			GameState.token = jso.getString ("token");
			GameState.user_id = jso.getInt ("id");
			GameState.server = jso.getInt ("server_id");
			int globalId = jso.getInt ("global_id");
			// A missing partner_id becomes "0", which is passed to
			// EnterNamePartnerControl.setParams below.
			string partnerId = jso.has ("partner_id") ? jso.getString ("partner_id") : "0";
			Log.e ("Login to server. UserId = " + GameState.user_id + "; ServerId = " + GameState.server);

			// The socket connection is configured and opened only when PhpServerData.instance
			// exists. It uses the user id and token just stored, an address built from the server
			// number, and GameState.locale as last set by afterGetServerVersion.
			if (PhpServerData.instance != null)
            {
                ServerConnectionInfo connectionInfo = PhpServerData.instance.PhpServerConnection;
                connectionInfo.UserId = GameState.user_id;
                connectionInfo.Token = GameState.token;
                connectionInfo.WssUrl = string.Format("wss://s{1}.{0}/wsttt/", "game-server.example", GameState.server);
                connectionInfo.UserLocale = GameState.locale;

				ServerConnection.Connect(connectionInfo);
            }

			PostHelper.queRequest (CommonConstants.REQUEST_WELLCOM_FRAME, GameState.user_id + string.Empty);

			// Any login windows still open are closed once the session exists.
			ChangeAccountControl caColObj = (ChangeAccountControl)ControlCollection.getInstance ().getNamedControl ("ChangeAccaunt");
			if (caColObj.isVisible ()) {
				caColObj.hide ();
			}
			EnterNameControl enterNameWindow = (EnterNameControl)ControlCollection.getInstance ().getNamedControl ("EnterNameWindow");
			if (enterNameWindow.isVisible ()) {
				enterNameWindow.hide ();
			}
			EnterNamePartnerControl enterNamePartnerWindow = (EnterNamePartnerControl)ControlCollection.getInstance ().getNamedControl ("EnterNameWindowPartner");
			if (enterNamePartnerWindow.isVisible ()) {
				enterNamePartnerWindow.hide ();
			}
			// Partner parameters are set only while EnterNamePartnerControl is not yet
			// initialized, so a second login does not overwrite them.
			if (!EnterNamePartnerControl.isInitialized) {
				EnterNamePartnerControl.setParams (GameState.server, 0, partnerId, globalId, GameState.token, false);
			}
		}
		
		public static void afterPartnerGlobalUserAuth (JSONObject jso)
		{
		}
		
		public static void afterActivateUnionScience (JSONObject jso)
		{
			// Acts only when the user has a clan and the reply type is 1. Other types return
			// without change.
			if (GameState.currentUser == null || GameState.currentUser.clan == null) {
				return;
			}
			
			int researchType = jso.getInt ("type");
			
			if (researchType != 1) {
				return;
			}

			int useId = jso.getInt ("unionscience_id");
			int clanId = jso.getInt ("clan_id");
			int queueId = jso.getInt ("queue_id");
			long st = jso.getLong ("start_time");
			long ft = jso.getLong ("finish_time");
			
			// The UnionScience comes from the GameState.unionScience catalog, and the clan applies
			// it with the start and finish times from the reply.
			UnionScience activateScience = GameState.unionScience [useId];
			Clan clan = GameState.currentUser.clan;
			clan.activateUnionScience (activateScience, st, ft);
		}
		
		#region getter for events

		public static void afterScienceStart (JSONObject jso)
		{
			// Records a science started in the current city: the Science object is chosen and its
			// state set, a BuildScienceEvent is enqueued and mapped from that Science, the science
			// counter is refreshed and a build quest event is raised.
			int scienceId = jso.getInt ("science_id");
			int cityId = jso.getInt ("city_id");
			int queueId = jso.getInt ("queue_id");
			long st = jso.getLong ("start_time");
			long ft = jso.getLong ("finish_time");
			int cityBuildingId = jso.getInt ("city_building_id");
			int forGold = jso.getInt ("for_gold");
			Science sc = null;
			// If the city already has this science, the city's own object is marked
			// STATE_DESTROYED. Otherwise the catalog entry from GameState.science is marked
			// STATE_IN_PROGRESS.
			if (GameState.currentCity.science.ContainsKey (scienceId)) {
				sc = GameState.currentCity.science [scienceId];
			}

			if (sc != null) {
				sc.state = Research.STATE_DESTROYED;
			} else {
				sc = GameState.science [scienceId];
				sc.state = Research.STATE_IN_PROGRESS;
			}
			
			BuildScienceEvent bse = new BuildScienceEvent (queueId, cityId, scienceId, cityBuildingId, st, ft);
			
			EventQueue.instance ().Enqueue (bse);
			GameState.currentCity.scienceEvents.Add (sc, bse);
			
			ViewPortBottom viewPortBottom = (ViewPortBottom)ControlCollection.getInstance ().getNamedControl ("ViewportBottom");
			viewPortBottom.updateActivitiesCount (ViewPortBottom.ACTIVITY_SCIENCE);

			QuestEvent fqe = new QuestEvent (QuestConstants.EVENT_TYPE_BUILD, QuestConstants.BUILD_SCIENCE, scienceId.ToString (), null, null, cityId.ToString (), null);
			QuestEventHandler.handleEvent (fqe);
		}
		
		public static void afterRoomStart (JSONObject jso)
		{
			// Room counterpart of afterScienceStart. The existing room is looked up by type, not
			// by room_id, and a missing room falls back to GameState.rooms[roomId].
			int id = jso.getInt ("id");
			int cityId = jso.getInt ("city_id");
			int roomId = jso.getInt ("room_id");
			int type = jso.getInt ("type");
			int forGold = jso.getInt ("for_gold");
			// sequence_id and specific_json may be null; they become -1 and null respectively.
			int sequenceId = jso.isNull ("sequence_id") ? -1 : jso.getInt ("sequence_id");
			long st = jso.getLong ("start_time");
			long bt = jso.getLong ("build_time");
			string spec = jso.isNull ("specific_json") ? null : jso.getString ("specific_json");
			
			int forgoldcost = 0;
			
			Room sc = null;
			if (GameState.currentCity.rooms.ContainsKey (type)) {
				sc = GameState.currentCity.rooms [type];
			}

			if (sc != null) {
				sc.state = Research.STATE_DESTROYED;
			} else {
				sc = GameState.rooms [roomId];
				sc.state = Research.STATE_IN_PROGRESS;
			}
			
			// For a gold start, the room's gold cost is looked up through the item for
			// GoldPlate.GOLD_PLATE_ID and taken from the user with getMoney.
			if (forGold == 1) {
				forgoldcost = GameState.rooms [roomId].cost [CommonConstants.items [GoldPlate.GOLD_PLATE_ID]];
				GameState.currentUser.getMoney (forgoldcost);
			}
			
			BuildRoomEvent bre = new BuildRoomEvent (id, cityId, roomId, sequenceId, type, st, bt, spec);
			
			EventQueue.instance ().Enqueue (bre);
			GameState.currentCity.roomEvents.Add (sc, bre);
		}
		
		public static void afterUnionScienceStart (JSONObject jso)
		{
			// Records a clan science start for a user with a clan. The state is STATE_DESTROYED
			// when the science's level is above 1 and STATE_IN_PROGRESS otherwise.
			if (GameState.currentUser == null || GameState.currentUser.clan == null) {
				return;
			}

			int unionScienceId = jso.getInt ("unionscience_id");
			int clanId = jso.getInt ("clan_id");
			int queueId = jso.getInt ("queue_id");			
			long st = jso.getLong ("start_time");
			long ft = jso.getLong ("finish_time");
			
			UnionScience us = GameState.unionScience [unionScienceId];
			BuildUnionScienceEvent bce = new BuildUnionScienceEvent (clanId, unionScienceId, st, ft);
			
			if (us.level > 1) {
				us.state = Research.STATE_DESTROYED;
			} else {
				us.state = Research.STATE_IN_PROGRESS;
			}
			
			// The clan keeps one progress slot: the science and its start and finish times,
			// alongside the event mapped from the science.
			EventQueue.instance ().Enqueue (bce);
			GameState.currentUser.clan.progressUnionScience = us;
			GameState.currentUser.clan.progressStartTime = st;
			GameState.currentUser.clan.progressFinishTime = ft;
			GameState.currentUser.clan.unionScienceResearchEvents.Add (us, bce);
		}

		#endregion

		public static void afterGetUserPremiumItems (JSONObject jso)
		{
			// Rebuilds premium items inside the same loadCategoryPremiumFlag bracket as
			// afterGetTotalPremium, dropping rows whose item could not be resolved.
			GameState.loadCategoryPremiumFlag = true;
			
			if (jso.has ("mass")) {
				GameState.currentUser.premiumItems.Clear ();
				JSONArray arr = jso.getJSONArray ("mass");
				for (int i = 0; i < arr.length (); i++) {
					JSONObject jb = arr.getJSONObject (i);
					UserPremiumItem userItem = new UserPremiumItem (jb);
					if (userItem.item != null) {
						GameState.currentUser.premiumItems.Add (userItem);
					}
				}
			}
			
			GameState.loadCategoryPremiumFlag = false;
		}
		
		public static void afterGetUserOnlineBonus (JSONObject jso)
		{
			// Takes the first row of "mass" as the user's online bonus.
			if (jso.has ("mass")) {
				JSONObject jbs = jso.getJSONArray ("mass").getJSONObject (0);
				GameState.userOnlineBonus.userId = jbs.getInt ("user_id");
				GameState.userOnlineBonus.level = jbs.getInt ("level");
				GameState.userOnlineBonus.startTime = jbs.getInt ("start_time");
				GameState.userOnlineBonus.finishTime = jbs.getInt ("finish_time");

				// The loop does not stop at a hit, so the last premium item with code "d" and the
				// same level becomes the award. With no match, the previous award stays.
				if (GameState.lstPremiumItems.Count > 0) {
					foreach (PremiumItem e in GameState.lstPremiumItems) {
						if (e.code == "d" && e.level == GameState.userOnlineBonus.level) {
							GameState.userOnlineBonus.award = e;
						}
					}
				}
			}
		}
		
		public static void afterGetWrapperUserOnlineBonus (JSONObject jso)
		{
		}
		
		public static void afterGetCityList (JSONObject jso)
		{
			// Picks the user the city list belongs to, then rebuilds that user's cityList. Both
			// user_id and login must be non-null, otherwise nothing is loaded.
			User targetUser = null;
			bool userIsSet = false;

			if (!jso.isNull ("user_id") && !jso.isNull ("login")) {
				// Three cases: the current user; a user other than the cached target, which
				// creates a new User with just id and login; or the cached target user, which is
				// reused so its other data survives.
				if (GameState.currentUser.id == jso.getInt ("user_id")) {
					userIsSet = true;
					targetUser = GameState.currentUser;
					GameState.targetUser = GameState.currentUser;
				} else if (GameState.targetUser == null || GameState.targetUser.id != jso.getInt ("user_id")) {
					GameState.targetUser = new User (jso.getInt ("user_id"), jso.getString ("login"));
					targetUser = GameState.targetUser;
					userIsSet = true;
				} else {
					targetUser = GameState.targetUser;
					userIsSet = true;
				}
			} else {
				userIsSet = false;
			}

			if (jso.has ("mass") && userIsSet && targetUser != null) {
				JSONArray arr = jso.getJSONArray ("mass");
				
				targetUser.cityList.Clear ();
				for (int i = 0; i < arr.length (); i++) {
					JSONObject jb = arr.getJSONObject (i);
					
					// A city row needs city_id, city_name, cell_coordinates and atk_flag; rows
					// missing any of them are skipped. Population defaults to 0 and missing slots
					// to -1.
					if (!jb.isNull ("city_id") && !jb.isNull ("city_name") && !jb.isNull ("cell_coordinates") && !jb.isNull ("atk_flag")) {
						int population = 0;
						if (!jb.isNull ("population")) {
							population = jb.getInt ("population");
						}
						City cityTmp = new City (jb.getInt ("city_id"), jb.getString ("city_name"), CommonHelper.coordsToPoint (jb.getInt ("cell_coordinates")), jb.getInt ("atk_flag"), population);
						cityTmp.slot1 = jb.isNull ("slot1") ? -1 : jb.getInt ("slot1");
						cityTmp.slot2 = jb.isNull ("slot2") ? -1 : jb.getInt ("slot2");
                        
						if (!jb.isNull ("resources")) {
							JSONObject jsr = jb.getJSONObject ("resources");
						}
						
						if (!jb.isNull ("level")) {
							cityTmp.cityLevel = jb.getInt ("level");
						}
						
						if (!jb.isNull ("state")) {
							cityTmp.state = jb.getInt ("state");
						}
						
						if (!jb.isNull ("is_capital")) {
							cityTmp.isCapital = jb.getInt ("is_capital") == 1 ? true : false;
						}						
						
						// afterGetField leaves its result in GameState.field, so the city copies
						// it right after the call. afterGetField builds a fresh Field each time,
						// so cities do not share one.
						if (!jb.isNull("field")) {
							afterGetField(jb.getJSONObject("field"));
							cityTmp.extField = GameState.field;
						}

						targetUser.cityList.Add (cityTmp.id, cityTmp);
					}
				}
			}
		}
		
		public static void afterGetTradeCityLots (JSONObject jso)
		{
			
			// Replaces GameState.tradeLots with the lots of "mass". Without the key, the old lots
			// stay.
			if (jso.has ("mass")) {
				JSONArray arr = jso.getJSONArray ("mass");
				
				GameState.tradeLots.Clear ();
				if (arr.length () > 0) {
					for (int i = 0; i < arr.length (); i++) {
						JSONObject jb = arr.getJSONObject (i);
						TradeLot lot = new TradeLot (jb);
						GameState.tradeLots.Add (lot);
					}
				}
			}
		}
		
		public static void afterGetTradeLots (JSONObject jso)
		{
			// Same rebuild into the same GameState.tradeLots list as afterGetTradeCityLots, plus
			// the total lot count when present.
			if (jso.has ("mass")) {
				JSONArray arr = jso.getJSONArray ("mass");
				
				GameState.tradeLots.Clear ();
				if (arr.length () > 0) {
					for (int i = 0; i < arr.length (); i++) {
						JSONObject jb = arr.getJSONObject (i);
						TradeLot lot = new TradeLot (jb);
						GameState.tradeLots.Add (lot);
					}
				}
			}
			
			if (jso.has ("count")) {
				GameState.lotCount = jso.getInt ("count");
			}
		}
		
		public static void afterGetUserLots (JSONObject jso)
		{
			
			// Same pattern for the user's own lots in GameState.tradeUserLots, with their total in
			// userLotCount.
			if (jso.has ("mass")) {
				JSONArray arr = jso.getJSONArray ("mass");
				
				GameState.tradeUserLots.Clear ();
				if (arr.length () > 0) {
					for (int i = 0; i < arr.length (); i++) {
						JSONObject jb = arr.getJSONObject (i);
						TradeLot lot = new TradeLot (jb);
						GameState.tradeUserLots.Add (lot);
					}
				}
			}
			if (jso.has ("count")) {
				GameState.userLotCount = jso.getInt ("count");
			}
		}
		
		public static void afterGetClanInfo (JSONObject jso)
		{

			// GameState.targetClan is always replaced. When the clan is the user's own, a second
			// Clan is built from the same reply for currentUser.clan, its hall is requested when
			// clanHallId is positive, and its members are requested.
			GameState.targetClan = new Clan (jso);
			if (GameState.currentUser.clanId == GameState.targetClan.id) {
				GameState.currentUser.clan = new Clan (jso);
				if (GameState.currentUser.clan.clanHallId > 0) {
					PostHelper.getTotalClanHall (GameState.currentUser.clan.clanHallId);
				}
				Log.e (GameState.currentUser.clan.clanHallId + " clanhallId");
				PostHelper.getClanMembers (GameState.currentUser.clanId);
			}
		}
		
		public static void afterClanAcceptInviteRequest (JSONObject jso)
		{
			// Refreshes the invite list first, then shows the accepted-user notice when userName
			// is non-null.
			PostHelper.getClanInvites ();
			
			if (!jso.isNull ("userName")) {
				string userName = jso.getString ("userName");
				NotificationControl.Show (string.Format (TextConstants.ACCEPT_IN_CLAN (), userName));
			}
		}
		
		public static void afterClanDeclineInvite (JSONObject jso)
		{
			PostHelper.getClanInvites ();
			
			// The notice is shown only when the declined user is someone other than the current
			// user.
			if (!jso.isNull ("userName") && !jso.isNull ("userId")) {
				int userId = jso.getInt ("userId");
				
				if (GameState.currentUser.id != userId) {
					string userName = jso.getString ("userName");
					NotificationControl.Show (string.Format (TextConstants.NOT_ACCEPT_IN_CLAN (), userName));
				}
			}
		}
		
		public static void afterClanAcceptInvite (JSONObject jso)
		{
			// Joining sets the clan id and requests clan info. If the chat was showing the EVENT
			// category, it switches to the clan and redraws.
			if (!jso.isNull ("clanId")) {
				int clanId = jso.getInt ("clanId");
				GameState.currentUser.clanId = clanId;
				PostHelper.getClanInfo (clanId);
				
				if (GameState.currentChatCategory == CommonConstants.EVENT) {
					GameState.currentChatCategory = GameState.currentUser.clanId;
					ChatControl chatControl = (ChatControl)ControlCollection.getInstance ().getNamedControl ("Chat");
					chatControl.update ();
				}
			}
			
			// The join-success window opens even when clanId is null.
			ClanJoinSuccessfulControl ColObj = (ClanJoinSuccessfulControl)ControlCollection.getInstance ().getNamedControl ("ClanJoinSucccessful");
			ColObj.show (null, null);
		}

		public static void afterGetTotalClan (JSONObject jso)
		{
			
			// Replaces GameState.listOfClan with one ClanInList per row.
			if (jso.has ("mass")) {
				GameState.listOfClan.Clear ();
				
				JSONArray jArr = jso.getJSONArray ("mass");
				if (jArr.length () > 0) {
					for (int i = 0; i < jArr.length (); i++) {
						JSONObject jClan = jArr.getJSONObject (i);
						Clan.ClanInList clanInList = new Clan.ClanInList (jClan);
						GameState.listOfClan.Add (clanInList);
					}
				}
			}
		}

		public static void afterGetClanCallHelpResources (JSONObject jso)
		{
			// Needs a current user with a clan. It rebuilds dictMemberCallHelpRes, keyed by user
			// id, on the clan object itself.
			if (GameState.currentUser != null &&
			    GameState.currentUser.clan != null &&
			    jso.has ("mass")) {

				JSONArray jArr = jso.getJSONArray ("mass");
				JSONObject jo;
				
				Clan cl = GameState.currentUser.clan;

				cl.dictMemberCallHelpRes.Clear ();
				if (jArr.length () > 0) {
					for (int i = 0; i < jArr.length (); i++) {
						jo = jArr.getJSONObject (i);
						Clan.MemberCallHelpRes mhr = new Clan.MemberCallHelpRes (jo);
						cl.dictMemberCallHelpRes.Add (mhr.userId, mhr);
					}
				}

				GameState.currentUser.clan = cl;
				
			}
		}
		
		public static void afterGetClanMembers (JSONObject jso)
		{
			// Rebuilds the members list and the dictMembers index together, so both hold the same
			// rows. The list is created when null before being cleared.
			if (GameState.currentUser != null &&
			    GameState.currentUser.clan != null &&
			    jso.has ("mass")) {
				
				JSONArray jArr = jso.getJSONArray ("mass");
				JSONObject jo;
				
				Clan cl = GameState.currentUser.clan;

				if (cl.members == null) {
					cl.members = new List<Clan.Member> ();
				}
				
				cl.members.Clear ();
				cl.dictMembers.Clear ();
				if (jArr.length () > 0) {
					for (int i = 0; i < jArr.length (); i++) {
						jo = jArr.getJSONObject (i);
						Clan.Member member = new Clan.Member (jo);
						cl.members.Add (member);
						cl.dictMembers.Add (member.userId, member);
					}
				}

				GameState.currentUser.clan = cl;
			}
		}

		public static void afterGetMinistryActivate (JSONObject jso)
		{
			// Rebuilds activated ministries keyed by ministryType. Removing before adding makes
			// the last row win when a type repeats; for example, two rows of type 3 leave the
			// second.
			if (GameState.currentUser != null &&
			    GameState.currentUser.clan != null &&
			    jso.has ("mass")) {
				
				JSONArray jArr = jso.getJSONArray ("mass");
				JSONObject jo;
				
				Clan cl = GameState.currentUser.clan;

				if (cl.ministryActivate == null) {
					cl.ministryActivate = new Dictionary<int, Clan.MinistryActivate> ();
				}
				
				cl.ministryActivate.Clear ();
				if (jArr.length () > 0) {
					for (int i = 0; i < jArr.length (); i++) {
						jo = jArr.getJSONObject (i);
						Clan.MinistryActivate mach = new Clan.MinistryActivate (jo);
						if (cl.ministryActivate.ContainsKey (mach.ministryType)) {
							cl.ministryActivate.Remove (mach.ministryType);
						}
						cl.ministryActivate.Add (mach.ministryType, mach);
					}
				}
			}
		}
		
		public static void afterGetRespectContractsEvents (JSONObject jso)
		{
			// Rebuilds respect contract events keyed by event id, with the same last-row-wins rule
			// for repeated ids. The dictionary is created when null.
			if (GameState.currentUser != null &&
			    jso.has ("mass")) {
				
				JSONArray jArr = jso.getJSONArray ("mass");

				if (GameState.currentUser.respectContractsEvents == null) {
					GameState.currentUser.respectContractsEvents = new Dictionary<int, BuildRespectEvent> ();
				}
				
				GameState.currentUser.respectContractsEvents.Clear ();
				if (jArr.length () > 0) {
					for (int i = 0; i < jArr.length (); i++) {
						JSONObject jo = jArr.getJSONObject (i);
						BuildRespectEvent buildRespectEvent = new BuildRespectEvent (jo);
						if (GameState.currentUser.respectContractsEvents.ContainsKey (buildRespectEvent.id)) {
							GameState.currentUser.respectContractsEvents.Remove (buildRespectEvent.id);
						}
						GameState.currentUser.respectContractsEvents.Add (buildRespectEvent.id, buildRespectEvent);
					}
				}
			}
		}
		
		public static void afterGetUserRespect (JSONObject jso)
		{
			// Respect changes only when the reply carries it and a current user exists.
			if (GameState.currentUser != null &&
			    jso.has ("respect")) {
				GameState.currentUser.respect = jso.getInt ("respect");
			}
		}
		
		public static void afterChangeClanName (JSONObject jso)
		{
			// Reloads the clan and the user's premium items after a rename.
			PostHelper.getClanInfo (GameState.currentUser.clanId);
			PostHelper.getUserPremiumItems (GameState.currentUser.id);
		}
		
		public static void afterChangeClanDescription (JSONObject jso)
		{
			// Reloads the clan after its description changes.
			PostHelper.getClanInfo (GameState.currentUser.clanId);
		}
		
		public static void afterGetChangeClanMember (JSONObject jso)
		{
			// On ans 1, clears the clan list selection and opens a small assistant message naming
			// the new status: clanChangeRole 1 gives the defender text, 0 the aggressor text, and
			// other values no message. Members are reloaded when the user still has a clan.
			if (jso.has ("ans")) {
				int ans = jso.getInt ("ans");
				if (ans == 1) {
					ClanListControl clanListControl = (ClanListControl)(ControlCollection.getInstance ().getNamedControl ("ClanList"));
					AssistantSmallControl assistantSmallControl = (AssistantSmallControl)(ControlCollection.getInstance ().getNamedControl ("AssistantSmallWindow"));
					clanListControl.selectedUser = -1;
					if (GameState.clanChangeRole == 1) {
						string s = string.Format (TextConstants.USER_STATUS_CHANGED_TO (), TextConstants.DEFENDER_LOWER ());
						IOpenAssistantSmallClick click = new IOpenAssistantSmallClick (s, TextConstants.OK (), new ICloseClick (assistantSmallControl, false));
						click.onClick ();
					} else if (GameState.clanChangeRole == 0) {
						string s = string.Format (TextConstants.USER_STATUS_CHANGED_TO (), TextConstants.AGGRESSOR_LOWER ());
						IOpenAssistantSmallClick click = new IOpenAssistantSmallClick (s, TextConstants.OK (), new ICloseClick (assistantSmallControl, false));
						click.onClick ();
					}
					if (GameState.currentUser.clanId != 0) {
						PostHelper.getClanMembers (GameState.currentUser.clanId);
					}
				}
			}
			// The wait spinner is hidden whatever the answer was.
			CommonHelper.hideWaitSpinner ();
		}
		
		private void afterGetClanOpponents (JSONObject jso)
		{
		}
		
		public static void afterGetClanInvite (JSONObject jso)
		{
			// Invites addressed to the user are cleared and refilled in the same list instance, so
			// holders of that list see the new rows.
			if (GameState.currentUser != null &&
			    jso.has ("mass")) {
				
				JSONArray jArr = jso.getJSONArray ("mass");
				JSONObject jo;
				
				List<User.ClanInvite> user_invites = GameState.currentUser.clanInvites;
				user_invites.Clear ();
				if (jArr.length () > 0) {
					for (int i = 0; i < jArr.length (); i++) {
						jo = jArr.getJSONObject (i);
						User.ClanInvite invite = new User.ClanInvite (jo);
						user_invites.Add (invite);
					}
				}
			}
		}
		
		public static void afterGetClanInvites (JSONObject jso)
		{
			// Invites kept on the user's clan; this needs a loaded clan and refills the clan's own
			// list.
			if (GameState.currentUser != null &&
			    GameState.currentUser.clan != null &&
			    jso.has ("mass")) {
				
				JSONArray jArr = jso.getJSONArray ("mass");
				JSONObject jo;
				
				List<Clan.ClanInvite> clanInvites = GameState.currentUser.clan.clanInvites;
				clanInvites.Clear ();
				if (jArr.length () > 0) {
					for (int i = 0; i < jArr.length (); i++) {
						jo = jArr.getJSONObject (i);
						Clan.ClanInvite member = new Clan.ClanInvite (jo);
						clanInvites.Add (member);
					}
				}
			}
		}
		
		public static void afterGetClanNews (JSONObject jso)
		{
			// Rebuilds the clan's news list, creating it when null.
			if (GameState.currentUser != null &&
			    GameState.currentUser.clan != null &&
			    jso.has ("mass")) {
				
				JSONArray jArr = jso.getJSONArray ("mass");
				JSONObject jo;
				
				Clan cl = GameState.currentUser.clan;

				if (cl.news == null) {
					cl.news = new List<Clan.News> ();
				}
				
				cl.news.Clear ();
				if (jArr.length () > 0) {
					for (int i = 0; i < jArr.length (); i++) {
						jo = jArr.getJSONObject (i);
						Clan.News news = new Clan.News (jo);
						cl.news.Add (news);
					}
				}
			}
		}

		public static void afterGetUserInfo (JSONObject jso)
		{
			// Parses a user reply into a new User and branches on whether it is the logged-in
			// user. Any exception is caught and logged with type, message and stack trace, leaving
			// whatever was stored before the throw.
			try {
				User user = new User (jso);


		
				if (user.id == GameState.user_id) {
					if (!jso.isNull ("tutorial_finish")) {
						GameState.tutorialFinish = jso.getInt ("tutorial_finish");
					}
					if (!jso.isNull ("tutorial_res_point")) {
						// tutorial_res_point packs a tile as y*10000 + x. For example, 1230045
						// gives y 123 and x 45.
						int tutiralPoint = jso.getInt ("tutorial_res_point");
						Point pnt = new Point ();
						pnt.y = (int)(tutiralPoint / 10000);
						pnt.x = (int)(tutiralPoint % 10000);
						user.tutorialFieldTile = pnt;
					}
					// currentUser is replaced before the cities and achievements are parsed,
					// because afterGetCityList and afterGetUserAchievements compare ids with
					// GameState.currentUser.id.
					GameState.currentUser = user;
					GameState.targetUser = user;
					GameState.mainCity = jso.getInt ("main_city");
					GameState.currentUser.mainCityId = GameState.mainCity;

					// Only a clan stub with id and name is created here; the full clan arrives
					// through the requested clan info.
					if (!jso.isNull ("clan_id") && !jso.isNull ("clan_name")) {
						GameState.currentUser.clan = new Clan (jso.getInt ("clan_id"), jso.getString ("clan_name"));
						PostHelper.getClanInfo (jso.getInt ("clan_id"));
					}

					// take cities from user info
					if (jso.has ("Cities")) {
						afterGetCityList (jso.getJSONObject ("Cities"));
					}
					
					if (jso.has ("Achievements")) {
						afterGetUserAchievements (jso.getJSONObject ("Achievements"));
					}

					if (jso.has("achivement_points")) {
						GameState.currentUser.achievementPoints = jso.getInt ("achivement_points");
					}
					
					if (jso.has("respect")) {
						GameState.currentUser.respect = jso.getInt("respect");
					}
					
					
					// The mail check event is created once and kept, while the report and news
					// checks are recreated on every call of this branch.
					if (GameState.evMail == null) {
						GameState.evMail = new CheckNewMail (ServerTimer.getCurrentServerTime ());
						EventQueue.instance ().Enqueue (GameState.evMail);
					}
					GameState.evReport = new CheckNewReport (ServerTimer.getCurrentServerTime ());
					EventQueue.instance ().Enqueue (GameState.evReport);
					
					GameState.evNews = new CheckNews (ServerTimer.getCurrentServerTime ());
					EventQueue.instance ().Enqueue (GameState.evNews);
					
					QuestUpdateEvent qe = new QuestUpdateEvent ();
					EventQueue.instance ().Enqueue (qe);
				} else {


					// For another player, only targetUser changes. The cities and achievements
					// below are then routed to it by the id checks in those handlers.
					GameState.targetUser = user;
					if (!jso.isNull ("clan_id") && !jso.isNull ("clan_name")) {
						GameState.targetUser.clan = new Clan (jso.getInt ("clan_id"), jso.getString ("clan_name"));
					}
					// take cities from user info
					if (jso.has ("Cities")) {
						afterGetCityList (jso.getJSONObject ("Cities"));
					}
					if (jso.has ("Achievements")) {
						afterGetUserAchievements (jso.getJSONObject ("Achievements"));
					}
					if (jso.has("achivement_points")) {
						GameState.targetUser.achievementPoints = jso.getInt ("achivement_points");
					}
				}
			} catch (Exception e) {
				Log.e (e.GetType ().ToString ());
				Log.e (e.Message);
				Log.e (e.StackTrace);
			}
		}
		
		public static void afterGetUniversalCityInfo (JSONObject jso)
		{
			// Loads the current city from a compound reply. The City section runs first because
			// afterGetCityInfo leaves the city in targetCity, which becomes currentCity, and every
			// later section writes to GameState.currentCity.
			API.mainThread.StartCoroutine (DownloaderScene.setDownloadStage (DownloaderScene.STAGE_DOWNLOADING_CITY));
			JSONObject jso2;
			if (jso.has ("City")) {
				jso2 = jso.getJSONObject ("City");
				AfterGetHelper.afterGetCityInfo (jso2);
				GameState.currentCity = GameState.targetCity;
				// mainCity and the user's mainCityId follow the loaded city.
				GameState.mainCity = GameState.currentCity.id;
				GameState.currentUser.mainCityId = GameState.mainCity;
			}
			
			jso2 = null;
			JSONObject jso3 = null;
			
			if (jso.has ("CityBuildings") && jso.has ("CityBuildingsQueue")) {
				jso2 = jso.getJSONObject ("CityBuildings");
				jso3 = jso.getJSONObject ("CityBuildingsQueue");
				AfterGetHelper.afterGetCityBuildingList (jso2, jso3);
			}
			// Request 2053 is queued with the city id after the buildings are parsed.
			PostHelper.queRequest (2053, GameState.currentCity.id + "");
			
			if (jso.has ("CityUnitProduction")) {
				jso2 = jso.getJSONObject ("CityUnitProduction");
				AfterGetHelper.afterGetCityTroopProductionQueue (jso2);
			}
			// The troop list is requested rather than read from this reply.
			PostHelper.getCityTroopList (GameState.currentCity.id);
			
			if (jso.has ("CityResearches")) {
				jso2 = jso.getJSONObject ("CityResearches");
				AfterGetHelper.afterGetCityResearchList (jso2);
			}
			
			if (jso.has ("CityResearchQueue")) {
				jso2 = jso.getJSONObject ("CityResearchQueue");
				AfterGetHelper.afterGetCityResearchQueue (jso2);
			}
			
			if (jso.has ("CityHero")) {
				jso2 = jso.getJSONObject ("CityHero");
				AfterGetHelper.afterGetCityHero (jso2);
			}
			
			if (jso.has ("CityRooms")) {
				jso2 = jso.getJSONObject ("CityRooms");
				AfterGetHelper.afterGetCityRooms (jso2);
			}
			
			if (jso.has ("CityRoomQueue")) {
				jso2 = jso.getJSONObject ("CityRoomQueue");
				AfterGetHelper.afterGetCityRoomQueue (jso2);
			}
			if (jso.has ("CitySciences")) {
				jso2 = jso.getJSONObject ("CitySciences");
				AfterGetHelper.afterGetCityScience (jso2);
			}

			if (jso.has ("CityScienceQueue")) {
				jso2 = jso.getJSONObject ("CityScienceQueue");
				AfterGetHelper.afterGetCityScienceQueue (jso2);
			}

			if (jso.has ("ArmyMovement")) {
				jso2 = jso.getJSONObject ("ArmyMovement");
				AfterGetHelper.afterGetArmyMovement (jso2);
			}
			
			if (jso.has ("CityHero")) {
				jso2 = jso.getJSONObject ("CityHero");
				AfterGetHelper.afterGetCityHero (jso2);
			}

			if (jso.has ("SettlersMovement")) {
				jso2 = jso.getJSONObject ("SettlersMovement");
				AfterGetHelper.afterGetSettlersMovement (jso2);
			}
			
			if (jso.has ("PassiveBuffs")) {
				jso2 = jso.getJSONObject("PassiveBuffs");
				AfterGetHelper.afterGetCityPassiveBuffs(jso2);
			}

			
			Log.e ("Before quest parse");
			
			// One-time work after login: pending purchase receipts are checked, the delayed quest
			// parser runs at once, and isJustLogin is cleared so a later city load skips this
			// block. The load screen is then turned off and the normal UI state restored.
			if (GameState.isJustLogin) {
				if (GameState.MyPurchaseRecieptList.Count > 0) {
					Log.e ("CheckPurchase for userId - " + GameState.currentUser.globalId);
					PostHelper.checkMyGooglePurchase ();
				}
				
				Log.e ("GameState.isJustLogin");
				Log.e ("GameState.tutorialFinish==0");
				DelayedQuestParserEvent qde = new DelayedQuestParserEvent (0);
				qde.execute ();
				GameState.isJustLogin = false;
				API.instance.showLoadscreen = false;
				ControlHelper.showNormalState ();
			}
			// The load progress stage is finished whether or not the login block ran.
			if (ThreadedStagedProgress.Instance.Stages.ContainsKey (ThreadedStagedProgress.StageId.fromZeroToMapId)) {
				ThreadedStagedProgress.Instance.Stages [ThreadedStagedProgress.StageId.fromZeroToMapId].Finish ();
			}
		}
		
		public static void afterGetUniversalUserInfo (JSONObject jso)
		{
			// Loads the user from a compound reply by handing each present section to its handler.
			// User goes first because the later handlers read GameState.currentUser.
			try {
				JSONObject obj;
				
				if (jso.has ("User")) {
					obj = jso.getJSONObject ("User");
					afterGetUserInfo (obj);
				}

				if (jso.has ("UserCityes")) {
					obj = jso.getJSONObject ("UserCityes");
					afterGetCityList (obj);
				}
				
				if (jso.has ("UserMessageList")) {
					obj = jso.getJSONObject ("UserMessageList");
					afterGetMailNewFromUniversalUserInfo (obj);
				}
				
				if (jso.has ("UserBonuses")) {
					obj = jso.getJSONObject ("UserBonuses");
					afterGetUserBonuses (obj);
				}
				
				if (jso.has ("UserTimers")) {
					obj = jso.getJSONObject ("UserTimers");
					afterGetUserTimers (obj);
				}
				
				if (jso.has ("UserAchievements")) {
					obj = jso.getJSONObject ("UserAchievements");
					afterGetUserAchievements (obj);
				}

				if (jso.has ("UserQuests")) {
					obj = jso.getJSONObject ("UserQuests");
					afterGetUserQuests (obj);
				}

				if (jso.has ("UserExploreCoordinate")) {
					obj = jso.getJSONObject ("UserExploreCoordinate");
					afterGetUserExploreCoordinate (obj);
				}
				
				if (jso.has ("RespectEvents")) {
					obj = jso.getJSONObject ("RespectEvents");
					AfterGetHelper.afterGetRespectContractsEvents (obj);
				}
			} catch (Exception e) {
				// A failure in any section marks the progress stage as failed and stops the
				// remaining sections, but the code after the catch still runs.
				if (ThreadedStagedProgress.Instance.Stages.ContainsKey (ThreadedStagedProgress.StageId.fromZeroToMapId)) {
					ThreadedStagedProgress.Instance.Stages [ThreadedStagedProgress.StageId.fromZeroToMapId].Fail ();
				}
				Log.e (e.StackTrace);
			}

			// Push tags are set on the component attached to the API/SceneCamera object.
			GameObject sceneCameraGO = GameObject.Find ("API/SceneCamera");
			PushNotificationsAndroid push = sceneCameraGO.GetComponent<PushNotificationsAndroid> ();
			push.setStringTag ("UserName", string.Empty + GameState.currentUser.login);
			push.setStringTag ("global_id", string.Empty + GameState.currentUser.globalId);
			Log.e ("Set push tag UserName = " + GameState.currentUser.login);
			Log.e ("Set push tag global_id = " + GameState.currentUser.globalId);
			if (ThreadedStagedProgress.Instance.Stages.ContainsKey (ThreadedStagedProgress.StageId.fromZeroToMapId)) {
				ThreadedStagedProgress.Instance.Stages [ThreadedStagedProgress.StageId.fromZeroToMapId].ReportCurrentProgress (0.4f);
			}
			
			// Follow-up requests: user settings, and the tutorial-finished report with
			// GameState.tutorialFinish as read in afterGetUserInfo.
			PostHelper.getUserSettings (GameState.currentUser.globalId);
			PostHelper.queRequest (CommonConstants.REQUEST_FINISHED_TUTORIAL, GameState.currentUser.globalId.ToString (), GameState.tutorialFinish.ToString (), 0.ToString ());

			// Chat polling starts at the current server time plus
			// GetNewChatMessagesEvent.DELTA_TIME.
			GameState.evChat = new GetNewChatMessagesEvent (ServerTimer.getCurrentServerTime () + GetNewChatMessagesEvent.DELTA_TIME);
			EventQueue.instance ().Enqueue (GameState.evChat);

			// Map tile data is requested only while MapProtocol.info is still null.
			if (MapProtocol.info == null) 
            {
				MapProtocol.GetTileData ();
			} 
		}
		
		public static void afterGetUserSettings (JSONObject jso)
		{
			// Settings are replaced as a whole, then an ambient sound event is enqueued.
			GameState.currentUser.settings = new Settings (jso);
			
			StartAmbientSoundEvent fse = new StartAmbientSoundEvent (15, 0);
			EventQueue.instance ().Enqueue (fse);
		}
		
		public static void afterGetUserExploreCoordinate (JSONObject jso)
		{
			if (jso.has ("mass")) {
				JSONArray arr = jso.getJSONArray ("mass");
				
				GameState.currentUser.exploreCoords.Clear ();
				for (int i = 0; i < arr.length (); i++) {
					JSONObject jb = arr.getJSONObject (i);
					// Each cell number is read as int and widened to Int64 before storing.
					Int64 coordInt64 = jb.getInt ("cell_coordinates");
					GameState.currentUser.exploreCoords.Add (coordInt64);
				}
			}
		}
		
		public static void afterGetUserProgresses (JSONObject jso)
		{
			JSONObject obj;
			
			// Sends each present section to its own handler. Cities go first, so the city list is
			// in place before movements are parsed.
			if (jso.has ("cities")) {
				obj = jso.getJSONObject ("cities");
				AfterGetHelper.afterGetCityList (obj);
			}
			if (jso.has ("buildings")) {
				obj = jso.getJSONObject ("buildings");
				AfterGetHelper.getBuildingProgresses (obj);
			}
			if (jso.has ("armies")) {
				obj = jso.getJSONObject ("armies");
				AfterGetHelper.afterGetArmyMovement (obj);
			}
			if (jso.has ("carriages")) {
				obj = jso.getJSONObject ("carriages");
				AfterGetHelper.afterGetCarriageMovement (obj);
			}
			if (jso.has ("sciences")) {
				obj = jso.getJSONObject ("sciences");
				AfterGetHelper.getScienceProgresses (obj);
			}
			if (jso.has ("rooms")) {
				obj = jso.getJSONObject ("rooms");
				AfterGetHelper.getRoomProgresses (obj);
			}
		}
		
		public static void afterGetCityCarriageCount (JSONObject jso)
		{
			// Acts only when city_id matches the current city. Each count is optional, and the
			// carriage counter is refreshed afterwards.
			if (jso != null && !jso.isNull ("city_id") && jso.getInt ("city_id") == GameState.currentCity.id) {
				if (!jso.isNull ("city_carriage_count")) {
					GameState.currentCity.carriage = jso.getInt ("city_carriage_count");
				}
				if (!jso.isNull ("city_carriage_count_max")) {
					GameState.currentCity.carriageMax = jso.getInt ("city_carriage_count_max");
				}

				ViewPortBottom viewPortBottom = (ViewPortBottom)ControlCollection.getInstance ().getNamedControl ("ViewportBottom");
				viewPortBottom.updateActivitiesCount (ViewPortBottom.ACTIVITY_CARRIAGE);
			}
		}
		
		
		public static void afterGetCarriageMovement (JSONObject jso)
		{
			// Clears GameState.carriageMovement, then builds one Carriage per row, with every
			// field optional and city names passed through CommonHelper.translitString.
			GameState.carriageMovement.Clear ();
			if (jso.has ("mass")) {
				JSONArray arr = jso.getJSONArray ("mass");
				JSONObject jb;
				List<Carriage> list = new List<Carriage> ();
				if (arr.length () > 0) {
					
					for (int i = 0; i < arr.length (); i++) {
						jb = arr.getJSONObject (i);
						Carriage carr;
						carr = new Carriage ();
						if (jb.has ("home_city_id")) {
							carr.homeCityId = jb.getInt ("home_city_id");
						}
						if (jb.has ("last_city_id")) {
							carr.lastCityId = jb.getInt ("last_city_id");
						}
						if (jb.has ("last_city_name")) {
							carr.lastCityName = CommonHelper.translitString (jb.getString ("last_city_name"));
						}
						if (jb.has ("last_city_coord")) {
							carr.lastCityCoord = jb.getInt ("last_city_coord");
						}
						if (jb.has ("dest_city_id")) {
							carr.destCityId = jb.getInt ("dest_city_id");
						}
						if (jb.has ("dest_city_name")) {
							carr.destCityName = CommonHelper.translitString (jb.getString ("dest_city_name"));
						}
						if (jb.has ("dest_city_coord")) {
							carr.destCityCoord = jb.getInt ("dest_city_coord");
						}
						if (jb.has ("move_start")) {
							carr.moveStart = jb.getLong ("move_start");
						}
						if (jb.has ("move_finish")) {
							carr.moveFinish = jb.getLong ("move_finish");
						}
						if (jb.has ("store_wood")) {
							carr.wood = jb.getInt ("store_wood");
						}
						if (jb.has ("store_stone")) {
							carr.stone = jb.getInt ("store_stone");
						}
						if (jb.has ("store_iron")) {
							carr.iron = jb.getInt ("store_iron");
						}
						if (jb.has ("store_food")) {
							carr.food = jb.getInt ("store_food");
						}
						if (jb.has ("store_silver")) {
							carr.silver = jb.getInt ("store_silver");
						}
						if (jb.has ("store_essence")) {
							carr.essence = jb.getInt ("store_essence");
						}
						if (jb.has ("carriage_count")) {
							carr.count = jb.getInt ("carriage_count");
						}
						if (jb.has ("from_market")) {
							carr.fromMarket = jb.getInt ("from_market");
						}
						if (jb.has ("tax")) {
							carr.tax = jb.getFloat ("tax");
						}
						// carriageObj starts as null for each carriage.
						carr.carriageObj = null;
						
						list.Add (carr);
					}
					// The list is assigned and the counter refreshed only when the array has rows,
					// so an empty array leaves the list empty without a UI refresh.
					GameState.carriageMovement = new List<Carriage> (list);
					ViewPortBottom viewPortBottom = (ViewPortBottom)ControlCollection.getInstance ().getNamedControl ("ViewportBottom");
					viewPortBottom.updateActivitiesCount (ViewPortBottom.ACTIVITY_CARRIAGE);
				}
			}
		}

		public static void getBuildingProgresses (JSONObject jsoQueue)
		{
		}
		public static void getRoomProgresses (JSONObject jsoQueue)
		{
		}
		public static void getScienceProgresses (JSONObject jsoQueue)
		{
		}
		
		private void afterGetClanAchievements (JSONObject jso)
		{
			// Updates progress on the shared clan achievement entries from
			// GameState.achievementClan and collects the ones found.
			if (jso.has ("mass") && jso.has ("clan_id")) {
				int clanId = jso.getInt ("clan_id");
				string clanname = jso.getString ("clan_name");
				List<Achievement> achievements = new List<Achievement> ();
				
				JSONArray achs = jso.getJSONArray ("mass");

				for (int i = 0; i < achs.length (); i++) {
					JSONObject ach = achs.getJSONObject (i);
					int achievementId = ach.getInt ("achievement_id");
					Achievement achRef = GameState.achievementClan [achievementId];
					if (achRef != null) {
						if (ach.has ("achievement_progress")) {
							achRef.progress = ach.getInt ("achievement_progress");
						}
						achievements.Add (achRef);
					}
				}
			}
		}
		
		public static void afterGetUserAchievements (JSONObject jso)
		{
			// Achievement rows update the shared entries of GameState.achievements in place, so
			// their taken and progress values describe whichever user was parsed last.
			if (jso.has ("mass") && jso.has ("user_id")) {
				int userId = jso.getInt ("user_id");
				List<Achievement> achievements = new List<Achievement> ();
				
				JSONArray achs = jso.getJSONArray ("mass");
				for (int i = 0; i < achs.length (); i++) {
					JSONObject ach = achs.getJSONObject (i);
					int achievementId = ach.getInt ("achievement_id");
					Achievement achRef = GameState.achievements [achievementId];
					if (achRef != null) {
						if (ach.has ("taken")) {
							achRef.taken = ach.getInt ("taken");
						}
						if (ach.has ("progress")) {
							achRef.progress = ach.getInt ("progress");
						}
						achievements.Add (achRef);
					}
				}

				// The collected list goes to the current user, to the cached target user with that
				// id, or to a new User holding only the id and the list.
				if (userId == GameState.currentUser.id) {
					GameState.currentUser.achievements = achievements;
				} else if (GameState.targetUser != null && GameState.targetUser.id == userId) {
					GameState.targetUser.achievements = achievements;
				} else {
					GameState.targetUser = new User {
						id = userId,
						achievements = achievements
					};
				}
			}
		}
		
		public static void afterGetServerTime (JSONObject jso)
		{
			// Passes the server time to ServerTimer.initTimeShift when it is present.
			if (!jso.isNull ("time")) 
            {
				ServerTimer.initTimeShift (jso.getDouble ("time"));
			}
		}
		
		private void afterGetUnionScienceCooldownExists (JSONObject jso)
		{
			
		}
		
		private void afterGetUnionScienceActivateExists (JSONObject jso)
		{
		}
		
		public static void afterGetUnionScienceExists (JSONObject jso)
		{
			// Applies a clan science status, but only for the user's own clan.
			if (GameState.currentUser == null || GameState.currentUser.clan == null) {
				return;
			}
			
			Clan cl = GameState.currentUser.clan;
			
			int clanId = jso.getInt ("clan_id");
			
			if (clanId != cl.id) {
				return;
			}
			
			// With "made", the science is complete: it joins the clan's list, its event is
			// dropped, and the progress slot is reset to null with zero times.
			if (jso.has ("made")) {
				int uId = jso.getInt ("unionscience_id");
				UnionScience us = GameState.unionScience [uId];
				us.state = Research.STATE_COMPLETE;
				
				cl.unionScience.Add (us);
				cl.unionScienceResearchEvents.Remove (us);
				
				cl.progressStartTime = 0;
				cl.progressFinishTime = 0;
				cl.progressUnionScience = null;
			} else {
				// Without "made", the running event found by the science is given the new times
				// and recounted. Its finishTime ends as |ft - st|, so st 1000 and ft 1600 give
				// 600, before it is enqueued again.
				int uId = jso.getInt ("unionscience_id");
				long st = jso.getLong ("start_time");
				long ft = jso.getLong ("finish_time");
				
				UnionScience us = GameState.unionScience [uId];
				BuildUnionScienceEvent bce = (BuildUnionScienceEvent)cl.unionScienceResearchEvents [us];
				
				if (bce != null) {
					bce.startTime = st;
					bce.finishTime = (st + ft);
					bce.finishTime = Math.Abs (ft - st);
					bce.countTime ();
				}
				EventQueue.instance ().Enqueue (bce);
			}
		}
		
		public static void afterGetCityScienceExists (JSONObject jso)
		{
			// Applies a science status for the current city; replies for other cities are ignored.
			int cityId = jso.getInt ("city_id");
			
			if (cityId != GameState.currentCity.id) {
				return;
			}
			
			// With "made", a new Science joins the city, its running event is removed, and the
			// tree, counter and building indicators are refreshed.
			if (jso.has ("made")) {
				int sId = jso.getInt ("science_id");
				long made = jso.getLong ("made");
				Science sc = new Science (sId);
				
				GameState.currentCity.science.Add (sId, sc);
				// The loop breaks right after Remove, since continuing to enumerate a Dictionary
				// after changing it throws.
				foreach (Science key in GameState.currentCity.scienceEvents.Keys) {
					if (key.id == sId) {
						GameState.currentCity.scienceEvents.Remove (key);
						ControlHelper.updateScienceInTree (key);
						break;
					}
				}
				ViewPortBottom viewPortBottom = (ViewPortBottom)ControlCollection.getInstance ().getNamedControl ("ViewportBottom");
				viewPortBottom.updateActivitiesCount (ViewPortBottom.ACTIVITY_SCIENCE);
				IndicatorCollection.showAndUpdateAllBuildingIndicators ();
			} else {
				int id = jso.getInt ("id");
				int sId = jso.getInt ("science_id");
				long st = jso.getLong ("start_time");
				long ft = jso.getLong ("finish_time");
				
				// Without "made", every event with this science id takes the new queue id and
				// times, is recounted and enqueued again, and the tree and indicators are
				// refreshed.
				foreach (Science key in GameState.currentCity.scienceEvents.Keys) {
					BuildScienceEvent bse = (BuildScienceEvent)GameState.currentCity.scienceEvents [key];
					if (bse.scienceId == sId) {
						// The following write through GameEvent leaves finishTime as the span |ft
						// - st|; for example, st 1000 and ft 1600 give 600.
						bse.queueId = id;
						bse.startTime = st;
						bse.finishTime = ft;
						((GameEvent)bse).finishTime = Math.Abs (ft - st);
						bse.countTime ();
						
						ControlHelper.updateScienceInTree (key);
						EventQueue.instance ().Enqueue (bse);
						IndicatorCollection.showAndUpdateAllBuildingIndicators ();
					}
				}
			}
		}

		public static void afterGetCityScienceQueue (JSONObject jso)
		{
			// Rebuilds the current city's science queue when city_id matches.
			if (jso.has ("mass")) {
				JSONArray arr = jso.getJSONArray ("mass");
				JSONObject jb;
				int cityId = jso.getInt ("city_id");
				if (cityId == GameState.currentCity.id) {
					// Before clearing, the tree entry of every science in the old queue is
					// refreshed, so finished or cancelled entries do not keep their queued look.
					foreach (BuildScienceEvent bse in GameState.currentCity.scienceEvents.Values) {
						Science sc = null;
						if (GameState.currentCity.science.ContainsKey (bse.scienceId)) {
							sc = GameState.currentCity.science [bse.scienceId];
						} else {
							sc = GameState.science [bse.scienceId];
						}
						ControlHelper.updateScienceInTree (sc);
					}
					
					GameState.currentCity.clearScienceEvents ();
					if (arr.length () > 0) {
						for (int i = 0; i < arr.length (); i++) {
							jb = arr.getJSONObject (i);
							int queueId = jb.getInt ("id");
							int scienceId = jb.getInt ("science_id");
							int cityBuildingId = jb.getInt ("city_building_id");
							// Null times become -1.
							Int64 st = (jb.isNull ("start_time")) ? -1 : jb.getLong ("start_time");
							Int64 ft = (jb.isNull ("finish_time")) ? -1 : jb.getLong ("finish_time");
							
							// Each row picks the city's own Science or the catalog entry, with the
							// same state rule as afterScienceStart, then creates and enqueues an
							// event and refreshes the tree.
							Science sc = null;
							if (GameState.currentCity.science.ContainsKey (scienceId)) {
								sc = GameState.currentCity.science [scienceId];
							}
							if (sc != null) {
								sc.state = Research.STATE_DESTROYED;
							} else {
								sc = GameState.science [scienceId];
								sc.state = Research.STATE_IN_PROGRESS;
							}

							BuildScienceEvent bse = new BuildScienceEvent (queueId, cityId, scienceId, cityBuildingId, st, ft);
							EventQueue.instance ().Enqueue (bse);

							ControlHelper.updateScienceInTree (sc);
							GameState.currentCity.scienceEvents.Add (sc, bse);
						}
						// The counter is refreshed only when rows exist; the building indicators
						// are refreshed in either case.
						ViewPortBottom viewPortBottom = (ViewPortBottom)ControlCollection.getInstance ().getNamedControl ("ViewportBottom");
						viewPortBottom.updateActivitiesCount (ViewPortBottom.ACTIVITY_SCIENCE);
					}
					IndicatorCollection.showAndUpdateAllBuildingIndicators ();
				}
			}
		}

		public static void afterGetCityRoomQueue (JSONObject jso)
		{
			// Room queue, room list and room existence are parsed by the current City's own
			// methods.
			GameState.currentCity.createCityQueueRoom (jso);
		}
		
		public static void afterGetCityRooms (JSONObject jso)
		{
			GameState.currentCity.createCityRooms (jso);
		}
		
		public static void afterGetCityRoomExists (JSONObject jso)
		{
			GameState.currentCity.checkRoomExists (jso);
		}
		
		public static void afterGetCityScience (JSONObject jso)
		{
			// Rebuilds the finished sciences of the current city, marking each catalog entry
			// STATE_COMPLETE. Ids with a null catalog entry are skipped.
			if (jso.has ("mass")) {
				JSONArray arr = jso.getJSONArray ("mass");
				GameState.currentCity.science.Clear ();
				if (arr.length () > 0) {
					for (int i = 0; i < arr.length (); i++) {
						JSONObject jb = arr.getJSONObject (i);
						int scienceId = jb.getInt ("science_id");
						Science sc = GameState.science [scienceId];
						if (sc != null) {
							sc.state = Research.STATE_COMPLETE;
							GameState.currentCity.science.Add (scienceId, sc);
						}
					}
				}
			}
		}

		public static void afterGetCityDestroydBuilding (JSONObject jso)
		{
			
			// Marks listed buildings of the current city as destroyed. The object's building id
			// switches to destroy_building_id, while BuildingParam keeps the real id, restore time
			// and destroy time. Buildings not found by cityBuildingId are skipped.
			if (jso.has ("mass")) {
				JSONArray arr = jso.getJSONArray ("mass");
				if (arr.length () > 0) {
					for (int i = 0; i < arr.length (); i++) {
						JSONObject jb = arr.getJSONObject (i);
						ObjectPosition op;
						BuildingParam bp = new BuildingParam ();
						int cityBuildingId = jb.getInt ("city_building_id");
						
						op = GameState.currentCity.getBuildingByCityBuildingId (cityBuildingId);
						
						if (op == null) {
							continue;
						}
						
						int realID = jb.getInt ("real_building_id");
						op.getBuildingInfo ().buildingId = jb.getInt ("destroy_building_id");
						bp.timeToRestore = jb.getLong ("restore_time");
						bp.isDestroy = true;
						bp.timeDestroy = jb.getLong ("destroy_time");
						bp.realBuildingId = realID;
						
						op.bParams = bp;
						
						// For a wall, every object the visible map lists under type 7 gets the
						// same destroy id and shares the same BuildingParam instance.
						if (op.baseObject.type == MapObject.WLL) {
							List<ObjectPosition> tmpList = VisibleMap.instance ().objects.getAllObjectsByType (7);
							
							foreach (ObjectPosition o in tmpList) {
								o.getBuildingInfo ().buildingId = jb.getInt ("destroy_building_id");
								o.bParams = bp;
							}
						}
					}
				}
			}
		}
		
		public static void afterGetCityHero (JSONObject jso)
		{
			// Handles three hero states by the exist code: hasHero builds a CityHero, noHero
			// clears it, and inProgress may schedule a production event.
			int exist = jso.getInt ("exist");
			
			if (exist == CityHero.hasHero) {
				GameState.currentCity.hero = new CityHero (jso);
			} else if (exist == CityHero.inProgress) {
				int cityBuildingId = jso.getInt ("city_building_id");
				
				// The event is enqueued only when the building's production list is empty, so it
				// is not added alongside queued production.
				if (GameState.currentCity.unitProductionQueue [cityBuildingId].Count == 0) {
					Int64 time = jso.getInt ("finish_time");
					int troopId = jso.getInt ("troop_id");
					int troopCount = jso.getInt ("troop_count");
					int cityId = jso.getInt ("city_id");
					
					UnitProductionEvent productionEvent = new UnitProductionEvent (time, troopId, troopCount, cityBuildingId, cityId);
					
					EventQueue.instance ().Enqueue (productionEvent);
				}
			} else if (exist == CityHero.noHero) {
				GameState.currentCity.hero = null;
			}
		}

		public static void afterGetField (JSONObject jso)
		{
			// Builds a fresh Field from a field reply and publishes it in GameState.field, where
			// callers such as afterGetCityList read it right after. The flags are always read; the
			// rest only when exists is true.
			Field field = new Field ();
			field.exists = jso.getBoolean ("exists");
			field.coordinate = jso.getInt ("address");
			field.captured = jso.getBoolean ("captured");
			field.isMine = jso.getBoolean ("isMine");
			field.can_send_reinforce = jso.getBoolean ("can_send_reinforce");
			field.can_attack = jso.getBoolean ("can_attack");
			field.need_reconnoitre = jso.getBoolean ("need_reconnoitre");
			
			if (field.exists)
            {
				field.cityId = jso.getInt("id");
				field.id = jso.getInt ("field_id");
				// Without an owner, ownerUserId is -1. With one, the world map tile at the field's
				// address gets the owner's id as well.
				if (!jso.isNull ("user_id")) {
					field.ownerUserId = jso.getInt ("user_id");
					field.ownerUserName = jso.getString ("user_name");
					WorldMap.getTileByAddress (field.coordinate).userId = field.ownerUserId;
				} else {
					field.ownerUserId = -1;
				}
				field.title = LocalizedStrings.getString (jso.getInt ("name_id"));
				field.description = LocalizedStrings.getString (jso.getInt ("description_id"), jso.getString ("description_param1"));
				field.speed = jso.getInt ("speed");
				// The image name gets a different size suffix for each use.
				field.image = jso.getString ("image") + "_big";
                field.avatarImage = jso.getString("image") + "_100x85";
				field.timeCreate = jso.getLong ("created");
				field.timeDestroy = jso.getLong ("valid");
				// Award amounts are stored under fixed numeric keys, for example silver under 2008
				// and gold under 2001. Null amounts are left out.
				if (jso.has ("award")) {
					JSONObject award = jso.getJSONObject ("award");
					if (!award.isNull ("silver")) {
						field.res.Add (2008, award.getInt ("silver"));
					}
					if (!award.isNull ("food")) {
						field.res.Add (2005, award.getInt ("food"));
					}
					if (!award.isNull ("wood")) {
						field.res.Add (2002, award.getInt ("wood"));
					}
					if (!award.isNull ("iron")) {
						field.res.Add (2004, award.getInt ("iron"));
					}
					if (!award.isNull ("stone")) {
						field.res.Add (2003, award.getInt ("stone"));
					}
					if (!award.isNull ("gold")) {
						field.res.Add (2001, award.getInt ("gold"));
					}
				}
				field.progress = jso.has ("progress") ? new Field.Progress (jso.getJSONObject ("progress")) : null;
				// Reinforcement rows share one Army. It is built from the first row's data and
				// avatar, and every row with a troop known to troopShop adds a Troop to it.
				if (jso.has ("reinforce")) {
					JSONArray reinforce = jso.getJSONArray ("reinforce");

					List<Army> armies = new List<Army> ();
					JSONObject b;
					TroopInfo troop = null;

					if (reinforce.length () > 0) {
						for (int i = 0; i < reinforce.length (); i++) {
							b = reinforce.getJSONObject (i);
							int homeUid = b.getInt ("home_city_user_id");
							string homeUsername = b.getString ("home_city_user_name");
							int homeCityId = b.getInt ("home_city_id");
							string homeCityName = b.getString ("home_city_name");
							int stationedUid = b.getInt ("stationed_city_user_id");
							int a_avatar = b.getInt ("avatar");
							string stationedUsername = b.getString ("stationed_city_user_name");
							int stationedCityId = b.getInt ("stationed_city_id");
							string stationedCityName = b.getString ("stationed_city_name");
							int armyId = b.getInt ("army_id");
							int troopId = b.getInt ("troop_id");
							troop = GameState.troopShop [troopId];
							int troopCount = b.getInt ("troop_count");
							
							if (field.army == null) {
								field.army = new Army (armyId,
							                       homeUid, homeUsername, homeCityId, homeCityName,
							                       stationedUid, stationedUsername, stationedCityId, stationedCityName);
								field.army.avatar = a_avatar;
							}
							if (troop != null) {
								Troop t = new Troop ();
								t.count = troopCount;
								t.troopInfo = troop;
								field.army.troops.Add (t);
							}
						}
					}
				}
			}
			
			GameState.field = field;
		}

		public static void afterGetCityInfo (JSONObject jso)
		{
			// Parses a city and sets targetUser to a new User owning it. Name, avatar, clan and
			// relation are copied only for another player's city, so for the user's own city
			// targetUser carries just the id and this city. The city is left in
			// GameState.targetCity for the caller.
			City city = new City (jso);
			GameState.targetUser = new User ();
            GameState.targetUser.id = city.userId;
            if (GameState.targetUser.id != GameState.currentUser.id)
            {
                if (!jso.isNull("user_name"))
                {
                    GameState.targetUser.login = jso.getString("user_name");
                }
                if (!jso.isNull("user_avatar"))
                {
                    GameState.targetUser.avatar = jso.getInt("user_avatar");
                }

                if (!jso.isNull("clan_id") && !jso.isNull("clan_name"))
                {
                    GameState.targetUser.clan = new Clan(jso.getInt("clan_id"), jso.getString("clan_name"));
                    GameState.targetUser.clanId = jso.getInt("clan_id");
                }
                else
                {
                    GameState.targetUser.clan = null;
                }

                if (!jso.isNull("relation"))
                {
                    GameState.targetUser.relation = jso.getInt("relation");
                }
            }

            GameState.targetUser.cityList.Add(city.id, city);
            GameState.targetCity = city;
		}
		
		public static void afterGetMapCells (JSONObject jso)
		{
			// Decodes the binary map cell update in "mass", writes each cell into WorldMap, then
			// evicts stale tiles and places gift objects.
			List<Int32> needToShowGift = new List<Int32> ();

			if (jso.has ("mass")) {
				try {
					string data = jso.getString ("mass");
					// Backslashes are stripped before Base64 decoding. Base64 text contains none,
					// so this removes the escaping JSON can add before slashes.
					data = data.Replace ("\\", string.Empty);
					byte[] mdata = Convert.FromBase64String (data);
					MapCells mapcells = MapCells.fromByteArray (mdata);
					
					for (int j = 0; j < mapcells.getCells ().Count; j++) {
						MapCell mc = mapcells.getCells () [j];
						// A cell id packs x*10000 + y. For example, 1230045 gives x 123 and y 45,
						// and the tile sits at tiles[45][123].
						int x = mc.Id / 10000;
						int y = mc.Id % 10000;
						
						// remove old prediction
						if (WorldMap.tiles [y] [x] != null) {
							// The address last stored at this slot is removed from allWmTiles
							// before the new one is added, so the list keeps one address per slot.
							Int32 oldaddress = WorldMap.tiles [y] [x].MapCellAddress;
							if (WorldMap.allWmTiles.Contains (oldaddress)) {
								WorldMap.allWmTiles.Remove (oldaddress);
							}
						}
						
						// Optional fields missing from the cell are passed as -1, 0, null or
						// false.
						WorldMap.setTileData (y,
                            x,
                            mc.hasObjectId () ? mc.ObjectId : -1,
                            mc.ObjectType,
						    mc.ResourceMapId,
                            mc.hasImage () ? mc.Image : null,
                            mc.hasState () ? mc.State : -1,
							mc.hasReligion () ? mc.Religion : -1,
							mc.hasLevel () ? mc.Level : 0,
							mc.hasBuildingType () ? mc.BuildingType : -1,
							mc.hasCityName () ? mc.CityName : null,
							mc.hasRelation () ? mc.Relation : 0,
							mc.hasCanBuild () && mc.CanBuild == 1 ? true : false,
                            mc.LastAttackTime,
							mc.hasUserId () ? mc.UserId : 0,
                            mc.UserName,
							mc.hasClanId () ? mc.ClanId : 0,
                            mc.ClanName,
						    mc.Online,
							mc.ImmortalType,
							mc.ImmortalExpire,
							mc.CellCoordinate
						);
						
						Int32 newaddress = mc.Id;
						WorldMap.allWmTiles.Add (newaddress);

						// Addresses with a gift entry are remembered and handled after the loop.
						if (GameState.giftWorldMap.ContainsKey (newaddress)) {
							needToShowGift.Add (newaddress);
							Log.w ("afterGetMapCells", "Need to add GIFT object");
						}
					}
				} catch (Exception e) {
					// A decoding or cell error is logged and ends the loop, but eviction and the
					// flags below still run.
					Log.e (e.Message);
					Log.e (e.StackTrace);
				}
				// make one iteration of garbage collection 
				long now = ServerTimer.getCurrentServerTime ();
				// Tiles whose updateTime is older than now minus WorldMapTile.timeToLive count as
				// stale.
				long queryCacheTimeout = now - WorldMapTile.timeToLive;

				// Eviction starts only above maxNumAllWmTiles. It removes from the head of
				// allWmTiles, oldest first, and stops at the first tile that is still fresh or
				// missing.
				if (WorldMap.allWmTiles.Count > WorldMapTile.maxNumAllWmTiles) {
					int oldaddress = WorldMap.allWmTiles [0];
					WorldMapTile v = WorldMap.getTileByAddress (oldaddress);
					while ((v != null) && (v.updateTime < queryCacheTimeout)) {
						// remove wmtile from allWmTiles
						WorldMap.allWmTiles.Remove (oldaddress);
						// remove indicator from visible tiles
						if (WorldMap.tiles [v.positionX] [v.positionY].mapIndicator != null) {
							// A stale tile's map indicator is removed before the tile slot itself
							// is cleared.
							IndicatorCollection.removeMapIndicator (WorldMap.tiles [v.positionX] [v.positionY].mapIndicator);
							WorldMap.tiles [v.positionX] [v.positionY].mapIndicator = null;
						}
						
						// remove wmtile from visible tilesarray
						WorldMap.tiles [v.positionX] [v.positionY] = null;
						
						
						oldaddress = WorldMap.allWmTiles [0];
						v = WorldMap.getTileByAddress (oldaddress);
					}
				}
				// Both flags are reset once a reply with "mass" is handled.
				GameState.lastMapCellsRequest = 0;
				WorldMap.instance ().gridGeometryReady = false;
			}

			// Gift addresses decode as above: newY is the high part and newX the low part, so
			// tiles[newX][newY] is the same slot as tiles[y][x]. An old gift object is hidden and
			// replaced, and a failure for one gift is logged without stopping the rest.
			foreach (int nts in needToShowGift) {
				int newY = nts / 10000;
				int newX = nts  % 10000;
				try {
					GiftWorldMap itm = GameState.giftWorldMap [nts];
					WorldMapObject wmo = new WorldMapObject(GiftPackagesIndicator.TYPE_GIFT_PACKAGE, nts, GiftWorldMap.nameType[itm.type], 0, 0);
					if (WorldMap.tiles[newX][newY].assignedGiftObject != null) {
						WorldMap.tiles[newX][newY].assignedGiftObject.hide();
						WorldMap.tiles[newX][newY].assignedGiftObject = null;
					} 
					WorldMap.tiles[newX][newY].assignedGiftObject = wmo;
					Log.d ("afterGetMapCells" , "add gift object at x:" + newX + ", y:" + newY);
				} catch(Exception e) {
					Log.e ("afterGetMapCells" , "cant add gift object at x:" + newX + ", y:" + newY, e);
				}
			}

		}
		
		/**
		 * Добавляет отметки пользователя на карту
		 */
		public static void afterGetUserMarkers (JSONObject jso)
		{
			// Does nothing without a current user.
			if (GameState.currentUser == null) {
				return;
			}

			if (jso.has ("mass")) {
				JSONArray arr = jso.getJSONArray ("mass");
				JSONObject jb;

				// Every old marker is switched off on the map before the list is cleared, so
				// removed markers do not linger.
				foreach (var it in GameState.currentUser.markers) {
					int x = (int)(it.Key / 10000);
					int y = (int)(it.Key % 10000);
					
					WorldMap.instance ().setMarker (x, y, false);
				}
				
				GameState.currentUser.markers.Clear ();
				
				for (int i = 0; i < arr.length (); i++) {
					jb = arr.getJSONObject (i);
					Int64 ad = jb.getInt ("map_cell");
					
					// map_cell packs x*10000 + y; for example, 1230045 gives x 123 and y 45. Title
					// and image are stored under the full cell number.
					int x = (int)(ad / 10000);
					int y = (int)(ad % 10000);
					
					WorldMap.instance ().setMarker (x, y, true);
					
					string first = jb.getString ("title");
					string second = jb.getString ("image");
					GameState.currentUser.markers.Add (ad, new Pair<string, string> (first, second));
				}
			}
		}
		
		public static void afterGetCityBuildingList (JSONObject jsoBuildingList)
		{
			// Overload with no queue reply; the queue update then receives null.
			afterGetCityBuildingList (jsoBuildingList, null);
		}
		
		private static void afterGetClanHallBuildingList (JSONObject jsoBuildingList, JSONObject jsoBuildingQueue)
		{
			// Rebuilds the clan hall's buildings. The queue is updated only when given.
			if (jsoBuildingQueue != null) {
				BuildingHelper.updateBuildingQueueFromJSON (jsoBuildingQueue, GameState.currentUser.clanHall);
			}

			JSONArray arr = jsoBuildingList.getJSONArray ("mass");
			if (GameState.currentUser.clanHall.buildings.Count > 0) {
				GameState.currentUser.clanHall.buildings.Clear ();
			}

			for (int i = 0; i < arr.length (); i++) {
				JSONObject jb = arr.getJSONObject (i);
				
				try {
					int buildyId = jb.getInt ("building_id");
					int cityBuildingId = jb.getInt ("city_building_id");
					
					Vector3 buildingLocartion = new Vector3 (0, 0);
					
					if (!jb.isNull ("location_id")) {
						buildingLocartion = City.parseCoordinates (jb.getInt ("location_id"));
					}
					
					int destroyId = -1;
					
					BuildingParam bp = new BuildingParam ();
					
					// A destroyed building is drawn with destroy_building_id, while BuildingParam
					// keeps the real id and the times.
					if (!jb.isNull ("destroy_building_id")) {
						destroyId = jb.getInt ("destroy_building_id");
						bp.timeToRestore = jb.getLong ("restore_time");
						bp.isDestroy = true;
						bp.timeDestroy = jb.getLong ("destroy_time");
						bp.realBuildingId = buildyId;
						buildyId = destroyId;
					}
					
					// The map object and level come from GameState.ServerBuildingList for the id
					// in effect, which is the destroyed one when set.
					MapObject mo = IDrawableObjectCollection.getMapObject (GameState.ServerBuildingList [buildyId].binName);
					
					ObjectPosition op = new ObjectPosition (mo, buildingLocartion);
					op.bParams = bp;
					op.buildingLevel = GameState.ServerBuildingList [buildyId].level;
					
					if (op.baseObject.type == MapObject.WLL) {
						List<ObjectPosition> tmpList = VisibleMap.instance ().objects.getAllObjectsByType (7);
						
						foreach (ObjectPosition o in tmpList) {
							o.bParams = bp;
						}
					}
										
					GameState.currentUser.clanHall.buildings.Add (op);

				} catch (JSONException e) {
					Log.stackTraceThrowable (e);
				}
			}
		}
		
		public static void afterGetCityBuildingList (JSONObject jsoBuildingList, JSONObject jsoBuildingQueue)
		{
			// Rebuilds the current city's buildings on the visible map. The building queue is
			// updated first, because addBuilding checks it.
			BuildingHelper.updateBuildingQueueFromJSON (jsoBuildingQueue, GameState.currentCity);
			JSONArray arr = jsoBuildingList.getJSONArray ("mass");

			// Blocks until the map's pending add and delete lists are both empty, before the
			// collection is cleared.
			while (VisibleMap.instance().objects.objectsToDelete.Count > 0 || VisibleMap.instance().objects.objectsToAdd.Count > 0) 
            {}

			VisibleMap.instance ().objects.clearCollection ();
			// canAdd stays false while the collection is refilled and is set back to true at the
			// end.
			VisibleMap.instance ().objects.canAdd = false;

			if (GameState.currentCity.buildings.Count > 0) {
				GameState.currentCity.buildings.Clear ();
			}
			
			for (int i = 0; i < arr.length (); i++) {
				JSONObject jb = arr.getJSONObject (i);
				
				try {
					addBuilding (jb);
				} catch (JSONException e) {
					Log.stackTraceThrowable (e);
				}
			}

			// Queued buildings whose level equals the minimum level for their type get an
			// IN_PROGRESS placeholder. Walls get one placeholder per entry of wallDestroyCoords
			// for level 0, or of wallCoords otherwise.
			foreach (City.BuildingQueueElement b in GameState.currentCity.buildingQueue) {
				MapObject mo = IDrawableObjectCollection.getMapObject (GameState.ServerBuildingList [b.buildingId].binName);
				
				if (GameState.ServerBuildingList [b.buildingId].level == CommonHelper.getMinLevelForBuildingType (mo.type)) {
					long ad = 0;
					if (mo.type == MapObject.WLL) {
						Dictionary<string, Vector3> wallDict = 
							(GameState.ServerBuildingList [b.buildingId].level == 0) ? 
							GameState.wallDestroyCoords : GameState.wallCoords;
						
						foreach (KeyValuePair<string, Vector3> item in wallDict) {
							mo = IDrawableObjectCollection.getMapObject (item.Key);
							
							AddableMapObject amo = new AddableMapObject (mo, item.Value, 1, true, ad, 1, b.buildingId);
							amo.state = ObjectPosition.IN_PROGRESS;
							VisibleMap.instance ().objects.addObjectToAddableObjects (amo);
						}
					} else {
						AddableMapObject amo = new AddableMapObject (mo, City.parseCoordinates (b.locationId), 1, true, ad, 1, b.buildingId);
						amo.state = ObjectPosition.IN_PROGRESS;
						VisibleMap.instance ().objects.addObjectToAddableObjects (amo);
					}
				}
			}
			
			ViewPortBottom viewPortBottom = (ViewPortBottom)ControlCollection.getInstance ().getNamedControl ("ViewportBottom");
			viewPortBottom.updateActivitiesCount (ViewPortBottom.ACTIVITY_BUILDING);
			VisibleMap.instance ().objects.canAdd = true;
		}
		
		public static void afterGetGarbageInfo (JSONObject jso)
		{
			// Rebuilds the garbage list and places each piece on a random free tile of the city
			// map; without "mass", nothing changes.
			if (!jso.has ("mass")) {
				return;
			}
			
			GameState.garbage.Clear ();
			GameState.garbageOnMap.Clear ();
			
			JSONArray arr = jso.getJSONArray ("mass");
			for (int i = 0; i < arr.length (); i++) {
				JSONObject jb = arr.getJSONObject (i);
				Garbage garb;
				garb = new Garbage ();
				garb.type = jb.getInt ("type");
				garb.position = jb.getInt ("position");
				GameState.garbage.Add (garb);
			}
			
			// Tile kinds in bad are never used. A kind also joins bad when no free spot is found
			// on it.
			HashSet<int> bad = new HashSet<int> ();
			bad.Add (CommonConstants.NODE_TYPE_ZOMBIE_CAMP);
			bad.Add (CommonConstants.NODE_TYPE_ALTAR_CROSS_EVIL);
			bad.Add (CommonConstants.NODE_TYPE_WALL_OF_CHAOS);
			
			int tileT = 0;
			
			foreach (Garbage garb in GameState.garbage) {
				
				bool isGood = false;
				bool isOut = false;
				
				while (!isGood) {
					int tile = 0;
					isOut = false;
					
					// The shared counter tileT cycles the kind through 1..11 as tileT % 11 + 1;
					// for example, tileT 10 gives 11 and tileT 11 gives 1. Up to 10 steps are
					// tried to find a kind not in bad.
					for (int i = 0; i < 10; i++) {
						tileT++;
						tile = tileT % 11 + 1;
						if (!bad.Contains (tile)) {
							isOut = true;
							break;
						}
					}
					
					// When 10 steps find no usable kind, placement stops for this piece and every
					// remaining one.
					if (!isOut) {
						break;
					}
					
					MapObject mo = IDrawableObjectCollection.getMapObject (Garbage.nameType [garb.type - 1]);
					
					// An unknown sprite name ends the attempts for this piece.
					if (mo == null) {
						break;
					}
					
					mo.type = MapObject.GAR;
					
					Vector3 cord = CommonHelper.getRandomFreeTilesByPixelRect (new Point (0, 0), new Point (0, 0), mo.tileSize, tile);
					
					// A result of (-1, 0) or CommonConstants.nullVector means no free spot was
					// found.
					if (cord != new Vector3 (-1, 0) && cord != CommonConstants.nullVector) {
						isGood = true;
						// The placed object remembers the server position and type, and
						// garbageOnMap maps the position to it.
						ObjectPosition op = VisibleMap.instance ().objects.add (mo, cord, 1, true, true, 0, ServerTimer.getCurrentServerTime (), 1, 0, MapObject.GAR);
						op.cityGarbagePosition = garb.position;
						op.cityGarbageType = garb.type;
						GameState.garbageOnMap.Add (garb.position, op);
						Log.d ("Add garbage " + garb.type + " on " + cord.x + " " + cord.y);
					} else {
						bad.Add (tile);
					}
				}
			
				if (!isOut) {
					break;
				}
			}
		}
		
		public static void afterGetCityTroopList (JSONObject jso)
		{
			// Loads a city's troops into the current city, when its id matches, and into the
			// user's cityList entry, when present. Both get the same Troop objects and the same
			// maxArmyUnits, which is 0 when null.
			int maxArmyUnits = jso.isNull ("max_army_units") ? 0 : jso.getInt ("max_army_units");
			if (jso.has ("mass")) {
				JSONArray arr = jso.getJSONArray ("mass");
				JSONObject jb;
				TroopInfo troop = null;

				int troopId, troopCount, disposition;
				
				int heroId = 0;

				int cityIdCity = jso.getInt ("city_id");
				if (GameState.currentCity.id == cityIdCity) {
					GameState.currentCity.troops.Clear ();
					GameState.currentCity.maxArmyUnits = maxArmyUnits;
				}

				if (GameState.currentUser.cityList.ContainsKey (cityIdCity)) {
					GameState.currentUser.cityList [cityIdCity].troops.Clear ();
					GameState.currentUser.cityList [cityIdCity].maxArmyUnits = maxArmyUnits;
				}

 				if (arr.length () > 0) {
					jb = arr.getJSONObject (0);
					int cityId = jb.getInt ("city_id");
					
					int heroUnitId = -1;
					
					for (int i = 0; i < arr.length (); i++) {
						jb = arr.getJSONObject (i);
						// A row has either a troop_id, which becomes a Troop with disposition 0
						// when null, or a hero id. Troops missing from troopShop are skipped.
						if (jb.has ("troop_id")) {
							troopId = jb.getInt ("troop_id");
							troop = GameState.troopShop [troopId];
							troopCount = jb.getInt ("troop_count");
							disposition = (!jb.isNull ("disposition")) ? jb.getInt ("disposition") : 0;
							
							if (troop != null) {
								Troop t = new Troop ();
								t.count = troopCount;
								t.troopInfo = troop;
								t.disposition = disposition;
								
								if (GameState.currentCity.id == cityIdCity) {
									GameState.currentCity.troops.Add (troopId, t);
								}

								if (GameState.currentUser.cityList.ContainsKey (cityIdCity)) {
									GameState.currentUser.cityList [cityIdCity].troops.Add (troopId, t);
								}
							}
						} else if (jb.has ("hero")) {
							heroUnitId = jb.getInt ("hero");
						}
					}
				}
			}
		}
		
		public static void afterGetCityHospitalTroops (JSONObject jso)
		{
			
			if (jso.has ("mass")) {
				JSONArray arr = jso.getJSONArray ("mass");
				
				// Replaces the current city's hospital troops and refreshes the building
				// indicators.
				GameState.currentCity.HospitalTroops.Clear ();
				for (int i = 0; i < arr.length (); i++) {
					JSONObject jb = arr.getJSONObject (i);
					
					int troopId = jb.getInt ("troop_id");
					int troopCount = jb.getInt ("troop_count");
					Troop t = new Troop (troopId, troopCount);
					GameState.currentCity.HospitalTroops.Add (troopId, t);
				}
				IndicatorCollection.showAndUpdateAllBuildingIndicators ();
			}
		}
		
		public static void afterGetCityReinforce (JSONObject jso)
		{
			// Rebuilds reinforcements. Each row carries one troop, and rows are merged into one
			// Army per army_id, built from the first accepted row.
			if (jso.has ("mass")) {
				JSONArray arr = jso.getJSONArray ("mass");
				
				List<Army> armies = new List<Army> ();
				JSONObject b;
				TroopInfo troop = null;
				GameState.reinforce.Clear ();
				if (arr.length () > 0) {
					for (int j = 0; j < arr.length (); j++) {
						b = arr.getJSONObject (j);
						int homeUid = b.getInt ("home_city_user_id");
						int homeUserClanId = (!b.has ("home_user_clan_id")) ? 0 : b.getInt ("home_user_clan_id");
						string homeUserClanName = (!b.has ("home_user_clan_name")) ? null : b.getString ("home_user_clan_name");
						string homeUsername = b.getString ("home_city_user_name");
						int homeCityId = b.getInt ("home_city_id");
						string homeCityName = b.getString ("home_city_name");
						int homeCityCoords = b.getInt ("home_city_coords");
						int stationedUid = b.getInt ("stationed_city_user_id");
						int a_avatar = b.getInt ("avatar");
						string stationedUsername = b.getString ("stationed_city_user_name");
						int stationedClanId = (!b.has ("stationed_user_clan_id")) ? 0 : b.getInt ("stationed_user_clan_id");
						int stationedUserAvatar = (!b.has ("stationed_city_user_avatar")) ? 0 : b.getInt ("stationed_city_user_avatar");
						string stationedUserClanName = (!b.has ("stationed_user_clan_name")) ? null : b.getString ("stationed_user_clan_name");
						int stationedCityId = b.getInt ("stationed_city_id");
						string stationedCityName = b.getString ("stationed_city_name");
						int stationedCityCoords = b.getInt ("stationed_city_coords");
						int armyId = b.getInt ("army_id");
						int troopId = b.getInt ("troop_id");
						troop = GameState.troopShop [troopId];
						int troopCount = b.getInt ("troop_count");
						
						// Rows with a troop unknown to troopShop are skipped, so an army appears
						// only if at least one of its rows is accepted.
						if (troop != null) {
							Troop t = new Troop ();
							t.count = troopCount;
							t.troopInfo = troop;
							bool find = false;
							Army newArmy = null;
							foreach (Army a in armies) {
								if (a.id == armyId) {
									newArmy = a;
									find = true;
									break;
								}
							}
							
							if (newArmy == null) {
								newArmy = new Army (armyId,
							                    homeUid, homeUsername, homeCityId, homeCityName,
							                    stationedUid, stationedUsername,
							                    stationedUserAvatar, stationedCityId,
							                    stationedCityName, homeUserClanId, stationedClanId,
							                    homeUserClanName, stationedUserClanName, homeCityCoords, stationedCityCoords);
								newArmy.avatar = a_avatar;
							}
							newArmy.troops.Add (t);
							if (!find) {
								armies.Add (newArmy);
							}
						}
					}

					// GameState.reinforce was cleared above and is replaced only when the array
					// has rows.
					GameState.reinforce = armies;
				}
			}
		}
		
		public static void afterGetAllArmyMovementToCity (JSONObject jso)
		{
			// Holds the lock of the current list while it is cleared and replaced.
			lock (GameState.allArmyMovementToCity) {
				if (jso.has ("mass")) {
					GameState.allArmyMovementToCity.Clear ();
					JSONArray arr = jso.getJSONArray ("mass");
					JSONObject jb;
					List<Army> armies = new List<Army> ();
					if (arr.length () > 0) {
						for (int j = 0; j < arr.length (); j++) {
							jb = arr.getJSONObject (j);
							// Every field is optional: ids default to 0, city names to
							// TextConstants.UNKNOWN_CITY, avatar to 1 and clan ids to -1. watching
							// is true when need_clan_help is non-null.
							int id = (!jb.isNull ("id")) ? jb.getInt ("id") : 0;
							int initiatorId = (!jb.isNull ("initiator_army_id")) ? jb.getInt ("initiator_army_id") : 0;
							
							if (initiatorId == 0) {
								initiatorId = id;
							}
							int userId = (!jb.isNull ("user_id")) ? jb.getInt ("user_id") : 0;
							string userName = (!jb.isNull ("user_name")) ? jb.getString ("user_name") : null;
							int lastCityId = (!jb.isNull ("last_city_id")) ? jb.getInt ("last_city_id") : 0;
							int destCityId = (!jb.isNull ("dest_city_id")) ? jb.getInt ("dest_city_id") : 0;
							int stationedCityId = (!jb.isNull ("stationed_city_id")) ? jb.getInt ("stationed_city_id") : 0;
							int homeCityId = (!jb.isNull ("home_city_id")) ? jb.getInt ("home_city_id") : 0;
							string homeCityName = (!jb.isNull ("home_city_name")) ? jb.getString ("home_city_name") : TextConstants.UNKNOWN_CITY ();
							string destCityName = (!jb.isNull ("dest_city_name")) ? jb.getString ("dest_city_name") : TextConstants.UNKNOWN_CITY ();
							string lastCityName = (!jb.isNull ("last_city_name")) ? jb.getString ("last_city_name") : TextConstants.UNKNOWN_CITY ();
							int missionType = (!jb.isNull ("mission_type")) ? jb.getInt ("mission_type") : 0;
							long st = (!jb.isNull ("move_start")) ? jb.getLong ("move_start") : 0;
							long ft = (!jb.isNull ("move_finish")) ? jb.getLong ("move_finish") : 0;
							int lastCityCoord = (!jb.isNull ("last_city_coord")) ? jb.getInt ("last_city_coord") : 0;
							int destCityCoord = (!jb.isNull ("dest_city_coord")) ? jb.getInt ("dest_city_coord") : 0;
							int homeCityCoord = (!jb.isNull ("home_city_coord")) ? jb.getInt ("home_city_coord") : 0;
							int avatar = (!jb.isNull ("avatar")) ? jb.getInt ("avatar") : 1;
							string lastUserName = (!jb.isNull ("last_user_name")) ? jb.getString ("last_user_name") : null;
							int lastUserAvatar = (!jb.isNull ("last_user_avatar")) ? jb.getInt ("last_user_avatar") : 0;
							int lastClanId = (!jb.isNull ("last_clan_id")) ? jb.getInt ("last_clan_id") : -1;
							string lastClanName = (!jb.isNull ("last_clan_name")) ? jb.getString ("last_clan_name") : null;
							string destUserName = (!jb.isNull ("dest_user_name")) ? jb.getString ("dest_user_name") : null;
							int destUserAvatar = (!jb.isNull ("dest_user_avatar")) ? jb.getInt ("dest_user_avatar") : 0;
							int destClanId = (!jb.isNull ("dest_clan_id")) ? jb.getInt ("dest_clan_id") : -1;
							string destClanName = (!jb.isNull ("dest_clan_name")) ? jb.getString ("dest_clan_name") : null;
							string fieldAvatar = (!jb.isNull ("field_avatar")) ? jb.getString ("field_avatar") : null;
							JSONArray troops = (!jb.isNull ("troops")) ? jb.getJSONArray ("troops") : null;
							JSONArray bonuses = (!jb.isNull ("bonuses")) ? jb.getJSONArray ("bonuses") : null;
							bool watching = (!jb.isNull ("need_clan_help")) ? true : false;
							int isCompanyPvP = (!jb.isNull ("company_pvp")) ? jb.getInt ("company_pvp") : 0;
							
							// Start and finish are multiplied by 1000 before being passed; for
							// example, 1500 becomes 1500000.
							Army army = new Army (id, missionType,
							                  st * 1000, ft * 1000,
							                  userId, userName, avatar,
							                  homeCityId, homeCityName, homeCityCoord,
							                  lastUserName, lastUserAvatar, lastClanId, lastClanName,
							                  lastCityId, lastCityName, lastCityCoord,
							                  destUserName, destUserAvatar, destClanId, destClanName,
							                  destCityId, destCityName, destCityCoord,
							                  troops, bonuses, watching, isCompanyPvP, fieldAvatar);


							army.stationedCityId = stationedCityId;
							armies.Add (army);
						}
						GameState.allArmyMovementToCity = armies;
					}
				}
			}
		}
		
		public static void afterGetArmyMovement (JSONObject jso)
		{
			// Same row parsing as the city list, but armies are grouped into lists keyed by
			// initiator id.
			lock (GameState.armyMovement) {
				if (jso.has ("mass")) {
					GameState.armyMovement.Clear ();
					JSONArray arr = jso.getJSONArray ("mass");
					JSONObject jb;
					Dictionary <int, List<Army>> armies = new Dictionary<int, List <Army>> ();
					if (arr.length () > 0) {
						for (int j = 0; j < arr.length (); j++) {
							jb = arr.getJSONObject (j);
							
							int id = (!jb.isNull ("id")) ? jb.getInt ("id") : 0;
							int initiatorId = (!jb.isNull ("initiator_army_id")) ? jb.getInt ("initiator_army_id") : 0;
							
							// A row without initiator_army_id uses its own id. For example, army 7
							// with no initiator and army 9 with initiator 7 share key 7.
							if (initiatorId == 0) {
								initiatorId = id;
							}
							
							int userId = (!jb.isNull ("user_id")) ? jb.getInt ("user_id") : 0;
							string userName = (!jb.isNull ("user_name")) ? jb.getString ("user_name") : null;
							int lastCityId = (!jb.isNull ("last_city_id")) ? jb.getInt ("last_city_id") : 0;
							int destCityId = (!jb.isNull ("dest_city_id")) ? jb.getInt ("dest_city_id") : 0;
							int homeCityId = (!jb.isNull ("home_city_id")) ? jb.getInt ("home_city_id") : 0;
							string homeCityName = (!jb.isNull ("home_city_name")) ? jb.getString ("home_city_name") : TextConstants.UNKNOWN_CITY ();
							string destCityName = (!jb.isNull ("dest_city_name")) ? jb.getString ("dest_city_name") : TextConstants.UNKNOWN_CITY ();
							string lastCityName = (!jb.isNull ("last_city_name")) ? jb.getString ("last_city_name") : TextConstants.UNKNOWN_CITY ();
							int missionType = (!jb.isNull ("mission_type")) ? jb.getInt ("mission_type") : 0;
							long st = (!jb.isNull ("move_start")) ? jb.getLong ("move_start") : 0;
							long ft = (!jb.isNull ("move_finish")) ? jb.getLong ("move_finish") : 0;
							
							int lastCityCoords = (!jb.isNull ("last_city_coord")) ? jb.getInt ("last_city_coord") : 0;
							int destCityCoords = (!jb.isNull ("dest_city_coord")) ? jb.getInt ("dest_city_coord") : 0;
							int homeCityCoords = (!jb.isNull ("home_city_coord")) ? jb.getInt ("home_city_coord") : 0;
							int avatar = (!jb.isNull ("avatar")) ? jb.getInt ("avatar") : 1;
							string lastUserName = (!jb.isNull ("last_user_name")) ? jb.getString ("last_user_name") : null;
							int lastUserAvatar = (!jb.isNull ("last_user_avatar")) ? jb.getInt ("last_user_avatar") : 0;
							int lastClanId = (!jb.isNull ("last_clan_id")) ? jb.getInt ("last_clan_id") : -1;
							string lastClanName = (!jb.isNull ("last_clan_name")) ? jb.getString ("last_clan_name") : null;
							string destUserName = (!jb.isNull ("dest_user_name")) ? jb.getString ("dest_user_name") : null;
							int destUserAvatar = (!jb.isNull ("dest_user_avatar")) ? jb.getInt ("dest_user_avatar") : 0;
							int destClanId = (!jb.isNull ("dest_clan_id")) ? jb.getInt ("dest_clan_id") : -1;
							string destClanName = (!jb.isNull ("dest_clan_name")) ? jb.getString ("dest_clan_name") : null;
							string fieldAvatar = (!jb.isNull ("field_avatar")) ? jb.getString ("field_avatar") : null;
							JSONArray troops = (!jb.isNull ("troops")) ? jb.getJSONArray ("troops") : null;
							JSONArray bonuses = (!jb.isNull ("bonuses")) ? jb.getJSONArray ("bonuses") : null;
							bool watching = (!jb.isNull ("need_clan_help")) ? true : false;
							int isCompanyPvP = (!jb.isNull ("company_pvp")) ? jb.getInt ("company_pvp") : 0;

							Army army = new Army (id, missionType, 
							                  st * 1000, ft * 1000, 
							                  userId, userName, avatar,
							                  homeCityId, homeCityName, homeCityCoords,
							                  lastUserName, lastUserAvatar, lastClanId, lastClanName,
							                  lastCityId, lastCityName, lastCityCoords,
							                  destUserName, destUserAvatar, destClanId, destClanName,
							                  destCityId, destCityName, destCityCoords,
							                  troops, bonuses, watching, isCompanyPvP, fieldAvatar);

							if (!armies.ContainsKey (initiatorId)) {
								armies.Add (initiatorId, new List<Army> ());
							}

							armies [initiatorId].Add (army);
						}
						// A copy of the grouped dictionary replaces the old one.
						GameState.armyMovement = new Dictionary<int, List<Army>> (armies);
					}
				}
			}
			// The counter is refreshed after the lock is released, even without "mass".
			ViewPortBottom viewPortBottom = (ViewPortBottom)ControlCollection.getInstance ().getNamedControl ("ViewportBottom");
			viewPortBottom.updateActivitiesCount (ViewPortBottom.ACTIVITY_ARMY_MOVEMENT);
		}

		public static void afterGetArmyMovementCompany (JSONObject jso)
		{
			// Campaign variant: fewer fields, read from the move_start_timastamp and
			// move_finish_timastamp keys as they stand, plus point_id. Grouping by initiator works
			// as in afterGetArmyMovement.
			lock (GameState.armyMovementCompany) {
				if (jso.has ("mass")) {
					GameState.armyMovementCompany.Clear ();
					JSONArray arr = jso.getJSONArray ("mass");
					JSONObject jb;
					Dictionary<int, List<Army>> armies = new Dictionary<int, List<Army>> ();
					if (arr.length () > 0) {
						for (int j = 0; j < arr.length (); j++) {
							jb = arr.getJSONObject (j);

							int armyId = (!jb.isNull ("id")) ? jb.getInt ("id") : 0;
							int initiatorId = (!jb.isNull ("initiator_army_id")) ? jb.getInt ("initiator_army_id") : 0;
							if (initiatorId == 0) {
								initiatorId = armyId;
							}

							int userId = (!jb.isNull ("user_id")) ? jb.getInt ("user_id") : 0;
							int homeCityId = (!jb.isNull ("home_city_id")) ? jb.getInt ("home_city_id") : 0;

							int idPointZ = (!jb.isNull ("point_id")) ? jb.getInt ("point_id") : 0;
							long st = (!jb.isNull ("move_start_timastamp")) ? jb.getLong ("move_start_timastamp") : 0;
							long ft = (!jb.isNull ("move_finish_timastamp")) ? jb.getLong ("move_finish_timastamp") : 0;

							JSONArray troops = (!jb.isNull ("troops")) ? jb.getJSONArray ("troops") : null;
							JSONArray bonuses = (!jb.isNull ("bonuses")) ? jb.getJSONArray ("bonuses") : null;


							Army army = new Army(
								armyId,
								st * 1000, 
								ft * 1000, 
								userId, 
                                homeCityId,
                                idPointZ,
								troops, bonuses);

							if (!armies.ContainsKey (initiatorId)) {
								armies.Add (initiatorId, new List<Army> ());
							}
							
							armies [initiatorId].Add (army);
						}
						GameState.armyMovementCompany = new Dictionary<int, List<Army>> (armies);
					}
				}
			}
		}

		public static void afterGetClanArmies (JSONObject jso, int getterId)
		{
			// Shared parser for clan army lists. getterId chooses which clan dictionary receives
			// the result, and an id not in the switch discards it.
			if (jso.has ("mass")) {
				JSONArray arr = jso.getJSONArray ("mass");
				JSONObject jb;
				Dictionary<int, List<Army>> armies = new Dictionary<int, List<Army>> ();
				// Rows are parsed only when the user has a clan. With "mass" present but empty,
				// the chosen dictionary becomes empty.
				if (arr.length () > 0 && GameState.currentUser.clan != null) {
					for (int j = 0; j < arr.length (); j++) {
						jb = arr.getJSONObject (j);

						int id = (!jb.isNull ("id")) ? jb.getInt ("id") : 0;
						int initiatorId = (!jb.isNull ("initiator_army_id")) ? jb.getInt ("initiator_army_id") : 0;
						if (initiatorId == 0) {
							initiatorId = id;
						}
						
						int userId = (!jb.isNull ("user_id")) ? jb.getInt ("user_id") : 0;
						string userName = (!jb.isNull ("user_name")) ? jb.getString ("user_name") : null;
						
						int lastCityId = (!jb.isNull ("last_city_id")) ? jb.getInt ("last_city_id") : 0;
						int destCityId = (!jb.isNull ("dest_city_id")) ? jb.getInt ("dest_city_id") : 0;
						int homeCityId = (!jb.isNull ("home_city_id")) ? jb.getInt ("home_city_id") : 0;
						
						string destCityName = (!jb.isNull ("dest_city_name")) ? jb.getString ("dest_city_name") : null;
						string lastCityName = (!jb.isNull ("last_city_name")) ? jb.getString ("last_city_name") : null;
						int missionType = (!jb.isNull ("mission_type")) ? jb.getInt ("mission_type") : 0;
						
						long st = (!jb.isNull ("move_start")) ? jb.getLong ("move_start") : 0;
						long ft = (!jb.isNull ("move_finish")) ? jb.getLong ("move_finish") : 0;
		
						int lastCityCoord = (!jb.isNull ("last_city_coord")) ? jb.getInt ("last_city_coord") : 0;
						int destCityCoord = (!jb.isNull ("dest_city_coord")) ? jb.getInt ("dest_city_coord") : 0;
						int homeCityCoord = (!jb.isNull ("home_city_coord")) ? jb.getInt ("home_city_coord") : 0;
						
						int avatar = (!jb.isNull ("avatar")) ? jb.getInt ("avatar") : 1;
						string lastUserName = (!jb.isNull ("last_user_name")) ? jb.getString ("last_user_name") : null;
						int lastUserAvatar = (!jb.isNull ("last_user_avatar")) ? jb.getInt ("last_user_avatar") : 0;
						int lastClanId = (!jb.isNull ("last_clan_id")) ? jb.getInt ("last_clan_id") : -1;
						string lastClanName = (!jb.isNull ("last_clan_name")) ? jb.getString ("last_clan_name") : null;
						string destUserName = (!jb.isNull ("dest_user_name")) ? jb.getString ("dest_user_name") : null;
						int destUserAvatar = (!jb.isNull ("dest_user_avatar")) ? jb.getInt ("dest_user_avatar") : 0;
						int destClanId = (!jb.isNull ("dest_clan_id")) ? jb.getInt ("dest_clan_id") : -1;
						string destClanName = (!jb.isNull ("dest_clan_name")) ? jb.getString ("dest_clan_name") : null;
						int clanHallLevel = (!jb.isNull ("hall_level")) ? jb.getInt ("hall_level") : 0;
						int online = (!jb.isNull ("online")) ? jb.getInt ("online") : 0;
						string fieldAvatar = (!jb.isNull ("field_avatar")) ? jb.getString ("field_avatar") : null;
						
						JSONArray troops = (!jb.isNull ("troops")) ? jb.getJSONArray ("troops") : null;
						JSONArray bonuses = (!jb.isNull ("bonuses")) ? jb.getJSONArray ("bonuses") : null;
						
						Army army = new Army (id, missionType, 
							                  st * 1000, 
											  ft * 1000,
							                  userId, userName, avatar, 
							                  homeCityId, homeCityCoord, 
							                  lastUserName, lastUserAvatar, lastClanId, lastClanName, 
							                  lastCityId, lastCityName, lastCityCoord, 
							                  destUserName, destUserAvatar, destClanId, destClanName, 
							                  destCityId, destCityName, destCityCoord, 
							                  troops, bonuses, clanHallLevel, online);
						army.fieldAvatar = fieldAvatar;

						if (!armies.ContainsKey (initiatorId)) {
							armies.Add (initiatorId, new List<Army> ());
						}
						
						armies [initiatorId].Add (army);
					}
				}

				switch (getterId) {
				case MessageTemplate.CLAN_ATTACKS_LIST_FROM_CLAN:
					GameState.currentUser.clan.attacksFromClan = new Dictionary<int, List<Army>> (armies);
					break;
				case MessageTemplate.CLAN_ATTACKS_LIST_TO_CLAN:
					GameState.currentUser.clan.attacksToClan = new Dictionary<int, List<Army>> (armies);
					break;
				case MessageTemplate.TOTAL_CLAN_ATTACKS:
					GameState.currentUser.clan.clanAttacks = new Dictionary<int, List<Army>> (armies);
					break;
				case MessageTemplate.CLAN_ATTACKS_LIST_TO_CLAN_HALL:
					GameState.currentUser.clan.attacksToClanhall = new Dictionary<int, List<Army>> (armies);
					break;
				default:
					break;
				}
			}
		}

		public static void afterGetClanAttacksFromClan (JSONObject jso)
		{
			// Same parsing as afterGetClanArmies, with the result always stored in
			// attacksFromClan.
			if (jso.has ("mass")) {
				JSONArray arr = jso.getJSONArray ("mass");
				JSONObject jb;
				Dictionary<int, List<Army>> armies = new Dictionary<int, List<Army>> ();
				if (arr.length () > 0 && GameState.currentUser.clan != null) {
					for (int j = 0; j < arr.length (); j++) {
						jb = arr.getJSONObject (j);
						
						int id = (!jb.isNull ("id")) ? jb.getInt ("id") : 0;
						int initiatorId = (!jb.isNull ("initiator_army_id")) ? jb.getInt ("initiator_army_id") : 0;
						if (initiatorId == 0) {
							initiatorId = id;
						}
						
						int userId = (!jb.isNull ("user_id")) ? jb.getInt ("user_id") : 0;
						string userName = (!jb.isNull ("user_name")) ? jb.getString ("user_name") : null;
						
						int lastCityId = (!jb.isNull ("last_city_id")) ? jb.getInt ("last_city_id") : 0;
						int destCityId = (!jb.isNull ("dest_city_id")) ? jb.getInt ("dest_city_id") : 0;
						int homeCityId = (!jb.isNull ("home_city_id")) ? jb.getInt ("home_city_id") : 0;
						
						string destCityName = (!jb.isNull ("dest_city_name")) ? jb.getString ("dest_city_name") : null;
						string lastCityName = (!jb.isNull ("last_city_name")) ? jb.getString ("last_city_name") : null;
						int missionType = (!jb.isNull ("mission_type")) ? jb.getInt ("mission_type") : 0;
						
						long st = (!jb.isNull ("move_start")) ? jb.getLong ("move_start") : 0;
						long ft = (!jb.isNull ("move_finish")) ? jb.getLong ("move_finish") : 0;
						
						int lastCityCoord = (!jb.isNull ("last_city_coord")) ? jb.getInt ("last_city_coord") : 0;
						int destCityCoord = (!jb.isNull ("dest_city_coord")) ? jb.getInt ("dest_city_coord") : 0;
						int homeCityCoord = (!jb.isNull ("home_city_coord")) ? jb.getInt ("home_city_coord") : 0;
						
						int avatar = (!jb.isNull ("avatar")) ? jb.getInt ("avatar") : 1;
						string lastUserName = (!jb.isNull ("last_user_name")) ? jb.getString ("last_user_name") : null;
						int lastUserAvatar = (!jb.isNull ("last_user_avatar")) ? jb.getInt ("last_user_avatar") : 0;
						int lastClanId = (!jb.isNull ("last_clan_id")) ? jb.getInt ("last_clan_id") : -1;
						string lastClanName = (!jb.isNull ("last_clan_name")) ? jb.getString ("last_clan_name") : null;
						string destUserName = (!jb.isNull ("dest_user_name")) ? jb.getString ("dest_user_name") : null;
						int destUserAvatar = (!jb.isNull ("dest_user_avatar")) ? jb.getInt ("dest_user_avatar") : 0;
						int destClanId = (!jb.isNull ("dest_clan_id")) ? jb.getInt ("dest_clan_id") : -1;
						string destClanName = (!jb.isNull ("dest_clan_name")) ? jb.getString ("dest_clan_name") : null;
						int clanHallLevel = (!jb.isNull ("hall_level")) ? jb.getInt ("hall_level") : 0;
						int online = (!jb.isNull ("online")) ? jb.getInt ("online") : 0;
						
						JSONArray troops = (!jb.isNull ("troops")) ? jb.getJSONArray ("troops") : null;
						JSONArray bonuses = (!jb.isNull ("bonuses")) ? jb.getJSONArray ("bonuses") : null;
						
						Army army = new Army (id, missionType, 
							                  st * 1000, 
											  ft * 1000,
							                  userId, userName, avatar, 
							                  homeCityId, homeCityCoord, 
							                  lastUserName, lastUserAvatar, lastClanId, lastClanName, 
							                  lastCityId, lastCityName, lastCityCoord, 
							                  destUserName, destUserAvatar, destClanId, destClanName, 
							                  destCityId, destCityName, destCityCoord, 
							                  troops, bonuses, clanHallLevel, online);
						if (!armies.ContainsKey (initiatorId)) {
							armies.Add (initiatorId, new List<Army> ());
						}
						
						armies [initiatorId].Add (army);
					}
				}
				GameState.currentUser.clan.attacksFromClan = new Dictionary<int, List<Army>> (armies);
			}
		}

		public static void afterGetClanAttacksToClan (JSONObject jso)
		{
			// Same parsing, stored in attacksToClan.
			if (jso.has ("mass")) {
				JSONArray arr = jso.getJSONArray ("mass");
				JSONObject jb;
				Dictionary<int, List<Army>> armies = new Dictionary<int, List<Army>> ();
				if (arr.length () > 0 && GameState.currentUser.clan != null) {
					for (int j = 0; j < arr.length (); j++) {
						jb = arr.getJSONObject (j);
						
						int id = (!jb.isNull ("id")) ? jb.getInt ("id") : 0;
						int initiatorId = (!jb.isNull ("initiator_army_id")) ? jb.getInt ("initiator_army_id") : 0;
						if (initiatorId == 0) {
							initiatorId = id;
						}
						
						int userId = (!jb.isNull ("user_id")) ? jb.getInt ("user_id") : 0;
						string userName = (!jb.isNull ("user_name")) ? jb.getString ("user_name") : null;
						
						int lastCityId = (!jb.isNull ("last_city_id")) ? jb.getInt ("last_city_id") : 0;
						int destCityId = (!jb.isNull ("dest_city_id")) ? jb.getInt ("dest_city_id") : 0;
						int homeCityId = (!jb.isNull ("home_city_id")) ? jb.getInt ("home_city_id") : 0;
						
						string destCityName = (!jb.isNull ("dest_city_name")) ? jb.getString ("dest_city_name") : null;
						string lastCityName = (!jb.isNull ("last_city_name")) ? jb.getString ("last_city_name") : null;
						int missionType = (!jb.isNull ("mission_type")) ? jb.getInt ("mission_type") : 0;
						
						long st = (!jb.isNull ("move_start")) ? jb.getLong ("move_start") : 0;
						long ft = (!jb.isNull ("move_finish")) ? jb.getLong ("move_finish") : 0;
						
						int lastCityCoord = (!jb.isNull ("last_city_coord")) ? jb.getInt ("last_city_coord") : 0;
						int destCityCoord = (!jb.isNull ("dest_city_coord")) ? jb.getInt ("dest_city_coord") : 0;
						int homeCityCoord = (!jb.isNull ("home_city_coord")) ? jb.getInt ("home_city_coord") : 0;
						
						int avatar = (!jb.isNull ("avatar")) ? jb.getInt ("avatar") : 1;
						string lastUserName = (!jb.isNull ("last_user_name")) ? jb.getString ("last_user_name") : null;
						int lastUserAvatar = (!jb.isNull ("last_user_avatar")) ? jb.getInt ("last_user_avatar") : 0;
						int lastClanId = (!jb.isNull ("last_clan_id")) ? jb.getInt ("last_clan_id") : -1;
						string lastClanName = (!jb.isNull ("last_clan_name")) ? jb.getString ("last_clan_name") : null;
						string destUserName = (!jb.isNull ("dest_user_name")) ? jb.getString ("dest_user_name") : null;
						int destUserAvatar = (!jb.isNull ("dest_user_avatar")) ? jb.getInt ("dest_user_avatar") : 0;
						int destClanId = (!jb.isNull ("dest_clan_id")) ? jb.getInt ("dest_clan_id") : -1;
						string destClanName = (!jb.isNull ("dest_clan_name")) ? jb.getString ("dest_clan_name") : null;
						int clanHallLevel = (!jb.isNull ("hall_level")) ? jb.getInt ("hall_level") : 0;
						int online = (!jb.isNull ("online")) ? jb.getInt ("online") : 0;
						
						JSONArray troops = (!jb.isNull ("troops")) ? jb.getJSONArray ("troops") : null;
						JSONArray bonuses = (!jb.isNull ("bonuses")) ? jb.getJSONArray ("bonuses") : null;
						
						Army army = new Army (id, missionType, 
							                  st * 1000, 
											  ft * 1000,
							                  userId, userName, avatar, 
							                  homeCityId, homeCityCoord, 
							                  lastUserName, lastUserAvatar, lastClanId, lastClanName, 
							                  lastCityId, lastCityName, lastCityCoord, 
							                  destUserName, destUserAvatar, destClanId, destClanName, 
							                  destCityId, destCityName, destCityCoord, 
							                  troops, bonuses, clanHallLevel, online);
						if (!armies.ContainsKey (initiatorId)) {
							armies.Add (initiatorId, new List<Army> ());
						}
						
						armies [initiatorId].Add (army);
					}
				}
				GameState.currentUser.clan.attacksToClan = new Dictionary<int, List<Army>> (armies);
			}
		}
		
		public static void afterGetClanAttacks (JSONObject jso)
		{
			
			// Same parsing, stored in attacksToClanhall.
			if (jso.has ("mass")) {
				JSONArray arr = jso.getJSONArray ("mass");
				JSONObject jb;
				Dictionary<int, List<Army>> armies = new Dictionary<int, List<Army>> ();
				if (arr.length () > 0 && GameState.currentUser.clan != null) {
					for (int j = 0; j < arr.length (); j++) {
						jb = arr.getJSONObject (j);

						int id = (!jb.isNull ("id")) ? jb.getInt ("id") : 0;
						int initiatorId = (!jb.isNull ("initiator_army_id")) ? jb.getInt ("initiator_army_id") : 0;
						if (initiatorId == 0) {
							initiatorId = id;
						}

						int userId = (!jb.isNull ("user_id")) ? jb.getInt ("user_id") : 0;
						string userName = (!jb.isNull ("user_name")) ? jb.getString ("user_name") : null;
						
						int lastCityId = (!jb.isNull ("last_city_id")) ? jb.getInt ("last_city_id") : 0;
						int destCityId = (!jb.isNull ("dest_city_id")) ? jb.getInt ("dest_city_id") : 0;
						int homeCityId = (!jb.isNull ("home_city_id")) ? jb.getInt ("home_city_id") : 0;
						
						string destCityName = (!jb.isNull ("dest_city_name")) ? jb.getString ("dest_city_name") : null;
						string lastCityName = (!jb.isNull ("last_city_name")) ? jb.getString ("last_city_name") : null;
						int missionType = (!jb.isNull ("mission_type")) ? jb.getInt ("mission_type") : 0;
						
						long st = (!jb.isNull ("move_start")) ? jb.getLong ("move_start") : 0;
						long ft = (!jb.isNull ("move_finish")) ? jb.getLong ("move_finish") : 0;
						
						int lastCityCoord = (!jb.isNull ("last_city_coord")) ? jb.getInt ("last_city_coord") : 0;
						int destCityCoord = (!jb.isNull ("dest_city_coord")) ? jb.getInt ("dest_city_coord") : 0;
						int homeCityCoord = (!jb.isNull ("home_city_coord")) ? jb.getInt ("home_city_coord") : 0;
						
						int avatar = (!jb.isNull ("avatar")) ? jb.getInt ("avatar") : 1;
						string lastUserName = (!jb.isNull ("last_user_name")) ? jb.getString ("last_user_name") : null;
						int lastUserAvatar = (!jb.isNull ("last_user_avatar")) ? jb.getInt ("last_user_avatar") : 0;
						int lastClanId = (!jb.isNull ("last_clan_id")) ? jb.getInt ("last_clan_id") : -1;
						string lastClanName = (!jb.isNull ("last_clan_name")) ? jb.getString ("last_clan_name") : null;
						string destUserName = (!jb.isNull ("dest_user_name")) ? jb.getString ("dest_user_name") : null;
						int destUserAvatar = (!jb.isNull ("dest_user_avatar")) ? jb.getInt ("dest_user_avatar") : 0;
						int destClanId = (!jb.isNull ("dest_clan_id")) ? jb.getInt ("dest_clan_id") : -1;
						string destClanName = (!jb.isNull ("dest_clan_name")) ? jb.getString ("dest_clan_name") : null;
						int clanHallLevel = (!jb.isNull ("hall_level")) ? jb.getInt ("hall_level") : 0;
						int online = (!jb.isNull ("online")) ? jb.getInt ("online") : 0;

						JSONArray troops = (!jb.isNull ("troops")) ? jb.getJSONArray ("troops") : null;
						JSONArray bonuses = (!jb.isNull ("bonuses")) ? jb.getJSONArray ("bonuses") : null;

						Army army = new Army (id, missionType, 
						                      st * 1000, 
											  ft * 1000,
						                      userId, userName, avatar, 
						                      homeCityId, homeCityCoord, 
						                      lastUserName, lastUserAvatar, lastClanId, lastClanName, 
						                      lastCityId, lastCityName, lastCityCoord, 
						                      destUserName, destUserAvatar, destClanId, destClanName, 
						                      destCityId, destCityName, destCityCoord, 
						                      troops, bonuses, clanHallLevel, online);
						if (!armies.ContainsKey (initiatorId)) {
							armies.Add (initiatorId, new List<Army> ());
						}
						
						armies [initiatorId].Add (army);
					}
				}
				GameState.currentUser.clan.attacksToClanhall = new Dictionary<int, List<Army>> (armies);
			}
		}
		
		public static void afterGetnAttacksToClanHall (JSONObject jso)
		{
			// Same parsing, stored in clanAttacks.
			if (jso.has ("mass")) {
				JSONArray arr = jso.getJSONArray ("mass");
				JSONObject jb;
				Dictionary<int, List<Army>> armies = new Dictionary<int, List<Army>> ();
				if (arr.length () > 0 && GameState.currentUser.clan != null) {
					for (int j = 0; j < arr.length (); j++) {
						jb = arr.getJSONObject (j);
						
						int id = (!jb.isNull ("id")) ? jb.getInt ("id") : 0;
						int initiatorId = (!jb.isNull ("initiator_army_id")) ? jb.getInt ("initiator_army_id") : 0;
						if (initiatorId == 0) {
							initiatorId = id;
						}
						
						int userId = (!jb.isNull ("user_id")) ? jb.getInt ("user_id") : 0;
						string userName = (!jb.isNull ("user_name")) ? jb.getString ("user_name") : null;
						
						int lastCityId = (!jb.isNull ("last_city_id")) ? jb.getInt ("last_city_id") : 0;
						int destCityId = (!jb.isNull ("dest_city_id")) ? jb.getInt ("dest_city_id") : 0;
						int homeCityId = (!jb.isNull ("home_city_id")) ? jb.getInt ("home_city_id") : 0;
						
						string destCityName = (!jb.isNull ("dest_city_name")) ? jb.getString ("dest_city_name") : null;
						string lastCityName = (!jb.isNull ("last_city_name")) ? jb.getString ("last_city_name") : null;
						int missionType = (!jb.isNull ("mission_type")) ? jb.getInt ("mission_type") : 0;
						
						long st = (!jb.isNull ("move_start")) ? jb.getLong ("move_start") : 0;
						long ft = (!jb.isNull ("move_finish")) ? jb.getLong ("move_finish") : 0;
						
						int lastCityCoord = (!jb.isNull ("last_city_coord")) ? jb.getInt ("last_city_coord") : 0;
						int destCityCoord = (!jb.isNull ("dest_city_coord")) ? jb.getInt ("dest_city_coord") : 0;
						int homeCityCoord = (!jb.isNull ("home_city_coord")) ? jb.getInt ("home_city_coord") : 0;
						
						int avatar = (!jb.isNull ("avatar")) ? jb.getInt ("avatar") : 1;
						string lastUserName = (!jb.isNull ("last_user_name")) ? jb.getString ("last_user_name") : null;
						int lastUserAvatar = (!jb.isNull ("last_user_avatar")) ? jb.getInt ("last_user_avatar") : 0;
						int lastClanId = (!jb.isNull ("last_clan_id")) ? jb.getInt ("last_clan_id") : -1;
						string lastClanName = (!jb.isNull ("last_clan_name")) ? jb.getString ("last_clan_name") : null;
						string destUserName = (!jb.isNull ("dest_user_name")) ? jb.getString ("dest_user_name") : null;
						int destUserAvatar = (!jb.isNull ("dest_user_avatar")) ? jb.getInt ("dest_user_avatar") : 0;
						int destClanId = (!jb.isNull ("dest_clan_id")) ? jb.getInt ("dest_clan_id") : -1;
						string destClanName = (!jb.isNull ("dest_clan_name")) ? jb.getString ("dest_clan_name") : null;
						int clanHallLevel = (!jb.isNull ("hall_level")) ? jb.getInt ("hall_level") : 0;
						int online = (!jb.isNull ("online")) ? jb.getInt ("online") : 0;
						
						JSONArray troops = (!jb.isNull ("troops")) ? jb.getJSONArray ("troops") : null;
						JSONArray bonuses = (!jb.isNull ("bonuses")) ? jb.getJSONArray ("bonuses") : null;
						
						Army army = new Army (id, missionType, 
							                  st * 1000, 
											  ft * 1000,
							                  userId, userName, avatar, 
							                  homeCityId, homeCityCoord, 
							                  lastUserName, lastUserAvatar, lastClanId, lastClanName, 
							                  lastCityId, lastCityName, lastCityCoord, 
							                  destUserName, destUserAvatar, destClanId, destClanName, 
							                  destCityId, destCityName, destCityCoord, 
							                  troops, bonuses, clanHallLevel, online);
						if (!armies.ContainsKey (initiatorId)) {
							armies.Add (initiatorId, new List<Army> ());
						}
						
						armies [initiatorId].Add (army);
					}
				}
				GameState.currentUser.clan.clanAttacks = new Dictionary<int, List<Army>> (armies);
			}
		}

		public static void afterAllClanhalls (JSONObject jso)
		{
			// Rebuilds GameState.clanHalls keyed by hall id. coords packs y*10000 + x, so 1230045
			// gives y 123 and x 45. Missing text fields become empty strings.
			if (jso.has ("mass")) {
				JSONArray arr = jso.getJSONArray ("mass");
				JSONObject jb;
				Dictionary<int, City> armies = new Dictionary<int, City> ();
				if (arr.length () > 0) {
					for (int j = 0; j < arr.length (); j++) {
						jb = arr.getJSONObject (j);
						
						int id = (!jb.isNull ("id")) ? jb.getInt ("id") : 0;
						string name = (!jb.isNull ("name")) ? jb.getString ("name") : string.Empty;
						string userName = (!jb.isNull ("user_name")) ? jb.getString ("user_name") : string.Empty;
						string clanName = (!jb.isNull ("clan_name")) ? jb.getString ("clan_name") : string.Empty;
						int clanId = (!jb.isNull ("clan_id")) ? jb.getInt ("clan_id") : 0;
						int userId = (!jb.isNull ("user_id")) ? jb.getInt ("user_id") : 0;


						int coordinatesI = (!jb.isNull ("coords")) ? jb.getInt ("coords") : 0;
						Vector3 coordinates = new Vector3 ();
						coordinates.y = (int)(coordinatesI / 10000);
						coordinates.x = coordinatesI % 10000;

						City city = new City (id, name, coordinates, userId, userName, clanId, clanName);
						
						armies.Add (id, city);
					}
				}
				GameState.clanHalls = new Dictionary<int, City> (armies);
			}
		}

		public static void afterGetArmyTroops (JSONObject jso)
		{
			// Replaces the troops of GameState.armyTroops only when rows exist.
			if (jso.has ("mass")) {
				JSONArray arr = jso.getJSONArray ("mass");
				if (arr.length () > 0) {
					JSONObject jb;
					List<Troop> troops = new List<Troop> ();
					for (int i = 0; i < arr.length (); i++) {
						jb = arr.getJSONObject (i);
						int troopCount = jb.getInt ("troop_count");
						int troopId = jb.getInt ("troop_id");
						
						Troop troop = new Troop (troopId, troopCount);
						
						troops.Add (troop);
					}
					GameState.armyTroops.troops = troops;
				}
			}
		}
		
		public static void afterGetSettlersMovement (JSONObject jso)
		{
			// Replaces the current city's settler events keyed by id and puts each one on
			// EventQueue.
			if (jso.has ("mass")) {
				JSONArray arr = jso.getJSONArray ("mass");
				
				GameState.currentCity.settlerEvents.Clear ();
				
				if (arr.length () > 0) {
					for (int i = 0; i < arr.length (); i++) {
						JSONObject jb = arr.getJSONObject (i);
						int id = jb.getInt ("id");
						int homeCityId = jb.getInt ("home_city_id");
						Int64 coords = jb.getLong ("cell_coordinates");
						Int64 st = jb.getLong ("move_start");
						Int64 ft = jb.getLong ("move_finish");
						
						SettlersMovementEvent sme = new SettlersMovementEvent (id, homeCityId, coords, st, ft);
						GameState.currentCity.settlerEvents.Add (id, sme);
							
						EventQueue.instance ().Enqueue (sme);
					}
				}
			}
		}
		
		public static void afterGetArmyDistance (JSONObject jso)
		{
			// The distance is stored only when non-null.
			if (!jso.isNull ("distance")) {
				GameState.armyDistance = jso.getInt ("distance");
			}
		}

		public static void afterGetCityBuildingQueue (JSONObject jsoBuildingQueue)
		{
			// Here "mass" is an object holding the queue, not an array.
			JSONObject jso = jsoBuildingQueue.getJSONObject ("mass");

			BuildingHelper.updateBuildingQueueFromJSON (jso, GameState.currentCity);
		}
		
		public static void afterGetCityResearchQueue (JSONObject jso)
		{
			// Rebuilds the current city's research events. They are stored in researchEvents but
			// not enqueued here, while afterGetResearchExists enqueues the one it creates.
			GameState.currentCity.clearResearchEvents ();
			if (jso.has ("mass")) {
				JSONArray jsa = jso.getJSONArray ("mass");
				GameState.currentCity.researchEvents.Clear ();
				if (jsa.length () > 0) {
					for (int i = 0; i < jsa.length (); i++) {
						JSONObject jb = jsa.getJSONObject (i);
						int id = jb.getInt ("id");
						int cityId = jb.getInt ("city_id");
						int researchId = jb.getInt ("research_id");
						Int64 researchFinish = jb.getLong ("research_finish");
						Research rs = GameState.researchListById [researchId];
						ResearchingEvent re = new ResearchingEvent (rs, cityId, researchFinish);
						GameState.currentCity.researchEvents.Add (rs, re);
					}
				}
				
				ViewPortBottom viewPortBottom = (ViewPortBottom)ControlCollection.getInstance ().getNamedControl ("ViewportBottom");
				viewPortBottom.updateActivitiesCount (ViewPortBottom.ACTIVITY_SCIENCE);
			}
		}

		private static void addBuilding (JSONObject jsonBuild)
		{
			// Adds one building to the visible map's pending objects.
			Vector3 buildingLocartion = new Vector3 (0, 0);
			
			if (!jsonBuild.isNull ("city_building_location")) {
				buildingLocartion = City.parseCoordinates (jsonBuild.getInt ("city_building_location"));
			}
			
			int building_id = jsonBuild.getInt ("building_id");
			
			int level = 0;
			
			if (!jsonBuild.isNull ("level")) {
				level = jsonBuild.getInt ("level");
			}
			
			int city_building_id = jsonBuild.getInt ("city_building_id");
			
			int destroyId = -1;
			
			BuildingParam bp = new BuildingParam ();
			
			GameState.currentCity.destroyedBuildingQueue.Clear ();
			
			// A destroyed building is drawn with destroy_building_id and that entry's level, while
			// BuildingParam keeps the real id.
			if (!jsonBuild.isNull ("destroy_building_id")) {
				destroyId = jsonBuild.getInt ("destroy_building_id");
				bp.timeToRestore = jsonBuild.getLong ("restore_time");
				bp.isDestroy = true;
				bp.timeDestroy = jsonBuild.getLong ("destroy_time");
				bp.realBuildingId = building_id;
				building_id = destroyId;
				level = GameState.ServerBuildingList [building_id].level;
			}
			
			// A building of type MapObject.SPT also triggers PostHelper.getCityHospitalTroops.
			if (GameState.ServerBuildingList [building_id].buildingObject.type == MapObject.SPT) {
				PostHelper.getCityHospitalTroops (GameState.currentCity.id);
			}
			
			// Only locations with positive x and y are placed. made, when present, is passed as
			// the time.
			if (buildingLocartion.x > 0 && buildingLocartion.y > 0) {
				Int64 ftime = 0;
				if (!jsonBuild.isNull ("made")) {
					ftime = jsonBuild.getLong ("made");
				}
				
				// A wall is drawn as one object per entry of the wall coordinate set, using
				// wallDestroyCoords for level 0. When a wall is queued, the objects get state
				// WALL_DESTROY and the queued building id.
				if (GameState.ServerBuildingList [building_id].buildingObject.type == MapObject.WLL) {
					
					City.BuildingQueueElement bqe = City.wallInQueue ();
					int st = 0;
					if (bqe != null) {
						st = ObjectPosition.WALL_DESTROY;
						building_id = bqe.buildingId;
					}

					
					Dictionary<string, Vector3> wallDict = (level == 0) ? 
						GameState.wallDestroyCoords : GameState.wallCoords;
					
					foreach (KeyValuePair<string, Vector3> item in wallDict) {
						MapObject mo = IDrawableObjectCollection.getMapObject (item.Key);
						mo.type = MapObject.WLL;

						buildingLocartion = item.Value;
						AddableMapObject amo = new AddableMapObject (mo, buildingLocartion, 1, true, ftime, level, city_building_id, st, building_id);
						if (destroyId != -1) {                           
							amo.bParams = bp;
						}
						VisibleMap.instance ().objects.addObjectToAddableObjects (amo);
					}
				} else {
					MapObject mo = IDrawableObjectCollection.getMapObject (GameState.ServerBuildingList [building_id].binName);

					int st = 0;
					// Other buildings check the queue at their own coordinates and take the same
					// state and id when queued.
					City.BuildingQueueElement bqe = City.inQueue ((int)buildingLocartion.x, (int)buildingLocartion.y);
					if (bqe != null) {
						st = ObjectPosition.WALL_DESTROY;
						building_id = bqe.buildingId;
					}
					
					AddableMapObject amo = new AddableMapObject (mo, buildingLocartion, 1, true, ftime, level, city_building_id, st, building_id);
					if (destroyId != -1) {
						amo.bParams = bp;
					}
					VisibleMap.instance ().objects.addObjectToAddableObjects (amo);
				}
			}
		}

		public static void afterGetBuildingExists (JSONObject jso)
		{
			// Gives a local object its server id. location_id packs x*10000 + y, so 120034 is (12,
			// 34). The object there is updated only when its current building id equals
			// building_id.
			int city_id = jso.getInt ("city_id");
			if (city_id == GameState.currentCity.id) {
				int location_id = jso.getInt ("location_id");
				
				Vector3 cord = new Vector3 (location_id / 10000, location_id % 10000);

				ObjectPosition op = VisibleMap.instance ().objects.getObjectByCoords (cord);
				
				if (op != null && (op.baseObject.buildingInfo [op.buildingLevel].buildingId == jso.getInt ("building_id"))) {
					int city_building_id = jso.getInt ("city_building_id");
					if (op.id != city_building_id) {
						op.id = city_building_id;
					}
				}
			}
		}
		
		private static void afterGetResearchExists (JSONObject jso)
		{
			// Creates and enqueues a research event only when research_finish is present, and
			// stores it in researchEvents.
			int cityId = jso.getInt ("city_id");
			int researchId = jso.getInt ("research_id");
			if (!jso.has ("research_finish")) {
				return;
			}
			Int64 researchFinish = jso.getLong ("research_finish");
			Research rs = GameState.researchListById [researchId];
			ResearchingEvent re = new ResearchingEvent (rs, cityId, researchFinish);
			
			// create event for incoming callback
			EventQueue.instance ().Enqueue (re);
			
			// append research to list
			GameState.currentCity.researchEvents.Add (rs, re);
		}
		
		/// <summary>
		/// After get rating user.
		/// </summary>
		/// <param name="jso">Jso.</param>
		public static void afterGetRating (JSONObject jso)
		{
			// Page metadata is stored first. Records are keyed by place, and the first record for
			// a place is kept, so a page already loaded is not overwritten.
			GameState.rating.type = jso.getInt ("type");
			GameState.rating.page = jso.getInt ("page");
			GameState.rating.onPage = jso.getInt ("onPage");
			GameState.rating.numRecords = jso.getInt ("counts");

			string user_find_login = null;
			if (jso.has ("user_find_login")) {
				user_find_login = jso.getString ("user_find_login");
			}

			if (jso.has ("mass")) {
				JSONArray arr = jso.getJSONArray ("mass");
				if (arr.length () > 0) {
					for (int i = 0; i < arr.length (); i++) {
						JSONObject jb = arr.getJSONObject (i);
						int userId = jb.getInt ("user_id");
						// A null user name becomes a fixed fallback text.
						string userName = jb.isNull ("user_name") ? "User not found" : jb.getString ("user_name");
						int points = jb.getInt ("points");
						int place = jb.getInt ("place");
						int clanId = 0;
						if (!jb.isNull ("clan_id")) {
							clanId = jb.getInt ("clan_id");
						}
						string clanName = string.Empty;
						if (!jb.isNull ("clan_name")) {
							clanName = jb.getString ("clan_name");
						}

						if (GameState.rating.records.ContainsKey (place) == false) {
							RatingRecord ratingRecord = new RatingRecord (userId, userName, points, place, clanId, clanName);
							GameState.rating.records.Add (place, ratingRecord);
						}
					}
				}
			}

			CommonHelper.hideWaitSpinner ();
		}

		/// <summary>
		/// After get rating user.
		/// </summary>
		/// <param name="jso">Jso.</param>
		public static void afterGetClanRating (JSONObject jso)
		{
			// Clan variant: the user slots of RatingRecord carry the leader id and name, and the
			// private flag defaults to 0.
			GameState.ratingClan.type = jso.getInt ("type");
			GameState.ratingClan.page = jso.getInt ("page");
			GameState.ratingClan.onPage = jso.getInt ("onPage");
			GameState.ratingClan.numRecords = jso.getInt ("counts");
			
			string user_find_login = null;
			if (jso.has ("user_find_login")) {
				user_find_login = jso.getString ("user_find_login");
			}
			
			if (jso.has ("mass")) {
				JSONArray arr = jso.getJSONArray ("mass");
				if (arr.length () > 0) {
					for (int i = 0; i < arr.length (); i++) {
						JSONObject jb = arr.getJSONObject (i);
						int userId = jb.getInt ("leader_id");
						string userName = jb.isNull ("leader_name") ? "Clan not found" : jb.getString ("leader_name");
						int points = jb.getInt ("points");
						int place = jb.getInt ("place");
						int clanId = 0;
						if (!jb.isNull ("clan_id")) {
							clanId = jb.getInt ("clan_id");
						}
						string clanName = string.Empty;
						if (!jb.isNull ("clan_name")) {
							clanName = jb.getString ("clan_name");
						}
						int aPrivate = 0;
						if (!jb.isNull ("private")) {
							aPrivate = jb.getInt ("private");
						}
						
						if (GameState.ratingClan.records.ContainsKey (place) == false) {
							RatingRecord ratingRecord = new RatingRecord (userId, userName, points, place, clanId, clanName, aPrivate);
							GameState.ratingClan.records.Add (place, ratingRecord);
						}
					}
				}
			}
			
			CommonHelper.hideWaitSpinner ();
		}
		
		/// <summary>
		/// After get rating user.
		/// </summary>
		/// <param name="jso">Jso.</param>
		public static void afterGetClanHallRating (JSONObject jso)
		{
			// Clan hall variant: the user slots carry the hall's city id and name.
			GameState.ratingClanHall.type = jso.getInt ("type");
			GameState.ratingClanHall.page = jso.getInt ("page");
			GameState.ratingClanHall.onPage = jso.getInt ("onPage");
			GameState.ratingClanHall.numRecords = jso.getInt ("counts");
			
			string user_find_login = null;
			if (jso.has ("user_find_login")) {
				user_find_login = jso.getString ("user_find_login");
			}
			
			if (jso.has ("mass")) {
				JSONArray arr = jso.getJSONArray ("mass");
				if (arr.length () > 0) {
					for (int i = 0; i < arr.length (); i++) {
						JSONObject jb = arr.getJSONObject (i);
						int userId = jb.getInt ("city_id");
						string userName = jb.isNull ("city_name") ? "Clanhall not found" : jb.getString ("city_name");
						int points = jb.getInt ("points");
						int place = jb.getInt ("place");
						int clanId = 0;
						if (!jb.isNull ("clan_id")) {
							clanId = jb.getInt ("clan_id");
						}
						string clanName = string.Empty;
						if (!jb.isNull ("clan_name")) {
							clanName = jb.getString ("clan_name");
						}
						
						if (GameState.ratingClanHall.records.ContainsKey (place) == false) {
							RatingRecord ratingRecord = new RatingRecord (userId, userName, points, place, clanId, clanName);
							GameState.ratingClanHall.records.Add (place, ratingRecord);
						}
					}
				}
			}
			
			CommonHelper.hideWaitSpinner ();
		}

		private static void afterArmyReturn (JSONObject jso)
		{
			// If the returned army is in GameState.reinforce, army movements are requested again
			// and the army leaves the list. Unknown ids change nothing.
			int armyId = jso.getInt ("army_id");
			Army a = null;
			foreach (Army u in GameState.reinforce) {
				if (u.id == armyId) {
					a = u;
					break;
				}
			}
			if (a != null) {
				PostHelper.getArmyMovement ();
				GameState.reinforce.Remove (a);
			}
		}

		private static void afterGetReportTypeStrings (JSONObject jso)
		{
			int version = -1;
			
			if (jso.has ("mass")) {
				version = jso.getJSONObject ("mass").getInt ("version");
				
				if (jso.getJSONObject ("mass").has ("mass")) {
					JSONArray arr = jso.getJSONObject ("mass").getJSONArray ("mass");
				
					if (arr.length () > 0) {
						for (int i = 0; i < arr.length (); i++) {
							JSONObject jb = arr.getJSONObject (i);
							int uid = jb.getInt ("uid");
							string name = jb.getString ("text");
						}
					}
				}
			}
		}
		
		public static void afterGetChatMessages (JSONObject jso)
		{
			
			if (jso != null && jso.has ("mass")) {
				JSONArray arr = jso.getJSONArray ("mass");
				
				if (arr.length () > 0) {
					for (int i = 0; i < arr.length (); i++) {
						JSONObject jb = arr.getJSONObject (i);
						ChatMessage chatMessage = new ChatMessage (jb);

						// A message goes to GameState.clanChat when its clanId is positive and
						// matches the user's clan, otherwise to GameState.chat. Duplicate mailIds
						// are ignored in both.
						if (chatMessage.clanId > 0 && chatMessage.clanId == GameState.currentUser.clanId) {
							if (!GameState.clanChat.ContainsKey (chatMessage.mailId)) {
								GameState.clanChat.Add (chatMessage.mailId, chatMessage);
							} 
						} else 
						if (!GameState.chat.ContainsKey (chatMessage.mailId)) {
							GameState.chat.Add (chatMessage.mailId, chatMessage);
						}
					}
				}
			}
		}
		
		public static void afterGetGiftCellsInfo (JSONObject jso)
		{
			// Rebuilds GameState.giftWorldMap under its lock, from an object whose keys are cell
			// addresses.
			if (!jso.has ("mass")) {
				return;
			}
			JSONObject arr = jso.getJSONObject ("mass");
			lock (GameState.giftWorldMap) {
				GameState.giftWorldMap.Clear ();
				foreach (string s in arr.getKeys()) {
					Log.d ("afterGetGiftCellsInfo", "address: " + s + " => " + arr.getJSONObject(s).ToString());
					int address = int.Parse (s);
					int x = address % 10000;
					int y = address / 10000;
					GiftWorldMap itm = new GiftWorldMap ();
					try {
						// The award text is split on ':' into a name and a number, so "wood:500"
						// gives ("wood", 500). An entry that fails to parse is logged and left
						// out.
						string[] award = arr.getJSONObject (s).getString ("award").Split(new char[] { ':' });
						itm.setAwd(award[0], int.Parse (award[1]));
						itm.position = arr.getJSONObject(s).getString("position");
						itm.type = int.Parse (arr.getJSONObject(s).getString ("type"));
						GameState.giftWorldMap.Add (address, itm);	
					} catch (Exception e) {
						Log.d ("afterGetGiftCellsInfo", "error");
					}
				}
			}
		}

		internal static void afterGetClanArmyWhoNeedHelp (JSONObject jso)
		{
			// GameState.cityForClanHelp is cleared even when "mass" is missing; names go through
			// CommonHelper.translitString.
			GameState.cityForClanHelp.Clear ();
			if (jso.has ("mass")) {
				JSONArray jArr = jso.getJSONArray ("mass");
				if (jArr.length () > 0) {
					for (int i = 0; i < jArr.length(); i++) {
						JSONObject jobj = jArr.getJSONObject (i);
						CityForClanHelp item = new CityForClanHelp ();

						item.cityName = CommonHelper.translitString (jobj.getString ("cityName"));
						item.userName = CommonHelper.translitString (jobj.getString ("userName"));
						item.cityId = jobj.getInt ("dest_city_id");
						item.unitCanStand = jobj.getInt ("can_state");
                        item.userId = jobj.getInt("user_id");
						GameState.cityForClanHelp.Add (item);
					}
				}
			}
		}

		public static void afterGetClanmateHelpQueue (JSONObject jso)
		{
			// Replaces the clanmate help queue and stores the user's help count for the day.
			if (jso.has ("mass")) {
				JSONArray arr = jso.getJSONArray ("mass");
				
				GameState.clanmateHelpQueue.Clear ();
				GameState.currentUser.dayHelpCount = jso.getInt ("my_help_count");
				if (arr.length () > 0) {
					for (int i = 0; i < arr.length (); i++) {
						JSONObject jb = arr.getJSONObject (i);
						ClanmateHelpQueue item = new ClanmateHelpQueue (jb);
						GameState.clanmateHelpQueue.Add (item);
					}
				}
			}
		}

		public static void afterClanSetPost (JSONObject jso)
		{
			// Announces a clan post change. A move to CLAN_POST_DEFAULT names the old post as a
			// dismissal; any other post is announced as an assignment. Members and clan bonuses
			// are then reloaded, and the user must already be in the loaded member list.
			int userId = jso.getInt ("user_id");
			int post = jso.getInt ("post");
			int oldPost = jso.getInt ("old_post");
			string userName = GameState.currentUser.clan.getMemberByUserId (userId).userName;
			if (post == CommonConstants.CLAN_POST_DEFAULT) {
				string postName = GameState.dicClanPostById [oldPost].name;
				string noticeMsg = string.Format (TextConstants.USER_WAS_DISMISSED (), userName, postName);
				NotificationControl.Show (noticeMsg);
			} else {
				string postName = GameState.dicClanPostById [post].name;
				string noticeMsg = string.Format (TextConstants.USER_WAS_ASSIGNED_AT_POST (), userName, postName);
				NotificationControl.Show (noticeMsg);
			}
			
			PostHelper.getClanMembers (GameState.currentUser.clanId);
			PostHelper.getClanBonuses (GameState.currentUser.clan.id);
		}

		public static void afterGetGooglePurchase (JSONObject jso)
		{
			// Collects non-empty transIds from "mass". When there is at least one, a fixed marker
			// string is appended before the list goes to CommonHelper.checkPayments, which is
			// called even with an empty list.
			if (jso.has ("mass")) {
				JSONArray arr = jso.getJSONArray ("mass");
				JSONObject jb;
				List<string> listTembTransId = new List<string> ();
				if (arr.length () > 0) {
					for (int i = 0; i < arr.length(); i++) {
						jb = arr.getJSONObject(i);
						string transId = jb.getString ("transId");
						if (!string.IsNullOrEmpty (transId)){
							Log.e ("transIdList value - " + transId);
							listTembTransId.Add (transId);
						}
					}
				}
				if (listTembTransId.Count > 0) {
					listTembTransId.Add ("No registr payment");
				}
				CommonHelper.checkPayments (listTembTransId);
			}
		}

		public static void afterGetBuildingDestroyQueue (JSONObject jso)
		{
			// The destroy queue array is handed to CommonHelper.updateCityBuildingDestroyQueue.
			if (jso.has ("mass")) {
				JSONArray arr = jso.getJSONArray ("mass");
				CommonHelper.updateCityBuildingDestroyQueue (arr);
			}	
		}

		public static void afterGetLastCampaignPoint (JSONObject jso)
		{
			// When the campaign point changes from a known earlier one, a capture quest event is
			// raised for the earlier point before it is replaced.
			CompanyPoint companyPoint = new CompanyPoint (jso);
			if (GameState.currentCampaignPoint != null && GameState.currentCampaignPoint.id != companyPoint.id) {
				QuestEvent e = new QuestEvent (QuestConstants.EVENT_TYPE_CAPTURE, QuestConstants.CAPTURE_ZONE, GameState.currentCampaignPoint.id.ToString (), GameState.currentCampaignPoint.name, null, GameState.currentCampaignPoint.isPvp.ToString ());
				QuestEventHandler.handleEvent (e);
			}
			
			GameState.currentCampaignPoint = companyPoint;
		}

		public static void afterWRAPPER_PARTNER_REAL_PAYMENT (JSONObject jso)
		{
			// A payment reply with ans 1 that carries both tranId and data starts
			// PartnerPaymentCoroutine on API.mainThread.
			if (jso.getInt ("ans") == 1) {
				if (jso.has ("tranId") && jso.has ("data")) {
                    PartnerPaymentCoroutine ppc = new PartnerPaymentCoroutine (jso.getLong ("tranId"), jso.getJSONObject ("data"));
                    API.mainThread.StartCoroutine(ppc.coroutine());
				}
			}
		}

        /// <summary>
        /// Carries one payment's id and data into the coroutine, read only after construction.
        /// </summary>
        public class PartnerPaymentCoroutine
        {
            private readonly long tranId;
            private readonly JSONObject data;

            public PartnerPaymentCoroutine(long _tranId, JSONObject _data)
            {
                this.tranId = _tranId;
                this.data = _data;
            }

            public IEnumerator coroutine()
            {
                // Waits one frame, adds tranId as a float and globalId to the data, and opens the
                // partner payment dialog. The dialog uses the localized SKU name when Localization
                // has one, or the raw name otherwise. The coroutine then waits 3 seconds and logs.
                yield return true;
                Log.d("PartnerPaymentCoroutine", "before JSshowPayment at" + CommonHelper.getTimeAsString(ServerTimer.getCurrentServerTime()));
                JObject jo = this.data.obj;
                jo.AddField("tranId", (float)this.tranId);
                jo.AddField("globalId", GameState.currentUser.globalId);
                string marketSkuName = this.data.getString("marketSkuName");
                OdnoklassnikiWebplayerAPI.instance.JSshowPayment(
                    Localization.Exists(marketSkuName) ? Localization.Get(marketSkuName) : marketSkuName,
                    TextConstants.PAYMENT_MARKET_COMMENT(),
                    this.data.getString("skuName"),
                    this.data.getInt("curPrice"),
                    null,
                    jo.ToString(),
                    "ok",
                    "true");
                Log.d("PartnerPaymentCoroutine", "just after JSshowPayment at" + CommonHelper.getTimeAsString(ServerTimer.getCurrentServerTime()));
                yield return new WaitForSeconds(3.0f);
                Log.d("PartnerPaymentCoroutine", "after timeout JSshowPayment at" + CommonHelper.getTimeAsString(ServerTimer.getCurrentServerTime()));
            }
        }
	}
}

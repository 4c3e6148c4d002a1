/*
 * Takes static game data sent by the server as a DataPack protobuf message and copies each section
 * into GameState and a few other static catalogs. load(JSONObject) reads a base64 string from key
 * "p", decodes and parses it, then passes it to the private load(DataPack), which fills each
 * section in a fixed order. A section with no entries leaves the existing data alone, so a partial
 * pack replaces only what it carries. Between begin and end, every loaded pack is also merged into
 * one shared builder, and end writes that builder to a stream with a version number. Several
 * sections look up entries loaded earlier, in the same pack or a previous one, such as troop
 * restrictions reading troopShop and quest conditions reading quest.
 */
using System;
using System.Collections.Generic;

namespace feudals2
{
	/// <summary>
	/// Each instance only holds a builder; the static updateMode field holds the single instance
	/// that is collecting packs between begin and end.
	/// </summary>
	public class ServerStaticDataLoader
	{

		/// <summary>
		/// Null means packs are not being collected. begin sets it, end clears it, and update
		/// checks it, so update does nothing outside a begin/end window.
		/// </summary>
		internal  static volatile ServerStaticDataLoader updateMode;

		/// <summary>
		/// Stays -1 until a pack with a version field is loaded, and then holds the latest such
		/// version.
		/// </summary>
		private static int serverVersion = -1;
		/// <summary>
		/// Every pack passed to update while collecting is merged in here through mergeBuilder; end
		/// builds and serializes it.
		/// </summary>
		internal Com.synelix.proto.DataPack.Builder builder = Com.synelix.proto.DataPack.newBuilder();

		

		/// <summary>
		/// The lock on builder makes sure two merges cannot run at the same moment.
		/// </summary>
		internal virtual void mergeBuilder (Com.synelix.proto.DataPack p)
		{
			lock (builder) {
				builder.mergeFrom (p);
			}
		}

		/// <summary>
		/// Calling begin again while collecting keeps the current instance, so packs merged so far
		/// are not lost.
		/// </summary>
		internal static void begin(){
			if( updateMode != null){
				return;
			}
			updateMode = new ServerStaticDataLoader();
		}
		
		internal static void update( Com.synelix.proto.DataPack p){
			
			if( updateMode == null){
				return;
			}
			updateMode.mergeBuilder(p);
		}
		
		/// <summary>
		/// Stamps the merged data with dataVersion, serializes it into outputStream, then clears
		/// updateMode so the next begin starts with a fresh builder.
		/// </summary>
		static private void end (int dataVersion, System.IO.Stream outputStream)
		{
			if( updateMode == null){
				return;
			}
			Com.synelix.proto.DataPack.Serialize(outputStream, updateMode.builder.setVersion(dataVersion).build());
			updateMode = null;
		}

		/// <summary>
		/// If key "p" is missing, nothing happens. Bad base64 or a parse failure throws, the
		/// exception is discarded here, and nothing is applied.
		/// </summary>
		public static void load(JSONObject jsonObject){
			if( !jsonObject.has("p")){
				return;
			}
			try{
				string dataPack = jsonObject.getString("p");
				// Removes every backslash, so JSON-escaped slashes become plain base64: "ab\/cd"
				// becomes "ab/cd".
				dataPack = dataPack.Replace("\\", string.Empty);
				byte[] packBytes = System.Convert.FromBase64String(dataPack);
				load(Com.synelix.proto.DataPack.fromByteArray(packBytes));
			} catch(Exception){
			}
		}
		

		/// <summary>
		/// Runs inside one try: the first exception stops all later sections, leaves earlier ones
		/// applied, and is logged. update runs first, so the pack is recorded even when a later
		/// section fails.
		/// </summary>
		private static void load(Com.synelix.proto.DataPack p){
			try{
				update(p);
				if( p.hasVersion() ) {
					serverVersion = p.Version;
				}
				
				if( p.hasLocalizedStrings()) {
					LocalizedStrings.putStrings(p.LocalizedStrings);
				}
				
				// Troops are rebuilt from scratch and keyed by id whenever the pack carries any.
				if( p.Troop.Count > 0){
					GameState.troopShop.Clear();
					for (int i=0 ; i<p.Troop.Count ; i++){
						TroopInfo info = new TroopInfo (p.Troop[i]);
						GameState.troopShop.Add(info.id, info);
					}
				}
				
				if( p.CompanyPoints.Count>0 ){
					GameState.companyPoints.Clear();
					for (int i=0; i<p.CompanyPoints.Count; i++){
						CompanyPoint point = new CompanyPoint(p.CompanyPoints[i]);
						GameState.companyPoints.Add(point.id, point);
					}
				}
				
				if( p.CompanyRegions.Count>0 ){
					GameState.companyRegions.Clear();
					for (int i=0; i<p.CompanyRegions.Count; i++){
						CompanyRegions region = new CompanyRegions(p.CompanyRegions[i]);
						GameState.companyRegions.Add(region.id, region);
					}
				}
				
				// For each building type, keeps the entry with the lowest level, with citadel and
				// city buildings tracked apart. For type 3 with levels 2, 1 and 4, only level 1
				// remains. Entries with no buildingObject are skipped.
				if( p.BuildingInfo.Count > 0){
					IDictionary<int, BuildingInfo> citadelBuildingInfo = new Dictionary<int, BuildingInfo> ();
					IDictionary<int, BuildingInfo> cityBuildingInfo = new Dictionary<int, BuildingInfo>();
					for (int i=0 ; i<p.BuildingInfo.Count ; i++){
						BuildingInfo info = new BuildingInfo(p.BuildingInfo[i]);
						if( info.buildingObject == null) continue;
						if( info.forCitadel) {
							// A later entry wins only with a strictly lower level; on a tie the
							// first one is kept.
							if( !citadelBuildingInfo.ContainsKey(info.buildingObject.type) || info.level < citadelBuildingInfo[info.buildingObject.type].level ){
								if( citadelBuildingInfo.ContainsKey(info.buildingObject.type))
									citadelBuildingInfo[info.buildingObject.type] = info;
								else	
									citadelBuildingInfo.Add(info.buildingObject.type, info);
								
							}
						} else {
							if( !cityBuildingInfo.ContainsKey(info.buildingObject.type) || info.level < cityBuildingInfo[info.buildingObject.type].level ){
								if( cityBuildingInfo.ContainsKey(info.buildingObject.type))
									cityBuildingInfo[info.buildingObject.type] = info;
								else	
									cityBuildingInfo.Add(info.buildingObject.type, info);
							}
						}
					}
					// The available lists are cleared only after the whole scan, so they are
					// replaced in a single step.
					GameState.CitadelAvaliableBuildingList.Clear();
					GameState.CitadelAvaliableBuildingList.AddRange(citadelBuildingInfo.Values);
					GameState.CityAvaliableBuildingList.Clear();
					GameState.CityAvaliableBuildingList.AddRange(cityBuildingInfo.Values);

					// Gives each wall map object type 7 and builds its level map by copying the
					// building infos of the template object "wallZeroOne" under the wall's own
					// name.
					GameState.initWallCoords();
					MapObject wallZeroOneObj = IDrawableObjectCollection.getMapObject( (string)"wallZeroOne" );
					SortedDictionary<int, BuildingInfo> wallmap = null;
					SortedDictionary<string, SortedDictionary<int,BuildingInfo>>binNameToWallLevelMap = new SortedDictionary<string, SortedDictionary<int, BuildingInfo>>();

					// Each name in wallDestroyCoords gets only the template's level-0 entry,
					// stored in binNameToWallLevelMap under that name.
					foreach(string s in GameState.wallDestroyCoords.Keys){
						MapObject wallObj = IDrawableObjectCollection.getMapObject( (string)s );
						wallObj.type = 7;

						if (binNameToWallLevelMap.ContainsKey (s)) {
							wallmap = binNameToWallLevelMap [s];

						} else {
							wallmap = new SortedDictionary<int, BuildingInfo>();
						}
						foreach(BuildingInfo wallZeroOneBinfo in wallZeroOneObj.buildingInfo.Values){
							if( wallZeroOneBinfo.level == 0){
								BuildingInfo wallBinfo = new BuildingInfo( wallZeroOneBinfo, (string)s);

								if( wallmap.ContainsKey(wallZeroOneBinfo.level)){
									wallmap.Remove(wallZeroOneBinfo.level);
								}

								wallmap.Add(wallZeroOneBinfo.level, wallBinfo);
							}
						}
						binNameToWallLevelMap.Add (s, wallmap);
						wallObj.buildingInfo = binNameToWallLevelMap [s];

					}
					// Each name in wallCoords adds the template's levels above 0 to the map stored
					// under switchWallBinName(s). That map is the same object already assigned at
					// 152, so both wall objects share it. With template levels 0, 1 and 2, both
					// end up seeing levels {0, 1, 2}.
					foreach(string s in GameState.wallCoords.Keys){
						MapObject wallObj = IDrawableObjectCollection.getMapObject( (string)s );
						wallObj.type = 7;
						wallmap = binNameToWallLevelMap[GameState.switchWallBinName(s)];
						if (wallmap == null) {
							wallmap = new SortedDictionary<int, BuildingInfo>();
						}
							 
						foreach(BuildingInfo wallZeroOneBinfo in wallZeroOneObj.buildingInfo.Values){
							if( wallZeroOneBinfo.level > 0 ){
								BuildingInfo wallBinfo = new BuildingInfo( wallZeroOneBinfo, (string)s);
								wallmap.Add(wallZeroOneBinfo.level, wallBinfo);
							}
						}
							 
						if (binNameToWallLevelMap.ContainsKey (GameState.switchWallBinName(s))) {
							binNameToWallLevelMap.Remove (GameState.switchWallBinName(s));
						}
						binNameToWallLevelMap.Add (GameState.switchWallBinName(s), wallmap);
						wallObj.buildingInfo = binNameToWallLevelMap[GameState.switchWallBinName(s)];

					}


				}


				// Research is indexed twice, by id and by data, and both indexes are cleared
				// together so they hold the same entries.
				if( p.Researches.Count > 0){
					GameState.researchListById.Clear();
					GameState.researchListByData.Clear();

					for (int i=0 ; i<p.Researches.Count ; i++){
						var r = new Research (p.Researches[i]);
						GameState.researchListById.Add (r.id, r);
						GameState.researchListByData.Add (r.data, r);
					}

				}
				// Subscriptions are kept as a list in pack order and as a dictionary by id. Both
				// are rebuilt together, and bonuses attach to them further down.
				if( p.Subscriptions.Count > 0)
				{
					GameState.dicSubscriptions.Clear();
					GameState.lstSubscriptions.Clear();
					for(int s=0; s<p.Subscriptions.Count; s++)
					{
						Subscription sbs = new Subscription(p.Subscriptions[s]);
						GameState.lstSubscriptions.Add(sbs);
						GameState.dicSubscriptions.Add(sbs.id, sbs);
					}    
				}

				if( p.PremiumItems.Count > 0)
				{
					GameState.dicPremiumItems.Clear();
					GameState.lstPremiumItems.Clear();
					for(int s=0; s<p.PremiumItems.Count; s++)
					{
						PremiumItem pi = new PremiumItem(p.PremiumItems[s]);
						GameState.lstPremiumItems.Add(pi);
						GameState.dicPremiumItems.Add(pi.id, pi);
					}    
				}

				// Clan posts are indexed by object_type and by id.
				if( p.ClanPost.Count > 0)
				{
					GameState.dicClanPost.Clear();
	                GameState.dicClanPostById.Clear();
					for(int s=0; s<p.ClanPost.Count; s++)
					{
						ClanPost cpost = new ClanPost(p.ClanPost[s]);
						GameState.dicClanPost.Add(cpost.object_type, cpost);
	                    GameState.dicClanPostById.Add(cpost.id, cpost);

					}    
				}


				if( p.Rooms.Count > 0){
					GameState.rooms.Clear();

					for (int i=0 ; i<p.Rooms.Count ; i++){
						var r = new Room (p.Rooms[i]);
						GameState.rooms.Add (r.id, r);
					}
				}

				if( p.Sciences.Count > 0){
					GameState.science.Clear();

					for (int i=0 ; i<p.Sciences.Count ; i++){
						var r = new Science (p.Sciences[i]);
						GameState.science.Add (r.id, r);
					}
				}
				if( p.UnionSciences.Count > 0){
					GameState.unionScience.Clear();
					
					for (int i=0 ; i<p.UnionSciences.Count ; i++){
						var r = new UnionScience (p.UnionSciences[i]);
						GameState.unionScience.Add (r.id, r);
					}
				}
				if( p.Achievements.Count > 0){
					GameState.achievements.Clear();
					
					for (int i=0 ; i<p.Achievements.Count ; i++){
						var r = new Achievement (p.Achievements[i]);
						GameState.achievements.Add (r.id, r);
					}
				}
				if( p.RespectContract.Count > 0){
					GameState.respectContracts.Clear();
					
					for (int i=0 ; i<p.RespectContract.Count ; i++){
						var r = new RespectContract (p.RespectContract[i]);
						GameState.respectContracts.Add(r.id, r);
					}
				}
				
				// Each restriction is appended as a (type, value) pair to the troop in troopShop
				// with the matching TroopId, so troops must already be loaded.
				if( p.TroopRestrictions.Count > 0) {
					for(int i=0;i<p.TroopRestrictions.Count;i++) {
						TroopInfo info = GameState.troopShop[p.TroopRestrictions[i].TroopId];
						if(info != null) {
							info.restriction.Add(new Pair<int?, int?>(p.TroopRestrictions[i].Type, p.TroopRestrictions[i].Value));
						}
					}
				}

				if( p.TroopUpgradeCosts.Count > 0){
					GameState.troopUpgradesCost.Clear();
					
					for (int i=0 ; i<p.TroopUpgradeCosts.Count ; i++){
						UnitUpgradeCost ucost = new UnitUpgradeCost (p.TroopUpgradeCosts[i]);
						GameState.troopUpgradesCost.Add(ucost);
					}
				}


				if( p.TroopUpgrades.Count > 0){
					GameState.troopUpgrades.Clear();
					
					for (int i=0 ; i<p.TroopUpgrades.Count ; i++){
						UnitUpgrade upgrade = new UnitUpgrade (p.TroopUpgrades[i]);
						GameState.troopUpgrades.Add(upgrade.id, upgrade);
					}

					// Sets each upgrade's bonus to the running total of addableBonus over upgrades
					// with the same troop and upgrade type, at its own level or lower. Levels 1, 2
					// and 3 with 5, 5 and 10 give bonuses of 5, 10 and 20.
					foreach(UnitUpgrade upgrade in GameState.troopUpgrades.Values){
						float bonus = 0;
						foreach(UnitUpgrade upgradeCheck in GameState.troopUpgrades.Values){
							if( upgradeCheck.troopId == upgrade.troopId && upgradeCheck.upgradeType == upgrade.upgradeType && upgradeCheck.upgradeLevel <= upgrade.upgradeLevel){
								bonus+= upgradeCheck.addableBonus;
							}
						}
						upgrade.bonus = bonus;
					}
				}

				// Mercenaries are kept in a dictionary by id and in a list in pack order.
				if( p.Mercenaries.Count > 0){
					GameState.mercenaries.Clear();
					GameState.lstMercenaries.Clear();
					
					for (int i=0 ; i<p.Mercenaries.Count ; i++){
						Mercenaries mercenary = new Mercenaries (p.Mercenaries[i]);
						GameState.mercenaries.Add(mercenary.id, mercenary);
						GameState.lstMercenaries.Add(mercenary);
					}
				}

				if( p.PurchaseTypes.Count > 0) {
					GameState.purchaseType.Clear();
					for( int i=0; i<p.PurchaseTypes.Count; ++i) {
						PurchaseType pt = new PurchaseType(p.PurchaseTypes[i]);
						GameState.purchaseType.Add(pt.id, pt);
					}
				}

				if( p.FillWarehouses.Count > 0) {
					GameState.fillWarehouse.Clear();
					for( int i=0; i<p.FillWarehouses.Count; ++i) {
						FillWarehouse fw = new FillWarehouse(p.FillWarehouses[i]);
						GameState.fillWarehouse.Add(fw);
					}
				}
				
				// Maps each count entry's Id to its CulturePoints.
				if( p.CultureCityCounts.Count > 0){
					GameState.cultureCityCounts.Clear();
					for (var i=0 ; i<p.CultureCityCounts.Count ; i++) {
						GameState.cultureCityCounts.Add(p.CultureCityCounts[i].Id, p.CultureCityCounts[i].CulturePoints);
					}
				}

				// loadCategoryPremiumFlag is raised before the Timers entries are built and
				// lowered after the loop.
				if( p.TimersList.Count > 0){
					GameState.loadCategoryPremiumFlag = true;
					GameState.timersList.Clear();
					
					for (int i=0 ; i<p.TimersList.Count ; i++){
						Timers timer = new Timers (p.TimersList[i]);
						GameState.timersList.Add(timer.id, timer);
					}
					GameState.loadCategoryPremiumFlag = false;
				}

				if( p.BonusType.Count > 0){
					GameState.dicBonusTypes.Clear();

					for (int i=0 ; i<p.BonusType.Count ; i++){
						BonusType btype = new BonusType (p.BonusType[i]);
						GameState.dicBonusTypes.Add(btype.id, btype);
					}
				}

				if( p.Conditions.Count > 0){
					GameState.conditions.Clear();
					
					for (int i=0 ; i<p.Conditions.Count ; i++){
						Condition condition = new Condition(p.Conditions[i]);
						GameState.conditions.Add(condition.id, condition);
					}
				}
				
				// This map is never cleared here. The first productivity seen for a building id is
				// kept, and later entries for that id, in this pack or later ones, are ignored.
				if( p.BuildingProductivities.Count > 0){
					
					for (int i=0 ; i<p.BuildingProductivities.Count ; i++){
						BuildingProductivity buildingProductivity = new BuildingProductivity(p.BuildingProductivities[i].ProductivityType, p.BuildingProductivities[i].EffectType, p.BuildingProductivities[i].Amount);

						if( !GameState.buildingProductivity.ContainsKey(p.BuildingProductivities[i].BuildingId) ){
							GameState.buildingProductivity.Add(p.BuildingProductivities[i].BuildingId, buildingProductivity);
						}
					}
				}

				// Restriction type ids 1 and 5 append a BuildingRestriction, id 3 sets
				// countRestriction to value, and other ids change nothing. For wall buildings
				// (type 7) the change goes through the building info held by each wall map object.
				if( p.BuildingRestrictions.Count > 0){
					for (int i=0 ; i<p.BuildingRestrictions.Count ; i++){
						int building_id = p.BuildingRestrictions[i].BuildingId;
						int restriction_type = p.BuildingRestrictions[i].RestrictionType;
						int value = p.BuildingRestrictions[i].Value;
						CommonConstants.RestrictionType type = CommonConstants.restrictionType.get(restriction_type);
						BuildingInfo binfo = GameState.ServerBuildingList[building_id];
						
						if (binfo != null) {

							if (type.Id() == 1 || type.Id() == 5) {
								if (binfo.buildingObject.type == 7) {
									foreach(string s in GameState.wallDestroyCoords.Keys){
										MapObject wallObj = IDrawableObjectCollection.getMapObject( (string)s );
										List<feudals2.BuildingInfo.BuildingRestriction> lstBuildingRestriction = wallObj.getBuildingInfoByBuildingId(building_id).buildingRestriction ;
										lstBuildingRestriction.Add( new feudals2.BuildingInfo.BuildingRestriction(p.BuildingRestrictions[i]));
	
										// This runs once per wall name, so the server list entry
										// ends up pointing at the restriction list of the last
										// wall visited.
										GameState.ServerBuildingList[building_id].buildingRestriction = lstBuildingRestriction;
									}

								} else {
									binfo.buildingRestriction.Add ( new BuildingInfo.BuildingRestriction(p.BuildingRestrictions[i]) );
								}
                            } else if (type.Id() == 3) {
								if (binfo.buildingObject.type == 7) {
									foreach(string s in GameState.wallDestroyCoords.Keys){
										MapObject wallObj = IDrawableObjectCollection.getMapObject( (string)s );
										wallObj.getBuildingInfoByBuildingId(building_id).countRestriction = value;;
										GameState.ServerBuildingList[building_id].countRestriction = value;
									}
									foreach(string s in GameState.wallCoords.Keys){
										MapObject wallObj = IDrawableObjectCollection.getMapObject( (string)s );
										wallObj.getBuildingInfoByBuildingId(building_id).countRestriction = value;
										GameState.ServerBuildingList[building_id].countRestriction = value;
									}
								} else {
									binfo.countRestriction = value;
								}
							}
						}
					}
				}

				// Each research keeps one building type per building level; a new entry for a
				// level replaces the previous one.
				if( p.ResearchRestrictions.Count > 0){

					for (int i=0 ; i<p.ResearchRestrictions.Count ; i++){
						int research_id = p.ResearchRestrictions[i].ResearchId;
						int building_level = p.ResearchRestrictions[i].BuildingLevel;
						int building_type = p.ResearchRestrictions[i].BuildingType;
						
						Research r = GameState.researchListById[research_id];
						if ( r != null){
							
							if (r.restriction.ContainsKey(building_level)){
								r.restriction.Remove(building_level);
							}
							
							r.restriction.Add(building_level, building_type);
						}
					}
				}

				// Keyed by research id, with the building type as the value.
				if( p.BuildingTypeResearches.Count > 0){
					
					GameState.buildingTypeResearch.Clear();

					for (int i=0 ; i<p.BuildingTypeResearches.Count ; i++){
						int building_type = p.BuildingTypeResearches[i].BuildingType;
						int research_id = p.BuildingTypeResearches[i].ResearchId;
						GameState.buildingTypeResearch.Add(research_id, building_type);
					}
				}

				// A bonus is added only to a subscription already in dicSubscriptions; bonuses for
				// unknown subscription ids are skipped.
				if(p.SubscriptionBonuses.Count > 0) {
					for( var i=0; i<p.SubscriptionBonuses.Count; ++i) {
						Bonus subBonus = new Bonus(p.SubscriptionBonuses[i]);
                        if(GameState.dicSubscriptions.ContainsKey(subBonus.subscriptionId))
                        {
							Subscription sub = GameState.dicSubscriptions[subBonus.subscriptionId];
							if(sub != null)
							sub.bonuses.Add(subBonus);
                        }
					}
				}

				if( p.HeroReligiousStatics.Count > 0) {
					GameState.dicHeroes.Clear();
					for( var i=0; i<p.HeroReligiousStatics.Count; ++i) {
						HeroInfo hero = new HeroInfo(p.HeroReligiousStatics[i]);
						GameState.dicHeroes.Add(hero.id, hero);
					}
				}

				if( p.InfoClanLevels.Count > 0) {
					GameState.clanLevels.Clear();
					for( var i=0; i<p.InfoClanLevels.Count; ++i) {
						ClanLevel cl = new ClanLevel(p.InfoClanLevels[i]);
						GameState.clanLevels.Add(cl.id, cl);
					}
				}
				
				// Location restricts
				if( p.InfoRoomRestrictions.Count > 0) {
					// Room restrictions are appended to the matching room in rooms, so rooms must
					// be loaded first.
					for(int i=0;i<p.InfoRoomRestrictions.Count;i++) {
						var roomId = p.InfoRoomRestrictions[i].RoomId;
						Room room = GameState.rooms[roomId];
						if(room != null) {
							Room.Restriction res = new Room.Restriction (p.InfoRoomRestrictions[i]);
							room.restrictions.Add(res);
						}
					}
				}
				
				// Sciences restricts
				if( p.ScienceRestrictions.Count > 0) {
					// Science restrictions for unknown science ids are skipped.
					for(int i=0; i<p.ScienceRestrictions.Count; i++) {
						var scienceId = p.ScienceRestrictions[i].ScienceId;
						if(GameState.science.ContainsKey(scienceId))
						{
							Science science = GameState.science[scienceId];
							if(science != null) {
								var res = new Science.Restriction (p.ScienceRestrictions[i]);
		                        
								science.restrictions.Add(res);
							}
						}       
					}
				}

				// Same as for sciences, but for union sciences looked up by UnionscienceId.
				if( p.UnionscienceRestrictions.Count > 0) {
					for(int i=0; i<p.UnionscienceRestrictions.Count; i++) {
						var scienceId = p.UnionscienceRestrictions[i].UnionscienceId;
						if(GameState.unionScience.ContainsKey(scienceId))
						{
							UnionScience science = GameState.unionScience[scienceId];
							if(science != null) {
								var res = new UnionScience.Restriction (p.UnionscienceRestrictions[i]);
			                    
								science.restrictions.Add(res);
							}
						}       
					}
				}
				
				// Clan achievements
				
				if( p.ClanAchievementList.Count > 0) {
					GameState.achievementClan.Clear();
					
					for (int i=0 ; i<p.ClanAchievementList.Count ; i++){
						var ach = new Achievement (p.ClanAchievementList[i]);
						GameState.achievementClan.Add (ach.id, ach);
					}
				}
				
				// Avatar list
				
				if( p.AvatarList.Count > 0) {
					GameState.avatarList.Clear();
					GameState.clanAvatarList.Clear();
					// Avatar type 1 goes to the user avatar list and type 2 to the clan avatar
					// list; any other type is dropped.
					for(int i=0; i<p.AvatarList.Count; i++) {
						var id = p.AvatarList[i].Id;
						var image = p.AvatarList[i].Image;
						var type = p.AvatarList[i].Type;
						if(type == 1) {
							GameState.avatarList.Add(id, image);
						} else if(type == 2) {
							GameState.clanAvatarList.Add(id, image);
						}
					}
				}
				
				// Quest
				
				if(p.Quests.Count > 0) {
					
					GameState.quest.Clear();
					for (int i=0; i<p.Quests.Count; i++){
						var q = new ServerQuest (p.Quests[i]);
						GameState.quest.Add (q.id, q);
					}
				}
				
				
				// A quest holds one condition, so a later entry for the same quest replaces an
				// earlier one.
				if(p.QuestConditions.Count > 0) {
					
					for (int i=0; i<p.QuestConditions.Count; i++){
						var questId = p.QuestConditions[i].QuestId;
						var quest = GameState.quest[questId];
						if (quest != null) {
							var cond = new ServerQuest.Condition (p.QuestConditions[i]);
							
							quest.condition = cond;
						}
					}
				}
				
				// Quest restrictions are added to the quest's list rather than replacing it.
				if( p.QuestRestrictions.Count > 0) {
					for(int i=0;i<p.QuestRestrictions.Count;i++) {
						var questId = p.QuestRestrictions[i].QuestId;
						var quest = GameState.quest[questId];
						if(quest!=null) {
							
							var res = new ServerQuest.Resriction (p.QuestRestrictions[i]);
							quest.restrictions.Add(res);
						}
					}
				}
				
				// Reports
				if(p.UserReport.Count > 0) {
					// Locks the user's reports dictionary while both report maps are changed.
					lock(GameState.currentUser.reports) {
						for(int i=0;i<p.UserReport.Count;i++) {
							var id = p.UserReport[i].ReportId;
							Report r = new Report(p.UserReport[i]);
							int cp = r.companyPoint;
							// A report with a company point is stored in companyReports under that
							// point, and only the newest is kept. If the stored time is 100, an
							// incoming 120 replaces it, while an incoming 90 or 100 leaves the old
							// one.
							if(cp>0) {
								if(GameState.currentUser.companyReports.ContainsKey(cp) && GameState.currentUser.companyReports[cp].time < r.time)
		                            GameState.currentUser.companyReports.Remove(cp);
		                        
								if (r != null && !GameState.currentUser.companyReports.ContainsKey(cp))
									GameState.currentUser.companyReports.Add(cp, r);
							}
							else {
								// Other reports are keyed by report id, and an incoming report
								// always replaces a stored one with the same id.
								if(GameState.currentUser.reports.ContainsKey (id)) {
									GameState.currentUser.reports.Remove (id);
								}
								if (r != null)
									GameState.currentUser.reports.Add (id, r);
							}
						}
					}
				}
				
				// Purchase positions are handed whole to PriceListNew when present and non-empty.
				if (p.hasPurchasePositions() && p.getPurchasePositions().Count > 0) {
					PriceListNew.loadPositionsFromProtoList(p.getPurchasePositions());
				}

				// The gem catalog is static on Gem and is rebuilt by gem id.
				if (p.hasGems() && p.getGems().Count > 0) {
					Gem.gems.Clear();
					foreach (Com.synelix.proto.Gem gemProto in p.getGems()) {
						var gem = new Gem(gemProto);
						Gem.gems.Add (gem.id, gem);
					}
				}
				// Maps each clan rank to its help count.
				if (p.hasClanRangHelper() && p.getClanRangHelper().Count > 0) {
					GameState.clanRangHelper.Clear();
					foreach ( Com.synelix.proto.ClanRangHelper clanRangHelper in p.getClanRangHelper() ) {
						GameState.clanRangHelper.Add(clanRangHelper.getRang(), clanRangHelper.getHelpCount());
					}
				}

				// Maps each field id to its localization name id.
				if( p.hasFieldsLocalizeIds() && p.FieldsLocalizeIds.Count > 0){
					GameState.fieldsLocalizeIds.Clear();
					foreach(Com.synelix.proto.FieldsLocalizeIds flIds in p.getFieldsLocalizeIds()){
						GameState.fieldsLocalizeIds.Add(flIds.Id, flIds.NameId);
					}
				}

            
			} catch(Exception t){			
				// Logs the exception type, message and stack trace as three separate error lines.
				Log.e(t.GetType().ToString());
				Log.e(t.Message);
				Log.e(t.StackTrace);
			}
		}

	}

}

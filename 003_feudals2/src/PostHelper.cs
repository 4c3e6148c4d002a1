/*
 * Turns each client-side game action or data query into a queued server request: every public
 * method maps its arguments, and sometimes values read from GameState, to a numeric request id
 * plus up to five string parameters, then calls queRequest. The queRequest overloads pad missing
 * parameters with null and all end in PostWorker.addRequest. They pass its int result back, but
 * the wrapper methods ignore it. A few wrappers also change local GameState or show a notification
 * right after or before queuing, without waiting for any reply. makeRequest separately builds a
 * key-value dictionary from the request id, the session user id and token, and the non-null
 * parameters.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace feudals2 {
	/// <summary>
	/// All members are static and the class has no fields of its own, so everything a request needs
	/// comes either from the method arguments or from GameState at the moment of the call.
	/// </summary>
	public class PostHelper {
		// 29
		public static void setGlobalUserInfo(int globalid, string text) {
			queRequest(29, globalid.ToString(), text);
		}
		// 2032
		public static void getUserEstimateForGold(int globalid) {
			queRequest(2032, globalid.ToString());
		}
		// 31
		public static void setUserEstimateForGold() {
			// Unlike getUserEstimateForGold, the id here is read from GameState.currentUser, so a
			// current user must be set before calling.
			queRequest(31, GameState.currentUser.globalId.ToString());
		}
		// 37
		public static void setUserSettings(int globalId, JSONObject jso) {
			// The settings object is turned into text at call time, so later changes to jso do not
			// alter what was queued.
			queRequest(37, globalId.ToString(), jso.ToString());
		}
		// 30
		public static void sendUserPayment(int globalid, string text) {
			queRequest(30, globalid.ToString(), text);
		}
		// 126
		public static void skipCompanyPoint(int pointId, int cityId) {
			queRequest(126, pointId.ToString(), cityId.ToString());
		}
		// 3003
		public static void getUserNews() {
			queRequest(3003);
		}
		// 2093
		public static void getScienceQueue() {
			// Wrappers that read GameState.currentCity.id take it at call time, so switching
			// cities first changes which city the request is about.
			queRequest(2093, GameState.currentCity.id.ToString());
		}
		// 92
		public static void setMailRead(int value) {
			queRequest(92, value.ToString());
		}
		// 89
		public static void setReportRead(int value) {
			queRequest(89, value.ToString());
		}
		// 42
		public static void renameCity(int cityId, string newName) {
			queRequest(42, cityId.ToString(), newName);
		}
		// 39 // 104
		public static void googlePlayPayment(string payGlobalId, string payJson) { 
			// This is the only wrapper that fills all five parameter slots: the current user's
			// global id, the fixed string "104", the server clock in seconds at the moment of
			// queuing, then the payment id and payment JSON as given.
			queRequest(39, GameState.currentUser.globalId.ToString(), "104", ServerTimer.CurrentServerTimeInSecond.ToString(), payGlobalId, payJson);
		}
		// 3017
		public static void checkMyGooglePurchase() {
			queRequest(3017, GameState.currentUser.globalId.ToString());
		}
		// 27
		public static void renameProfile(string newName) {
			queRequest(27, newName);
		}
		// 10
		public static void createGlobalUser(string login, string password, int server, bool isAnonimus) {
			// The flag is sent as text: true becomes "1" and false becomes "0".
			queRequest(10, login, password, server.ToString(), isAnonimus ? "1" : "0");
		}
		// 17
		public static void checkLogin(string login) {
			queRequest(17, login);
		}
		// 12
		public static void userAuth(string login, string password) {
			queRequest(12, login, password);
		}
		// 21
		public static int Avatar {
			// This property can only be written. Assigning a number queues request 21 with that
			// number, and nothing is stored in this class.
			set { queRequest(21, value.ToString()); }
		}
		// 400
		public static void setUserDialogPassed(string dialogId) {
			queRequest(400, dialogId);
		}
		// 64
		public static void activateRoomBonus() {
			queRequest(64, GameState.currentCity.id.ToString());
		}
		// 2073
		public static void getRoomQueue() {
			queRequest(2073, GameState.currentCity.id.ToString());
		}
		// 2046
		public static void getCityRooms() {
			queRequest(2046, GameState.currentCity.id.ToString());
		}
		// 14
		public static void deanonimaze(int globalId, string login, string password, int serverId) {
			// Only the global id and login are logged. The request that follows carries all four
			// values.
			Log.e("deanonimaze", string.Empty + globalId + " " + login);
			queRequest(14, globalId.ToString(), login, password, serverId.ToString());
		}
		// 16
		public static void changeServer(int serverId) {
			queRequest(16, GameState.currentUser.globalId.ToString(), serverId.ToString());
		}
		// auto
		public static void userAuth() {
			// Re-authenticates with the login and password kept in GameState.authData, so authData
			// must have been filled earlier.
			userAuth(GameState.authData.Login, GameState.authData.Password);
		}
		// 2041
		public static void getCityResources(int city) {
			queRequest(2041, city.ToString());
		}
		// 2000
		public static void getServerList() {
			queRequest(2000);
		}
		// 142
		public static void leaveClan() {
			// Sends the current user's id under the same request id that excludeFromClan uses with
			// another member's id. Local state changes at once, before any reply: a chat category
			// above 0 becomes -2, while zero or negative values are kept, and clanId becomes 0.
			queRequest(142, GameState.currentUser.id.ToString());
			if(GameState.currentChatCategory > 0) {
				GameState.currentChatCategory = -2;
			}
			GameState.currentUser.clanId = 0;
		}
		// 162
		public static void clanSetPost(int userId, int postId) {
			queRequest(162, userId.ToString(), postId.ToString());
		}
		// 167
		public static void clanUpdateLastReadNews() {
			queRequest(167, GameState.currentUser.id.ToString());
		}
		// 2130
		public static void getRating(int ratingType) {
			// Type, page size, page number and user name all come from GameState.rating, so
			// callers set those fields first. A null userName leaves the fourth slot null, as an
			// omitted argument would.
			queRequest(2130, GameState.rating.type.ToString(), GameState.rating.onPage.ToString(), GameState.rating.page.ToString(), GameState.rating.userName == null ? null : GameState.rating.userName);
		}
		// 2131
		public static void getClanRating(int ratingType) {
			// Same shape as getRating, but the values are read from GameState.ratingClan.
			queRequest(2131, GameState.ratingClan.type.ToString(), GameState.ratingClan.onPage.ToString(), GameState.ratingClan.page.ToString(), GameState.ratingClan.userName == null ? null : GameState.ratingClan.userName);
		}
		// 2131
		public static void getClanRatingAll(int ratingType) {
			// Shares request 2131 with getClanRating but sends only the type, leaving page size,
			// page and name null.
			queRequest(2131, GameState.ratingClan.type.ToString());
		}
		// 2132
		public static void getClanHallRating(int ratingType) {
			queRequest(2132, GameState.ratingClanHall.type.ToString(), GameState.ratingClanHall.onPage.ToString(), GameState.ratingClanHall.page.ToString(), GameState.ratingClanHall.userName == null ? null : GameState.ratingClanHall.userName);
		}
		// 142
		public static void excludeFromClan(int victimId) {
			// Same request id as leaveClan, but it carries the given member's id and makes no
			// local state change.
			queRequest(142, victimId.ToString());
		}
		// 157
		public static void inviteRequestClan(int clanId) {
			queRequest(157, clanId.ToString());
		}
		// 146
		public static void addClanNews(int clanId, string clanNew) {
			queRequest(146, clanId.ToString(), clanNew);
		}
		// 166
		public static void deleteClanNews(int clanId, int newId) {
			queRequest(166, clanId.ToString(), newId.ToString());
		}
		// 2197
		public static void getClanAttacksFromClan(int clanId) {
			queRequest(2197, clanId.ToString());
		}
		// 2198
		public static void getClanAttacksToClan(int clanId) {
			queRequest(2198, clanId.ToString());
		}
		// 2199
		public static void getClanAttacksConsolid(int clanId) {
			queRequest(2199, clanId.ToString());
		}
		// 2200
		public static void getAttacksToClanhall(int clanHallId) {
			queRequest(2200, clanHallId.ToString());
		}
		// 2201
		public static void getAllClanhalls() {
			queRequest(2201);
		}
		// 3011
		public static void getTimeForArmy() {
			// Source city, target city and attack type are read once from GameState to ask for the
			// travel time of the selected army.
			int cityId = GameState.currentCity.id;
			int toCityId = GameState.cityIdForAttack;
			int type = GameState.attackType;

			// The result maps each troop group key of selectedArmy to an object of element key to
			// count, with both keys and counts stored as strings.
			JSONObject army = new JSONObject();
			foreach (int troopId in GameState.selectedArmy.Keys) {
				// The flag named empty starts false and turns true once any element has a nonzero
				// curCount. Only then is the group added, so groups whose counts are all zero are
				// left out. Example: selectedArmy {5: {1: 0, 2: 3}, 7: {1: 0}} yields {"5": {"2":
				// "3"}}.
				bool empty = false;
				JSONObject troopsInfo = new JSONObject();
				foreach (KeyValuePair<int, SelectedArmyElement> pair in GameState.selectedArmy[troopId]) {
					// Zero counts are skipped. Any other value, including a negative one, is
					// written as text.
					if(pair.Value.curCount == 0) {						
					} else {
						empty = true;
						troopsInfo.put(pair.Key.ToString(), pair.Value.curCount.ToString());
					}
				}
				if(empty) {
					army.put(troopId.ToString(), troopsInfo);
				}
			}

			// If no count is nonzero, an empty JSON object still goes out in the fourth slot.
			queRequest(3011, cityId.ToString(), toCityId.ToString(), type.ToString(), army.ToString());
		}

		// 159
		public static void requestInviteDecline(int clanId, int userId) {
			queRequest(159, clanId.ToString(), userId.ToString());
		}

		// 158
		public static void requestInviteAccept(int clanId, int userId) {
			queRequest(158, clanId.ToString(), userId.ToString());
		}
		// 161
		public static void changeClanPrivacy() {
			string param2;
			// Sends the opposite of the cached privateJoin flag: a private clan gets "0" and the
			// opened notice, and an open clan gets "1" and the closed notice. The notice is shown
			// before the request is queued, and the cached flag is not changed here.
			if(GameState.currentUser.clan.privateJoin) {
				param2 = "0";
				NotificationControl.Show(TextConstants.CLAN_OPENED());
			} else {
				param2 = "1";
				NotificationControl.Show(TextConstants.CLAN_CLOSED());
			}
			queRequest(161, GameState.currentUser.clan.id.ToString(), param2);
		}
		// 2181
		public static void getClanInfo(int clanId) {
			queRequest(2181, clanId.ToString());
		}
		// 144
		public static void changeClanName(int clanId, string clanName) {
			queRequest(144, clanId.ToString(), clanName);
		}
		// 147
		public static void changeClanDescription(int clanId, string description) {
			queRequest(147, clanId.ToString(), description);
		}
		// 145
		public static void inviteClanMember(int clanId, int userId) {
			queRequest(145, clanId.ToString(), userId.ToString());
		}
		// 2184
		public static void getClanInvite() {
			queRequest(2184);
		}
		// 150
		public static void acceptClanInvite(int clanId) {
			queRequest(150, clanId.ToString());
		}
		// 2185
		public static void getClanNews(int clanId) {
			queRequest(2185, clanId.ToString());
		}
		// 2202
		public static void getClanActivites() {
			queRequest(2202, GameState.currentUser.clanId.ToString());
		}
		// 22
		public static void addClanRes(int clanId, int cityId, JSONObject jsonRes) {
			// The resource object goes as text in the third slot, after clan and city ids.
			queRequest(22, clanId.ToString(), cityId.ToString(), jsonRes.ToString());
		}
		// 40
		public static void setMainCity(int value) {
			queRequest(40, value.ToString());
		}

		// 41
		public static void FillWarehouses(int cityId, int fwhId) {
			queRequest(41, cityId.ToString(), fwhId.ToString());
		}
		// 2344
		public static void getUnionScienceActivateExists(int clanId, int scienceId) {
			queRequest(2344, clanId.ToString(), scienceId.ToString());
		}
		// 2345
		public static void getUnionScienceCooldownExists(int clanId, int scienceId) {
			queRequest(2345, clanId.ToString(), scienceId.ToString());
		}

		// 230
		public static void questGetReward(int questId) {
			queRequest(230, questId.ToString());
		}
		// 2342
		public static void getUnionScienceExists(int clanId, int unionScienceId) {
			queRequest(2342, clanId.ToString(), unionScienceId.ToString());
		}
		// 2163
		public static void getArmyDistance() {
			queRequest(2163);
		}
		// 202
		public static void exploreCoordinate(long coord) {
			// The coordinate is a long and is sent as its decimal string.
			queRequest(202, coord.ToString());
		}
		// 2191
		public static void getClanArmyWhoNeedHelp(int clanId) {
			queRequest(2191, clanId.ToString());
		}
		// 2195
		public static void getClanHelpQueue(int clanId) {
			queRequest(2195, clanId.ToString());
		}
		// 124
		public static void needClanArmyHelp(int armyId, int clanId) {
			queRequest(124, armyId.ToString(), clanId.ToString());
		}
		// 2104
		public static void getMailDialogs(long mailId) {
			queRequest(2104, mailId.ToString());
		}

		// 2105
		public static void getMailDialogsForPage(int pageNumber) {
			Log.e("PostHelper.getMailDialogsForPage", "getMailDialogsForPage, pageNumber = " + pageNumber);
			queRequest(2105, pageNumber.ToString());
		}

		// 2106
		public static void getMailDialogsCount() {
			Log.e("PostHelper.getMailDialogsCount", "getMailDialogsCount");
			queRequest(2106);
		}

		// 2101
		public static void getMailNew(long mailId) {
			queRequest(2101, mailId.ToString());
		}

		// 2101
		public static void getMailNew() {
			queRequest(2101);
		}

		// 2103
		public static void getMessageChain(int userId, string compare, long mailId) {
			// Only the exact string ">" maps to "1"; any other value, such as "<" or "", maps to
			// "0". A null compare throws, because Equals is called on it.
			compare = compare.Equals(">") ? "1" : "0";
			queRequest(2103, System.Convert.ToString(userId), compare, System.Convert.ToString(mailId));
		}

		// 90
		public static void sendMail(int whom, string message)
		{
			queRequest(90, whom.ToString(), message);
		}

		// 90
		public static void sendMail(string message, string userName)
		{
			// Addresses the recipient by name instead of id: the recipient slot carries -1, and
			// the user name goes third, after the message.
			queRequest(90, System.Convert.ToString(-1), message, userName);
		}

		// 91
		public static void deleteMessage(long mailId)
		{
			queRequest(91, mailId.ToString());
		}

		// 96
		public static void recoveryMessage(long mailId)
		{
			queRequest(96, mailId.ToString());
		}

		// 95
		public static void deleteMessageChain(int opponentId)
		{
			Log.e("PostHelper.deleteMessageChain", "opponentId=" + opponentId);
			queRequest(95, opponentId.ToString());
		}

		// 97
		public static void recoveryMessageChain(int opponentId)
		{
			Log.e("PostHelper.recoveryMessageChain", "opponentId=" + opponentId);
			queRequest(97, opponentId.ToString());
		}

		// 2110
		public static void getReportList(int reportType)
		{
			// A reportType below 1 leaves the second slot null. The first slot is always null in
			// this overload.
			var param2 = reportType >= 1 ? reportType.ToString() : null;
			queRequest(2110, null, param2);
		}

		// 2110
		public static void getReportList(long reportId, int reportType)
		{
			// Ids of zero or less and types below 1 both become null. Example: getReportList(0, 3)
			// queues (2110, null, "3"), and getReportList(15, 0) queues (2110, "15", null).
			var param1 = reportId > 0 ? reportId.ToString() : null;
			var param2 = reportType >= 1 ? reportType.ToString() : null;
			queRequest(2110, param1, param2);
		}

		// 2110
		public static void getReportListOnPage(int pageNum, int reportType)
		{
			// The page goes in the third slot. Example: getReportListOnPage(2, 0) queues (2110,
			// null, null, "2"), and a page below 1 leaves that slot null.
			var param2 = reportType >= 1 ? reportType.ToString() : null;
			var param3 = pageNum >= 1 ? pageNum.ToString() : null;
			queRequest(2110, null, param2, param3);
		}

		// 98
		public static void deleteReports(string reports)
		{
			// The string is passed through unchanged, so the caller formats the list of reports.
			queRequest(98, reports);
		}

		// 2001
		public static void getServerTime() {
			queRequest(2001);
		}

		// 2002
		public static void getServerVersion(string lang) {
			queRequest(2002, lang);
		}

		// 53
		public static void moveBuild(int cityId, int buildingId, int location) {
			queRequest(53, cityId.ToString(), buildingId.ToString(), location.ToString());
		}
		
		// 2063
		public static void getBuildingQueue() {
			queRequest(2063, GameState.currentCity.id.ToString());
		}
		// 2063
		public static void getBuildingQueue(int cityId) {
			queRequest(2063, cityId.ToString());
		}
		// 2062
		public static void buildingExists(int city, int position, int buildingId) {
			queRequest(2062, city.ToString(), position.ToString(), buildingId.ToString());
		}
		// 54
		public static void destroyBuilding(int cityId, int buildingId) {
			queRequest(54, cityId.ToString(), buildingId.ToString());
		}
		// 62
		public static void finishQueueRooms(int cityId) {
			queRequest(62, cityId.ToString());
		}
		// 70
		public static void startResearch(int buildingId, int researchId) {
			queRequest(70, buildingId.ToString(), researchId.ToString());
		}
		// 2082
		public static void researchExists(int cityId, int researchId) {
			queRequest(2082, cityId.ToString(), researchId.ToString());
		}
		// 2044
		public static void getCityResearch() {
			queRequest(2044, GameState.currentCity.id.ToString());
		}
		// 2083
		public static void getCityResearchQueue() {
			queRequest(2083, GameState.currentCity.id.ToString());
		}
		// 100
		public static void startTroopProduction(long cityBuildingId, int troopId, int count, bool forGold) {
			Log.e("startTroopProduction", "trying to start troop production in buildingId: " + cityBuildingId + (forGold ? "for gold" : string.Empty));
			// The marker "for_gold" is added as a fourth parameter only when forGold is true.
			// Otherwise three parameters are sent.
			if(forGold) {
				queRequest(100, cityBuildingId.ToString(), troopId.ToString(), count.ToString(), "for_gold");
			} else {
				queRequest(100, cityBuildingId.ToString(), troopId.ToString(), count.ToString());
			}
		}
		// 102
		public static void troopsChangeDisposition(int cityId, int disposition, JSONArray troops) {
			// The troop array is sent as its text form in the third slot.
			queRequest(102, cityId.ToString(), disposition.ToString(), troops.ToString());
		}
		// 120
		public static void sendTroop(int from, int to, int mission, JSONObject army) {
			queRequest(120, from.ToString(), to.ToString(), mission.ToString(), army.ToString());
		}
		// 59
		public static void accelerateClanmateBuilding(long userId, long queueId) {
			queRequest(59, userId.ToString(), queueId.ToString());
		}
		// 84
		public static void accelerateClanmateScience(long userId, long queueId) {
			queRequest(84, userId.ToString(), queueId.ToString());
		}
		// 123
		public static void cancelArmy(int armyId) {
			queRequest(123, armyId.ToString());
		}
		// 121
		public static void returnArmy(int armyId) {
			queRequest(121, armyId.ToString());
		}
		// 200
		public static void removeMarker(long location) {
			queRequest(200, location.ToString());
		}
		// 201
		public static void createMarker(long location, string title, string image) {
			queRequest(201, location.ToString(), title, image);
		}
		// 25
		public static void setRelation(int destUserId, int relationType) {
			queRequest(25, destUserId.ToString(), relationType.ToString());
		}
		// 2028
		public static void getUserQuests() {
			queRequest(2028);
		}
		// 3015
		public static void getUserSettings(int globalUserId) {
			queRequest(3015, globalUserId.ToString());
		}
		// 2127
		public static void getRandomFreeCord() {
			queRequest(2127);
		}
		// 2021
		public static void getCityList(int userId) {
			queRequest(2021, userId.ToString());
		}
		// 2066
		public static void getBuildingDestroyQueue(int cityId) {
			queRequest(2066, cityId.ToString());
		}
		// 3013
		public static void getCurrentPointForCampaign() {
			queRequest(3013);
		}
		// 2121
		public static void getUserMarkers() {
			queRequest(2121);
		}
		// 2020
		public static void getUserInfo(int userId) {
			queRequest(2020, userId.ToString());
		}
		// 2036
		public static void getUserPremiumItems(int userId) {
			queRequest(2036, userId.ToString());
		}
		// 2058
		public static void getCityBuildingDestroyList(int cityId) {
			queRequest(2058, cityId.ToString());
		}
		// 2037
		public static void getUserOnlineBonus(int userId) {
			queRequest(2037, userId.ToString());
		}
		// 32
		public static void getWrapperUserOnlineBonus(int cityId) {
			queRequest(32, cityId.ToString());
		}
		// 2024
		public static void getUserAchievements(int userId) {
			queRequest(2024, userId.ToString());
		}
		// 2182
		public static void getClanMembers(int clanId) {
			queRequest(2182, clanId.ToString());
		}

		// 251
		public static void takeRespect(int contractOrderId) {
			queRequest(251, contractOrderId.ToString());
		}

		// 3009
		public static void getUserRespect() {
			queRequest(3009);
		}
		// 3008
		public static void getUserRespectContracts() {
			queRequest(3008);
		}

		// 2193
		public static void getClanBonuses(int clanId) {
			queRequest(2193, clanId.ToString());
		}
		// 2187
		public static void getClanAchievements(int clanId) {
			queRequest(2187, clanId.ToString());
		}
		// 2042
		public static void getCityBuildingList(int cityId) {
			queRequest(2042, cityId.ToString());
		}
		// 2040
		public static void getCityInfo(int cityId) {
			Log.e("GET CITY INFO FOR " + cityId);
			queRequest(2040, cityId.ToString());
		}
		// 2051
		public static void getCityPassiveBuffs(int cityId) {
			queRequest(2051, cityId.ToString());
		}
		// 2052
		public static void getCityProductivity(int cityId) {
			queRequest(2052, cityId.ToString());
		}
		// 2330
		public static void getFieldInfoById(int placeId) {
			// Both field lookups share request 2330 and tell the kind of key apart by a text
			// prefix: getFieldInfoById(12) sends "id:12" and getFieldInfoByMapAddress(12) sends
			// "address:12". Both send the current city id second.
			queRequest(2330, "id:" + placeId.ToString(), GameState.currentCity.id.ToString());
		}
		// 2330
		public static void getFieldInfoByMapAddress(int address) {
			queRequest(2330, "address:" + address.ToString(), GameState.currentCity.id.ToString());
		}
		// 2074
		public static void getCityRoomBonus(int cityId) {
			queRequest(2074, cityId.ToString());
		}
		// 2072
		public static void getInfoRoomExists(int cityId, int roomId) {
			queRequest(2072, cityId.ToString(), roomId.ToString());
		}
		// 2092
		public static void getInfoScienceExists(int cityId, int scienceId) {
			queRequest(2092, cityId.ToString(), scienceId.ToString());
		}
		// 2048
		public static void getCityHero(int cityId) {
			queRequest(2048, cityId.ToString());
		}
		// 2143
		public static void getCityTroopProductionQueue(int cityId) {
			queRequest(2143, cityId.ToString());
		}
		// 2048,2047
		public static void getCityTroopList(int cityId) {
			// Queues two requests in this order: 2048, the same one getCityHero sends, and then
			// 2047, each with the city id.
			queRequest(2048, cityId.ToString());
			queRequest(2047, cityId.ToString());
		}
		// 2055
		public static void getCityHospitalTroops(int cityId) {
			queRequest(2055, cityId.ToString());
		}
		// 2043
		public static void getCityReinforce(int cityId) {
			queRequest(2043, cityId.ToString());
		}
		// 2160
		public static void getArmyMovement() {
			queRequest(2160, GameState.currentCity.id.ToString());
		}
		// 2164
		public static void getAllArmyMovementToCity() {
			queRequest(2164);
		}
		// 2162
		public static void getArmyMovementCompany() {
			queRequest(2162);
		}
		// 2161
		public static void getArmyTroops(int userId, int armyId) {
			queRequest(2161, userId.ToString(), armyId.ToString());
		}
		// 2188
		public static void getClanInvites() {
			// Uses the current user's clanId. After leaveClan that is 0, so the request goes out
			// with "0".
			getClanInvites(GameState.currentUser.clanId);
		}
		// 2188
		public static void getClanInvites(int clanId) {
			queRequest(2188, clanId.ToString());
		}
		// 2011
		public static void getUniversalCity(int cityId) {
			queRequest(2011, cityId.ToString());
		}
		// 2196
		public static void getTotalClan() {
			queRequest(2196);
		}
		// 2194
		public static void getClanCallHelpResources(int clanId) {
			queRequest(2194, clanId.ToString());
		}
		// 2371
		public static void getMercenariesUpdate() {
			queRequest(2371);
		}
		// 2323
		public static void getFillWarehouseUpdate() {
			queRequest(2323);
		}
		// 2012 
		public static void getTotalPremium() {
			queRequest(2012);
		}
		// 2013
		public static void getTotalClanHall(int cityId) {
			queRequest(2013, cityId.ToString());
		}
		// 2050
		public static void getSettlersMovement(int cityId) {
			queRequest(2050, cityId.ToString());
		}
		// 26
		public static void buyTimer(int timerId) {
			queRequest(26, timerId.ToString());
		}
		// 28
		public static void setTutorialFinish() {
			queRequest(28);
		}
		// 2122
		public static void getMapCells(string cellsList) {
			queRequest(2122, cellsList);
		}
		// 2056
		public static void getCityName(int cityId) {
			queRequest(2056, cityId.ToString());
		}
		// 2401
		public static void getLastChatMessages(int count, int clannId) {
			// Chat calls put the clan value last: a count, a timestamp or the message text comes
			// first.
			queRequest(2401, count.ToString(), clannId.ToString());
		}
		// 2402
		public static void getChatMessagesAfter(long lastTime, int clannId) {
			queRequest(2402, lastTime.ToString(), clannId.ToString());
		}
		// 240
		public static void sendChatMessage(string message, int clannId) {
			queRequest(240, message, clannId.ToString());
		}
		// 45
		public static void changeProductivityEssence(int productivity) {
			queRequest(45, GameState.currentCity.id.ToString(), productivity.ToString());
		}
		// 46
		public static void refrashAltarBonus(int bonusId) {
			queRequest(46, bonusId.ToString());
		}
		// 2022
		public static void getUserBonuses() {
			queRequest(2022);
		}
		// 2171
        public static void getTradeLots(JSONArray lots, int onPage, int pageNumber) {
            // The lot filters go first as the array's text, followed by page size, page number and
            // the current city id.
            queRequest(2171, lots.toString(), onPage.ToString(), pageNumber.ToString(),
                    GameState.currentCity.id.ToString());
        }
		// 2176
		public static void getTradeUserLots(int onPage, int pageNumber) {
			queRequest(2176, onPage.ToString(), pageNumber.ToString());
		}
		// 260
		public static void userErrorReport(string category, string topic, string message, string log) {
			queRequest(260, category, topic, message, log);
		}
		// 2038
		public static void getUserCarriages() {
			queRequest(2038);
		}
		// 2057
		public static void getCityCarriages() {
			queRequest(2057, GameState.currentCity.id.ToString());
		}
		// 20
		public static void setUserInfo(int gender, string about, string mail) {
			queRequest(20, gender.ToString(), about, mail);
		}

		/// <summary>
		/// Always adds "id". It adds "user_id" only when GameState.user_id is not -1, "token" only
		/// when GameState.token is non-null, and each paramN only when its argument is non-null.
		/// Example: makeRequest(2020, "7") with user_id 42 and a null token gives {id: "2020",
		/// user_id: "42", param1: "7"}. The capacity of 5 is only a starting size, and up to seven
		/// keys fit.
		/// </summary>
		public static Dictionary<string, string> makeRequest(int getter, string param1, string param2, string param3, string param4) {
			Dictionary<string, string> req = new Dictionary<string, string>(5);

			req.Add("id", getter.ToString());
			if(GameState.user_id != -1) {
				req.Add("user_id", GameState.user_id.ToString());
			}
			if(GameState.token != null) {
				req.Add("token", GameState.token);
			}
			// Null params are skipped without renumbering the later ones. A null param1 with a
			// non-null param2 yields param2 but no param1.
			if(param1 != null) {
				req.Add("param1", param1);
			}
			if(param2 != null) {
				req.Add("param2", param2);
			}
			if(param3 != null) {
				req.Add("param3", param3);
			}
			if(param4 != null) {
				req.Add("param4", param4);
			}
			
			return req;
		}
		/// <summary>
		/// The shorter overloads pass null for the trailing params, which the full overload then
		/// omits.
		/// </summary>
		public static Dictionary<string, string> makeRequest(int getter, string param1, string param2, string param3) {
			return makeRequest(getter, param1, param2, param3, null);
		}
		public static Dictionary<string, string> makeRequest(int getter, string param1, string param2) {
			return makeRequest(getter, param1, param2, null, null);
		}
		public static Dictionary<string, string> makeRequest(int getter, string param1) {
			return makeRequest(getter, param1, null, null, null);
		}
		public static Dictionary<string, string> makeRequest(int getter) {
			return makeRequest(getter, null, null, null, null);
		}

		/// <summary>
		/// Every queRequest overload ends here. The request id and five slots go to
		/// PostWorker.addRequest, and its int result is returned. makeRequest has only four
		/// parameter slots, while this path carries five.
		/// </summary>
		public static int queRequest(int getter, string param1, string param2, string param3, string param4, string param5) {
			return PostWorker.addRequest(getter, param1, param2, param3, param4, param5);
		}
		/// <summary>
		/// The overloads fill trailing slots with null, so a call with two parameters is the same
		/// as passing null for slots three to five.
		/// </summary>
		public static int queRequest(int getter, string param1, string param2, string param3, string param4) {
			return queRequest(getter, param1, param2, param3, param4, null);
		}
		public static int queRequest(int getter, string param1, string param2, string param3) {
			return queRequest(getter, param1, param2, param3, null, null);
		}
		public static int queRequest(int getter, string param1, string param2) {
			return queRequest(getter, param1, param2, null, null, null);
		}
		public static int queRequest(int getter, string param1) {
			return queRequest(getter, param1, null, null, null, null);
		}
		public static int queRequest(int getter) {
			return queRequest(getter, null, null, null, null, null);
		}
	}
}

/*
 * Keeps the client's game state in step with notifications pushed by the server. The constructor
 * registers one handler per notification type with ServerEventNotification. Each handler then does
 * one or more of three things: re-requests the affected data through PostHelper, edits GameState
 * directly, or refreshes or opens a named UI control. Handlers read their arguments either as
 * positional integers (Params or Note.getParams()) or as a JSON payload from Note.getData(), and
 * each one expects its own fixed layout. Many handlers use GameState.currentCity and
 * GameState.currentUser, so both must be set before notifications arrive.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace feudals2
{
    /// <summary>
    /// Holds no state of its own. Creating an instance is what wires the handlers up, and its
    /// instance methods are the callbacks that receive the sender and the notification.
    /// </summary>
    public class ServerEvents
    {
        /// <summary>
        /// Registers each handler against its notification type. A few types share a handler:
        /// BUILDING_BUILT_REMOTE reuses cb_BUILDING_BUILT, and UNIT_BUILT reuses
        /// cb_SELF_UNIT_BUILT.
        /// </summary>
        public ServerEvents()
        {
            ServerEventNotification.Subscribe(Com.synelix.proto.NotificationType.SELF_TROOP_CAMPAIGN, new ServerEventDelegate(cb_SELF_TROOP_CAMPAIGN));
            ServerEventNotification.Subscribe(Com.synelix.proto.NotificationType.SELF_TROOP_ARRIVAL, new ServerEventDelegate(cb_SELF_TROOP_ARRIVAL));
            ServerEventNotification.Subscribe(Com.synelix.proto.NotificationType.SELF_TROOP_RETURN, new ServerEventDelegate(cb_SELF_TROOP_RETURN));
            ServerEventNotification.Subscribe(Com.synelix.proto.NotificationType.ALIEN_TROOP_CAMPAIGN, new ServerEventDelegate(cb_ALIEN_TROOP_CAMPAIGN));
            ServerEventNotification.Subscribe(Com.synelix.proto.NotificationType.SELF_BUILDING_START, new ServerEventDelegate(cb_SELF_BUILDING_START));
            ServerEventNotification.Subscribe(Com.synelix.proto.NotificationType.ALIEN_TROOP_CANCEL, new ServerEventDelegate(cb_ALIEN_TROOP_CANCEL));
            ServerEventNotification.Subscribe(Com.synelix.proto.NotificationType.ALIEN_TROOP_SPEEDUP, new ServerEventDelegate(cb_ALIEN_TROOP_SPEEDUP));
            ServerEventNotification.Subscribe(Com.synelix.proto.NotificationType.ALIEN_TROOP_ARRIVAL, new ServerEventDelegate(cb_ALIEN_TROOP_ARRIVAL));
            ServerEventNotification.Subscribe(Com.synelix.proto.NotificationType.SELF_UNIT_BUILT, new ServerEventDelegate(cb_SELF_UNIT_BUILT));
            ServerEventNotification.Subscribe(Com.synelix.proto.NotificationType.SELF_CITY_DESTROY, new ServerEventDelegate(cb_SELF_CITY_DESTROY));
            ServerEventNotification.Subscribe(Com.synelix.proto.NotificationType.ALIEN_SEND_MESSAGE, new ServerEventDelegate(cb_ALIEN_SEND_MESSAGE));
            ServerEventNotification.Subscribe(Com.synelix.proto.NotificationType.SELF_ROOM_FINISHED, new ServerEventDelegate(cb_SELF_ROOM_FINISHED));
            ServerEventNotification.Subscribe(Com.synelix.proto.NotificationType.SELF_ROOM_BONUS_EXPIRE, new ServerEventDelegate(cb_SELF_ROOM_BONUS_EXPIRE));
            ServerEventNotification.Subscribe(Com.synelix.proto.NotificationType.CLAN_SET_ROLE, new ServerEventDelegate(cb_CLAN_SET_ROLE));
            ServerEventNotification.Subscribe(Com.synelix.proto.NotificationType.CLAN_ROLE_CHANGED, new ServerEventDelegate(cb_CLAN_ROLE_CHANGED));
            ServerEventNotification.Subscribe(Com.synelix.proto.NotificationType.SELF_PARTNERSHIP_CHANGE, new ServerEventDelegate(cb_SELF_PARTNERSHIP_CHANGE));
            ServerEventNotification.Subscribe(Com.synelix.proto.NotificationType.PARTNERSHIP_CHANGE, new ServerEventDelegate(cb_PARTNERSHIP_CHANGE));
            ServerEventNotification.Subscribe(Com.synelix.proto.NotificationType.CLAN_DISBANDED, new ServerEventDelegate(cb_CLAN_DISBANDED));
            ServerEventNotification.Subscribe(Com.synelix.proto.NotificationType.SELF_NEW_ACHIVMENT, new ServerEventDelegate(cb_SELF_NEW_ACHIVMENT));
            ServerEventNotification.Subscribe(Com.synelix.proto.NotificationType.SELF_CITY_CREATE, new ServerEventDelegate(cb_SELF_CITY_CREATE));
            ServerEventNotification.Subscribe(Com.synelix.proto.NotificationType.SELF_SETTLERS_COMEBACK, new ServerEventDelegate(cb_SELF_SETTLERS_COMEBACK));
            ServerEventNotification.Subscribe(Com.synelix.proto.NotificationType.CLAN_INVITE_ACCEPT, new ServerEventDelegate(cb_CLAN_INVITE_ACCEPT));
            ServerEventNotification.Subscribe(Com.synelix.proto.NotificationType.SELF_BUILDING_DESTROY, new ServerEventDelegate(cb_SELF_BUILDING_DESTROY));
            ServerEventNotification.Subscribe(Com.synelix.proto.NotificationType.SELF_BUILDING_DAMAGE, new ServerEventDelegate(cb_SELF_BUILDING_DAMAGE));
            ServerEventNotification.Subscribe(Com.synelix.proto.NotificationType.SELF_SUBSCRIPTION_EXPIRE, new ServerEventDelegate(cb_SELF_SUBSCRIPTION_EXPIRE));
            ServerEventNotification.Subscribe(Com.synelix.proto.NotificationType.SELF_TAKE_DAILY_BONUS, new ServerEventDelegate(cb_SELF_TAKE_DAILY_BONUS));
            ServerEventNotification.Subscribe(Com.synelix.proto.NotificationType.NEED_UPDATE_CITY_RESOURCES, new ServerEventDelegate(cb_NEED_UPDATE_CITY_RESOURCES));
            ServerEventNotification.Subscribe(Com.synelix.proto.NotificationType.EVENT_STATUS_CHANGED, new ServerEventDelegate(cb_EVENT_STATUS_CHANGED));
            ServerEventNotification.Subscribe(Com.synelix.proto.NotificationType.CLAN_SEND_NEED_HELP, new ServerEventDelegate(cb_CLAN_SEND_NEED_HELP));
            ServerEventNotification.Subscribe(Com.synelix.proto.NotificationType.SELF_RESPECT_CONTRACT_FINISHED, new ServerEventDelegate(cb_SELF_RESPECT_CONTRACT_FINISHED));
            ServerEventNotification.Subscribe(Com.synelix.proto.NotificationType.SELF_BUILDING_DESTROY_FINISH, new ServerEventDelegate(cb_SELF_BUILDING_DESTROY_FINISH));
            ServerEventNotification.Subscribe(Com.synelix.proto.NotificationType.RESEARCH_FINISHED, new ServerEventDelegate(cb_RESEARCH_FINISHED));
            ServerEventNotification.Subscribe(Com.synelix.proto.NotificationType.ALIEN_WAGGON_ARRIVAL, new ServerEventDelegate(cb_ALIEN_WAGGON_ARRIVAL));
            ServerEventNotification.Subscribe(Com.synelix.proto.NotificationType.ALIEN_WAGGON_CAMPAIGN, new ServerEventDelegate(cb_ALIEN_WAGGON_CAMPAIGN));
            ServerEventNotification.Subscribe(Com.synelix.proto.NotificationType.SELF_WAGON_ARRIVAL, new ServerEventDelegate(cb_SELF_WAGON_ARRIVAL));
            ServerEventNotification.Subscribe(Com.synelix.proto.NotificationType.SELF_WAGON_RETURN, new ServerEventDelegate(cb_SELF_WAGON_RETURN));
            ServerEventNotification.Subscribe(Com.synelix.proto.NotificationType.BUILDING_BUILT, new ServerEventDelegate(cb_BUILDING_BUILT));
            // Remote building completions go through the same handler as local ones, and
            // cb_BUILDING_BUILT picks the city from the first parameter when one is present.
            ServerEventNotification.Subscribe(Com.synelix.proto.NotificationType.BUILDING_BUILT_REMOTE, new ServerEventDelegate(cb_BUILDING_BUILT));
            // UNIT_BUILT reuses the self-unit handler, which reloads only the current city's
            // production queue and troops.
            ServerEventNotification.Subscribe(Com.synelix.proto.NotificationType.UNIT_BUILT, new ServerEventDelegate(cb_SELF_UNIT_BUILT));
            ServerEventNotification.Subscribe(Com.synelix.proto.NotificationType.SELF_SCIENCE_FINISHED, new ServerEventDelegate(cb_SELF_SCIENCE_FINISHED));
            ServerEventNotification.Subscribe(Com.synelix.proto.NotificationType.SELF_COMPANY_POINT_FINISH, new ServerEventDelegate(cb_SELF_COMPANY_POINT_FINISH));
            ServerEventNotification.Subscribe(Com.synelix.proto.NotificationType.CLANMATE_BUILDING_FINISH, new ServerEventDelegate(cb_CLANMATE_BUILDING_FINISH));
            ServerEventNotification.Subscribe(Com.synelix.proto.NotificationType.CLANMATE_SCIENCE_FINISH, new ServerEventDelegate(cb_CLANMATE_SCIENCE_FINISH));
            ServerEventNotification.Subscribe(Com.synelix.proto.NotificationType.ACCELERATE_BUILDING_CLANMATE, new ServerEventDelegate(cb_ACCELERATE_BUILDING_CLANMATE));
            ServerEventNotification.Subscribe(Com.synelix.proto.NotificationType.ACCELERATE_SCIENCE_CLANMATE, new ServerEventDelegate(cb_ACCELERATE_SCIENCE_CLANMATE));
            ServerEventNotification.Subscribe(Com.synelix.proto.NotificationType.SELF_SUBSCRIPTION_EXPIRE, new ServerEventDelegate(cb_SELF_SUBSCRIPTION_EXPIRE));
            ServerEventNotification.Subscribe(Com.synelix.proto.NotificationType.SELF_BUILDING_RESTORE, new ServerEventDelegate(cb_SELF_BUILDING_RESTORE));
        }

        /// <summary>
        /// Refreshes campaign movements, the campaign point and the current city's troops. It then
        /// asks for reports after the highest report id found across both of the user's report
        /// collections.
        /// </summary>
        public void cb_SELF_COMPANY_POINT_FINISH(object sender, ServerEventNotification notification)
        {
            PostHelper.getArmyMovementCompany();
            PostHelper.getArmyMovement();
            PostHelper.getCurrentPointForCampaign();
            PostHelper.getCityTroopList(GameState.currentCity.id);

            // lastReportId ends as the larger of the last keys of companyReports and reports: last
            // keys 40 and 57 give 57, and two empty collections leave it at 0. The final entry in
            // enumeration order is taken as the newest one.
            long lastReportId = 0;
            if(GameState.currentUser.companyReports.Count > 0){
                lastReportId = GameState.currentUser.companyReports.Last().Key.Value;
            }
            if(GameState.currentUser.reports.Count > 0){
                if (GameState.currentUser.reports.Last().Key.Value > lastReportId)
                {
                    lastReportId = GameState.currentUser.reports.Last().Key.Value;
                }
            }
            // With a known id, the list is requested relative to that id with a second argument of
            // 1. With no id, the single-argument overload is called instead.
            if (lastReportId > 0){
                PostHelper.getReportList(lastReportId, 1);
            }else{
                PostHelper.getReportList(1);
            }
        }

        /// <summary>
        /// Re-fetches both the research queue and the research list, so both reflect the finished
        /// research. No parameters are read.
        /// </summary>
        public void cb_RESEARCH_FINISHED(object sender, ServerEventNotification notification)
        {
            PostHelper.getCityResearchQueue();
            PostHelper.getCityResearch();
        }
        
        /// <summary>
        /// Reloads the current city's destroy queue. If the server sent a first parameter equal to
        /// ScienceName.HIDEOUT_BUILD, it also clears flagGenerate on the control registered as
        /// ScienceWindow.
        /// </summary>
        public void cb_SELF_BUILDING_DESTROY_FINISH(object sender, ServerEventNotification notification)
        {
            PostHelper.getBuildingDestroyQueue(GameState.currentCity.id);
            // The parameter is optional: with an empty list, only the queue refresh happens. The
            // first value is stored in a variable named level but compared against a ScienceName
            // member.
            if (notification.Params.Count > 0)
            {
                int level = notification.Params[0];
                if(level == (int)ScienceName.HIDEOUT_BUILD){
                    // The cast expects the control named ScienceWindow to be a ScienceControl; any
                    // other type throws InvalidCastException. A null from getNamedControl casts to
                    // null, and the next line would then throw NullReferenceException.
                    ScienceControl scienceWindow = ((ScienceControl)(ControlCollection.getInstance().getNamedControl("ScienceWindow")));
                    scienceWindow.flagGenerate = false;
                }
            }                        
        }

        /// <summary>
        /// Params[0] is the finished contract's id and must be a key of GameState.respectContracts.
        /// That contract's description is formatted into the RESPECT_CONTRACT_FINISHED text and
        /// shown as a notification. An empty Params list throws ArgumentOutOfRangeException at the
        /// index.
        /// </summary>
        public void cb_SELF_RESPECT_CONTRACT_FINISHED(object sender, ServerEventNotification notification)
        {
            PostHelper.getUserRespectContracts();
            List<int> notificationParams = notification.Params;
            int contractId = notificationParams[0];
            RespectContract contract = GameState.respectContracts[contractId];
            string delivered = string.Format(TextConstants.RESPECT_CONTRACT_FINISHED(), contract.description);
            NotificationControl.Show(delivered);
        }

        /// <summary>
        /// Refreshes army movements and the current city's hero. No parameters are read.
        /// </summary>
        public void cb_SELF_TROOP_CAMPAIGN(object sender, ServerEventNotification notification)
        {
            PostHelper.getArmyMovement();
            PostHelper.getCityHero(GameState.currentCity.id);
        }

        /// <summary>
        /// Params carry three values in a fixed order: [0] read as cityId, [1] as targetId and [2]
        /// as armyTarget, an ArmyMovementTarget value. Fewer than three values throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        public void cb_SELF_TROOP_ARRIVAL(object sender, ServerEventNotification notification)
        {
            List<int> notificationParams = notification.Params;

            int cityId = notificationParams[0];
            int targetId = notificationParams[1];
            int armyTarget = notificationParams[2];
            Log.d("cb_SELF_TROOP_ARRIVAL", "params: " + notificationParams[0] + "," + notificationParams[1] + "," + notificationParams[2]);

            // Movements, incoming movements, reinforcements and the hero are reloaded for the
            // current city, whichever city the params name.
            PostHelper.getArmyMovement();
            PostHelper.getAllArmyMovementToCity();
            PostHelper.getCityReinforce(GameState.currentCity.id);
            PostHelper.getCityHero(GameState.currentCity.id);

            // Queues a CheckNewReport event on the shared EventQueue, timed 3 * 1000 after the
            // current server time, so the report check happens later rather than inside this
            // callback.
            long checkReportTime = ServerTimer.getCurrentServerTime() + 3 * 1000;
            CheckNewReport eve = new CheckNewReport(checkReportTime);
            EventQueue.instance().Enqueue(eve);

            // The open field is refetched only when all four conditions hold: a field is loaded,
            // the current city is the one in [0], the field's cityId equals [1], and the movement
            // was a mine capture. The null test comes first, so field.cityId is never read when no
            // field is loaded.
            if (GameState.field != null && GameState.currentCity.id == cityId && GameState.field.cityId == targetId && armyTarget == (int)ArmyMovementTarget.ARMYMOVEMENT_TARGET_CAPTURE_MINE)
            {
                PostHelper.getFieldInfoById(targetId);
            }
        }

        /// <summary>
        /// Uses the same three-value parameter layout as the arrival handler, but matches the ids
        /// the other way round, and it does not reload reinforcements.
        /// </summary>
        public void cb_SELF_TROOP_RETURN(object sender, ServerEventNotification notification)
        {
            List<int> notificationParams = notification.Params;

            int cityId = notificationParams[0];
            int targetId = notificationParams[1];
            int armyTarget = notificationParams[2];
            Log.d("cb_SELF_TROOP_RETURN", "params: " + notificationParams[0] + "," + notificationParams[1] + "," + notificationParams[2]);

            PostHelper.getArmyMovement();
            PostHelper.getAllArmyMovementToCity();
            PostHelper.getCityHero(GameState.currentCity.id);

            long checkReportTime = ServerTimer.getCurrentServerTime() + 3 * 1000;
            CheckNewReport eve = new CheckNewReport(checkReportTime);
            EventQueue.instance().Enqueue(eve);

            // Here the current city must equal [1] and the open field must equal [0], which is the
            // arrival check with the ids swapped. On a match, both the field info and the user's
            // city list are refetched.
            if (GameState.field != null && GameState.currentCity.id == targetId && GameState.field.cityId == cityId && armyTarget == (int)ArmyMovementTarget.ARMYMOVEMENT_TARGET_CAPTURE_MINE)
            {
                PostHelper.getFieldInfoById(cityId);
                PostHelper.getCityList(GameState.currentUser.id);
            }
        }

        /// <summary>
        /// Note params are [0], the ArmyMovementTarget of the incoming movement, and [1], the city
        /// it is aimed at. A scout changes nothing locally. An attack or invasion sets that city's
        /// atkFlag and redraws UserProfile2. Every type ends with a movement refresh.
        /// </summary>
        public void cb_ALIEN_TROOP_CAMPAIGN(object sender, ServerEventNotification notification)
        {
            int targetType = notification.Note.getParams()[0];
            int cityId = notification.Note.getParams()[1];
            if ((ArmyMovementTarget)targetType == ArmyMovementTarget.ARMYMOVEMENT_TARGET_SCOUT)
            {
            }
            else if((ArmyMovementTarget)targetType == ArmyMovementTarget.ARMYMOVEMENT_TARGET_ATTACK || (ArmyMovementTarget)targetType == ArmyMovementTarget.ARMYMOVEMENT_TARGET_INVADE)
            {
                    // cityList is indexed by the notification's city id with no ContainsKey test,
                    // so the id is expected to be one of the user's cities.
                    GameState.currentUser.cityList[cityId].atkFlag = true;
                    UserProfileCityControl userProfileWindow = ((UserProfileCityControl)(ControlCollection.getInstance().getNamedControl("UserProfile2")));
                    userProfileWindow.update();
            }
            PostHelper.getArmyMovement();
        }

        /// <summary>
        /// Note params, in order: city, city building id, type, level, start time, finish time and
        /// destroying time.
        /// </summary>
        public void cb_SELF_BUILDING_START(object sender, ServerEventNotification notification)
        {
            int cityId = notification.Note.getParams()[0];
            // A building start in the user's clan hall triggers a clan hall total refresh. A start
            // in any other city that is not the current one ends the handler.
            if (GameState.currentUser.clanHall != null && cityId == GameState.currentUser.clanHall.id)
            {
                PostHelper.getTotalClanHall(GameState.currentUser.clanHall.id);
            }
            else if (cityId != GameState.currentCity.id)
            {
                return;
            }
            // Repeats the current-city test, so a clan hall that is not also the current city
            // stops here after its refresh. Only starts in the current city reach the placement
            // call.
            if (cityId != GameState.currentCity.id)
            {
                return;
            }
            // buildByServerCommand receives GameState.objectforbuild and GameState.tmpBuildingId
            // as the object and id. The city, level, start time and finish time come from the
            // notification.
            int cityBuildingId = notification.Note.getParams()[1];
            int type = notification.Note.getParams()[2];
            int level = notification.Note.getParams()[3];
            long startTime = notification.Note.getParams()[4];
            long finishTime = notification.Note.getParams()[5];
            long destroyingTime = notification.Note.getParams()[6];
            BuildingHelper.buildByServerCommand(GameState.objectforbuild, GameState.tmpBuildingId, cityId, level, startTime, finishTime);
        }

        /// <summary>
        /// Clears the atkFlag that cb_ALIEN_TROOP_CAMPAIGN set for the city in [0], redraws
        /// UserProfile2 and reloads movements. The city must be present in cityList.
        /// </summary>
        public void cb_ALIEN_TROOP_CANCEL(object sender, ServerEventNotification notification)
        {
            int cityId = notification.Note.getParams()[0];
            GameState.currentUser.cityList[cityId].atkFlag = false;
            UserProfileCityControl userProfileWindow = ((UserProfileCityControl)(ControlCollection.getInstance().getNamedControl("UserProfile2")));
            userProfileWindow.update();
            PostHelper.getArmyMovement();
        }

        /// <summary>
        /// Reloads movements and the current city's reinforcements. No parameters are read.
        /// </summary>
        public void cb_ALIEN_TROOP_SPEEDUP(object sender, ServerEventNotification notification)
        {
            PostHelper.getArmyMovement();
            PostHelper.getCityReinforce(GameState.currentCity.id);
        }

        /// <summary>
        /// Note params are [0], a city id, and [1], the movement type. Unlike the campaign and
        /// cancel handlers, the atkFlag reset here is guarded by ContainsKey, so an id outside the
        /// user's city list passes without error.
        /// </summary>
        public void cb_ALIEN_TROOP_ARRIVAL(object sender, ServerEventNotification notification)
        {
            int cityId = notification.Note.getParams()[0];
            int type = notification.Note.getParams()[1];
            if (GameState.currentUser.cityList.ContainsKey(cityId))
            {
                GameState.currentUser.cityList[cityId].atkFlag = false;
            }
            // For a mine claim, the id in [0] is passed to getFieldInfoById, and the user's city
            // list is refetched as well.
            if (type == (int)ArmyMovementTarget.ARMYMOVEMENT_TARGET_CLAIM_MINE)
            {
                PostHelper.getFieldInfoById(cityId);
                PostHelper.getCityList(GameState.currentUser.id);
            }

            // The window redraw, the four current-city refreshes and the delayed CheckNewReport
            // run for every arrival type.
            UserProfileCityControl userProfileWindow = ((UserProfileCityControl)(ControlCollection.getInstance().getNamedControl("UserProfile2")));
            userProfileWindow.update();
            PostHelper.getArmyMovement();
            PostHelper.getCityReinforce(GameState.currentCity.id);
            PostHelper.getCityHero(GameState.currentCity.id);
            PostHelper.getCityTroopList(GameState.currentCity.id);

            long checkReportTime = ServerTimer.getCurrentServerTime() + 3 * 1000;
            CheckNewReport eve = new CheckNewReport(checkReportTime);
            EventQueue.instance().Enqueue(eve);
        }

        /// <summary>
        /// Reloads only the current city's production queue and troop list, whichever city built
        /// the unit. UNIT_BUILT shares this handler.
        /// </summary>
        public void cb_SELF_UNIT_BUILT(object sender, ServerEventNotification notification)
        {
            PostHelper.getCityTroopProductionQueue(GameState.currentCity.id);
            PostHelper.getCityTroopList(GameState.currentCity.id);
        }

        /// <summary>
        /// Ignores notifications without parameters; [0] is the destroyed city. The user's city
        /// list is refetched only when that city is not the current one.
        /// </summary>
        public void cb_SELF_CITY_DESTROY(object sender, ServerEventNotification notification)
        {
            if (notification.Note.getParams().Count < 1)
            {
                return;
            }

            int destroyCityId = notification.Note.getParams()[0];

            if (GameState.currentCity.id == destroyCityId)
            {
            }
            else
            {
                PostHelper.getCityList(GameState.currentUser.id);
            }
        }

        /// <summary>
        /// Fetches new mail only; the notification content is not read.
        /// </summary>
        public void cb_ALIEN_SEND_MESSAGE(object sender, ServerEventNotification notification)
        {
            PostHelper.getMailNew();
        }

        /// <summary>
        /// Params [0] (city) and [1] (room) identify the finished room. That room's state is
        /// requested first, then all rooms and the room queue.
        /// </summary>
        public void cb_SELF_ROOM_FINISHED(object sender, ServerEventNotification notification)
        {
            int cityId = notification.Note.getParams()[0];
            int roomId = notification.Note.getParams()[1];
            PostHelper.getInfoRoomExists(cityId, roomId);
            PostHelper.getCityRooms();
            PostHelper.getRoomQueue();

        }

        /// <summary>
        /// Room bonuses are reloaded only when the expiring bonus belongs to the current city, as
        /// given in [0].
        /// </summary>
        public void cb_SELF_ROOM_BONUS_EXPIRE(object sender, ServerEventNotification notification)
        {
            int cityId = notification.Note.getParams()[0];
            if (cityId == GameState.currentCity.id)
            {
                PostHelper.getCityRoomBonus(GameState.currentCity.id);
            }
        }

        /// <summary>
        /// The role arrives as a string under the key role in the JSON payload and is parsed with
        /// int.Parse, so a non-numeric value throws FormatException. The parsed number replaces
        /// currentUser.clanRang.
        /// </summary>
        public void cb_CLAN_SET_ROLE(object sender, ServerEventNotification notification)
        {
            JSONObject notificationData = new JSONObject(notification.Note.getData());
            int rang = int.Parse(notificationData.getString("role"));
            GameState.currentUser.clanRang = rang;
        }

        /// <summary>
        /// Params are [0], the old leader, and [1], the new leader. The old leader's rank drops to
        /// one below CLAN_LEADER, and the new leader's rank becomes CLAN_LEADER. If both ids are
        /// the user's, the second assignment wins. leaderId is always written, which needs
        /// currentUser.clan to be non-null.
        /// </summary>
        public void cb_CLAN_ROLE_CHANGED(object sender, ServerEventNotification notification)
        {
            int oldLeaderId = notification.Note.getParams()[0];
            int newLeaderId = notification.Note.getParams()[1];
            if (oldLeaderId == GameState.currentUser.id) GameState.currentUser.clanRang = (int)ClanRang.CLAN_LEADER - 1;
            if (newLeaderId == GameState.currentUser.id) GameState.currentUser.clanRang = (int)ClanRang.CLAN_LEADER;
            GameState.currentUser.clan.leaderId = newLeaderId;
        }

        /// <summary>
        /// Acts only when [0] is the current user. Clan object, clan id and rank are cleared
        /// together so that all three agree the user has no clan.
        /// </summary>
        public void cb_SELF_PARTNERSHIP_CHANGE(object sender, ServerEventNotification notification)
        {
            int memberId = notification.Note.getParams()[0];
            if (memberId != GameState.currentUser.id)
            {
                return;
            }
            // кидаем из клана
            GameState.currentUser.clan = null;
            GameState.currentUser.clanId = 0;
            GameState.currentUser.clanRang = 0;
        }

        /// <summary>
        /// Unlike the SELF variant, this first reloads the member list whenever the user is in a
        /// clan, so changes to other members are picked up. The reset below happens only if [0] is
        /// the user.
        /// </summary>
        public void cb_PARTNERSHIP_CHANGE(object sender, ServerEventNotification notification)
        {
            // The member refresh uses the clan id as it is before any reset further down.
            if (GameState.currentUser.clanId != 0)
            {
                PostHelper.getClanMembers(GameState.currentUser.clanId);
            }            
            int memberId = notification.Note.getParams()[0];
            if (memberId != GameState.currentUser.id)
            {
                return;
            }
            // кидаем из клана
            GameState.currentUser.clan = null;
            GameState.currentUser.clanId = 0;
            GameState.currentUser.clanRang = 0;
        }

        /// <summary>
        /// Clears the same three clan fields as the partnership handlers, without reading any
        /// parameters.
        /// </summary>
        public void cb_CLAN_DISBANDED(object sender, ServerEventNotification notification)
        {
            GameState.currentUser.clan = null;
            GameState.currentUser.clanId = 0;
            GameState.currentUser.clanRang = 0;
        }

        /// <summary>
        /// Reads the achievement name from ach and its type from achType and forwards both to
        /// IntegrationHelper. No game state changes.
        /// </summary>
        public void cb_SELF_NEW_ACHIVMENT(object sender, ServerEventNotification notification)
        {
            // ach = achivment name
            JSONObject notificationData = new JSONObject(notification.Note.getData());
            com.synelix.services.IntegrationHelper.onNewAchivment(notificationData.getString("ach"), notificationData.getInt("achType"));
        }

        /// <summary>
        /// Payload keys are cityName, cityId and cityOwner, which may be JSON null. The new city id
        /// goes into a slot of the cityList entry keyed by cityOwner. Then the city list, the new
        /// city's info and the current city's settler movement are refetched.
        /// </summary>
        public void cb_SELF_CITY_CREATE(object sender, ServerEventNotification notification)
        {
            JSONObject notificationData = new JSONObject(notification.Note.getData());
            com.synelix.services.IntegrationHelper.onNewCity(notificationData.getString("cityName"));
            //привязка к городу
            int cityId = notificationData.getInt("cityId");
            // A null cityOwner becomes -1, so the slot update below is skipped unless cityList has
            // an entry keyed -1.
            int userId = notificationData.isNull("cityOwner") ? -1 : notificationData.getInt("cityOwner");

            if (GameState.currentUser.cityList.ContainsKey(userId))
            {
                // slot1 == -1 marks it as free, so the first new city is written there; any later
                // city overwrites slot2. For example, slot1 = -1 takes the cityId, and a second
                // creation with slot1 = 12 writes slot2.
                if (GameState.currentUser.cityList[userId].slot1 == -1)
                {
                    GameState.currentUser.cityList[userId].slot1 = cityId;
                }
                else
                {
                    GameState.currentUser.cityList[userId].slot2 = cityId;
                }
            }

            PostHelper.getCityList(GameState.currentUser.id);
            PostHelper.getCityInfo(cityId);
            PostHelper.getSettlersMovement(GameState.currentCity.id);
        }

        /// <summary>
        /// Reloads the current city's settler movement only.
        /// </summary>
        public void cb_SELF_SETTLERS_COMEBACK(object sender, ServerEventNotification notification)
        {
            PostHelper.getSettlersMovement(GameState.currentCity.id);
        }

        /// <summary>
        /// AfterGetHelper receives the raw payload first. Then a Clan built from clanId and
        /// clanName becomes the user's clan, clanId is copied from it, the rank is set to 1, and
        /// IntegrationHelper is given the clan name.
        /// </summary>
        public void cb_CLAN_INVITE_ACCEPT(object sender, ServerEventNotification notification)
        {
            JSONObject notificationData = new JSONObject(notification.Note.getData());
            AfterGetHelper.afterClanAcceptInvite(notificationData);
            // for GA
            Clan currentClan = new Clan(notificationData.getInt("clanId"), notificationData.getString("clanName"));
            GameState.currentUser.clan = currentClan;
            GameState.currentUser.clanId = currentClan.id;
            GameState.currentUser.clanRang = 1;
            com.synelix.services.IntegrationHelper.onJoinClan(currentClan.name);
        }

        /// <summary>
        /// Params are [0], the city, and [1], the city building id. Returns early on an empty list,
        /// on a city other than the current one, or when no building with that id is found.
        /// </summary>
        public void cb_SELF_BUILDING_DESTROY(object sender, ServerEventNotification notification)
        {
            if (notification.Note.getParams().Count < 1)
            {
                return;
            }

            int cityId = notification.Note.getParams()[0];
            int cityBuildingId = notification.Note.getParams()[1];
            if (cityId != GameState.currentCity.id)
            {
                return;
            }
            ObjectPosition deletingObject = CommonHelper.getCityBuildingById(cityBuildingId);
            if (deletingObject == null)
            {
                return;
            }
            // If the destroyed building is the very object being moved, compared by reference, the
            // move is cancelled before the UI returns to its normal state.
            if (GameState.flagObjectMoving != null && deletingObject == GameState.flagObjectMoving)
            {
                CommonHelper.buildCancel(GameState.flagObjectMoving);
            }
            // Runs for every matched building, moving or not: the normal UI state is restored and
            // the production queue is reloaded.
            ControlHelper.showNormalState();
            PostHelper.getCityTroopProductionQueue(GameState.currentCity.id);
        }

        /// <summary>
        /// Params are [0] (city), [1] (city building id) and [2] (level decrease). Carriages reload
        /// on any notification that has parameters, and the destroy list reloads only for the
        /// current city.
        /// </summary>
        public void cb_SELF_BUILDING_DAMAGE(object sender, ServerEventNotification notification)
        {
            if (notification.Note.getParams().Count < 1)
            {
                return;
            }
            PostHelper.getCityCarriages();

            int cityId = notification.Note.getParams()[0];
            int cityBuildingId = notification.Note.getParams()[1];
            int decrLevel = notification.Note.getParams()[2];
            

            if (cityId == GameState.currentCity.id)
            {
                PostHelper.getCityBuildingDestroyList(cityId);
            }

            // When the city entry is non-null, its name is formatted into BUILDINGS_WERE_DAMAGED
            // and shown as a notification.
            City city = GameState.currentUser.cityList[cityId];
            if (city != null)
            {
                NotificationControl.Show(string.Format(TextConstants.BUILDINGS_WERE_DAMAGED(), city.name));
            }

        }

        /// <summary>
        /// Reloads user bonuses; the notification body is not read.
        /// </summary>
        public void cb_SELF_SUBSCRIPTION_EXPIRE(object sender, ServerEventNotification notification)
        {
            PostHelper.getUserBonuses();
        }

        public void cb_SELF_TAKE_DAILY_BONUS(object sender, ServerEventNotification notification)
        {
            JSONObject notificationData = new JSONObject(notification.Note.getData());
        }

        /// <summary>
        /// Uses notification.CityId rather than params. Resources are requested only when that id
        /// is the current city.
        /// </summary>
        public void cb_NEED_UPDATE_CITY_RESOURCES(object sender, ServerEventNotification notification)
        {
            if (GameState.currentCity.id != notification.CityId)
            {
                return;
            }
            PostHelper.getCityResources(notification.CityId);
        }

        /// <summary>
        /// Passes the event id, narrowed to int, and the new status from ServerEventInfo on to
        /// ActionHelper.
        /// </summary>
        public void cb_EVENT_STATUS_CHANGED(object sender, ServerEventNotification notification)
        {
            ActionHelper.processEventStatusChanged((int)notification.ServerEventInfo.getEventId(), notification.ServerEventInfo.getStatus());
        }

        /// <summary>
        /// Payload keys are coord, userId, login and name. coord packs both map coordinates as x *
        /// 10000 + y; for example, 1230456 gives x = 123 and y = 456, so y has to stay below 10000.
        /// </summary>
        public void cb_CLAN_SEND_NEED_HELP(object sender, ServerEventNotification notification)
        {
            JSONObject notificationData = new JSONObject(notification.Note.getData());
            int coord = notificationData.getInt("coord");
            int userId = notificationData.getInt("userId");
            int x = (int)(coord / 10000);
            int y = coord % 10000;
            string login = notificationData.getString("login");
            string name = notificationData.getString("name");
            // Every member reloads the clan's help list, including the requester. Only other
            // members get the AssistantSmallWindow prompt, which shows REINFORCEMENT_NEED filled
            // with login, name, x and y and has an OK button that closes the window.
            PostHelper.getClanArmyWhoNeedHelp(GameState.currentUser.clanId);
            if (GameState.currentUser.id != userId)
            {
                AssistantSmallControl window = ((AssistantSmallControl)(ControlCollection.getInstance().getNamedControl("AssistantSmallWindow")));
                new IOpenAssistantSmallClick(string.Format(TextConstants.REINFORCEMENT_NEED(),login,name,x,y), TextConstants.OK(), new ICloseClick(window)).onClick();
            }
        }

        /// <summary>
        /// Reloads user and city carriages, then asks for reports after the last key in
        /// currentUser.reports, or the first batch when there are none. companyReports is not
        /// consulted here.
        /// </summary>
        public void cb_ALIEN_WAGGON_ARRIVAL(object sender, ServerEventNotification notification)
        {
            PostHelper.getUserCarriages();
            PostHelper.getCityCarriages();
            if (GameState.currentUser.reports.Count > 0)
            {
                PostHelper.getReportList(GameState.currentUser.reports.Last().Key.Value, 1);
            }
            else
            {
                PostHelper.getReportList(1);
            }
        }

        /// <summary>
        /// Reloads both carriage lists without requesting reports.
        /// </summary>
        public void cb_ALIEN_WAGGON_CAMPAIGN(object sender, ServerEventNotification notification)
        {
            PostHelper.getUserCarriages();
            PostHelper.getCityCarriages();
        }

        /// <summary>
        /// Follows the same steps as cb_ALIEN_WAGGON_ARRIVAL: both carriage lists, then reports
        /// after the last known id.
        /// </summary>
        public void cb_SELF_WAGON_ARRIVAL(object sender, ServerEventNotification notification)
        {
            PostHelper.getUserCarriages();
            PostHelper.getCityCarriages();
            if (GameState.currentUser.reports.Count > 0)
            {
                PostHelper.getReportList(GameState.currentUser.reports.Last().Key.Value, 1);
            }
            else
            {
                PostHelper.getReportList(1);
            }
        }

        /// <summary>
        /// Carriages only, as with the campaign notification.
        /// </summary>
        public void cb_SELF_WAGON_RETURN(object sender, ServerEventNotification notification)
        {
            PostHelper.getUserCarriages();
            PostHelper.getCityCarriages();
        }

        /// <summary>
        /// Shared by BUILDING_BUILT and BUILDING_BUILT_REMOTE. With params, [0] names the city and
        /// [1] its ObjectType, and that city's queue and building list are reloaded; the clan hall
        /// total is also reloaded when a clan hall was built and the user has one. Without params,
        /// the current city is used.
        /// </summary>
        public void cb_BUILDING_BUILT(object sender, ServerEventNotification notification)
        {
            if (notification.Note.getParams().Count > 0)
            {
                int cityId = notification.Note.getParams()[0];
                int type = notification.Note.getParams()[1];
                PostHelper.getBuildingQueue(cityId);
                PostHelper.getCityBuildingList(cityId);
                if ((ObjectType)type == ObjectType.OBJECTTYPE_CLANHALL && GameState.currentUser.clanHall != null)
                {
                    PostHelper.getTotalClanHall(GameState.currentUser.clanHall.id);
                }
            }
            else
            {
                PostHelper.getBuildingQueue();
                PostHelper.getCityBuildingList(GameState.currentCity.id);
            }
            PostHelper.getCityCarriages();                        
        }

        /// <summary>
        /// The current city's resources and science queue are queued through queRequest, with the
        /// id as a string, before the payload is read. They are therefore requested even when the
        /// science finished in another city. The message is shown only for the current city.
        /// </summary>
        public void cb_SELF_SCIENCE_FINISHED(object sender, ServerEventNotification notification)
        {
            PostHelper.queRequest((int)PostRequestorType.getCityResources, GameState.currentCity.id.ToString());
            PostHelper.queRequest((int)PostRequestorType.getScienceQueue, GameState.currentCity.id.ToString());            

            JSONObject notificationData = new JSONObject(notification.Note.getData());
            int cityId = notificationData.getInt("city_id");
            if (cityId != GameState.currentCity.id)
            {
                return;
            }
            // science_id must be a valid key of GameState.science to supply the name used in the
            // SCIENCE_FINISHED message.
            string scienceName = GameState.science[notificationData.getInt("science_id")].name;
            string scienceLevel = notificationData.getString("science_level");
            
            string delivered = string.Format(TextConstants.SCIENCE_FINISHED(), GameState.currentCity.name, scienceName);
            NotificationControl.Show(delivered);
        }

        /// <summary>
        /// Both clanmate finish notifications reload the same clan help queue for the user's clan
        /// id.
        /// </summary>
        public void cb_CLANMATE_BUILDING_FINISH(object sender, ServerEventNotification notification)
        {
            PostHelper.getClanHelpQueue(GameState.currentUser.clanId);
        }

        /// <summary>
        /// Same refresh as cb_CLANMATE_BUILDING_FINISH; no parameters are read.
        /// </summary>
        public void cb_CLANMATE_SCIENCE_FINISH(object sender, ServerEventNotification notification)
        {
            PostHelper.getClanHelpQueue(GameState.currentUser.clanId);
        }

        /// <summary>
        /// Reloads the building queue through the parameterless overload.
        /// </summary>
        public void cb_ACCELERATE_BUILDING_CLANMATE(object sender, ServerEventNotification notification)
        {
            PostHelper.getBuildingQueue();
        }

        /// <summary>
        /// Resources are queued through queRequest, as in cb_SELF_SCIENCE_FINISHED, while the queue
        /// uses the direct getScienceQueue call.
        /// </summary>
        public void cb_ACCELERATE_SCIENCE_CLANMATE(object sender, ServerEventNotification notification)
        {
            PostHelper.queRequest((int)PostRequestorType.getCityResources, GameState.currentCity.id.ToString());
            PostHelper.getScienceQueue();
        }

        /// <summary>
        /// Params are [0], the city, and [1], the city building id. Only a building found by that
        /// id in the current city is restored. A restored wall updates every wall object on the
        /// visible map; any other building updates only itself.
        /// </summary>
        public void cb_SELF_BUILDING_RESTORE(object sender, ServerEventNotification notification)
        {
            if (notification.Note.getParams().Count > 0)
            {
                int cityId = notification.Note.getParams()[0];
                int cityBuildingId = notification.Note.getParams()[1];

                if (cityId == GameState.currentCity.id)
                {
                    ObjectPosition restoreBuilding = GameState.currentCity.getBuildingByCityBuildingId(cityBuildingId);

                    if (restoreBuilding != null)
                    {
                        // Walls are handled as a group: every wall on the map takes the restored
                        // wall's real building id and its level.
                        if (restoreBuilding.baseObject.type == Actions.OBJECT_TYPE_WALL)
                        {
                            List<ObjectPosition> walls = VisibleMap.instance().objects.getAllObjectsByType((int)Actions.OBJECT_TYPE_WALL);
                            foreach (ObjectPosition wall in walls)
                            {
                                // Each wall's buildingId is set back to the restored wall's
                                // realBuildingId, isDestroy is cleared and both timers are zeroed.
                                // The level is looked up in GameState.ServerBuildingList, which
                                // must contain that id.
                                wall.getBuildingInfo().buildingId = restoreBuilding.bParams.realBuildingId;
                                wall.bParams.isDestroy = false;
                                wall.bParams.timeToRestore = 0;
                                wall.bParams.timeDestroy = 0;
                                // The old level is saved before it is overwritten so that a wall
                                // that stood at level 0 can be detected.
                                int oldBuildingLevel = wall.buildingLevel;
                                wall.buildingLevel = (int)GameState.ServerBuildingList[restoreBuilding.bParams.realBuildingId].level;
                                // A wall that was at level 0 is replaced by a new
                                // AddableMapObject. It is placed at the coordinates stored in
                                // GameState.wallCoords under its binName and carries the new
                                // level, id and building id. The old object is then removed from
                                // the map.
                                if (oldBuildingLevel == 0)
                                {
                                    UnityEngine.Vector3 pos = GameState.wallCoords[wall.getBuildingInfo().binName];
                                    MapObject baseObject = IDrawableObjectCollection.getMapObject(wall.getBuildingInfo().binName);
                                    AddableMapObject obj = new AddableMapObject(baseObject, pos, 1, true, 0, wall.buildingLevel, wall.id, 0, wall.getBuildingInfo().buildingId);
                                    VisibleMap.instance().objects.addObjectToAddableObjects(obj);
                                    VisibleMap.instance().objects.remove(wall);
                                }
                            }
                        }
                        else
                        {
                            // The same field resets as for walls, applied only to this building
                            // and without replacing its map object.
                            restoreBuilding.getBuildingInfo().buildingId = restoreBuilding.bParams.realBuildingId;
                            restoreBuilding.bParams.isDestroy = false;
                            restoreBuilding.bParams.timeToRestore = 0;
                            restoreBuilding.bParams.timeDestroy = 0;
                            restoreBuilding.buildingLevel = (int)GameState.ServerBuildingList[restoreBuilding.bParams.realBuildingId].level;
                        }
                    }
                }
            }
        }
    }
}

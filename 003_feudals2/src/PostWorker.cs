// Values decided here for the constants the login path reads (CommonConstants, written by helper-6):
//   REQUEST_WELLCOM_FRAME = 2010     afterLoginAction asks with user_id; the answer is the first frame: the user's
//                                    data (afterGetUniversalUserInfo, DataLinks 2010) and the main city's (afterGetUniversalCityInfo)
//   REQUEST_FINISHED_TUTORIAL = 3002 (globalId, tutorialFinish, 0), the same getter and arguments as the bank promo timer
//                                    (UserBonusControl: UICountDown.getStatusPromoBonusMainWindow); answer -> afterGetPromo
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using Synelix;
using SynelixFeudals;
using UnityEngine;

namespace feudals2
{
    // The request queue behind PostHelper.queRequest: sends the requests as form POSTs of PostHelper.makeRequest's fields
    // to wrapper2.php on the game's main coroutines (API.mainThread), in order, and hands each JSON answer to its
    // AfterGetHelper handler, to the action waiting for it, and to DataLinks.
    public class PostWorker
    {
        /// <summary>
        /// Gate for sending: while it is false, take returns an empty batch and queued requests
        /// stay in order. work keeps polling every frame, so setting it true later releases them
        /// without another addRequest.
        /// </summary>
        public static volatile bool ShoodSend = false;

        // The wrapper URLs ({0} the domain, {1} the player's server); a run may point them elsewhere (a test, at a local listener).
        public static string GlobalUrl = ServiceConstants.GlobalServerWrapperUrl;
        /// <summary>
        /// Both URLs are read by url on every send, so changing one also affects requests already
        /// queued but not yet sent.
        /// </summary>
        public static string LocalUrl = ServiceConstants.LocalServerWrapperUrl;

        // Account getters go to the global server; the rest to the player's server s{GameState.server}.
        static readonly HashSet<int> globalGetters = new HashSet<int> { 10, 11, 12, 13, 14, 16, 17, 19, 29, 30, 31, 37, 39, 2000, 2032, 3002, 3015, 3017 };

        /// <summary>
        /// Target for hidden handlers that are instance methods; static ones are invoked with a
        /// null target.
        /// </summary>
        static readonly AfterGetHelper helper = new AfterGetHelper();

        // getter id -> AfterGetHelper handler of its answer
        static readonly Dictionary<int, Action<JSONObject>> handlers = new Dictionary<int, Action<JSONObject>>
        {
            { 10, AfterGetHelper.afterCreateNewGlobalUser },
            { 11, AfterGetHelper.afterPartnerGlobalUserAuth },
            { 12, AfterGetHelper.afterLoginAction },
            { 13, AfterGetHelper.afterLoginAction },
            { 14, AfterGetHelper.afterDeanonimize },
            { 19, AfterGetHelper.afterDeanonimize },
            { 25, hidden("afterSetRelation") },
            { 91, hidden("afterDeleteMessage") },
            { 95, hidden("afterDeleteMessageChain") },
            { 96, hidden("afterRecoveryMessage") },
            { 97, hidden("afterRecoveryMessageChain") },
            { 110, AfterGetHelper.afterUserGetAward },
            { 144, AfterGetHelper.afterChangeClanName },
            { 147, AfterGetHelper.afterChangeClanDescription },
            { 150, AfterGetHelper.afterClanAcceptInvite },
            { 155, AfterGetHelper.afterGetChangeClanMember },
            { 158, AfterGetHelper.afterClanAcceptInviteRequest },
            { 159, AfterGetHelper.afterClanDeclineInvite },
            { 162, AfterGetHelper.afterClanSetPost },
            { 2000, hidden("afterGetServerList") },
            { 2001, AfterGetHelper.afterGetServerTime },
            { 2002, AfterGetHelper.afterGetServerVersion },
            { 2010, jso => { AfterGetHelper.afterGetUniversalUserInfo(jso); if (jso.has("City")) AfterGetHelper.afterGetUniversalCityInfo(jso); } },
            { 2011, AfterGetHelper.afterGetUniversalCityInfo },
            { 2012, AfterGetHelper.afterGetTotalPremium },
            { 2013, AfterGetHelper.afterGetTotalClanHall },
            { 2020, AfterGetHelper.afterGetUserInfo },
            { 2021, AfterGetHelper.afterGetCityList },
            { 2022, AfterGetHelper.afterGetUserBonuses },
            { 2024, AfterGetHelper.afterGetUserAchievements },
            { 2027, AfterGetHelper.afterGetUserProgresses },
            { 2028, AfterGetHelper.afterGetUserQuests },
            { 2029, AfterGetHelper.afterGetUserTimers },
            { 2035, hidden("afterMercenariesUpgrade") },
            { 2036, AfterGetHelper.afterGetUserPremiumItems },
            { 2037, AfterGetHelper.afterGetUserOnlineBonus },
            { 2038, AfterGetHelper.afterGetCarriageMovement },
            { 2040, AfterGetHelper.afterGetCityInfo },
            { 2041, AfterGetHelper.afterGetCityResources },
            { 2042, AfterGetHelper.afterGetCityBuildingList },
            { 2043, AfterGetHelper.afterGetCityReinforce },
            { 2044, AfterGetHelper.afterGetCityResearchList },
            { 2045, AfterGetHelper.afterGetCityScience },
            { 2046, AfterGetHelper.afterGetCityRooms },
            { 2047, AfterGetHelper.afterGetCityTroopList },
            { 2048, AfterGetHelper.afterGetCityHero },
            { 2050, AfterGetHelper.afterGetSettlersMovement },
            { 2051, AfterGetHelper.afterGetCityPassiveBuffs },
            { 2052, hidden("afterGetCityProductivity") },
            { 2053, AfterGetHelper.afterGetGarbageInfo },
            { 2055, AfterGetHelper.afterGetCityHospitalTroops },
            { 2056, jso => GameState.currentCity.name = jso.getString("name") },
            { 2057, AfterGetHelper.afterGetCityCarriageCount },
            { 2058, AfterGetHelper.afterGetCityDestroydBuilding },
            { 2062, AfterGetHelper.afterGetBuildingExists },
            { 2063, AfterGetHelper.afterGetCityBuildingQueue },
            { 2066, AfterGetHelper.afterGetBuildingDestroyQueue },
            { 2072, AfterGetHelper.afterGetCityRoomExists },
            { 2073, AfterGetHelper.afterGetCityRoomQueue },
            { 2074, AfterGetHelper.afterRoomBonusActivate },
            { 2082, hidden("afterGetResearchExists") },
            { 2083, AfterGetHelper.afterGetCityResearchQueue },
            { 2092, AfterGetHelper.afterGetCityScienceExists },
            { 2093, AfterGetHelper.afterGetCityScienceQueue },
            { 2101, hidden("afterGetMailNew") },
            { 2103, AfterGetHelper.afterGetMessageChain },
            { 2104, AfterGetHelper.afterGetMailDialogs },
            { 2105, AfterGetHelper.afterGetMailDialogs },
            { 2106, hidden("afterGetMailDialogsCount") },
            { 2114, hidden("afterGetReportTypeStrings") },
            { 2121, AfterGetHelper.afterGetUserMarkers },
            { 2122, AfterGetHelper.afterGetMapCells },
            { 2126, AfterGetHelper.afterGetGiftCellsInfo },
            { 2127, AfterGetHelper.afterGetRandomFreeCord },
            { 2130, AfterGetHelper.afterGetRating },
            { 2131, AfterGetHelper.afterGetClanRating },
            { 2132, AfterGetHelper.afterGetClanHallRating },
            { 2143, AfterGetHelper.afterGetCityTroopProductionQueue },
            { 2160, AfterGetHelper.afterGetArmyMovement },
            { 2161, AfterGetHelper.afterGetArmyTroops },
            { 2162, AfterGetHelper.afterGetArmyMovementCompany },
            { 2163, AfterGetHelper.afterGetArmyDistance },
            { 2164, AfterGetHelper.afterGetAllArmyMovementToCity },
            { 2170, AfterGetHelper.afterGetTradeCityLots },
            { 2171, AfterGetHelper.afterGetTradeLots },
            { 2176, AfterGetHelper.afterGetUserLots },
            { 2181, AfterGetHelper.afterGetClanInfo },
            { 2182, AfterGetHelper.afterGetClanMembers },
            { 2183, hidden("afterGetClanOpponents") },
            { 2184, AfterGetHelper.afterGetClanInvite },
            { 2185, AfterGetHelper.afterGetClanNews },
            { 2187, hidden("afterGetClanAchievements") },
            { 2188, AfterGetHelper.afterGetClanInvites },
            { 2191, AfterGetHelper.afterGetClanArmyWhoNeedHelp },
            { 2193, AfterGetHelper.afterGetMinistryActivate },
            { 2194, AfterGetHelper.afterGetClanCallHelpResources },
            { 2195, AfterGetHelper.afterGetClanmateHelpQueue },
            { 2196, AfterGetHelper.afterGetTotalClan },
            { 2197, AfterGetHelper.afterGetClanAttacksFromClan },
            { 2198, AfterGetHelper.afterGetClanAttacksToClan },
            { 2199, jso => AfterGetHelper.afterGetClanArmies(jso, 2199) },   // afterGetClanAttacks fills attacksToClanhall, DataLinks links 2199 to clanAttacks
            { 2200, jso => AfterGetHelper.afterGetClanArmies(jso, 2200) },
            { 2201, AfterGetHelper.afterAllClanhalls },
            { 2202, jso => GameState.clanActivities = jso },
            { 2323, hidden("afterGetFillWarehouseUpdate") },
            { 2330, AfterGetHelper.afterGetField },
            { 2342, AfterGetHelper.afterGetUnionScienceExists },
            { 2344, hidden("afterGetUnionScienceActivateExists") },
            { 2345, hidden("afterGetUnionScienceCooldownExists") },
            { 2371, hidden("afterMercenariesUpgrade") },
            { 2401, AfterGetHelper.afterGetChatMessages },
            { 2402, AfterGetHelper.afterGetChatMessages },
            { 3001, AfterGetHelper.afterGetPurchasePositions },
            { 3002, AfterGetHelper.afterGetPromo },
            { 3008, AfterGetHelper.afterGetRespectContractsEvents },
            { 3009, AfterGetHelper.afterGetUserRespect },
            { 3011, jso => ControlHelper.updateSendArmyFinalValues(jso.getLong("time"), jso.getInt("attack"), jso.getInt("capacity")) },
            { 3013, AfterGetHelper.afterGetLastCampaignPoint },
            { 3015, AfterGetHelper.afterGetUserSettings },
            { 3017, AfterGetHelper.afterGetGooglePurchase },
        };

        // getter id -> the message of its error answer in the window that asked (ChangeAccaunt's login while it is up)
        static readonly Dictionary<int, Action<JSONObject>> errorHandlers = new Dictionary<int, Action<JSONObject>>
        {
            { 12, jso => { ChangeAccountControl control = (ChangeAccountControl)ControlCollection.getInstance().getNamedControl("ChangeAccaunt"); if (control.isVisible()) control.showMessage(1); } },
            { 14, jso => ((EnterNamePartnerControl)ControlCollection.getInstance().getNamedControl("EnterNameWindowPartner")).showRestriction() },
            { 19, jso => ((EnterNamePartnerControl)ControlCollection.getInstance().getNamedControl("EnterNameWindowPartner")).showRestriction() },
        };

        /// <summary>
        /// One queued call. key is the ticket from addRequest that is later passed to ActionHelper
        /// with the answer, getter picks the URL and the handler, and param holds the five raw
        /// arguments.
        /// </summary>
        class Request
        {
            internal int key;
            internal int getter;
            internal string[] param;
        }

        /// <summary>
        /// Shared by callers of addRequest and the work coroutine; addRequest and take touch it
        /// only under lock(queue), which also guards lastKey and the start of a worker.
        /// </summary>
        static readonly List<Request> queue = new List<Request>();
        /// <summary>
        /// Keys start at 1 and grow by one per request for the whole run, since the counter is
        /// never reset.
        /// </summary>
        static int lastKey = 0;
        /// <summary>
        /// The Yielder whose coroutine drains the queue, or null; a coroutine keeps looping only
        /// while this still points to its own yielder.
        /// </summary>
        static Yielder worker;

        public static int addRequest(int getter, string param1, string param2, string param3, string param4, string param5)
        {
            Request request = new Request { getter = getter, param = new[] { param1, param2, param3, param4, param5 } };
            lock (queue)
            {
                // Assigned under the lock, so keys follow queue order: the first request gets 1,
                // the next gets 2.
                request.key = ++lastKey;
                queue.Add(request);
                // A coroutine starts only when API.mainThread exists and is not already the
                // worker. Without a main thread the request waits in the queue until a later
                // addRequest finds one. When mainThread changes, the old coroutine sees worker
                // replaced and stops at its next loop check.
                if (API.mainThread != null && worker != API.mainThread)
                {
                    worker = API.mainThread;
                    worker.StartCoroutine(work(worker));
                }
            }
            // Callers can match this against the key ActionHelper receives with the answer.
            return request.key;
        }

        // AfterGetHelper's private handlers
        static Action<JSONObject> hidden(string name)
        {
            // Looks the method up by name with any visibility, static or instance, taking exactly
            // one JSONObject; this runs once, when the handlers dictionary is built.
            MethodInfo m = typeof(AfterGetHelper).GetMethod(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static, null, new[] { typeof(JSONObject) }, null);
            // Invoke wraps whatever the handler throws in TargetInvocationException, and answer
            // unwraps it to InnerException when logging.
            return jso => m.Invoke(m.IsStatic ? null : helper, new object[] { jso });
        }

        static string url(int getter)
        {
            // Example: getter 3002 is in globalGetters, so GlobalUrl is filled; getter 2041 is
            // not, so LocalUrl gets the domain and the GameState.server current at this moment.
            return string.Format(globalGetters.Contains(getter) ? GlobalUrl : LocalUrl, ServiceConstants.MainDomain, GameState.server);
        }

        // the next requests to send: one, or with useMultiRequest all the queued ones in a row for the same URL
        static List<Request> take()
        {
            lock (queue)
            {
                List<Request> batch = new List<Request>();
                // While sending is off nothing is removed, so the queue keeps its order until
                // ShoodSend turns true.
                if (!ShoodSend) return batch;
                // The first request is always taken, and further ones join only while
                // useMultiRequest is on and their URL equals the first's; the first mismatch stops
                // the batch. Example: queue 2041, 2093, 3002, 2040 gives the batch 2041, 2093,
                // then 3002 alone, then 2040.
                while (queue.Count > 0 && (batch.Count == 0 || (ServiceConstants.useMultiRequest && url(queue[0].getter) == url(batch[0].getter))))
                {
                    batch.Add(queue[0]);
                    queue.RemoveAt(0);
                }
                return batch;
            }
        }

        // one request: makeRequest's fields; several: each one's fields prefixed "{i}_", and "multi" = their count
        static WWWForm form(List<Request> batch)
        {
            WWWForm form = new WWWForm();
            for (int i = 0; i < batch.Count; i++)
            {
                Request r = batch[i];
                // makeRequest builds the fields from the first four arguments; the fifth is added
                // as param5 only when it is not null.
                Dictionary<string, string> fields = PostHelper.makeRequest(r.getter, r.param[0], r.param[1], r.param[2], r.param[3]);
                if (r.param[4] != null) fields.Add("param5", r.param[4]);
                foreach (KeyValuePair<string, string> field in fields)
                    form.AddField(batch.Count == 1 ? field.Key : i + "_" + field.Key, field.Value);
            }
            if (batch.Count > 1) form.AddField("multi", batch.Count);
            return form;
        }

        static IEnumerator work(Yielder yielder)
        {
            try
            {
                while (worker == yielder)
                {
                    List<Request> batch = take();
                    if (batch.Count == 0)
                    {
                        // With nothing to send, the coroutine waits one frame and looks again, so
                        // it stays alive while the queue is empty or sending is off.
                        yield return true;
                        continue;
                    }
                    // Every request in the batch shares the first one's URL, as take guarantees.
                    WWW www = new WWW(url(batch[0].getter), form(batch));
                    while (!www.isDone) yield return true;

                    JSONObject[] answers = null;
                    // A transport error leaves answers null and goes straight to connectionFailed
                    // without reading the body.
                    if (string.IsNullOrEmpty(www.error))
                    {
                        try
                        {
                            string text = www.text.Trim();
                            answers = new JSONObject[batch.Count];
                            // A single request expects one JSON object, and a batch expects an
                            // array holding one object per request, in the order they were sent.
                            if (batch.Count == 1) answers[0] = new JSONObject(text);
                            else
                            {
                                JSONArray arr = new JSONArray(text);
                                for (int i = 0; i < batch.Count; i++) answers[i] = arr.getJSONObject(i);
                            }
                        }
                        catch (Exception e)
                        {
                            Log.e("PostWorker", "not an answer: " + www.text, e);
                            // When parsing fails, the whole batch is handled as a failed
                            // connection, including requests whose answers had already parsed.
                            answers = null;
                        }
                    }
                    if (answers == null)
                    {
                        // Failed requests are not requeued: each gets an error answer through
                        // ActionHelper, and the loop moves on to the next batch.
                        connectionFailed(batch, www.error);
                        continue;
                    }
                    // A parsed body counts as a live link, even if some answers carry an error.
                    connectionState().phpState.UpdateState = true;
                    // Answers are dispatched in batch order, which is queue order.
                    for (int i = 0; i < batch.Count; i++) answer(batch[i], answers[i]);
                }
            }
            finally
            {
                // The check keeps a newer worker registered when this coroutine is the one that
                // was replaced.
                if (worker == yielder) worker = null;   // ended by an error: the next request starts it again
            }
        }

        static void answer(Request request, JSONObject jso)
        {
            // An error answer goes to ActionHelper and to any errorHandlers entry, but never to
            // ServerStaticDataLoader, handlers or DataLinks.
            if (jso.has("error"))
            {
                Log.e("PostWorker", "getter " + request.getter + " answered an error: " + jso.ToString());
                ActionHelper.processActionsJsoResponse(request.getter, jso, request.key);
                if (errorHandlers.ContainsKey(request.getter)) errorHandlers[request.getter](jso);
                return;
            }
            try
            {
                // Every non-error answer goes to ServerStaticDataLoader first, before ActionHelper
                // or the handler sees it.
                ServerStaticDataLoader.load(jso);
                // The mapped handler runs only when ActionHelper returns false. A getter with no
                // entry is then seen only by the loader and DataLinks.
                if (!ActionHelper.processActionsJsoResponse(request.getter, jso, request.key) && handlers.ContainsKey(request.getter))
                    handlers[request.getter](jso);
            }
            catch (Exception e)
            {
                // Exceptions from the loader, ActionHelper or the handler are logged and
                // swallowed, so one bad answer does not stop the rest of the batch.
                Log.e("PostWorker", "getter " + request.getter + " answer " + jso.ToString(), e is TargetInvocationException ? e.InnerException : e);
            }
            // Runs even when the handling above threw, so interfaces tied to this getter refresh
            // after every non-error answer.
            DataLinks.startUpdateInterfacesByGetter(request.getter);
        }

        static void connectionFailed(List<Request> batch, string error)
        {
            Log.e("PostWorker", "no answer from " + url(batch[0].getter) + ": " + error);
            // Marks the server link as down; the next parsed body in work marks it up again.
            connectionState().phpState.UpdateState = false;
            foreach (Request request in batch)
                ActionHelper.processActionsJsoResponse(request.getter, new JSONObject("{\"error\":\"no connection\"}"), request.key);
            // With the window disabled, the failure is only logged and reported to the actions.
            if (!ServiceConstants.showDisconnectionWindow) return;
            try
            {
                BadConnectionControl badConnect = (BadConnectionControl)ControlCollection.getInstance().getNamedControl("BadConnectionWindow");
                // The window is shown only if it is not already visible, so a run of failures
                // opens one window, not one per batch.
                if (!badConnect.isVisible())
                    badConnect.showOneButton(TextConstants.SERVER_CONNECTION_IS_LOST(), TextConstants.UPDATE(), new IUpdateConnectionClick());
            }
            catch (Exception e)
            {
                // Any exception from finding or showing the window is logged here instead of
                // ending the work coroutine.
                Log.e("PostWorker", "BadConnectionWindow", e);
            }
        }

        static ConnectionState connectionState()
        {
            // Uses the running PhpServerData's state, and falls back to ConnectionState.Instance
            // while no PhpServerData exists.
            return PhpServerData.instance != null ? PhpServerData.instance.ConnectionState : ConnectionState.Instance;
        }
    }
}

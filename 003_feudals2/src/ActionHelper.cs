/*
 * Routes server replies and event status changes to the registered actions.
 * `processActionsJsoResponse` matches a reply to its action by request key and stores the event id
 * from the JSON. If a status for that id was already recorded in `missingEvents`, it is replayed.
 * `processEventStatusChanged` finishes or fails every active action with the given event id, or
 * otherwise records the status for later. `onConnectionRestoreAction` runs the recovery runnables
 * of actions that already hold an event id.
 */
using UnityEngine;

using java.lang;

using Com.synelix.proto;
using System;
using System.Collections.Generic;


namespace feudals2 {
    public class ActionHelper {

    /// <summary>
    /// This default recovery runs only when auth data exists. It re-authenticates and removes the
    /// queued mail, report and news events from the event queue, then clears `evMail`.
    /// </summary>
    public static java.lang.Runnable defaultAfterStartRecoveryActionRunnable = new java.lang.Runnable(new Run(delegate {
                                                                                                                Log.w("ActionHelper", "defaultAfterStartRecoveryActionRunnable called!");
                                                                                                                if (GameState.authData != null) {
                                                                                                                    PostHelper.userAuth();
                                                                                                                    EventQueue.instance().Remove(GameState.evMail);
                                                                                                                    EventQueue.instance().Remove(GameState.evReport);
                                                                                                                    EventQueue.instance().Remove(GameState.evNews);
                                                                                                                    GameState.evMail = null;
                                                                                                                }
                                                                                                            }));

    public static bool processActionsJsoResponse(int executedWrapperId, JSONObject jso, int requestKey) {
        bool processed = false;
        // Skips the search when this wrapper id has no pending requests; the search itself matches
        // on request key alone.
        if (ActionCollection.getActiveRequestsCountForWrapperId(executedWrapperId) > 0) {
            AbstractAction action = null;

            foreach (AbstractAction a in ActionCollection.activeActions) {
                if (a.RequestKey == requestKey) {
                    action = a;
                    break;
                }
            }

            if (null != action) {
                processed = true;
                bool gotEventId = false;
                Log.d("ActionHelper", "processActionsJsoResponse executedWrapperId: " + executedWrapperId + " jso: " + jso.ToString());
                try {
                    // A missing or unreadable event_id gives 0, so `gotEventId` stays false, as it
                    // also does if an exception is thrown.
                    gotEventId = action.setEventId(action.onPostExecuted(jso));
                }
                catch (System.Exception t) {
                    Log.e("ActionHelper", "processActionsJsoResponse executedWrapperId: " + executedWrapperId + " jso: " + jso.ToString(), t);
                }
                if (gotEventId) {
                    Log.d("ActionHelper", "got event_id");
                    long eventId = action.getEventId();
                    // A status that arrived before this reply is applied now; the `missingEvents`
                    // entry is left in place.
                    if (ActionCollection.missingEvents.ContainsKey(eventId)) {
                        ServerEventStatus newStatus = ActionCollection.missingEvents[eventId];
                        Log.d("ActionHelper", "missingEvents has record for eventId: " + eventId);
                        processEventStatusChanged(eventId, newStatus);
                    }
                }
            }
        }
        // Unmatched replies are reported as errors only for wrapper ids below 2000.
        if (!processed && executedWrapperId < 2000) {
            Log.e("ActionHelper", "wrapper event is not converted to Action!!! processActionsJsoResponse executedWrapperId: " + executedWrapperId + " jso: " + ((null != jso) ? jso.ToString() : "null"));
        }
        return processed;
    }

    public static void processEventStatusChanged(long eventId, ServerEventStatus newStatus) {
        bool found = false;
        List<AbstractAction> activeActionsClone;
        lock (ActionCollection.activeActions) {
            // Iterates over a copy because finishing or failing an action removes it from
            // `activeActions`, which would break a loop over the original list.
            activeActionsClone = new List<AbstractAction>(ActionCollection.activeActions);
        }
        // With no active actions it returns early, so the status is not recorded in
        // `missingEvents` in this case.
        if (null == activeActionsClone || activeActionsClone.Count < 1) {
            return;
        }
        foreach (EventProcessingInterface evinterface in activeActionsClone) {
            if (evinterface.getEventId() != eventId) continue;
            found = true;
            // SES_EXECUTED finishes the action, while SES_FAILED and any other status except
            // SES_NEW fail it. SES_NEW leaves it pending and only logs.
            if (newStatus == ServerEventStatus.SES_EXECUTED) {
                Log.d("ActionHelper", "1. before processEventFinished(). processEventStatusChanged eventId: " + eventId + " newStatus: " + newStatus);
                evinterface.processEventFinished();
            } else if (newStatus == ServerEventStatus.SES_FAILED) {
                Log.d("ActionHelper", "2. before processEventFailed(). processEventStatusChanged eventId: " + eventId + " newStatus: " + newStatus);
                evinterface.processEventFailed();
            } else if (newStatus != ServerEventStatus.SES_NEW) {
                Log.d("ActionHelper", "3. before processEventFailed(). processEventStatusChanged eventId: " + eventId + " newStatus: " + newStatus);
                evinterface.processEventFailed();
            } else {
                Log.e("ActionHelper", "missing clause!!! processEventStatusChanged eventId: " + eventId + " newStatus: " + newStatus);
            }
        }
        // No action had this id yet, so the status is stored, or overwritten, for
        // `processActionsJsoResponse` to replay once the reply arrives.
        if (!found) {
            if (!ActionCollection.missingEvents.ContainsKey(eventId)) {
                ActionCollection.missingEvents.Add(eventId, newStatus);
                Log.d("ActionHelper", "activeActions doesnot know about eventId: " + eventId + ". Added to missingEvents");
            } else {
                ActionCollection.missingEvents[eventId] = newStatus;
                Log.e("ActionHelper", "activeActions doesnot know about eventId: " + eventId + ". But missingEvents already knows about this!");
            }
        }
    }

    public static void onConnectionRestoreAction() {
        // The set makes a runnable shared by several actions run only once, and actions without an
        // event id add nothing to it.
        HashSet<java.lang.Runnable> setOfRunnables = new HashSet<java.lang.Runnable>();
        foreach (var actevent in ActionCollection.activeActions) {
            java.lang.Runnable runnable = actevent.AfterStartRecoveryActionRunnable();

            if (null == runnable) continue;
            if (!setOfRunnables.Contains(runnable)) {
                if (((AbstractAction)actevent).hasEventId()) {
                    setOfRunnables.Add(runnable);
                }
            }
        }
        // If any action uses the default runnable, only the default runs; every other runnable is
        // skipped, and the default's exceptions are not caught here.
        if (setOfRunnables.Contains(defaultAfterStartRecoveryActionRunnable)) {
            defaultAfterStartRecoveryActionRunnable.run();
        } else {
            foreach (java.lang.Runnable r in setOfRunnables) {
                try {
                    r.run();
                }
                catch (System.Exception t) {
                    Log.stackTraceThrowable(t);
                }
            }
        }
    }
}
}

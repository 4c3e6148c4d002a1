/*
 * Holds static state shared by all actions: the list of active actions, a per-wrapper-id count of
 * pending requests, and statuses for event ids that arrived before any action held that id.
 * `register` and `unregister` keep the count equal to the number of registered actions for that
 * wrapper id, and each action must go through `unregister` once to release its slot.
 */
using System;
using System.Collections.Generic;

using java.lang;

using Com.synelix.proto;

namespace feudals2
{
    public class ActionCollection {
    public ActionCollection() {}

    protected internal static volatile List<AbstractAction> activeActions = new List<AbstractAction>();
    protected internal static volatile Dictionary<long, ServerEventStatus> missingEvents = new Dictionary<long, ServerEventStatus>();

    private static volatile Dictionary<int, int> requestCounters = new Dictionary<int, int>();

    /// <summary>
    /// For example, wrapper 43 allows three pending actions, while 99 allows one, so a second
    /// `create` for 99 fails until the first finishes or fails.
    /// </summary>
    static int getMaxPendingRequestCount(int wrapperId) {
        if(wrapperId == 43) return 3;
        if(wrapperId == 203) return 3;
        return 1;
    }

    protected internal static int getActiveRequestsCountForWrapperId(int wrapperId) {
        lock(requestCounters) {
            return requestCounters.ContainsKey(wrapperId)?requestCounters[wrapperId]:0;
        }
    }


    protected internal static bool register(ref AbstractAction action) {
        int wrapperId = action.WrapperId;
        if (getActiveRequestsCountForWrapperId(wrapperId) >= getMaxPendingRequestCount(wrapperId)) {
            Log.e("ActionCollection", "Cant register. Maximum of active requests reached for wrapperId: " + wrapperId);
            return false;
        }
        lock (requestCounters) {
            lock (activeActions) {
                // The count is replaced by removing the entry and adding it again; for example, 0
                // becomes 1 on the first registration.
                int numberOfPendingActions = requestCounters.ContainsKey(wrapperId) ? requestCounters[wrapperId] : 0;
                if (requestCounters.ContainsKey(wrapperId)) {
                    requestCounters.Remove(wrapperId);
                }
                requestCounters.Add(wrapperId, numberOfPendingActions + 1);
                activeActions.Add(action);
            }
        }
        Log.d("ActionCollection", "Registered action for wrapperId: " + wrapperId);
        return true;
    }

    protected internal static bool unregister(ref AbstractAction action) {
        int wrapperId = action.WrapperId;
        // Actions refused by `register` were never counted, so they return here without touching
        // the counters.
        if (!action.registered) {
            Log.d("ActionCollection", "This action is not registered. wrapperId: " + wrapperId);
            return false;
        }
        int requestKey = action.RequestKey;
        int pendingCnt = getActiveRequestsCountForWrapperId(wrapperId);
        // Catches a second unregister of the same action, because the first one removed it from
        // `activeActions`.
        if (pendingCnt < 1 || !activeActions.Contains(action)) {
            Log.e("ActionCollection", "cant UnRegister! numberOfPendingActions<1 || !activeActions.Contains(action) wrapperId: " + wrapperId);
            return false;
        }
        lock (requestCounters) {
            lock (activeActions) {
                pendingCnt = requestCounters.ContainsKey(wrapperId) ? requestCounters[wrapperId] : 0;
                if (requestCounters.ContainsKey(wrapperId)) {
                    requestCounters.Remove(wrapperId);
                }
                requestCounters.Add(wrapperId, pendingCnt - 1);
                activeActions.Remove(action);
            }
        }
        Log.d("ActionCollection", "UnRegistered action for wrapperId: " + wrapperId);
        return true;
    }
    /// <summary>
    /// Empties all three collections without taking their locks.
    /// </summary>
    protected internal static void clear() {
        activeActions.Clear();
        missingEvents.Clear();
        requestCounters.Clear();
    }
}
}

/*
 * Tracks one queued server request from creation to its final outcome. The base class constructor
 * registers each action in ActionCollection under its wrapper id, and `create` in the subclass
 * then queues the post through PostHelper and stores the returned request key. When the response
 * arrives, `onPostExecuted` pulls the event id out of the JSON. `processEventFinished` or
 * `processEventFailed` later removes the action from the collection before calling the subclass's
 * `eventFinish` or `eventFailed` hook.
 */
using java.lang;

namespace feudals2{
    public class Action_WRAPPER_ADD_MAIL_TO_CURRENT_USER : AbstractAction {
    public override void eventFailed() {}
    public override void eventFinish() {}
    internal string text;
    internal Action_WRAPPER_ADD_MAIL_TO_CURRENT_USER(string text) :base (99){ this.text = text; }
    public static bool create(string text) {
        AbstractAction action = new Action_WRAPPER_ADD_MAIL_TO_CURRENT_USER(text);
        // Registration is refused once this wrapper id's pending limit is reached.
        // `processEventFailed` still runs here: its unregister call returns false for an
        // unregistered action, and then the `eventFailed` hook runs.
        if (!action.registered) {
          action.processEventFailed();
          return false;
        }
        action.RequestKey = PostHelper.queRequest(action.WrapperId, text);
        // A request key below 1 counts as a failed queueing, and failing the action frees its slot
        // in the per-wrapper counter.
        if(action.RequestKey < 1) {
          action.processEventFailed();
          return false;
        }
        return true;
      }
    }
    public abstract class AbstractAction : EventProcessingInterface, PostWorkerEventInterface {

    private int requestKey = -1;

    public int RequestKey {
        get { return requestKey;}
        set {requestKey = value;}
    }

    internal bool registered;

    private readonly int wrapperId;

    /// <summary>
    /// Keeps a reference to this instance in a variable so it can be passed by `ref` to
    /// ActionCollection's `register` and `unregister`.
    /// </summary>
    private AbstractAction self;

    public long eventId = 0;

    public AbstractAction(int wrapperId) {
        self = this;
        this.wrapperId = wrapperId;
        // A false value means the action never entered `activeActions` and holds no counter slot.
        this.registered = ActionCollection.register(ref self);
    }

    public int getWrapperId() {
        return wrapperId;
    }

    public java.lang.Runnable AfterStartRecoveryActionRunnable() {
        return ActionHelper.defaultAfterStartRecoveryActionRunnable;
    }

    public bool setEventId(long gotEventId) {
        this.eventId = gotEventId;
        return hasEventId();
    }

    public long getEventId() {
        return eventId;
    }

    public bool hasEventId() {
        // Zero, the default, and negative ids mean no id has been assigned, so `setEventId(0)`
        // after a failed parse returns false.
        return eventId > 0;
    }

    /// <summary>
    /// Unregistering comes before the hook so the slot is free even if the hook throws; exceptions
    /// are logged, not rethrown.
    /// </summary>
    public void processEventFinished() {
        try {
            ActionCollection.unregister(ref self);
            eventFinish();
        }
        catch (System.Exception t) {
            Log.e("AbstractAction", "" + GetType().FullName + " processEventFinished()", t);
        }
    }

    public void processEventFailed() {
        try {
            ActionCollection.unregister(ref self);
            eventFailed();
        }
        catch (System.Exception t) {
            Log.e("AbstractAction", "" + GetType().FullName + " processEventFailed()", t);
        }
    }

    public int WrapperId {
        get { return wrapperId; }
    }

    /// <summary>
    /// Returns the event id, or 0 on failure. A missing key also fails the action, but a
    /// `JSONException` only logs and returns 0, leaving the action registered.
    /// </summary>
    public long onPostExecuted(JSONObject jso) {
        if (null == jso || !jso.has("event_id")) {
            Log.w("AbstractAction", "" + GetType().FullName + " no event_id in jso: " + ((null != jso) ? jso.ToString() : "null"));
            processEventFailed();
            return 0;
        }

        try {
            Log.d("AbstractAction", "" + GetType().FullName + " got event_id " + jso.getLong("event_id") + " in jso: " + ((null != jso) ? jso.ToString() : "null"));
            return jso.getLong("event_id");
        }
        catch (JSONException e) {
            Log.e("AbstractAction", "" + GetType().FullName + " onPostExecuted(JSONObject jso)", e);
            return 0;
        }
    }

    public abstract void eventFinish();

    public abstract void eventFailed();
}
}

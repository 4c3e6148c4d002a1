/*
 * Wraps a server notification for delivery to subscribers kept in a static registry keyed by
 * NotificationType. The wrapper carries either a received ServerNotification's type, data and
 * params, a locally made city resource update with a city id, or a ServerEventInfo. Subscribe adds
 * a callback under a type. Each raise method builds a wrapper and returns early if construction
 * threw or no callback list exists for that type; otherwise it invokes the non-null callbacks for
 * that type in subscription order.
 */
using System;
using System.Collections.Generic;
using Com.synelix.proto;

namespace feudals2 {
    public class ServerEventNotification {

        private readonly NotificationType type;
        private List<int> params_q;
        private string data;
        private ServerNotification note;
        /// <summary>
        /// Stays -1 unless the wrapper is built for a city resource update.
        /// </summary>
        private int cityId = -1;
        private Com.synelix.proto.ServerEventInfo _ServerEventInfo;

        private ServerEventNotification(NotificationType type) {
            this.type = type;
        }

        private ServerEventNotification(ServerNotification note) {
            this.note = note;
            type = note.Type;
            data = note.Data;
            // Params are copied only when present and non-empty; otherwise params_q stays null.
            if (note.hasParams() && note.Params.Count > 0) {
                params_q = new List<int>(note.Params);
            }
        }

        private ServerEventNotification(int cityId) {
            type = NotificationType.NEED_UPDATE_RESOURCES_FOR_CITY;
            this.cityId = cityId;
        }

        private ServerEventNotification(Com.synelix.proto.ServerEventInfo _ServerEventInfo) {
            type = NotificationType.NEW_SERVER_EVENT_INFO;
            this._ServerEventInfo = _ServerEventInfo;
        }

        /// <summary>
        /// Subscribe does not check for duplicates, so a callback added twice for a type is invoked
        /// twice per notification.
        /// </summary>
        private static readonly Dictionary<NotificationType, List<ServerEventDelegate>> cbs = new Dictionary<NotificationType, List<ServerEventDelegate>>();

        public static void Subscribe(NotificationType type, ServerEventDelegate cb) {
            if (!cbs.ContainsKey(type)) {
                cbs.Add(type, new List<ServerEventDelegate>());
            }
            cbs[type].Add(cb);
        }

        /// <summary>
        /// List.Remove drops only the first match, so a callback subscribed twice under one type
        /// keeps one entry.
        /// </summary>
        private static void UnSubscrive(ServerEventDelegate cb) {
            foreach (NotificationType t in cbs.Keys) {
                if (cbs[t].Contains(cb)) {
                    cbs[t].Remove(cb);
                }
            }
        }

        public virtual NotificationType Type {
            get
            {
                return type;
            }
        }

        public virtual List<int> Params {
            get
            {
                // When nothing was stored, this returns a new empty list on each call, so changes
                // to it are not kept.
                return params_q == null ? new List<int>() : params_q;
            }
        }

        public virtual string Data {
            get
            {
                return data;
            }
        }

        public virtual ServerNotification Note {
            get {
                return note;
            }
        }

        public virtual int CityId {
            get
            {
                return cityId;
            }
        }

        public virtual Com.synelix.proto.ServerEventInfo ServerEventInfo {
            get
            {
                return _ServerEventInfo;
            }
        }

        public static void raiseNotificationByType(object sender, ServerNotification note) {
            
            Log.d("WebSocketClient.ServerEventNotification", "raiseNotificationByType for typeId=" + note.Type + " (" + note.Type + ")");
            
            ServerEventNotification n = null;

            // A throwing constructor is logged and leaves n null, so the null check below logs an
            // error and returns.
            try
            {
                n = new ServerEventNotification(note);
            }
            catch (System.Exception e)
            {
                Log.stackTraceThrowable(e);
            }

            if (n == null) {
                Log.e("WebSocketClient.ServerEventNotification", "cant parse notification!!!");
                return;
            }

            if (!cbs.ContainsKey(n.type)) {
                return;
            }

            // Callbacks must not Subscribe to this same type while it is being raised, because
            // adding to the list during this foreach makes the enumerator throw.
            foreach (ServerEventDelegate cb in cbs[n.type]) {
                if (cb != null) {
                    
                    // Each callback has its own try, so one failing callback does not stop the
                    // rest.
                    try
                    {
                        Log.d("WebSocketClient.ServerEventNotification", "raiseNotificationByType calling callback!");
                        cb.Invoke(sender, n);
                    }
                    catch (System.Exception e)
                    {
                        Log.e("WebSocketClient.ServerEventNotification", "exception while calling callback!",e);
                    }
                }
            }
        }

        public static void raiseNeedUpdateResourcesForCityNotification(object sender, int cityId) {
           
            ServerEventNotification n = null;

            try
            {
                n = new ServerEventNotification(cityId);
            }
            catch (System.Exception e)
            {
                Log.stackTraceThrowable(e);
            }

            if (n == null) {
                Log.e("WebSocketClient.ServerEventNotification", "cant parse notification!!!");
                return;
            }

            if (!cbs.ContainsKey(n.type)) {
                return;
            }

            // Unlike raiseNotificationByType, callbacks here are not wrapped, so an exception from
            // one reaches the caller and skips later callbacks.
            foreach (ServerEventDelegate cb in cbs[n.type]) {
                if (cb != null) {
                    Log.d("WebSocketClient.ServerEventNotification", "raiseNotificationByType calling callback!");
                    cb.Invoke(sender, n);
                }
            }
        }

    }
}

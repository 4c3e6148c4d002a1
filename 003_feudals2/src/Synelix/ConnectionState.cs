/*
 * Tracks connectivity as linked triggers and decides whether to show a lost or restored connection
 * notice. Wifi and the messenger service feed appConnectionState, which is set only when both are
 * set and cleared when either resets. Changes to appConnectionState, canShow and
 * needShowConnectionRestored then call the show or hide methods. One shared instance is created
 * lazily through Instance, and the other static members act only once it exists. phpState only
 * logs.
 */
using UnityEngine;
using static Synelix.TriggerFactory;
using feudals2;

namespace Synelix
{
    // Used to inform that connection is lost or restored
    public class ConnectionState : ConnectionStateInterface
    {
        /// <summary>
        /// Stays null until Instance is first read, so static helpers called earlier do nothing.
        /// </summary>
        internal volatile static ConnectionState instance = null;
        internal const string TAG = "ConnectionState";
        
        public AbstractTrigger appConnectionState;
        public AbstractTrigger wifiState;
        public AbstractTrigger messengerState;
        public AbstractTrigger phpState;
        public AbstractTrigger canShow;
        public AbstractTrigger needShowConnectionRestored;
        
        internal volatile bool isVisible = false;
        
        /// <summary>
        /// Handlers use triggers created further down the constructor; this works because the
        /// lambdas read the fields only when an event fires.
        /// </summary>
        internal ConnectionState()
        {
            appConnectionState = new Trigger(false);
            appConnectionState.SetEvent += (sender, e) => {
                Log.i("ConnectionState.APP", "{true}");
                // On reconnection the restored notice shows only if a loss was recorded and
                // showing is allowed; otherwise any notice is hidden.
                if(needShowConnectionRestored.State && canShow.State)
                {
                    showIfNoLoginWindowElseHide(true);
                }
                else
                {
                    hide();
                }
            };
            appConnectionState.ResetEvent += (sender, e) => {
                Log.i("ConnectionState.APP", "{false}");
                // Records the loss so that the next reconnection can show the restored notice.
                needShowConnectionRestored.UpdateState = true;
                if(canShow.State)
                {
                    showIfNoLoginWindowElseHide(false);
                }
            };
            
            wifiState = new Trigger(false);
            wifiState.SetEvent += (sender, e) => {
                Log.i("ConnectionState.WIFI", "{true}");
                // Wifi alone is not enough: app connectivity also needs the messenger service.
                if(messengerState.State)
                {
                    appConnectionState.UpdateState = true;
                }
            };
            wifiState.ResetEvent += (sender, e) => {
                Log.i("ConnectionState.WIFI", "{false}");
                // Losing either wifi or the messenger service clears app connectivity at once.
                appConnectionState.UpdateState = false;
            };
            
            messengerState = new Trigger(false);
            messengerState.SetEvent += (sender, e) => {
                Log.e("ConnectionState.MSG SERVICE CONNECTED", "{true}");
                if(wifiState.State)
                {
                    appConnectionState.UpdateState = true;
                }
            };
            messengerState.ResetEvent += (sender, e) => {
                Log.e("ConnectionState.MSG SERVICE DISCONNECTED", "{false}");
                appConnectionState.UpdateState = false;
            };
            
            phpState = new Trigger(false);
            phpState.SetEvent += (sender, e) => {
                Log.w("ConnectionState.PHP", "{true} " + e.isUndefined);
            };
            phpState.ResetEvent += (sender, e) => {
                Log.w("ConnectionState.PHP", "{false} " + e.isUndefined);
            };
            
            canShow = new Trigger(false);
            canShow.SetEvent += (sender, e) => {
                // When showing becomes allowed, a current loss takes priority over a pending
                // restored notice.
                if(!appConnectionState.State)
                {
                    showIfNoLoginWindowElseHide(false);
                }
                else if(needShowConnectionRestored.State)
                {
                    showIfNoLoginWindowElseHide(true);
                }
            };
            canShow.ResetEvent += (sender, e) => {
                hide();
            };
            
            needShowConnectionRestored = new Trigger(false);
            needShowConnectionRestored.SetEvent += (sender, e) => {
                Log.d("ConnectionState.needShowConnectionRestored", "{true}");
            };
            needShowConnectionRestored.ResetEvent += (sender, e) => {
                Log.d("ConnectionState.needShowConnectionRestored", "{false}");
            };
        }

        public static bool isConnected
        {
            get {
                // Reading this creates the instance if needed, so the first read reports false.
                return Instance.appConnectionState.State;
            }
        }

        public Triggers.ITrigger wifi
        {
            get {
                return wifiState;
            }
        }

        public Triggers.ITrigger messenger {
            get {
                return messengerState;
            }
        }

        public Triggers.ITrigger server {
            get {
                return phpState;
            }
        }

        public static ConnectionState Instance
        {
            get {
                if(instance == null) instance = new ConnectionState();
                return instance;
            }
        }

        public static bool CanShowState
	    { 
		    set {
                // Does not create the instance, so a value set before Instance is first read is
                // dropped.
                if(instance == null) return;
                instance.canShow.UpdateState = value;
            }
	    }

        /// <summary>
        /// Returns true only when the back press was used to hide a visible notice.
        /// </summary>
        public static bool onBackPressed()
        {
            if(instance == null || !instance.isVisible)
                return false;
            
            instance.hide();
            return true;
        }

        public static void onCityLoaded()
        {
            Log.w(TAG, "onCityLoaded");
            if(instance == null || !instance.isVisible)
                return;
            // Drops the pending restored flag before hiding, so it does not come back after the
            // city loads.
            instance.needShowConnectionRestored.Defined = false;
            instance.hide();
        }

        internal virtual void showIfNoLoginWindowElseHide(bool state)
        {
            // A visible login window wins: the notice is hidden and isVisible cleared, whatever
            // state is.
            if(checkLoginVisible()) {
                hide();
                isVisible = false;
                Log.d(TAG, "showIfNoLoginWindowElseHide("+ state +") not showed 1");
                return;
            }
            
            // Here state is used only in the log above; this method just records visibility.
            isVisible = true;
        }

        /// <summary>
        /// The base version does nothing; subclasses may override it.
        /// </summary>
        internal virtual void hide()
        {
            
        }

        /// <summary>
        /// The base version reports no login window, so showing always goes ahead.
        /// </summary>
        internal virtual bool checkLoginVisible()
        {
            return false;
        }
    }
}

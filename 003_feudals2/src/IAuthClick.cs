/*
 * Starts user authentication when auth data is present, and clears map objects, building and arrow
 * indicators and queued mail, report and news events. Afterwards it invokes the optional callback
 * with true.
 */
using System;
using feudals2;
using Synelix;

namespace feudals2
{
    public class IAuthClick : IClick
    {

        private bool update;
        public BooleanSynelixCallbackA<Boolean?> onClickCallBack;
        
        public IAuthClick()
        {
            this.update = true;
        }

        public void onClick()
        {
            bool result = true;
            if (result)
            {
                // Without auth data, no request is sent and nothing is cleared, but the callback
                // below still runs.
                if (GameState.authData != null)
                {
                    PostHelper.userAuth();
                    
                    VisibleMap.instance().objects.hideCollection();
                    IndicatorCollection.removeAllBuildingIndicators();
                    IndicatorCollection.removeAllArrowIndicators();
                    
                    if (GameState.evMail != null) {
                        // Each pending event is removed from the queue only when its reference is
                        // set.
                        EventQueue.instance().Remove (GameState.evMail);
                    }
                    if (GameState.evReport != null) {
                        EventQueue.instance().Remove (GameState.evReport);
                    }
                    if (GameState.evNews != null) {
                        EventQueue.instance().Remove (GameState.evNews);
                    }
                    GameState.evMail = null;
                }
            }
            if (this.onClickCallBack != null)
            {
                // The callback is always given true, whichever branch ran.
                onClickCallBack.execute(true);
            }
            
        }
    }
}

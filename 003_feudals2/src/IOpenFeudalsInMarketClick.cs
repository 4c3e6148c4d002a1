/*
 * Click handler that opens a store listing URL, then quits the application.
 */
using UnityEngine;

namespace feudals2
{
	internal class IOpenFeudalsInMarketClick : IClick
    {
        public IOpenFeudalsInMarketClick()
        {
            
        }

        public void onClick()
        {
                Application.OpenURL("market://details?id=com.synelix.android.feudals");
                // Quit runs only after OpenURL has been called.
                Application.Quit();
        }
    }
}

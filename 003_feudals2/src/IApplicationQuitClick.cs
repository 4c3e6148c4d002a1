/*
 * Writes a log line and then asks Unity to quit the application.
 */
using UnityEngine;
using feudals2;

namespace feudals2
{
    class IApplicationQuitClick : IClick
    {
        public IApplicationQuitClick(){}

        public void onClick()
        {
            Log.e("EXIT APPLICATION");
            
            Application.Quit();
        }
    }
}

/*
 * Derives from IClick and supplies an onClick method whose body performs no action.
 */
using UnityEngine;
using feudals2;

namespace feudals2
{
    public class ICreateMarker : IClick
    {
        
        public ICreateMarker() {}
        
        public void onClick()
        {
          
        }

    }
}

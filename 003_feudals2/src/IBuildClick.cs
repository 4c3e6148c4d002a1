/*
 * Finishes placing the building currently being moved, if placement is allowed. State 7 goes
 * through the landing check and moveBuilding; every other state goes through landingMapObjectDown
 * and startBuilding. When the object is missing or building is disallowed, only an error is
 * logged.
 */
using UnityEngine;
using feudals2;

namespace feudals2
{
    public class IBuildClick : IClick
    {
        public IBuildClick() {}

        public void onClick()
        {
            if (GameState.flagObjectMoving != null && GameState.canBuild) 
            {			
                if (GameState.flagObjectMoving.state == 7) { //для зданий, которых ставили не с кристалл, используем старый метод постройки
                    // If the object cannot be set down at its spot, the click ends with nothing
                    // sent or moved.
                    if (!CommonHelper.landingMapObjectCanLandingDown(GameState.flagObjectMoving))
                        return;
                    
                    CommonHelper.moveBuilding(GameState.flagObjectMoving, GameState.flagObjectMovingStartPosition, false);
                }
                else 
                { //если улучшаем, то все по новой методу.                
                    // A failed landing check ends the click here, before any building is started.
                    if (!CommonHelper.landingMapObjectDown(GameState.flagObjectMoving))
                        return;                        
                    
                    BuildingHelper.startBuilding(GameState.flagObjectMoving);
                }                                
            }
            else if (GameState.flagObjectMoving == null) 
            {
                // The null check runs before the canBuild case, so a missing object is logged even
                // when canBuild is false.
                Log.e("Не удалось завершить строительство", "GameState.flagObjectMoving = null"); 
            }
            else 
            {
                Log.e("Не удалось завершить строительство", "GameState.canBuild = false"); 
            }    
        }

    }
}

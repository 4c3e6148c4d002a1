/*
 * Looks up the DailyBonus window and calls show on it, the same as IChestClick.
 */
using UnityEngine;
using feudals2;

namespace feudals2
{
    public class ICloseChestClick : IClick
    {
        public ICloseChestClick()
        {
        }

        public void onClick()
        {
            DailyBonusControl dailyB = (DailyBonusControl)ControlCollection.getInstance().getNamedControl("DailyBonus");
            dailyB.show();
        }
    }
}

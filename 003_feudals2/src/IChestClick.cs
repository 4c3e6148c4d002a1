/*
 * Looks up the DailyBonus window and shows it when clicked.
 */
using UnityEngine;
using feudals2;

namespace feudals2
{
    public class IChestClick : IClick
    {
        public IChestClick()
        {
        }

        public void onClick()
        {
            DailyBonusControl dailyB = (DailyBonusControl)ControlCollection.getInstance().getNamedControl("DailyBonus");
            dailyB.show();
        }
    }
}

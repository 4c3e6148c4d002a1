/*
 * Keeps a clan id and a ministry type and, on a click, sends the clan bonus activation request
 * with both values.
 */
using UnityEngine;
using feudals2;

namespace feudals2
{
    public class IActivateClanBonusClick : IClick
    {
        private int clanId;
        private int ministryType;

        public IActivateClanBonusClick(int clanId, int ministryType)
        {
            this.clanId = clanId;
            this.ministryType = ministryType;
        }

        public void onClick()
        {
            Action_WRAPPER_CLAN_BONUS_ACTIVATE.create(clanId, this.ministryType);
        }
    }
}

/*
 * Sends the text currently in the clan info control's input as the new description of the given
 * clan.
 */
using UnityEngine;
using feudals2;

namespace feudals2
{
    class IChangeClanDescriptionClick : IClick
    {
        private ClanInfoControl cntrl;
        private int clanId;

        public IChangeClanDescriptionClick(ClanInfoControl cntrl, int clanId)
        {
            this.cntrl = cntrl;
            this.clanId = clanId;
        }

        public void onClick()
        {
            PostHelper.changeClanDescription(clanId, cntrl.getInput());
        }
    }
}

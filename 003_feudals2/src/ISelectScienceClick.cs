/*
 * Forwards a click on a science card to the given ScienceControl, which receives both the card
 * object and the science id.
 */
using UnityEngine;

namespace feudals2
{
    public class ISelectScienceClick : IClick
    {
        private ScienceControl cntrl;
        private GameObject card;
        private int scienceId;

        public ISelectScienceClick(ScienceControl cntrl, GameObject card, int scienceId)
        {
            this.cntrl = cntrl;
            this.card = card;
            this.scienceId = scienceId;
        }

        public void onClick()
        {
            cntrl.selectScience(card, scienceId);
        }
    }
}

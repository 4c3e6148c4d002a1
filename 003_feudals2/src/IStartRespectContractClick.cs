/*
 * Starts a respect contract and shows a wait spinner on the given button object, both fixed at
 * construction.
 */
using UnityEngine;

namespace feudals2
{
    public class IStartRespectContractClick : IClick
    {
        private int contractId;
        private GameObject buttonGO;

        public IStartRespectContractClick(int contractId, GameObject buttonGO)
        {
            this.contractId = contractId;
            this.buttonGO = buttonGO;
        }

        public void onClick()
        {
            Action_WRAPPER_RESPECT_CONTRACT_START.create(contractId);
            CommonHelper.showWaitSpinner(buttonGO);
        }
    }
}

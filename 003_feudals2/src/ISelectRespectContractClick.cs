/*
 * Selects a respect contract in the given CastleRespectControl; both the contract id and the
 * control are fixed at construction.
 */
using UnityEngine;

namespace feudals2
{
    public class ISelectRespectContractClick : IClick
    {
        private CastleRespectControl cntrl;
        private int contractId;

        public ISelectRespectContractClick(CastleRespectControl cntrl, int contractId)
        {
            this.cntrl = cntrl;
            this.contractId = contractId;
        }

        public void onClick()
        {
            cntrl.selectContract(contractId);
        }
    }
}

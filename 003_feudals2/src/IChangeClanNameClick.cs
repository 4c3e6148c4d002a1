/*
 * Sends the text in the rename control's input as the new name of the given clan.
 */
using UnityEngine;
using feudals2;

namespace feudals2{
	class IChangeClanNameClick : IClick
	{
		private ChangeClanNameControl cntrl;
		private int clanId;
		public IChangeClanNameClick(ChangeClanNameControl cntrl, int clanId)
		{
			this.cntrl = cntrl;
			this.clanId = clanId;
		}
		public void onClick()
		{
			PostHelper.changeClanName(clanId, cntrl.getInput());
		}
	}
}

/*
 * Hides the assistant window, returns the interface to its normal state, then sends the request to
 * disband the user's clan.
 */
using UnityEngine;
using feudals2;

namespace feudals2
{
	class IClanDisbandClick : IClick
	{	
		IClick parentClick;
		
		public IClanDisbandClick(IClick parentClick)
		{
			this.parentClick = parentClick;
		}
		
		public void onClick()
		{
			ControlCollection.getInstance().getNamedControl("AssistantSmallWindow").hide();
			ControlHelper.showNormalState();
			Action_WRAPPER_CLAN_DESTROY.create(GameState.currentUser.clanId);
		}

	}
}

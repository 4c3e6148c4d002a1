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
			ControlHelper.hideAllControls();
			Action_WRAPPER_CLAN_DESTROY.create(GameState.currentUser.clanId);
		}

	}
}

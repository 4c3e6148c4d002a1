/*
 * Carries out one action chosen from a clan member's menu. The action code decides which request
 * to send for that member, and most requests also show a wait spinner on the button.
 */
using UnityEngine;
using feudals2;

namespace feudals2
{
	class IChangeClanMemberClick : IClick
	{
		int action;
		Clan.Member member;
		IClick parentClick;
        private GameObject buttonGO;
		
		public IChangeClanMemberClick(IClick parentClick, int action, Clan.Member member, GameObject buttonGO)
		{
			this.action = action;
			this.member = member;
			this.parentClick = parentClick;
            this.buttonGO = buttonGO;
		}
		
		public void onClick()
		{
			switch (action)
			{
			// Code 1 queues request 142 with the member's user id.
			case 1:		
				PostHelper.queRequest(142, member.userId.ToString());
                    CommonHelper.showWaitSpinner(buttonGO); break;
			// Codes 5 and 6 do nothing.
			case 5:
                    break;
			case 3:
				// Lowering the rank is allowed only while the result stays at 1 or above. For
				// example, rank 1 gives 0, so no request is sent and no spinner is shown.
				if (member.rang - 1 >= 1) {
					PostHelper.queRequest(149, member.clanId.ToString(), member.userId.ToString(), (member.rang - 1).ToString());
                        CommonHelper.showWaitSpinner(buttonGO);
				}
					break;
			case 2:
				// Raising the rank is capped at 10. For example, rank 10 gives 11, so nothing is
				// sent.
				if (member.rang + 1 <= 10) {
					PostHelper.queRequest(149, member.clanId.ToString(), member.userId.ToString(), (member.rang + 1).ToString());
                        CommonHelper.showWaitSpinner(buttonGO);
				}
					break;
			case 4:
				// Toggles the battle role: 2 becomes 1, and any other value becomes 2. The new
				// role is kept in GameState.clanChangeRole as well as sent.
				int newRole = (member.battleRole == 2) ? 1 : 2;
				GameState.clanChangeRole = newRole;
				PostHelper.queRequest(155, member.clanId.ToString(), member.userId.ToString(), newRole.ToString());
                    CommonHelper.showWaitSpinner(buttonGO);
					break;
			case 6:
				    break;
			case 7:
				// Code 7 sets the member's post to 0 and shows no spinner.
				Action_WRAPPER_CLAN_SET_POST.create(member.userId, 0);
					break;
			case 8:
				MinistryAppointControl mac = (MinistryAppointControl) ControlCollection.getInstance().getNamedControl("MinistryAppoint");
				// Code 8 opens the ministry appointment window and passes this click and the
				// parent click along with the member's user id.
				mac.show(this, parentClick, member.userId);
					break;		
			}
		}

	}
}

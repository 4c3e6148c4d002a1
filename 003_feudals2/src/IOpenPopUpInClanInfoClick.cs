/*
 * Shows or hides a clan action popup in the clan info window, and attaches handlers to the popup's
 * buttons according to the popup type. Each click flips the sign of k, so the popup is shown and
 * hidden on alternate clicks. The buttons are re-wired on every click, whether the popup is being
 * shown or hidden. Type 1 attaches the change-leader, rename, privacy and disband actions and
 * greys out the avatar button. Type 2 attaches the leave-clan confirmation and message-the-leader,
 * and type 3 attaches only message-the-leader. Any other type only toggles visibility.
 */
using UnityEngine;

namespace feudals2
{
	/// <summary>
	/// Иконка для показа(скрытия) меню действий в ControlClanInfo.
	/// </summary>
	internal class IOpenPopUpInClanInfoClick : IClick
	{
		private GameObject popUp;
		/// <summary>
		/// Selects which buttons get handlers. Values 1, 2 and 3 are handled, and any other value
		/// leaves the buttons as they are.
		/// </summary>
		private int typePopUp;
		/// <summary>
		/// Sign flag for the toggle. A positive value means the next click shows the popup and a
		/// negative value means it hides it. It starts at 1.
		/// </summary>
		private int k;
		/// <summary>
		/// Id handed to the dialog opened by the WriteLeader button in types 2 and 3.
		/// </summary>
		private int leaderId;
		/// <summary>
		/// Конструктор.
		/// </summary>
		/// <param name="popUp">Окно меню.</param>
		/// <param name="typePopUp">Тип меню. 1 - управление кланом. 2 - участник клана</param>
        public IOpenPopUpInClanInfoClick(GameObject popUp, int typePopUp, int leaderId)
		{
			this.popUp = popUp;
			this.typePopUp = typePopUp;
			this.leaderId = leaderId;
			this.k = 1;
		}
		/// <summary>
		/// Действия при клике.
		/// </summary>
		public void onClick()
		{
			// k goes 1, -1, 1, ... from one click to the next. The state belongs to this instance,
			// so a new instance always starts by showing the popup.
			if (this.k > 0)
			{
				NGUITools.SetActive(this.popUp, true);
			}
			else
			{
				NGUITools.SetActive(this.popUp, false);
			}
			k *= -1;
			switch (typePopUp)
			{
				case 1:
					// Buttons are found by child name inside the popup, so these names must match
					// the popup's children.
					GameObject changeLeaderButton = ControlCollection.getControlChildByName(popUp, "ChangeLeader");
					GameObject renameClanButton = ControlCollection.getControlChildByName(popUp, "RenameClan");
					GameObject openClanButton = ControlCollection.getControlChildByName(popUp, "OpenClose");
					GameObject changeAvatarButton = ControlCollection.getControlChildByName(popUp, "ChangeAvatar");
					GameObject deleteClanButton = ControlCollection.getControlChildByName(popUp, "DisbandClan");
                    ControlCollection.setOnClick(renameClanButton, new IOpenChangeClanNameClick());
                    ControlCollection.setOnClick(openClanButton, new IChangeClanPrivacyClick());
					ControlCollection.setOnClick(changeLeaderButton, new IOpenClanListClick(null,10));
					// The avatar button gets the disabled colour and its handler is cleared, so
					// clicking it does nothing.
					UILabel text = ControlCollection.getControlChildByName(changeAvatarButton,"Label").GetComponent<UILabel>();
					setEnablePopupText(text,false);
					ControlCollection.setOnClick(changeAvatarButton, null);
                    AssistantSmallControl ios = (AssistantSmallControl)ControlCollection.getInstance().getNamedControl("AssistantSmallWindow");
                    string message = TextConstants.CLAN_DISBAND_CONFIRM();
                    string cacelLabel = TextConstants.CANCEL();
                    string okLabel = TextConstants.DISBAND_CLAN();
                    // Cancel in the confirmation closes the small assistant window. OK passes a
                    // disband click to the close action of the ClanInfo control.
                    IClick closeIOS = new ICloseClick(ios, false);
					ControlCollection.setOnClick(deleteClanButton, new IOpenAssistantSmallClick(message,cacelLabel,okLabel,closeIOS,
					                                                                            new ICloseClick(ControlCollection.getInstance().getNamedControl("ClanInfo"),new IClanDisbandClick(null),false)));
					break;
				case 2:
					GameObject leaveButton = ControlCollection.getControlChildByName(popUp, "LeaveClan");
					AssistantSmallControl ios1 = (AssistantSmallControl)ControlCollection.getInstance().getNamedControl("AssistantSmallWindow");
					// The question is formatted with the current user's clan name. Confirming
					// opens the clan category window.
					ControlCollection.setOnClick(leaveButton, new IOpenAssistantSmallClick(string.Format(TextConstants.ASK_LEAVE_CLAN(),GameState.currentUser.clan.name),
					                                                                       TextConstants.CANCEL(),TextConstants.LEAVE_CLAN(),
                                                                                           new ICloseClick(ios1, false),
					                                                                       new IOpenClanCategoryClick(null,true,10)));
					GameObject writeLeaderButton = ControlCollection.getControlChildByName(popUp, "WriteLeader");
					ControlCollection.setOnClick(writeLeaderButton, new IOpenDialogClick(this.leaderId, true));
					break;
				case 3:
					GameObject writeLeaderButton1 = ControlCollection.getControlChildByName(popUp, "WriteLeader");
					ControlCollection.setOnClick(writeLeaderButton1, new IOpenDialogClick(this.leaderId, true));
					break;
			}

		}
		/// <summary>
		/// Sets the label to white when enabled or to a brown tone when disabled. Only the disabled
		/// form is used in this class.
		/// </summary>
		private void setEnablePopupText(UILabel label,bool value)
		{
			if (value)
				label.color = CommonHelper.convertColor(255f, 255f, 255f);
			else
				label.color = CommonHelper.convertColor(115f, 89f, 56f);
		}
	}
}

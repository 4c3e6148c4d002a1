/*
 * Runs the new-password window. show binds OK to a password change for the current user and Cancel
 * to close, then sets the title. The change click can read the old password from the stored auth
 * data and the new one from the input field.
 */
using UnityEngine;
namespace feudals2
{
	public class	EnterPasswordControl :	Control
	{
		GameObject buttonOk;
		GameObject buttonCancel;
		UILabel title;
		UIInput password;
		public EnterPasswordControl()
		{
			cntrl = ControlCollection.getInstance().getNamedGO("EnterPassword");
			buttonOk = getChildByName("Ok");
			buttonCancel=  getChildByName("Cancel");
			title = getChildByName("Title").GetComponent<UILabel>();
			password = getChildByName("Input").GetComponent<UIInput>();
		}
		override public void show()
		{
			base.show();
			ControlCollection.setOnClick(buttonOk, new IChangePasswordClick(this, GameState.currentUser.id));
			ControlCollection.setOnClick(buttonCancel, new ICloseClick(this));
			title.text = TextConstants.ENTER_NEW_PASSWORD();
		}
		override public void hide()
		{
			base.hide();
		}
		override public void update()
		{

		}
		/// <summary>
		/// Returns the password held in authData, not anything the user typed in this window.
		/// </summary>
		public string getOldPassword()
		{
			return GameState.authData.Password;
		}
		public string getNewPassword()
		{
			return password.value;
		}
	}
}

/*
 * Shows the account-change dialog bound to the scene object "ChangeAccaunt". Each show wires Ok to
 * a login handler and Cancel to a close handler, and the typed login and password are read back
 * through getLogin and getPass.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
namespace feudals2
{
	class ChangeAccountControl:Control
	{
		UILabel login;
		UILabel password;
		GameObject error;
		
		GameObject buttonOk;
		public GameObject buttonCancel;

		public ChangeAccountControl():base()
		{
			this.cntrl = ControlCollection.getInstance().getNamedGO("ChangeAccaunt");
			buttonOk = getChildByName("Ok");
			buttonCancel = getChildByName("Cancel");
            error = getChildByName("Error");
		}
		public override void show()
		{
			base.show();
			ControlCollection.setOnClick(buttonOk,new ILoginClick());
            ControlCollection.setOnClick(buttonCancel, new ICloseClick(this, true));
            update();
		}
        public override void update()
        {
        }
        public override void hide()
        {
            base.hide();
        }
        public void showMessage(int code)
        {
            API.mainThread.StartCoroutine(showMessage1(code));
        }
        /// <summary>
        /// Yields once, so the error toggle happens on a later frame. Code 0 hides the error
        /// object; any other value, such as 1 or -1, shows it.
        /// </summary>
        public IEnumerator showMessage1(int code)
        {
            yield return true;
            if (code == 0)
            {
                NGUITools.SetActive(error, false);
            }
            else
            {
                NGUITools.SetActive(error, true);
            }
        }
        /// <summary>
        /// Looks up the child input on every call, so the value is whatever is typed at that
        /// moment.
        /// </summary>
        public String getLogin()
        {
            return getChildByName("Login").GetComponent<UIInput>().value;
        }
        public String getPass()
        {
            return getChildByName("Password").GetComponent<UIInput>().value;
        }
	}
}

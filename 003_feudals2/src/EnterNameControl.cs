/*
 * Runs the login-name entry window. show binds Enter to a new-login click and Cancel to closing
 * this window and then opening account change. It also hides the restriction hint and finishes
 * progress stage 3 when that stage exists. update shows the hint while authData reports no created
 * user. When authData asks for authentication, update posts the stored login and password and
 * hides the window.
 */
using UnityEngine;

namespace feudals2
{
	class	EnterNameControl :	Control
	{
		GameObject buttonEnter;
		GameObject buttonHasName;
		GameObject restriction;
		public EnterNameControl()
		{
			cntrl = ControlCollection.getInstance().getNamedGO("EnterNameWindow");
			buttonEnter = getChildByName( "Enter");
			buttonHasName = getChildByName( "Cancel");
			restriction = getChildByName( "Restriction");
		}
		override public void show()
		{
			base.show();
			ControlCollection.setOnClick(buttonEnter, new INewLoginClick());
			ControlCollection.setOnClick(buttonHasName, new ICloseClick(this, new IOpenChangeAccountClick(), false));
			NGUITools.SetActive(restriction, false);

			// Stage 3 may not be registered, so the key is checked before Finish is called.
			if( ThreadedStagedProgress.Instance.Stages.ContainsKey(3))
			{
				ThreadedStagedProgress.Instance.Stages[3].Finish();
			}

		}
		override public void hide()
		{
			base.hide();
		}
		override public void update()
		{
			if(GameState.authData.isUserCreated)
			{
				NGUITools.SetActive(restriction, false);
			}
			else
			{			
				NGUITools.SetActive(restriction, true);
			}

			if(GameState.authData.needAuth)
			{
				PostHelper.userAuth( GameState.authData.Login, GameState.authData.Password);
				hide();
			}

		}
		public string getLogin()
		{
			return getChildByName("Input").GetComponent<UIInput>().value;
		}
	}
}

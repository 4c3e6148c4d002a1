/*
 * Builds AuthData from the login in the "EnterNameWindow" control, logs it, and calls
 * PostHelper.createGlobalUser with that login and password.
 */
namespace feudals2 {
	public class INewLoginClick : IClick {
		public INewLoginClick() { }
		
		public void onClick() {
            EnterNameControl control = (EnterNameControl)ControlCollection.getInstance().getNamedControl("EnterNameWindow");			
			GameState.authData = new AuthData(control.getLogin());

			Log.e(GameState.authData.Login);
			PostHelper.createGlobalUser(GameState.authData.Login, GameState.authData.Password, 1, false);
		}
	}
}

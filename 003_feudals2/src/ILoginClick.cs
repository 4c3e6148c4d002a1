/*
 * Takes the login and password from the "ChangeAccaunt" control, stores them as
 * GameState.authData, logs the login and sends both to PostHelper.userAuth.
 */
namespace feudals2 {
	public class ILoginClick : IClick {
		public ILoginClick() { }
		
		public void onClick() {
            ChangeAccountControl control = (ChangeAccountControl)ControlCollection.getInstance().getNamedControl("ChangeAccaunt");			
			GameState.authData = new AuthData { Login = control.getLogin(), Password = control.getPass() };

			Log.e(GameState.authData.Login);
			PostHelper.userAuth(GameState.authData.Login, GameState.authData.Password);
		}
	}
}

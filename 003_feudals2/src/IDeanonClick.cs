/*
 * Passes the login from the "EnterNameWindowPartner" control, with the current user's global id,
 * stored password and server, to PostHelper.deanonimaze.
 */
namespace feudals2 {
	public class IDeanonClick : IClick {
		public IDeanonClick() { }
		
		public void onClick() {
            EnterNamePartnerControl control = (EnterNamePartnerControl)ControlCollection.getInstance().getNamedControl("EnterNameWindowPartner");
			PostHelper.deanonimaze(GameState.currentUser.globalId, control.getLogin(), GameState.authData.Password, GameState.server);
		}
	}
}

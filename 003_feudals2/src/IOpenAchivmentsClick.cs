/*
 * Opens the "Achievements" window for a user. For the current user, GameState.targetUser is set
 * directly. For anyone else it is cleared to null, and that user's achievements and info are
 * requested before all controls are hidden and the window is shown.
 */
namespace feudals2 {
	public class IOpenAchivmentsClick : IClick {
		private IClick parentClick;
		private int userId;
		private int showType;

		public IOpenAchivmentsClick(IClick parentClick, int userId, int showType) {
			this.userId = userId;
			this.parentClick = parentClick;
			this.showType = showType;	
		}
		
		public void onClick() {
			if (userId == GameState.currentUser.id) {
				GameState.targetUser = GameState.currentUser;
			} else {
				GameState.targetUser = null;
				PostHelper.getUserAchievements(userId);
				PostHelper.getUserInfo(userId);
			}

			ControlHelper.hideAllControls();
            AchivmentsControl control = (AchivmentsControl)ControlCollection.getInstance().getNamedControl("Achievements");
			control.show(this, parentClick, userId, showType);
		}
	}
}

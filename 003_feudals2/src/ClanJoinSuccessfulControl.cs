/*
 * Shows the confirmation panel after the user joins a clan. The constructor looks up the named
 * panel and its child widgets once. show hides every other control, then calls update to fill the
 * labels and wire the OK button to close the panel. update writes nothing when the current user
 * has no clan.
 */
namespace feudals2
{
	using UnityEngine;

	public class ClanJoinSuccessfulControl: Control
	{
		private GameObject avatar;
		private UILabel description;
		private UILabel name;
		private GameObject okBtn;
		
        public ClanJoinSuccessfulControl(): base()
		{
			cntrl = ControlCollection.getInstance().getNamedGO("ClanJoinSucccessful");
			description = getChildByName("Description").GetComponent<UILabel>();
			name = getChildByName("Name").GetComponent<UILabel>();
			okBtn = getChildByName("Sprite");
			avatar = getChildByName("Avatar");
		}
		
		public override void show(IClick myClick, IClick parentClick)
		{
			ControlHelper.hideAllControlsExcept(cntrl.name);
			base.show();
			update();
		}

		public override void update()
        {
			if (GameState.currentUser.clan != null)
			{
				name.text = GameState.currentUser.clan.name;
				ControlCollection.setOnClick(okBtn, new ICloseClick(this, true));
				// Format arguments are indexed 0 = member count, 1 = leader name, 2 = clan hall
				// name; the literal text places {1} and {2}, and the member count appears only
				// where a text constant supplies a {0} placeholder.
				description.text = string.Format(TextConstants.LEADER_CLAN_COLON() + " {1}\n"
                                + TextConstants.MEMBER_COUNT_CLAN() + "\n" +  TextConstants.CLAN_CITADEL_COLON() + " {2}", GameState.currentUser.clan.members.Count, GameState.currentUser.clan.leaderName, GameState.currentUser.clanHall.name);
			}
		}
		
		public override void hide()
		{
			base.hide();
		}
	}
}

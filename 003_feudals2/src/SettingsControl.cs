/*
 * Shows the settings screen: the constructor finds the screen's labels, tumblers and buttons by
 * name once, and show then wires their click handlers and loads the current user's settings into
 * them. show fills the tumblers from GameState.currentUser.settings and ends by calling update,
 * which writes the user id into its label.
 */
using feudals2;
using UnityEngine;

namespace feudals2
{
	public class SettingsControl : AnimatedControlWithHeader
	{
		private UILabel title;
		private UILabel id;
		private UILabel email;
		private UITumbler messages;
		private UITumbler music;
		private UITumbler quests;
		private UITumbler sound;
		private UITumbler levels;
		private UITumbler building;
		private UITumbler battles;
		
		private GameObject changePassword;
		private GameObject changeEmail;
		private GameObject bindEmail;

		/// <summary>
		/// Each child lookup is dereferenced at once, so if any named child is missing and the
		/// lookup returns null, the chained GetComponent call throws during construction.
		/// </summary>
		public SettingsControl ()
		{
			cntrl = ControlCollection.getInstance().getNamedGO("Settings");
			header = ControlCollection.getInstance().getNamedGO("Header1");
			// The title label sits under the shared header object rather than under the settings
			// root, so it is found through ControlCollection instead of getChildByName.
			title = ControlCollection.getControlChildByName(header,"Title").GetComponent<UILabel>();
			id = getChildByName("Id").GetComponent<UILabel>();
			email = getChildByName("Email").GetComponent<UILabel>();
			messages = getChildByName("Messages").GetComponent<UITumbler>();
			music = getChildByName("Music").GetComponent<UITumbler>();
			quests = getChildByName("Quests").GetComponent<UITumbler>();
			sound = getChildByName("Sound").GetComponent<UITumbler>();
			levels = getChildByName("Levels").GetComponent<UITumbler>();
			building = getChildByName("Building").GetComponent<UITumbler>();
			battles = getChildByName("Battles").GetComponent<UITumbler>();
			changeEmail = getChildByName("ChangeEmail");
			bindEmail = getChildByName("BindEmail");
			changePassword = getChildByName("ChangePassword");

			GameObject scroll_view = ControlCollection.getControlChildByName(cntrl,"Scroll View");
			CommonHelper.aspectRatioResizePanel(scroll_view.GetComponent<UIPanel>(), 2);
		}

		public void show (IClick myClick, IClick parentClick, int showType)
		{
			ControlHelper.hideViewPort ();
			base.show (myClick, parentClick, showType);
			ControlHelper.selectBackCloseButton (header, this);
			title.text = TextConstants.SETTINGS();
			
			// New handlers are created on every call to show; each gets the settings key string
			// together with its tumbler, so the key and the control stay paired.
			ControlCollection.setOnClick(messages.gameObject, new IChangeSettingsClick("messages",messages));
			ControlCollection.setOnClick(music.gameObject, new IChangeSettingsClick("music",music));
			ControlCollection.setOnClick(quests.gameObject, new IChangeSettingsClick("quests",quests));
			ControlCollection.setOnClick(sound.gameObject, new IChangeSettingsClick("sound",sound));
			ControlCollection.setOnClick(levels.gameObject, new IChangeSettingsClick("levels",levels));
			ControlCollection.setOnClick(building.gameObject, new IChangeSettingsClick("building",building));
			ControlCollection.setOnClick(battles.gameObject, new IChangeSettingsClick("battles",battles));
			ControlCollection.setOnClick(changePassword, new IOpenEnterPasswordClick());
			ControlCollection.setOnClick(bindEmail, new IOpenWindowClick(null, "EnterNameWindowPartner"));
			
			// Tumbler states are reloaded from the current user's settings each time the screen
			// opens, so they show the stored values rather than whatever was left from a previous
			// visit.
			messages.setCondition(GameState.currentUser.settings.Messages);
			music.setCondition(GameState.currentUser.settings.Music);
			quests.setCondition(GameState.currentUser.settings.Quests);
			sound.setCondition(GameState.currentUser.settings.Sound);
			levels.setCondition(GameState.currentUser.settings.Levels);
			building.setCondition(GameState.currentUser.settings.Building);
			battles.setCondition(GameState.currentUser.settings.Battles);
			update();
		}
		
		public override void update ()
		{
			// The id is read from GameState.currentUser at call time, so calling update again
			// picks up a changed current user.
			id.text = GameState.currentUser.id.ToString();
		}
		 
	}
}

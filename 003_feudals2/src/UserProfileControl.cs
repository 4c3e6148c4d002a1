/*
 * Fills a Unity/NGUI profile panel for GameState.targetUser with name, avatar, city count,
 * population rating, clan and rank, the about text and achievement progress bars. The constructor
 * looks up the "UserProfile1" panel, the "Header2" header and their child widgets once. show hides
 * other controls according to showType, runs the base show, wires the close button and then calls
 * update. update reads GameState and rewrites every widget, and it enables editing of the about
 * text only when the profile belongs to the current user.
 */
using UnityEngine;
using System.Collections.Generic;

namespace feudals2{
	public class UserProfileControl : AnimatedControlWithHeader{

		private UILabel name;
		private UILabel cities;
		private UILabel rating;
		private UILabel clan;
		private UILabel rank;
		private UILabel about;
		private UILabel aboutTitle;
		private UILabel progress1Title;
		private UILabel progress2Title;
		private UILabel progress3Title;
		private UILabel achievementPoints;
		private GameObject closeButton;
		private GameObject footer; 
		/// <summary>
		/// Each progress frame holds a child named "Progress" whose UIProgress is filled in update.
		/// </summary>
		private GameObject progress1, progress2, progress3, achieveIcon;
		private GameObject showAllBtn, editBtn;
		private GameObject settingsBtn;
		/// <summary>
		/// Assigned only when update shows the current user's own profile; getInput reads from it.
		/// </summary>
		private UIInput input;
		private GameObject avatar;
		/// <summary>
		/// Passed to the settings button's click handler on the user's own profile.
		/// </summary>
		private GameObject popUp;


		public UserProfileControl ()
		{
			// cntrl and header are assigned first because the close button and footer lookups
			// below are made relative to them.
			cntrl = ControlCollection.getInstance().getNamedGO("UserProfile1");
			header = ControlCollection.getInstance().getNamedGO("Header2");
			closeButton = ControlCollection.getControlChildByName(header,"Close");
			name = getChildByName("Name").GetComponent<UILabel>();
			cities = getChildByName("Cities").GetComponent<UILabel>();
			rating = getChildByName("Rating").GetComponent<UILabel>();

			clan = getChildByName("Clan").GetComponent<UILabel>();
			rank = getChildByName("Rank").GetComponent<UILabel>();
			about = getChildByName("About").GetComponent<UILabel>();
			aboutTitle = getChildByName("AboutTitle").GetComponent<UILabel>();
			popUp=getChildByName("PopupUser");


			progress1Title = getChildByName("Progress1Title").GetComponent<UILabel>();
			progress2Title = getChildByName("Progress2Title").GetComponent<UILabel>();
			progress3Title = getChildByName("Progress3Title").GetComponent<UILabel>();
			achievementPoints = getChildByName("AchievementPoints").GetComponent<UILabel>();
			progress1 = getChildByName("ProgressFrame1");
			progress2 = getChildByName("ProgressFrame2");
			progress3 = getChildByName("ProgressFrame3");
			achieveIcon = getChildByName("AchieveIcon");
			showAllBtn = getChildByName("ShowAll");
			editBtn = getChildByName("Edit");
			settingsBtn = getChildByName("Settings");
			avatar = getChildByName("Avatar");
			footer = ControlCollection.getControlChildByName(cntrl, "Footer");
			// Moves the footer using the panel's local y offset.
			CommonHelper.moveBottomScreen(footer, cntrl.transform.localPosition.y);

		}

		public void show(IClick myClick, IClick parentClick, int showType)
		{
			ControlHelper.hideNotAnimatedControls();
			// For USER_PROFILE every other control is hidden. For USER_PROFILE_1 only the
			// "UserProfile2" control is hidden. The other two ids change no other control.
			switch(showType) {
				case (int) ControlsIDS.USER_PROFILE: 
					ControlHelper.hideAllControlsExcept("UserProfile1");
					break;
				case (int) ControlsIDS.USER_PROFILE_1:
					// The cast throws if the control registered as "UserProfile2" is not an
					// AnimatedControlWithHeader.
					AnimatedControlWithHeader cityInfo = (AnimatedControlWithHeader)ControlCollection.getInstance().getNamedControl("UserProfile2");
					cityInfo.hide(AnimatedControlWithHeader.HIDE);
					break;
				case (int) ControlsIDS.USER_PROFILE_2:
					break;
				case (int) ControlsIDS.USER_PROFILE_INFO:
					break;
			}
			base.show(myClick, parentClick, showType);
			ControlHelper.selectBackCloseButton(header, this);
			ControlCollection.setOnClick(closeButton, new ICloseClick(this));
			// Tab 1 is selected here, and setHeader selects it again when update runs with a
			// target user.
			ControlHelper.selectHeader(header, 1);
			update();
		}


		/// <summary>
		/// Both tabs pass USER_PROFILE_1 as showType, so opening the info tab through show hides
		/// "UserProfile2".
		/// </summary>
		private void setHeader(){
			ControlHelper.selectBackCloseButton(header, this);
			string[] text = new string[] {TextConstants.INFO(), TextConstants.CITYES()};
			IClick[] click = new IClick[] {new IOpenUserProfileClick(this.parentClick, GameState.targetUser.id, (int) ControlsIDS.USER_PROFILE_1), 
				new IOpenUserProfileCityClick(this.parentClick, GameState.targetUser.id, (int) ControlsIDS.USER_PROFILE_1)};
			ControlHelper.setHeader(header, TextConstants.USER_PROFILE(), text, click);
			ControlHelper.selectHeader(header,1);
		}

		override public void update(){
			// Edit and settings are switched off on every update and switched back on further down
			// only for the user's own profile.
			NGUITools.SetActive(editBtn, false);
			NGUITools.SetActive(settingsBtn, false);
			NGUITools.SetActive(showAllBtn, true);
			aboutTitle.text="\uE06D"+TextConstants.ABOUT()+"\uE06E";
				if(GameState.targetUser!=null)
				{
					setHeader();
					name.text = GameState.targetUser.login;
					if(GameState.avatarList.ContainsKey(GameState.targetUser.avatar)){
						ControlCollection.setControlImage(avatar, GameState.avatarList[GameState.targetUser.avatar]);
					}
					// Cities with state 4 are left out of the count. For example, three cities
					// with one in state 4 show "2", and a count of 0 shows "-".
					int capitalCount = GameState.targetUser.cityList.Count;
					foreach(KeyValuePair<int, City> city in GameState.targetUser.cityList){
						if(city.Value.state == 4){
							capitalCount--;
						}
					}
					cities.text = capitalCount == 0 ? "-" : capitalCount.ToString();
					rating.text = string.Empty + GameState.targetUser.population;
					NGUITools.SetActive(about.gameObject, true);
					// The about text goes into both the label and its UIInput so the two stay in
					// step.
					if(!string.IsNullOrEmpty(GameState.targetUser.About))
					{
						about.text = GameState.targetUser.About;
						about.GetComponent<UIInput>().value = GameState.targetUser.About;
					}
					else
					{
						about.text = string.Empty;
						about.GetComponent<UIInput>().value = string.Empty;
					}
					if(GameState.targetUser.clan!=null)
					{
						clan.text = string.Empty + GameState.targetUser.clan.name;
						rank.text = string.Empty + GameState.targetUser.clanRang;
						ControlCollection.setOnClick(clan.gameObject,new IOpenClanInfoClick(myClick, (int)ControlsIDS.USER_PROFILE));
						// The leader icon is chosen when the clan's leaderId equals this user's
						// id.
						if (GameState.targetUser.clan.leaderId == GameState.targetUser.id){
							ControlCollection.setControlImage(getChildByName("Icon1"), "ic_clanlead");
						}else{
							ControlCollection.setControlImage(getChildByName("Icon1"), "ic_player");
						}
					}
					else
					{
						clan.text="-";
						rank.text="-";
						ControlCollection.setControlImage(getChildByName ("Icon1"), "ic_player");
					}
					// On the user's own profile the about input becomes editable and is stored for
					// getInput. On other profiles it is locked, and an empty about label is
					// hidden.
					if(GameState.targetUser.id == GameState.currentUser.id){
						NGUITools.SetActive(editBtn, true);
						NGUITools.SetActive(settingsBtn, true);
						ControlCollection.setOnClick(editBtn, new IChangeUserDescriptionClick(this));
						ControlCollection.setOnClick(settingsBtn, new IOpenPopUpInUserInfoClick(popUp));
						about.GetComponent<UIInput>().enabled=true;
						input=about.GetComponent<UIInput>();
					}else{
						about.GetComponent<UIInput>().enabled=false;
						if(string.IsNullOrEmpty(GameState.targetUser.About)){
							about.GetComponent<UIInput>().value=string.Empty;
							NGUITools.SetActive(about.gameObject, false);
						}
					}
					achievementPoints.text = "\uE06D"+string.Format(TextConstants.ACHIEVEMENT_POINTS_RECIEVED(), GameState.targetUser.achievementPoints)+"\uE06E";
					if(GameState.targetUser.achievements!=null)
					{
						int sumPVE = 0;
						int sumPVP = 0;
						int sumEcomomic = 0;
						int recievedPVE = 0;
						int recievedPVP = 0;
						int recievedEconomic = 0;
						Achievement lastAchieve = null;

						// Counts every known achievement by groupType, and also counts how many of
						// them the target user's list contains. Group types other than the three
						// handled cases are ignored.
						foreach (Achievement a in GameState.achievements.Values) {
							switch (a.groupType) {
								case Achievement.PVE:
									sumPVE++;
									if (GameState.targetUser.achievements.Contains(a)) {
										recievedPVE++;	
									}
									break;
								case Achievement.PVP:
									sumPVP++;
									if (GameState.targetUser.achievements.Contains(a)) {
										recievedPVP++;	
									}
									break;
								case Achievement.DEVELOPMENT:
									sumEcomomic++;
									if (GameState.targetUser.achievements.Contains(a)) {
										recievedEconomic++;	
									}
									break;
							}
						}

						// The percentage is integer division, so 2 of 3 gives 66. A group with no
						// achievements gives 0 instead of dividing by zero. The same variable is
						// reused for all three bars.
						int pvePercent = sumPVE == 0 ? 0 : 100 * recievedPVE / sumPVE;
						progress1Title.text = TextConstants.PVE()+" "+pvePercent+"%";
						UIProgress pve = ControlCollection.getControlChildByName(progress1, "Progress").GetComponent<UIProgress>();
						// full is fixed at 100, so passed is the percentage itself.
						pve.full=100;
						pve.passed=pvePercent;
						pvePercent = sumPVP == 0 ? 0 : 100 * recievedPVP / sumPVP;
						progress2Title.text = TextConstants.PVP()+" "+pvePercent+"%";
						pve = ControlCollection.getControlChildByName(progress2, "Progress").GetComponent<UIProgress>();
						pve.full=100;
						pve.passed=pvePercent;
						pvePercent = sumEcomomic == 0 ? 0 : 100 * recievedEconomic / sumEcomomic;
						progress3Title.text = TextConstants.DEVELOPMENT()+" "+pvePercent+"%";
						pve = ControlCollection.getControlChildByName(progress3, "Progress").GetComponent<UIProgress>();
						pve.full=100;
						pve.passed=pvePercent;
						ControlCollection.setOnClick(showAllBtn, new IOpenAchivmentsClick(myClick, GameState.targetUser.id, (int)ControlsIDS.USER_PROFILE));
						// The icon shows the last entry in the user's achievement list. It is
						// hidden when the list is empty.
						if(GameState.targetUser.achievements.Count >= 1){
							NGUITools.SetActive(achieveIcon, true);
							lastAchieve = GameState.targetUser.achievements[GameState.targetUser.achievements.Count - 1];
							ControlCollection.setControlImage(achieveIcon, lastAchieve.image);
						}else{
							NGUITools.SetActive(achieveIcon, false);
						}
					}
					
				}
				else
				{
					// With no target user only the labels are cleared and the clan click is
					// removed. The avatar, about text and progress bars keep their previous
					// values.
					name.text = string.Empty;
					cities.text = string.Empty;
					rating.text = string.Empty;
					clan.text="-";
					rank.text="-";
					ControlCollection.setOnClick(clan.gameObject,null);
				}
		}
		/// <summary>
		/// Returns the edited about text. input is set only after update has shown the current
		/// user's own profile, so call this only after that.
		/// </summary>
		public string getInput(){
			return input.value;
		}
	}
}

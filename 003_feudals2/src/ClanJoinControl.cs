/*
 * Shows the clan-join screen and lists the current user's pending membership applications. The
 * constructor looks up the screen's named UI objects once. show hides every other control and then
 * calls update. update empties the scrolling list, rewires the join and create buttons, and resets
 * the header texts. When the user has clan invites, fillControl turns each one that belongs to the
 * user into a card built by createCard. hide clears the list again.
 */
namespace feudals2
{
	using UnityEngine;
	
	public class ClanJoinControl: AnimatedControlWithHeader
	{
		private UILabel headerTabText;
		private UILabel createLabel;
		private UILabel joinLabel;
		private UILabel change;
		private UILabel info;
		private GameObject joinBtn;
		private GameObject createBtn;
		private GameObject requestPrefab;
		private UIApexSlider slider;
		private UIProgress progress;
		private UILabel percent;
		private UILabel statusBonusCount;
		
        public ClanJoinControl(): base()
		{
			cntrl = ControlCollection.getInstance().getNamedGO("ClanJoin");
			header = ControlCollection.getInstance().getNamedGO("Header1");
			headerTabText = ControlCollection.getControlChildByName(header, "Tab1Text").GetComponent<UILabel>();

			createLabel = ControlCollection.getControlChildByName(cntrl, "createLabel").GetComponent<UILabel>();
			joinLabel = ControlCollection.getControlChildByName(cntrl, "joinLabel").GetComponent<UILabel>();
			change = ControlCollection.getControlChildByName(cntrl, "change").GetComponent<UILabel>();
			info = ControlCollection.getControlChildByName(cntrl, "info").GetComponent<UILabel>();
			joinBtn = ControlCollection.getControlChildByName(cntrl, "joinClan");
			createBtn = ControlCollection.getControlChildByName(cntrl, "createClan");
			GameObject scrollGameObject = ControlCollection.getControlChildByName(cntrl, "ScrollJoin");

			slider = scrollGameObject.GetComponent<UIApexSlider>();
			requestPrefab = ControlCollection.getInstance().getNamedGO("JoinCrd");
		}
		
		public void show(IClick myClick, IClick parentClick,  int showType)  
		{
			ControlHelper.hideAllControlsExcept("ClanJoin");
			// hide deactivates this tab label, so showing the screen must turn it back on before
			// the base show runs.
			NGUITools.SetActive(this.headerTabText.gameObject, true);
			
            base.show(myClick, parentClick, showType);
            update();
        }

        public override void update()
        {
            // Empties the list first, so each update rebuilds the cards from the current invites
            // and does not add them twice.
            slider.clear();
            ControlHelper.selectBackCloseButton(header, this);

			ControlCollection.setOnClick(joinBtn, new IOpenListOfClansClick(myClick, 10));
			ControlCollection.setOnClick(createBtn, new IOpenClanCreateClick());

			ControlCollection.getControlChildByName(header, "Title").GetComponent<UILabel>().text = TextConstants.CLAN_UPPER();
			headerTabText.text = TextConstants.ADVANTAGES_OF_CLAN();
			// The info label is shown by default; fillControl hides it again once a matching
			// application is found.
			NGUITools.SetActive(info.gameObject, true);
			
			if (GameState.currentUser.clanInvites.Count > 0)
			{
				fillControl();
			}
		}

		private void fillControl()
		{
			// The slider is initialised before any addBlock call; it is skipped entirely when
			// there are no invites.
			slider.init();
			foreach (var item in GameState.currentUser.clanInvites)
			{
				// Only invites whose userId equals the current user's id produce a card, and each
				// match also switches the header tab to the application text.
				if (item.userId == GameState.currentUser.id)
				{
					headerTabText.text = TextConstants.YOUR_APPLICATION_FOR_MEMBERSHIP();
					NGUITools.SetActive(info.gameObject, false);
					var o = createCard(item);
					slider.addBlock(o, o.name);
				}
			}
		}

		private GameObject createCard(User.ClanInvite invite)
		{
			var o = Object.Instantiate(requestPrefab) as GameObject;
			// The invite id becomes the object name, which is also the key passed to addBlock.
			o.name = "" + invite.inviteId;

			var name = ControlCollection.getControlChildByName(o,"joinLabel").GetComponent<UILabel>();;
			var decline = ControlCollection.getControlChildByName(o,"backJoin").GetComponent<UILabel>();
			// The difference is used as ticks of 100 ns, so 36,000,000,000 gives one hour; Hours
			// returns only the hour component, 0 to 23.
			var timespan = new  System.TimeSpan((long)ServerTimer.getCurrentServerTime() -  invite.inviteTime);
			name.text = string.Format(TextConstants.APPLICATION_FOR_MEMBERSHIP_AGO(), invite.inviteClanName, timespan.Hours);
			ControlCollection.setOnClick(decline.gameObject, new IRequestInviteDeclineClick(invite.inviteClanId, invite.userId));
			return o;
		}
		
		public override void hide()
		{
			// The parameterless override passes hideType 1.
			hide(1);
		}
		
		public void hide(int hideType)
		{
			base.hide();
			NGUITools.SetActive(this.headerTabText.gameObject, false);
			slider.clear();
		}
	}
}

/*
 * Lists the clan's ministry bonuses, one card per citadel building except type 35, the type
 * ClanHallControl looks up as its own hall building. show hides the sibling tabs, sets the header
 * and calls update, which resets the slider and rebuilds every card. Each card takes one of three
 * states from two lookups in the clan data: active with a countdown, inactive with an activate
 * button for the matching minister, or inactive with a red label. The fon counter shared by update
 * and createCard alternates the card backgrounds.
 */
using UnityEngine;
using System.Collections.Generic;

namespace feudals2
{
	class ClanHallBonusesControl : AnimatedControlWithHeader
	{
		private GameObject cardPrefab;
		private UIScrollView scrollView;
		private UIApexSlider slider;
		/// <summary>
		/// Counts the cards made in the current update; odd values select the alternate background.
		/// </summary>
		private int fon;
		
		
		public ClanHallBonusesControl()
		{
			cntrl = ControlCollection.getInstance().getNamedGO("ClanHallBonuses");
			header = ControlCollection.getInstance().getNamedGO("Header4");
			GameObject scrollGo = ControlCollection.getControlChildByName(cntrl, "Scroll View");
			scrollView = scrollGo.GetComponent<UIScrollView>();
			slider = scrollGo.GetComponent<UIApexSlider>();
			cardPrefab = ControlCollection.getInstance().getNamedGO("ClanHallBonusCard");
			
			CommonHelper.aspectRatioResizePanel(scrollGo.GetComponent<UIPanel>(), 2);
		}
		
		public void show(IClick myClick, IClick parentClick, int showType)
		{
			AnimatedControlWithHeader control1 = (AnimatedControlWithHeader)ControlCollection.getInstance().getNamedControl("ClanHallArmy");
			control1.hide(2);
			AnimatedControlWithHeader control2 = (AnimatedControlWithHeader)ControlCollection.getInstance().getNamedControl("ClanHall");
			control2.hide(2);
			AnimatedControlWithHeader control3 = (AnimatedControlWithHeader)ControlCollection.getInstance().getNamedControl("MinistryBuild");
			control3.hide(2);
			base.show(myClick, parentClick, showType);
			this.setHeader();
			// GameState.currentUser.clanHall must be set here, because update walks its buildings
			// without a null check.
			this.update();
		}
		
		public override void update()
		{
			base.update();
			// Reset before the loop so that the first card always gets the default background.
			fon = 0;
			slider.clear();
			slider.init();
			foreach (ObjectPosition building in GameState.currentUser.clanHall.buildings)
			{
				BuildingInfo bonusInfo = building.getBuildingInfo();
				if (bonusInfo.buildingType != 35)
				{
					GameObject card = createCard(bonusInfo);
					slider.addBlock(card, bonusInfo.buildingName);
				}
			}
		}
		
		private void setHeader()
		{
			ControlHelper.selectBackCloseButton(header, this);
			string[] headerText = {TextConstants.INFO(), TextConstants.ARMY(), TextConstants.MINISTRIES(), TextConstants.BONUSES()};
			// The citadel id comes from clan.clanHallId here, while the army tab uses clanHall.id.
			int clanHallId = GameState.currentUser.clan.clanHallId;
			IClick[] headerAction = {new IOpenClanHallClick(parentClick, clanHallId, 11),
									 new IOpenClanHallArmyClick(parentClick, 11),
									 new IOpenMinistryBuildClick(parentClick, 11),
									 null};
			ControlHelper.setHeader(header, TextConstants.CLAN_CITADEL(), headerText, headerAction);
			ControlHelper.selectHeader(header, 4);
		}		

		private GameObject createCard(BuildingInfo bonusInfo)
		{
			GameObject card = (GameObject)GameObject.Instantiate(cardPrefab);

			GameObject work = ControlCollection.getControlChildByName(card, "Work");
			UILabel activity = ControlCollection.getControlChildByName(card, "Activity").GetComponent<UILabel>();
			UICountDown time = ControlCollection.getControlChildByName(card, "Activity").GetComponent<UICountDown>();
			UILabel ministry = ControlCollection.getControlChildByName(card, "Ministry").GetComponent<UILabel>();
			UILabel bonus = ControlCollection.getControlChildByName(card, "Bonus").GetComponent<UILabel>();
			Clan.MinistryActivate ministryActivate;
			// ministryActivate is non-null only when this returns true, and it is read only in the
			// active branch.
			bool isBonusActive = this.isBonusActive(bonusInfo.buildingType, out ministryActivate);
			bool isUserMinister = this.isUserMinister(bonusInfo.buildingType);
			
			bonus.text = bonusInfo.buildingFullDescription;
			ministry.text = bonusInfo.buildingName;
			// Alternates backgrounds: the 2nd, 4th, 6th cards (fon 1, 3, 5) get string_tables.
			if (fon % 2 == 1)
				ControlCollection.setControlImage(card, "string_tables");
			fon++;
			// The three blocks cover each combination of active and minister exactly once; an
			// active bonus shows its timer even to the minister.
			if (isBonusActive)
			{
				NGUITools.SetActive(work, false);
				NGUITools.SetActive(activity.gameObject, true);
				activity.color = CommonHelper.convertColor(53.0f, 86.0f, 0.0f);
				// Remaining time is 86400 seconds minus the time since activation, e.g. an
				// activation 3600 s ago gives 82800.
				time.time = 86400 - (ServerTimer.CurrentServerTimeInSecond - ministryActivate.startTime);
				time.start();
			}
			if (!isBonusActive && isUserMinister)
			{
				NGUITools.SetActive(work, true);
				NGUITools.SetActive(activity.gameObject, false);
				ControlCollection.setOnClick(work, new IActivateClanBonusClick(GameState.currentUser.clanId, bonusInfo.buildingType));
			}
			if (!isBonusActive && !isUserMinister)
			{
				NGUITools.SetActive(work, false);
				NGUITools.SetActive(activity.gameObject, true);
				activity.color = CommonHelper.convertColor(180.0f, 6.0f, 31.0f);
				activity.text = TextConstants.DONT_WORKS();
			}
			return card;
		}
		
		private bool isBonusActive(int buildingType, out Clan.MinistryActivate ministryActivate)
		{
			ministryActivate = null;
			// Returns the first activation whose ministryType matches; otherwise false with a null
			// out value.
			foreach (KeyValuePair<int, Clan.MinistryActivate> bonus in GameState.currentUser.clan.ministryActivate)
				if (bonus.Value.ministryType == buildingType)
				{
					ministryActivate = bonus.Value;
					return true;
				}
			return false;
		}
		
		private bool isUserMinister(int buildingType)
		{
			foreach (Clan.Member member in GameState.currentUser.clan.members)
				if (member.userId == GameState.currentUser.id && member.post == GameState.dicClanPost[buildingType].id)
					return true;
			return false;
		}
	}
}

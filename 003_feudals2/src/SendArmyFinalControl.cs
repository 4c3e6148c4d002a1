/*
 * Builds the final confirmation screen for sending an army: header texts and tab clicks chosen by
 * mission type, and a vertical list of blocks appended to a scrolling slider. show hides the buff
 * chooser, slides this control in, wires the header buttons and then calls update. update clears
 * the slider and rebuilds every block from GameState: the two-sided user card, troops summed
 * across cities, an attack/capacity panel, buff cards ending in a plus button, per-city member
 * panels and an attack button. Time, attack and capacity start as placeholders. The clones kept in
 * headerGlobalCard and capacityGlobalCard are filled in later, only when updateTimeAttackCapacity
 * is called.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

namespace feudals2
{	
	public class SendArmyFinalControl : AnimatedControlWithHeader
	{
		/// <summary>
		/// Distinct troop types per row block in the summed-army section; the sixth visible type
		/// starts a new block.
		/// </summary>
		private const int unitInBlockCount = 5;
		/// <summary>
		/// Slots per row block in the buff section; the trailing plus button takes a slot like any
		/// buff card.
		/// </summary>
		private const int buffInBlockCount = 9;
		/// <summary>
		/// Troop cards per row inside a city member panel; also divides the unit count to decide
		/// how many rows tall the panel is.
		/// </summary>
		private const int armyInBlockCount = 6;
		/// <summary>
		/// Template objects cached by the constructor; update clones them with Instantiate and adds
		/// only the clones to the slider.
		/// </summary>
		private GameObject closeButton;
		private GameObject nextButton;
		private UIScrollView scrollView;
		private UIApexSlider slider;
		private GameObject userCard;
		private GameObject spacer;
		private GameObject unitPanel;
		private GameObject unitCard;
		private GameObject capacityPanel;
		private GameObject buffPanel;
		private GameObject buffCard;
		private GameObject plusButton;
		private GameObject cityPanel;
		private GameObject cityUnitCard;
		private GameObject attackButton;

		private UILabel title;
		private UILabel tab1Text;
		private UILabel nextButtLabel;
		private UILabel attackButtLabel;
		private UILabel missionType;
		private GameObject missionTypeIcon;

		private GameObject tab1;
		private GameObject tab2;
		private GameObject tab3;

		/// <summary>
		/// Clones from the most recent update, kept so the coroutine can write into them; both are
		/// null until update has run once.
		/// </summary>
		private GameObject headerGlobalCard;
		private GameObject capacityGlobalCard;
		
		/// <summary>
		/// Finds the named control and its header, then caches every template and label by exact
		/// child name, so renamed prefab children must be renamed here too.
		/// </summary>
		public SendArmyFinalControl()
		{
			this.cntrl = ControlCollection.getInstance().getNamedGO("SendArmyAttack");
			this.header = ControlCollection.getInstance().getNamedGO("SendArmyAttackHeader");
			this.closeButton = ControlCollection.getControlChildByName(this.header, "Close");
			this.nextButton = ControlCollection.getControlChildByName(this.header, "NextButton");
			this.userCard = this.getChildByName("AttackUserCard");
			this.spacer = this.getChildByName("Spacer");
			this.unitCard = this.getChildByName("UnitCard");
			this.unitPanel = this.getChildByName("UnitsPanel");
			this.capacityPanel = this.getChildByName("CapacityPanel");
			this.buffCard = this.getChildByName("BuffCard");
			this.buffPanel = this.getChildByName("BuffPanel");
			this.plusButton = this.getChildByName("BuffPlusButton");
			this.cityPanel = this.getChildByName("CityPanel");
			this.cityUnitCard = this.getChildByName("CityUnitCard");
			this.attackButton = this.getChildByName("AttackButtonBlock");
			
			this.title = ControlCollection.getControlChildByName(this.header, "Title").GetComponent<UILabel>();
			this.tab1Text = ControlCollection.getControlChildByName(this.header, "Tab1Text").GetComponent<UILabel>();
			this.nextButtLabel = ControlCollection.getControlChildByName(this.header, "NextButtonLabel").GetComponent<UILabel>();
			this.attackButtLabel = this.getChildByName("AttackButtonLabel").GetComponent<UILabel>();
			this.missionType = this.getChildByName("MissionType").GetComponent<UILabel>();
			this.missionTypeIcon = this.getChildByName("MissionTypeIcon");
			
			this.tab1 = ControlCollection.getControlChildByName(this.header, "Tab1");
			this.tab2 = ControlCollection.getControlChildByName(this.header, "Tab2");
			this.tab3 = ControlCollection.getControlChildByName(this.header, "Tab3");

			GameObject scroll = this.getChildByName("Scroll View");
			this.scrollView = scroll.GetComponent<UIScrollView>();
			this.slider = scroll.GetComponent<UIApexSlider>();

			// Resizes the scroll panel for the screen's aspect ratio once, at construction.
			CommonHelper.aspectRatioResizePanel(scroll.GetComponent<UIPanel>(), 2);
		}
		
		override public void show(IClick myClick, IClick parentClick) 
		{
			// The buff chooser slides out to the right while this control slides in from the left.
			AnimatedControlWithHeader buffs = (AnimatedControlWithHeader)ControlCollection.getInstance().getNamedControl("SendArmyChooseBuffs");
			buffs.hide(AnimatedControlWithHeader.SLIDE_RIGHT);
			base.show(myClick, parentClick, AnimatedControlWithHeader.SLIDE_LEFT);
			GameObject crystal = ControlCollection.getControlChildByName(this.header, "Crystal");
			// Click handlers are set again on each show, replacing the previous ones, so they
			// always hold the current myClick.
			ControlCollection.setOnClick(crystal, new IOpenBankClick(myClick));
			ControlCollection.setOnClick(this.closeButton, new ICloseClick(this, true));
			// The header next button does the same thing as the attack button built at the end of
			// update: close this control, then run the consolidate click.
			ControlCollection.setOnClick(this.nextButton, new ICloseClick(this, new ISendArmyConsolidateClick(), false));
			
			// Content is rebuilt only after the base show and the click wiring.
			this.update();
		}

		override public void hide() 
		{
			base.hide();
		}

		/// <summary>
		/// Defers the label writes to a coroutine started on API.mainThread instead of writing them
		/// directly.
		/// </summary>
		public void updateTimeAttackCapacity(long time, int attack, int capacity)
		{
			API.mainThread.StartCoroutine(updateTimeAttackCapacityReal(time, attack, capacity));
		}

		public IEnumerator updateTimeAttackCapacityReal(long time, int attack, int capacity)
		{
			// Yielding a plain object makes Unity resume the coroutine on a later frame, so the
			// labels change one frame after the call.
			yield return true;
			// Before the first update neither card exists, and the matching labels are skipped.
			if (this.headerGlobalCard != null)
			{
				UILabel timeLabel = ControlCollection.getControlChildByName(this.headerGlobalCard, "Time").GetComponent<UILabel>();
				// time is in seconds and is scaled to milliseconds for getTimeAsString; for
				// example, 90 becomes 90000.
				timeLabel.text = CommonHelper.getTimeAsString(time * 1000);
			}
			if (this.capacityGlobalCard != null)
			{
				UILabel attackLabel = ControlCollection.getControlChildByName(this.capacityGlobalCard, "AttackCount").GetComponent<UILabel>();
				attackLabel.text = attack.ToString();
				UILabel capacityLabel = ControlCollection.getControlChildByName(this.capacityGlobalCard, "CapacityCount").GetComponent<UILabel>();
				capacityLabel.text = capacity.ToString();
			}
		}

		public override void update() 
		{
			// Clears the slider and sets it up again, then resets the scroll position, so each
			// update starts from an empty list at the top.
			this.slider.clear();
			this.slider.init();
			this.scrollView.ResetPosition();

			// Sets tab 1 clickability, title, button labels, mission label and icon by attackType;
			// a value matching no case leaves the texts from the previous update.
			switch(GameState.attackType)
			{
			case MissionInfo.TYPE_SCOUT:
				// Tab 1 gets a null click and empty text; only attack and plunder outside a
				// campaign get a live tab 1.
				ControlCollection.setOnClick(this.tab1, null);
				ControlCollection.setOnClick(this.tab2, GameState.sendArmyTab2Click);
				ControlCollection.setOnClick(this.tab3, GameState.sendArmyTab3Click);
				this.title.text = TextConstants.SCOUTS();
				this.tab1Text.text = string.Empty;
				this.nextButtLabel.text = TextConstants.SCOUTS_UPPER_EXCLAMATION();
				this.attackButtLabel.text = TextConstants.SCOUTS_UPPER();
				this.missionType.text = TextConstants.SCOUTS();
				ControlCollection.setControlImage(this.missionTypeIcon, "intelligence_green");
				break;
			case MissionInfo.TYPE_REINFORCEMENT:
				ControlCollection.setOnClick(this.tab1, null);
				ControlCollection.setOnClick(this.tab2, GameState.sendArmyTab2Click);
				ControlCollection.setOnClick(this.tab3, GameState.sendArmyTab3Click);
				this.title.text = TextConstants.REINFORCEMENT();
				this.tab1Text.text = string.Empty;
				this.nextButtLabel.text = TextConstants.SEND();
				this.attackButtLabel.text = TextConstants.SEND();
				this.missionType.text = TextConstants.REINFORCEMENT();
				ControlCollection.setControlImage(this.missionTypeIcon, "defence_green");
				break;
			case MissionInfo.TYPE_ATTACK:
				// In campaigns the attack type tab is disabled and left blank.
				if (!GameState.isForCampaign)
				{
					ControlCollection.setOnClick(this.tab1, GameState.sendArmyTab1Click);
					this.tab1Text.text = TextConstants.ATTACK_TYPE();
				}
				else
				{
					ControlCollection.setOnClick(this.tab1, null);
					this.tab1Text.text = string.Empty;
				}
				ControlCollection.setOnClick(this.tab2, GameState.sendArmyTab2Click);
				ControlCollection.setOnClick(this.tab3, GameState.sendArmyTab3Click);
				// Only the title depends on attackOnClanHall; buttons, label and icon stay the
				// same as for a normal attack.
				if (GameState.attackOnClanHall)
				{
					this.title.text = TextConstants.CITADEL_CAPTURE();
				}
				else
				{
					this.title.text = TextConstants.ATTACK();
				}
				this.nextButtLabel.text = TextConstants.ATACK_UPPER_EXCLAMATION();
				this.attackButtLabel.text = TextConstants.ATACK_UPPER();
				this.missionType.text = TextConstants.ATTACK();
				ControlCollection.setControlImage(this.missionTypeIcon, "massacre_green");
				break;
			// Plunder shares the attack button texts and mission label, and differs only in title
			// and icon.
			case MissionInfo.TYPE_PLUNDER:
				if (!GameState.isForCampaign)
				{
					ControlCollection.setOnClick(this.tab1, GameState.sendArmyTab1Click);
					this.tab1Text.text = TextConstants.ATTACK_TYPE();
				}
				else
				{
					ControlCollection.setOnClick(this.tab1, null);
					this.tab1Text.text = string.Empty;
				}
				ControlCollection.setOnClick(this.tab2, GameState.sendArmyTab2Click);
				ControlCollection.setOnClick(this.tab3, GameState.sendArmyTab3Click);
				this.title.text = TextConstants.MISSION_TYPE_PLUNDER();
				this.nextButtLabel.text = TextConstants.ATACK_UPPER_EXCLAMATION();
				this.attackButtLabel.text = TextConstants.ATACK_UPPER();
				this.missionType.text = TextConstants.ATTACK();
				ControlCollection.setControlImage(this.missionTypeIcon, "rob_green");
				break;
			// Capture reuses the plunder icon.
			case MissionInfo.CAMPAIGN_TYPE_CAPTURE:
				ControlCollection.setOnClick(this.tab1, null);
				ControlCollection.setOnClick(this.tab2, GameState.sendArmyTab2Click);
				ControlCollection.setOnClick(this.tab3, GameState.sendArmyTab3Click);
				this.title.text = TextConstants.FIELD_CAPTURE();
				this.tab1Text.text = string.Empty;
				this.nextButtLabel.text = TextConstants.CAPTURE_UPPER();
				this.attackButtLabel.text = TextConstants.CAPTURE_UPPER();
				this.missionType.text = TextConstants.CAPTURE();
				ControlCollection.setControlImage(this.missionTypeIcon, "rob_green");
				break;
			}
			// The clone, not the template, is kept as headerGlobalCard, so the time label written
			// later belongs to the card that is actually shown.
			GameObject globalCard = (GameObject)UnityEngine.Object.Instantiate(this.userCard);
			this.headerGlobalCard = globalCard;
			NGUITools.SetActive(globalCard, true);

			UILabel user1 = ControlCollection.getControlChildByName(globalCard, "User1Name").GetComponent<UILabel>();
			UILabel user2 = ControlCollection.getControlChildByName(globalCard, "User2Name").GetComponent<UILabel>();
			UILabel clan1 = ControlCollection.getControlChildByName(globalCard, "Clan1Name").GetComponent<UILabel>();
			UILabel clan2 = ControlCollection.getControlChildByName(globalCard, "Clan2Name").GetComponent<UILabel>();
			UILabel city1 = ControlCollection.getControlChildByName(globalCard, "City1Name").GetComponent<UILabel>();
			UILabel city2 = ControlCollection.getControlChildByName(globalCard, "City2Name").GetComponent<UILabel>();
			GameObject user1Avatar = ControlCollection.getControlChildByName(globalCard, "UserAvatar1");
			GameObject user2Avatar = ControlCollection.getControlChildByName(globalCard, "UserAvatar2");
			GameObject frameAvatarSmall = ControlCollection.getControlChildByName(globalCard, "FrameAvatarSmall");
			GameObject timeBar = ControlCollection.getControlChildByName(globalCard, "TimeBar");

			UILabel time = ControlCollection.getControlChildByName(globalCard, "Time").GetComponent<UILabel>();
			// clan2 is switched back on each time because the campaign branch below hides it.
			NGUITools.SetActive(clan2.gameObject, true);

			user1.text = GameState.currentUser.login;

			if (GameState.currentUser.clan != null) 
			{
				clan1.text = GameState.currentUser.clan.name;
			} 
			else 
			{
				clan1.text = "None";
			}
			
			city1.text = GameState.currentCity.name + "\n(" + GameState.currentCity.cellCoordinates.x + ", " 
				+ GameState.currentCity.cellCoordinates.y + ")";
			// The current user's avatar id must be a key of avatarList, because this lookup has no
			// ContainsKey check.
			ControlCollection.setControlImage(user1Avatar, GameState.avatarList[GameState.currentUser.avatar] + "_129x129");

			// The right-hand city line shows the campaign point name in campaigns and the target
			// city with coordinates otherwise.
			if (GameState.isForCampaign)
			{
				city2.text = GameState.currentCampaignPoint.name;
			}
			else
			{
				city2.text = GameState.targetCity.name + "\n(" + GameState.targetCity.cellCoordinates.x + ", " 
					+ GameState.targetCity.cellCoordinates.y + ")";
			}

			// A clan hall target whose user id is 0 shows the clan hall image sized to the small
			// avatar frame, with blank user and clan names.
			if (GameState.attackOnClanHall && GameState.targetUser.id == 0)
			{
				ControlCollection.setControlImage(user2Avatar, "clanhall_circle");
				user2.text = string.Empty;
				clan2.text = string.Empty;
				
				// Copies the frame sprite's size so the clan hall image fills the same area as an
				// avatar.
				user2Avatar.GetComponent<UISprite>().height = frameAvatarSmall.GetComponent<UISprite>().height;
				user2Avatar.GetComponent<UISprite>().width = frameAvatarSmall.GetComponent<UISprite>().width;
			} 
			else 
			{
				// Campaign defenders have no clan, so the clan label is hidden and the defender
				// name and campaign avatar are shown.
				if (GameState.isForCampaign)
				{
					user2.text = GameState.currentCampaignPoint.deffencer_name;
					ControlCollection.setControlImage(user2Avatar, GameState.currentCampaignPoint.avatar + "_74x74");
					NGUITools.SetActive(clan2.gameObject, false);
				}
				else
				{
					user2.text = GameState.targetUser.login;
					if (GameState.targetUser.clan != null) 
					{
						clan2.text = GameState.targetUser.clan.name;
					} 
					else 
					{
						clan2.text = "None";
					}
					// Capture outside a campaign shows the field's image and hides the avatar
					// frame.
					if (GameState.attackType == MissionInfo.CAMPAIGN_TYPE_CAPTURE)
					{
						ControlCollection.setControlImage(user2Avatar, GameState.field.avatarImage);
						NGUITools.SetActive(frameAvatarSmall, false);
					}
					else if(GameState.avatarList.ContainsKey(GameState.targetUser.avatar)) 
					{
						ControlCollection.setControlImage(user2Avatar, GameState.avatarList[GameState.targetUser.avatar] + "_74x74");
						NGUITools.SetActive(frameAvatarSmall, true);
					} 
					else 
					{
						NGUITools.SetActive(frameAvatarSmall, false);
					}
				}
			}
			// Placeholder until updateTimeAttackCapacity writes the real duration; the time bar is
			// hidden for campaigns.
			time.text = "??:??";
			if (GameState.isForCampaign)
			{
				NGUITools.SetActive(timeBar, false);
			}
			else
			{
				NGUITools.SetActive(timeBar, true);
			}
			slider.addBlock(globalCard, "userCard");
			
			GameObject globalTitle = (GameObject)UnityEngine.Object.Instantiate(this.spacer);
			NGUITools.SetActive(globalTitle, true);
			UILabel globalLabel = ControlCollection.getControlChildByName(globalTitle, "Text").GetComponent<UILabel>();
			globalLabel.text = TextConstants.ATTACK_GLOBAL_ARMY() + ":";
			
			slider.addBlock(globalTitle, "spacerGlobalArmy");

			// Sums counts per troop id across all cities; for example, 10 of a troop from one city
			// and 5 from another give a single entry of 15.
			Dictionary<int, int> globalArmyList = new Dictionary<int, int>();
			foreach(int x in GameState.selectedArmy.Keys)
			{
				foreach(SelectedArmyElement element in GameState.selectedArmy[x].Values)
				{
					int troopid = element.troop.troopInfo.id;
					if (globalArmyList.ContainsKey(troopid))
					{
						globalArmyList[troopid] = globalArmyList[troopid] + element.curCount;
					}
					else
					{
						globalArmyList.Add(troopid, element.curCount);
					}
				}
			}
			
			int localIndex = 0;
			GameObject unitBlock = null;
			foreach(KeyValuePair<int, int> pair in globalArmyList)
			{
				// Troops whose total is zero are skipped without advancing localIndex, so they
				// leave no empty slot.
				if (pair.Value == 0)
				{
					continue;
				}
				// At every index divisible by unitInBlockCount except 0, the filled block is added
				// to the slider and a new panel is cloned. With 7 types, indices 0–4 fill the
				// first block, index 5 flushes it, and 5–6 go into the second.
				if (localIndex % unitInBlockCount == 0)
				{
					if (localIndex != 0)
					{
						slider.addBlock(unitBlock, "globalArmy" + (localIndex/unitInBlockCount));
					}
					unitBlock = (GameObject)UnityEngine.Object.Instantiate(this.unitPanel);
				}
				// Slot within the current row, from 0 to unitInBlockCount - 1.
				int placeInBlock = localIndex % unitInBlockCount;
				
				GameObject unit = (GameObject)UnityEngine.Object.Instantiate(this.unitCard);
				
				TroopInfo unitInfo = GameState.troopShop[pair.Key];
				GameObject unitIcon = ControlCollection.getControlChildByName(unit, "Icon");
				ControlCollection.setControlImage(unitIcon, unitInfo.image);
				UILabel unitName = ControlCollection.getControlChildByName(unit, "Name").GetComponent<UILabel>();
				unitName.text = unitInfo.name;
				UILabel unitCount = ControlCollection.getControlChildByName(unit, "Count").GetComponent<UILabel>();
				unitCount.text = string.Empty + pair.Value;
				
				NGUITools.AddChildWithoutInstantiating(unitBlock, unit);
				
				// Left edge of the panel, plus half a card, plus one card width per slot; for
				// example, a panel 500 wide with cards 100 wide puts slot 2 at -250 + 50 + 200 =
				// 0.
				int localX = -unitBlock.GetComponent<UISprite>().width / 2 
					+ unit.GetComponent<UISprite>().width / 2 + unit.GetComponent<UISprite>().width * placeInBlock;
				unit.transform.localPosition = new Vector3(localX, 0);
				unit.name = "uCard" + pair.Key;
				
				NGUITools.SetActive(unit, true);
				
				localIndex++;
			}
			
			// The last block, partly or fully filled, is added after the loop, because the loop
			// adds a block only when the next one starts.
			slider.addBlock(unitBlock, "globalArmy" + (localIndex/unitInBlockCount));
			
			//CAPACITY BLOCK
			GameObject capacity = (GameObject)UnityEngine.Object.Instantiate(this.capacityPanel);
			// Kept so the coroutine can replace the "???" placeholders with attack and capacity
			// values.
			capacityGlobalCard = capacity;
			UILabel attackLabel = ControlCollection.getControlChildByName(capacity, "AttackCount").GetComponent<UILabel>();
			attackLabel.text = "???";
			UILabel capacityLabel = ControlCollection.getControlChildByName(capacity, "CapacityCount").GetComponent<UILabel>();
			capacityLabel.text = "???";
			NGUITools.SetActive(capacity, true);
			slider.addBlock(capacity, "capacityPanel");
			
			//BUFFS
			
			GameObject buffTitle = (GameObject)UnityEngine.Object.Instantiate(this.spacer);
			NGUITools.SetActive(buffTitle, true);
			UILabel buffTitleLabel = ControlCollection.getControlChildByName(buffTitle, "Text").GetComponent<UILabel>();
			buffTitleLabel.text = TextConstants.USED_BUFFS() + ":";
			
			slider.addBlock(buffTitle, "spacerBuffs");
			
			int localBuffIndex = 0;
			GameObject buffBlock = null;
			// bonuses is copied into a list for indexed access; the count is increased by one so
			// the final iteration builds the plus button instead of a buff.
			List<UserBonus> testBonuses = new List<UserBonus>(GameState.currentUser.bonuses.Values);
			int localTestBonusesCount = testBonuses.Count + 1;
			for(int i = 0; i < localTestBonusesCount; i++)
			{
				GameObject buff;
				if (i == localTestBonusesCount - 1)
				{
					buff = (GameObject)UnityEngine.Object.Instantiate(this.plusButton);
					GameObject button = ControlCollection.getControlChildByName(buff, "Button");
					// The plus button closes this control and opens the buff chooser for a city
					// target, sliding left.
					ControlCollection.setOnClick(button, new ICloseClick(this, new IOpenSendArmyBuffsClick(myClick, MissionInfo.TARGET_TYPE_CITY, AnimatedControlWithHeader.SLIDE_LEFT), false));
				}
				else
				{
					// Each bonus's bonusType must be a key of dicBonusTypes.
					BonusType type = GameState.dicBonusTypes[testBonuses[i].bonus.bonusType];
					buff = (GameObject)UnityEngine.Object.Instantiate(this.buffCard);
					
					GameObject icon = ControlCollection.getControlChildByName(buff, "Icon");
					GameObject subIcon = ControlCollection.getControlChildByName(buff, "SubIcon");
					if (type.image != null)
					{
						ControlCollection.setControlImage(icon, type.image);
					}
					if (type.subimage != null)
					{
						ControlCollection.setControlImage(subIcon, type.subimage);
					}
					string description = type.description;
					// The amount is appended on its own line through descriptionPercents. It is
					// multiplied by 100 when the template contains "%". Positive values get a "+",
					// so 3 with a template without "%" becomes "+3", while zero and negative
					// values get no added sign.
					if (type.descriptionPercents != null)
					{
						description += "\n";
						string multiper = testBonuses[i].bonus.bonusAmount.ToString();
						if (type.descriptionPercents.Contains("%"))
						{
							multiper = (testBonuses[i].bonus.bonusAmount * 100).ToString();
						}
						if (testBonuses[i].bonus.bonusAmount > 0)
						{
							multiper = "+" + multiper;
						}
						description += string.Format(type.descriptionPercents, multiper);
					}
					// Tapping a buff card opens a tooltip with the built description.
					ControlCollection.setOnClick(buff, new IAttachToolTipClick(buff, description, AttachToolTipControl.BUFFARMY));
				}
				
				// Same chunking as the troop rows, but with buffInBlockCount slots; with 9
				// bonuses, the plus button is the tenth item and opens a second block.
				if (localBuffIndex % buffInBlockCount == 0)
				{
					if (localBuffIndex != 0)
					{
						slider.addBlock(buffBlock, "globalBuff" + (localBuffIndex/buffInBlockCount));
					}
					
					buffBlock = (GameObject)UnityEngine.Object.Instantiate(this.buffPanel);
				}
				int placeInBlock = localBuffIndex % buffInBlockCount;
				
				int widthBuf = buff.GetComponent<UISprite>().width;
				NGUITools.AddChildWithoutInstantiating(buffBlock, buff);
				// Same slot formula as the troop cards, using this card's own sprite width.
				int localX = -buffBlock.GetComponent<UISprite>().width / 2 + widthBuf / 2 + widthBuf * placeInBlock;
				buff.transform.localPosition = new Vector3(localX, 0);
				NGUITools.SetActive(buff, true);

				localBuffIndex++;
			}
			
			// Always runs, because the loop always has at least the plus button, so at least one
			// buff block is added.
			slider.addBlock(buffBlock, "globalBuff" + (localBuffIndex/buffInBlockCount));
			
			// The member section appears only when troops come from more than one city.
			if (GameState.selectedArmy.Count > 1)
			{
				GameObject membersTitle = (GameObject)UnityEngine.Object.Instantiate(this.spacer);
				NGUITools.SetActive(membersTitle, true);
				UILabel membersLabel = ControlCollection.getControlChildByName(membersTitle, "Text").GetComponent<UILabel>();
				membersLabel.text = TextConstants.ATTACK_MEMBERS() + ":";
				
				slider.addBlock(membersTitle, "spacerMembers");
				
				// Each selectedArmy key is used as a key into the current user's cityList, so
				// every member panel shows the current user's login.
				foreach(int cityIndex in GameState.selectedArmy.Keys)
				{
					bool enabled = false;
					GameObject cityPan = (GameObject)UnityEngine.Object.Instantiate(this.cityPanel);
					
					UILabel cityUserName = ControlCollection.getControlChildByName(cityPan, "UserName").GetComponent<UILabel>();
					UILabel cityName = ControlCollection.getControlChildByName(cityPan, "CityName").GetComponent<UILabel>();
					UILabel cityCoord = ControlCollection.getControlChildByName(cityPan, "CityCoord").GetComponent<UILabel>();
					GameObject cityLine = ControlCollection.getControlChildByName(cityPan, "Splitline");
					
					cityUserName.text = GameState.currentUser.login;
					
					City city = GameState.currentUser.cityList[cityIndex];
					cityName.text = city.name;
					cityCoord.text = "(" + city.cellCoordinates.x + ", " + city.cellCoordinates.y + ")";
					
					// Rows needed, rounded up; for example, 7 elements give 7 / 6 = 1 plus 1 for
					// the remainder, which doubles the panel height. Elements with a zero count
					// are still counted here, though the loop below skips them.
					int unitCount = GameState.selectedArmy[cityIndex].Count;
					int blockCountByHeight = unitCount / armyInBlockCount;
					if (unitCount % armyInBlockCount > 0)
					{
						blockCountByHeight++;
					}
					cityPan.GetComponent<UISprite>().height = cityPan.GetComponent<UISprite>().height * blockCountByHeight;
					
					// The grid starts at fixed offsets inside the panel; each card moves one
					// scaled width to the right, and each new row sits one scaled height higher in
					// Y.
					int localCityUnitStartX = -153;
					int localCityUnitStartY = 10;
					int localGridX = 0;
					int localGridY = 0;
					foreach(SelectedArmyElement element in GameState.selectedArmy[cityIndex].Values)
					{
						if (element.curCount == 0)
						{
							continue;	
						}
						enabled = true;
						GameObject cityUnit = (GameObject)UnityEngine.Object.Instantiate(this.cityUnitCard);
						
						GameObject cityUnitIcon = ControlCollection.getControlChildByName(cityUnit, "Icon");
						UILabel cityUnitCount = ControlCollection.getControlChildByName(cityUnit, "Count").GetComponent<UILabel>();
						ControlCollection.setControlImage(cityUnitIcon, element.troop.troopInfo.image);
						cityUnitCount.text = element.curCount.ToString();
						
						// Sizes are multiplied by the card's local scale, so spacing matches the
						// card as drawn rather than its raw sprite size.
						int cityUnitWidth = (int)(cityUnit.GetComponent<UISprite>().width * cityUnit.transform.localScale.x);
						int cityUnitHeight = (int)(cityUnit.GetComponent<UISprite>().height * cityUnit.transform.localScale.x);
						NGUITools.AddChildWithoutInstantiating(cityPan, cityUnit);
						
						int localUnitX = localCityUnitStartX + cityUnitWidth * localGridX;
						int localUnitY = localCityUnitStartY + cityUnitHeight * localGridY;
						cityUnit.transform.localPosition = new Vector3(localUnitX, localUnitY);
						NGUITools.SetActive(cityUnit, true);
						
						localGridX++;
						// After armyInBlockCount cards, the column returns to 0 and the next row
						// begins.
						if (localGridX == armyInBlockCount)
						{
							localGridX = 0;
							localGridY++;
						}
					}
					
					// Places the split line at the bottom edge of the resized panel, half its
					// height below the center.
					int splitLineShiftY = -cityPan.GetComponent<UISprite>().height / 2;
					cityLine.transform.localPosition = new Vector3(0, splitLineShiftY);
					
					// A city whose selected counts are all zero gets no panel; its clone is
					// destroyed instead of being added.
					if (enabled)
					{
						NGUITools.SetActive(cityPan, true);
						slider.addBlock(cityPan, "cityPanel" + cityIndex);
					}
					else
					{
						GameObject.Destroy(cityPan);
					}
				}
			}

			// Attack button block, added last so it sits at the bottom of the list; its click
			// matches the header next button.
			GameObject atack = (GameObject)UnityEngine.Object.Instantiate(this.attackButton);
			GameObject attackButton = ControlCollection.getControlChildByName(atack, "AttackButton");
			ControlCollection.setOnClick(attackButton, new ICloseClick(this, new ISendArmyConsolidateClick(), false));
			slider.addBlock(atack, "attackButton");
			// Called after all blocks exist, so headerGlobalCard and capacityGlobalCard already
			// point to the new clones.
			PostHelper.getTimeForArmy();
		}
	}
}

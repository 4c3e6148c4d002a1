/*
 * Runs the mission-type step of sending an army, where the player picks a military attack or a
 * peaceful plunder. show hides the other send-army steps, clears the selection markers and calls
 * update. update sets the default click handlers and, for a clan hall target, swaps in message
 * handlers for blocking cases. changeAttackType then reacts to a chosen type: it marks that type,
 * shows its description and sets next and mission buttons either to open unit selection with that
 * type or to show a blocking message. The isClanHall flag stored by show steers both update and
 * changeAttackType.
 */
using UnityEngine;

namespace feudals2
{	
	public class SendArmyTypeControl : AnimatedControlWithHeader
	{
		/// <summary>
		/// Replaced on every show call; chooses capture versus massacre wording and turns on the
		/// clan and capture-timeout checks.
		/// </summary>
		private bool isClanHall;
		private GameObject closeButton;
		private GameObject attackButton;
		private GameObject plunderButton;
		private UILabel attackButtonText;
		private UILabel plunderButtonText;
		private UILabel description;
		private GameObject nextButton;
		private TweenColor nextButtonTween;
		
		/// <summary>
		/// Selection markers: show hides both, and changeAttackType turns on only the one matching
		/// the chosen type.
		/// </summary>
		private GameObject attackSelect;
		private GameObject plunderSelect;

		/// <summary>
		/// Looks up every widget once by name: close, next and tween come from the header object,
		/// the rest from the control itself, so these named objects must exist before construction.
		/// </summary>
		public SendArmyTypeControl()
		{
			this.cntrl = ControlCollection.getInstance().getNamedGO("SendArmyAttackType");
			this.header = ControlCollection.getInstance().getNamedGO("SendArmyAttackTypeHeader");
			this.closeButton = ControlCollection.getControlChildByName(this.header, "Close");
			this.nextButton = ControlCollection.getControlChildByName(this.header, "NextButton");
			this.nextButtonTween = ControlCollection.getControlChildByName(this.header, "NextButtonTween").GetComponent<TweenColor>();
			this.attackButton = this.getChildByName("Mission1Button");
			this.attackButtonText = this.getChildByName("Mission1Type").GetComponent<UILabel>();
			this.plunderButton = this.getChildByName("Mission2Button");
			this.plunderButtonText = this.getChildByName("Mission2Type").GetComponent<UILabel>();
			this.attackSelect = this.getChildByName("AttackSelect");
			this.plunderSelect = this.getChildByName("PlunderSelect");
			this.description = this.getChildByName("Description").GetComponent<UILabel>();
		}
		
		public void show(IClick myClick, IClick parentClick, bool isClanHall) 
		{
			// Hides the units, buffs and final steps by sliding them right, so only this step
			// stays visible when the flow is re-entered.
			ControlHelper.hideNotAnimatedControls();
			AnimatedControlWithHeader units = (AnimatedControlWithHeader)ControlCollection.getInstance().getNamedControl("SendArmyChooseUnits");
			units.hide(AnimatedControlWithHeader.SLIDE_RIGHT);
			AnimatedControlWithHeader buffs = (AnimatedControlWithHeader)ControlCollection.getInstance().getNamedControl("SendArmyChooseBuffs");
			buffs.hide(AnimatedControlWithHeader.SLIDE_RIGHT);
			AnimatedControlWithHeader final = (AnimatedControlWithHeader)ControlCollection.getInstance().getNamedControl("SendArmyAttack");
			final.hide(AnimatedControlWithHeader.SLIDE_RIGHT);
			this.isClanHall = isClanHall;
			base.show(myClick, parentClick, 10);
			ControlCollection.setOnClick(this.closeButton, new ICloseClick(this, true));
			// Clears any earlier selection and stops the next button tween, so next keeps the
			// prompt handler that update sets until a type is picked.
			NGUITools.SetActive(this.attackSelect, false);
			NGUITools.SetActive(this.plunderSelect, false);
			this.nextButtonTween.enabled = false;
			this.update();
		}

		override public void update() 
		{
			AssistantSmallControl assistant = (AssistantSmallControl)ControlCollection.getInstance().getNamedControl("AssistantSmallWindow");
			// Until a type is chosen, next only shows a prompt to select one, and each mission
			// button opens the type change for its own type.
			ControlCollection.setOnClick(this.nextButton, new IOpenAssistantSmallClick(TextConstants.SELECT_ATTACK_TYPE(), 
			                                                                           TextConstants.OK(), new ICloseClick(assistant, false)));
			ControlCollection.setOnClick(this.attackButton, new IOpenSendArmyTypeClick(MissionInfo.ATTACK_TYPE_MILITARY));
			ControlCollection.setOnClick(this.plunderButton, new IOpenSendArmyTypeClick(MissionInfo.ATTACK_TYPE_PEACE));
			description.text = string.Empty;

			// The checks below run in order and later matches overwrite earlier handlers, so no
			// clan beats an existing clan hall on both buttons, and the capture timeout then
			// replaces next again.
			if (this.isClanHall)
			{
				this.attackButtonText.text = TextConstants.CAPTURE();
				if (GameState.currentUser.clan != null && GameState.currentUser.clan.clanHallId > 0)
				{
					ControlCollection.setOnClick(this.nextButton, new IOpenAssistantSmallClick(TextConstants.CLAN_HAS_CLANHALL(), 
					                                                                           TextConstants.CLOSE(), new ICloseClick(assistant, false)));
					ControlCollection.setOnClick(this.attackButton, new IOpenAssistantSmallClick(TextConstants.CLAN_HAS_CLANHALL(), 
					                                                                           TextConstants.CLOSE(), new ICloseClick(assistant, false)));					
				}

				if (GameState.currentUser.clanId <= 0)
				{
					ControlCollection.setOnClick(this.nextButton, new IOpenAssistantSmallClick(TextConstants.NO_CLAN(), 
					                                                                           TextConstants.CLOSE(), new ICloseClick(assistant, false)));
					ControlCollection.setOnClick(this.attackButton, new IOpenAssistantSmallClick(TextConstants.NO_CLAN(), 
					                                                                           TextConstants.CLOSE(), new ICloseClick(assistant, false)));					
				}
				// A capture blocks the target for 86400 seconds: with lastCaptureTime 1000, any
				// server time below 87400 shows the timeout message. Only next is changed here,
				// and its handler is wrapped in an ICloseClick for this control.
				if (GameState.targetCity.lastCaptureTime + 60 * 60 * 24 > ServerTimer.CurrentServerTimeInSecond)
				{
					ControlCollection.setOnClick(this.nextButton, new ICloseClick(this, new IOpenAssistantSmallClick(TextConstants.CLANHALL_TIMEOUT(), 
					                                                                           TextConstants.CLOSE(), new ICloseClick(assistant))));
				}
			}
			else
			{
				this.attackButtonText.text = TextConstants.MASSACRE();
			}
		}

		/// <summary>
		/// Called with a mission type constant; any other value skips both cases, leaving the tween
		/// on and the handlers unchanged.
		/// </summary>
		public void changeAttackType(int attackType)
		{
			this.nextButtonTween.enabled = true;
			switch (attackType)
			{
			case MissionInfo.ATTACK_TYPE_MILITARY:
				if (this.isClanHall)
				{
					description.text = TextConstants.CITADEL_CAPTURE_DESCRIPTION();
				}
				else
				{
					description.text = TextConstants.MASSACRE_DESCRIPTION();
				}
				NGUITools.SetActive(this.attackSelect, true);
				NGUITools.SetActive(this.plunderSelect, false);
				// Non clan hall military attacks need a target level of at least 10: level 9 sends
				// both next and attack to the low level message, level 10 proceeds.
				if (!this.isClanHall && GameState.targetCity.cityLevel < 10)
				{
					AssistantSmallControl assistant = (AssistantSmallControl)ControlCollection.getInstance().getNamedControl("AssistantSmallWindow");
					ControlCollection.setOnClick(this.nextButton, new IOpenAssistantSmallClick(TextConstants.TO_LOW_LEVEL_MAIN_BUILDING(), 
				    	    	TextConstants.OK(), new ICloseClick(assistant, false)));
					ControlCollection.setOnClick(this.attackButton, new IOpenAssistantSmallClick(TextConstants.TO_LOW_LEVEL_MAIN_BUILDING(), 
							    TextConstants.OK(), new ICloseClick(assistant, false)));
				}
				else if (this.isClanHall && GameState.targetCity.lastCaptureTime + 60 * 60 * 24 > ServerTimer.CurrentServerTimeInSecond)
				{
					// Clan hall capture within 24 hours of the last capture: both next and attack
					// show the timeout message, wrapped in an ICloseClick for this control.
					AssistantSmallControl assistant = (AssistantSmallControl)ControlCollection.getInstance().getNamedControl("AssistantSmallWindow");
					ControlCollection.setOnClick(this.nextButton, new ICloseClick(this, new IOpenAssistantSmallClick(TextConstants.CLANHALL_TIMEOUT(), 
					                                                                           TextConstants.CLOSE(), new ICloseClick(assistant))));
					ControlCollection.setOnClick(this.attackButton, new ICloseClick(this, new IOpenAssistantSmallClick(TextConstants.CLANHALL_TIMEOUT(), 
					                                                                           TextConstants.CLOSE(), new ICloseClick(assistant))));
				}
				else
				{
					// Clear case: next and attack both move on to unit selection with the military
					// type, passing on this step's own click.
					ControlCollection.setOnClick(this.nextButton, new ICloseClick(null, new IOpenSendArmyUnitsClick(this.myClick, MissionInfo.ATTACK_TYPE_MILITARY), false));
					ControlCollection.setOnClick(this.attackButton, new ICloseClick(null, new IOpenSendArmyUnitsClick(this.myClick, MissionInfo.ATTACK_TYPE_MILITARY), false));
				}

				// Plunder stays switchable, so the player can still change to the peaceful type.
				ControlCollection.setOnClick(this.plunderButton, new IOpenSendArmyTypeClick(MissionInfo.ATTACK_TYPE_PEACE));
				break;
			// Peaceful plunder has no level or clan checks: next and a second plunder click both
			// go to unit selection, while attack switches back to the military type.
			case MissionInfo.ATTACK_TYPE_PEACE:
				description.text = TextConstants.PLUNDER_DESCRIPTION();
				NGUITools.SetActive(this.attackSelect, false);
				NGUITools.SetActive(this.plunderSelect, true);
				ControlCollection.setOnClick(this.nextButton, new ICloseClick(null, new IOpenSendArmyUnitsClick(this.myClick, MissionInfo.ATTACK_TYPE_PEACE), false));
				ControlCollection.setOnClick(this.attackButton, new IOpenSendArmyTypeClick(MissionInfo.ATTACK_TYPE_MILITARY));
				ControlCollection.setOnClick(this.plunderButton, new ICloseClick(null, new IOpenSendArmyUnitsClick(this.myClick, MissionInfo.ATTACK_TYPE_PEACE), false));
				break;
			}
		}
	}
}

/*
 * Lists the six respect contracts under the castle header's respect tab and keeps a footer that
 * reflects the chosen contract. show() hides the sibling castle panels, resets the selection to
 * contract 1 and calls update(). update() fills the contract buttons and header, then calls
 * selectContract(). When the user has no respect contract events, selectContract() previews the
 * picked contract with an Activate button. Otherwise it follows the first event through its build,
 * cooldown and expired phases and ignores the picked id.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

namespace feudals2
{
	public class CastleRespectControl:AnimatedControlWithHeader
	{
		/// <summary>
		/// Contract ids run from 1 to this count. Each one has a Contract child with that number
		/// and an entry in GameState.respectContracts.
		/// </summary>
		int contractCount = 6;
		GameObject footer;
		GameObject footerProgress;
		
		int selectedContractId;
		UILabel respectCount;
		GameObject respectBtn;
		GameObject crystalBtn;
		
		public CastleRespectControl()
		{
			cntrl = ControlCollection.getInstance().getNamedGO("CastleRespect");
			header = ControlCollection.getInstance().getNamedGO("Header4Respect");
			respectCount=ControlCollection.getControlChildByName(header,"RespectText").GetComponent<UILabel>();
			respectBtn=ControlCollection.getControlChildByName(header,"RespectBtn");
			crystalBtn=ControlCollection.getControlChildByName(header,"Crystal");
			
			footer=ControlCollection.getControlChildByName(cntrl,"Footer");
			footerProgress=ControlCollection.getControlChildByName(cntrl,"FooterProgress");
			
			CommonHelper.moveBottomScreen(footer,cntrl.transform.localPosition.y);
			CommonHelper.moveBottomScreen(footerProgress,cntrl.transform.localPosition.y);
		}
		public void show(IClick myClick, IClick parentClick,int showType)
		{
			AnimatedControlWithHeader rooms = (AnimatedControlWithHeader)ControlCollection.getInstance().getNamedControl("Rooms");
			rooms.hide(HIDE_MOVE_TO_RIGHT);
			
			AnimatedControlWithHeader buildingInfo = (AnimatedControlWithHeader)ControlCollection.getInstance().getNamedControl("BuildingInfo");
			buildingInfo.hide(HIDE_MOVE_TO_RIGHT);
			
			AnimatedControlWithHeader premiumItems = (AnimatedControlWithHeader)ControlCollection.getInstance().getNamedControl("CastleRespectPremiumItems");
			premiumItems.hide(HIDE_MOVE_TO_RIGHT);
			
			// The selection resets to the first contract each time the panel opens; update() below
			// applies it.
			selectedContractId = 1;

			base.show(myClick,parentClick,showType);
			NGUITools.SetActive(respectBtn,true);
			NGUITools.SetActive(crystalBtn,false);
			ControlHelper.selectBackCloseButton(header,this);
			update();
		}
		public void highlightSelected(int contractId)
		{
			// Clears the Selected mark on every contract before enabling it on the requested one,
			// so only that one stays marked.
			for(int i=1;i<=contractCount;i++)
			{
				GameObject contractSelect=ControlCollection.getControlChildByName(getChildByName("Contract"+i),"Selected");
				NGUITools.SetActive(contractSelect,false);
			}
			NGUITools.SetActive(ControlCollection.getControlChildByName(getChildByName("Contract"+contractId),"Selected"),true);
		}
		public void selectContract(int contractId)
		{
			selectedContractId=contractId;
			if(GameState.currentUser.respectContractsEvents.Count==0)
			{
				highlightSelected(contractId);
				NGUITools.SetActive(footer,true);
				NGUITools.SetActive(footerProgress,false);
				RespectContract rc=GameState.respectContracts[contractId];
				UILabel description=ControlCollection.getControlChildByName(footer,"Description").GetComponent<UILabel>();
				UILabel time=ControlCollection.getControlChildByName(footer,"Time").GetComponent<UILabel>();
				UICountDown cd=ControlCollection.getControlChildByName(footer,"Time").GetComponent<UICountDown>();
				description.text=rc.description;
				// Stops any countdown left running on the shared Time label from a cooldown
				// display, and sets its colour back to white from red.
				cd.stop();
				time.color=UnityEngine.Color.white;
				// time_cost is multiplied by 1000 before formatting, the same conversion update()
				// uses for the button times.
				time.text=CommonHelper.getTimeAsString(rc.time_cost*1000);
				
				GameObject activateButton=ControlCollection.getControlChildByName(footer,"ActivateButton");
				ControlCollection.setOnClick(activateButton,new IStartRespectContractClick(rc.id, activateButton));
				UILabel activateLabel=ControlCollection.getControlChildByName(activateButton,"Label").GetComponent<UILabel>();
				activateLabel.text=TextConstants.ACTIVATE();
				ControlCollection.setButtonImages(activateButton,"button_blue_small","button_blue_small","button_blue_small_pressed","button_blue_small");
			}
			else
			{
				// With an event present, the first event decides both the footer and the
				// highlighted contract, whatever contractId was passed.
				BuildRespectEvent bre=GameState.currentUser.respectContractsEvents.Values.ElementAt(0);
				RespectContract rc=GameState.respectContracts[bre.contractId];
				highlightSelected(rc.id);
				if(bre.buildTime>ServerTimer.CurrentServerTimeInSecond)
				{
					NGUITools.SetActive(footer,false);
					NGUITools.SetActive(footerProgress,true);
					
					UIProgress progress=ControlCollection.getControlChildByName(footerProgress,"Progress").GetComponent<UIProgress>();
					UICountDown cd=ControlCollection.getControlChildByName(footerProgress,"Time").GetComponent<UICountDown>();
					UILabel description=ControlCollection.getControlChildByName(footerProgress,"Description").GetComponent<UILabel>();
					description.text=rc.description;
					// Example: a start of 100, a build end of 400 and a server time of 250 give
					// full 300, passed 150 and a countdown of 150 seconds.
					progress.full=bre.buildTime-bre.startTime;
					progress.passed=ServerTimer.CurrentServerTimeInSecond-bre.startTime;
					cd.time=progress.full-progress.passed;
					progress.start();
					cd.start();
				}
				else if(bre.cooldownTime>ServerTimer.CurrentServerTimeInSecond)
				{
					NGUITools.SetActive(footer,true);
					NGUITools.SetActive(footerProgress,false);
					UILabel description=ControlCollection.getControlChildByName(footer,"Description").GetComponent<UILabel>();
					UILabel time=ControlCollection.getControlChildByName(footer,"Time").GetComponent<UILabel>();
					UICountDown cd=ControlCollection.getControlChildByName(footer,"Time").GetComponent<UICountDown>();
					description.text=rc.description;
					time.color=UnityEngine.Color.red;
					cd.time=bre.cooldownTime-ServerTimer.CurrentServerTimeInSecond;
					cd.start();
					
					GameObject takeReward=ControlCollection.getControlChildByName(footer,"ActivateButton");
					ControlCollection.setButtonImages(takeReward,"Profil_button_broun","Profil_button_broun","Profil_button_broun_pressed","Profil_button_broun");
					ControlCollection.setOnClick(takeReward,new ITakeRespectClick(bre.id));
					UILabel takeLabel=ControlCollection.getControlChildByName(takeReward,"Label").GetComponent<UILabel>();
					takeLabel.text=TextConstants.TAKE();
					
				}
				else
				{
					// Both times have passed: the stale event is dropped and the method runs
					// again. That run moves to the next event or, with none left, to the plain
					// preview of contractId.
					GameState.currentUser.respectContractsEvents.Remove(bre.id);
					selectContract(contractId);
					Log.e("Error in building respect events!!!");
				}
			}
		}
		public override void update()
		{
			respectCount.text=GameState.currentUser.respect.ToString();
			string[] names = new string[4]{TextConstants.INFO(),TextConstants.ROOMS(),TextConstants.RESPECT_EARN(),TextConstants.RESPECT_SPEND()};
			IClick[] clicks = new IClick[4]{new IOpenBuildingInfoClick(parentClick,GameState.currentCity.mainBuilding,11),
				new IOpenCityRoomClick(parentClick,11),null,new IOpenCastleRespectPremiumItemsClick(parentClick,11)};
			ControlHelper.setHeader(header,string.Empty,names,clicks);
			ControlHelper.selectHeader(header,IOpenCastleRespectContractsClick.CLICK_ID);
			for(int i=1;i<=contractCount;i++)
			{
				RespectContract rc=GameState.respectContracts[i];
				GameObject contractButton=getChildByName("Contract"+i);
				ControlCollection.setOnClick(contractButton,new ISelectRespectContractClick(this,i));
				GameObject icon=ControlCollection.getControlChildByName(contractButton,"Icon");
				UILabel time=ControlCollection.getControlChildByName(contractButton,"Time").GetComponent<UILabel>();
				UILabel honor=ControlCollection.getControlChildByName(contractButton,"Honor").GetComponent<UILabel>();
				// Icons follow the contract number, icon_honor_1 to icon_honor_6.
				ControlCollection.setControlImage(icon,"icon_honor_"+i);
				time.text=CommonHelper.getTimeAsString(rc.time_cost*1000);
				honor.text=rc.respect_value.ToString();

			}
			// The footer is rebuilt last so that it matches the stored selection or the running
			// event.
			selectContract(selectedContractId);
		}
	}
}

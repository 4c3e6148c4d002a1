/*
 * Shows a card for each of the target user's cities whose state is 5, inside a slider in a scroll
 * view. show hides the Marks and UserProfile2 controls, runs the base show and binds the close
 * button. update clears and reinitialises the slider, then adds the cards. Each card shows the
 * city's name, coordinates and image and a return click for its army. While a progress interval is
 * running, the card also shows a progress bar, a countdown and a resource counter.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

namespace feudals2
{	
	public class ResourceIntarfaceControl : AnimatedControlWithHeader
	{
		private GameObject closeButton;
		private UIScrollView scrollView;
		private UIApexSlider slider;
		private GameObject ResourcePrefab;
		
		public GameObject popUp;
		public GameObject none;
		public GameObject avatar;
		
		public ResourceIntarfaceControl()
		{
			cntrl = ControlCollection.getInstance().getNamedGO("ResourceInterface");
			header = ControlCollection.getInstance().getNamedGO("Header3");
			closeButton = ControlCollection.getControlChildByName(header,"Close");
			
			GameObject ScrollViewPanel = ControlCollection.getControlChildByName(cntrl, "ScrollView");
			scrollView = ScrollViewPanel.GetComponent<UIScrollView>();
			slider = ScrollViewPanel.GetComponent<UIApexSlider>();
			none = getChildByName("None");
			
			ResourcePrefab = ControlCollection.getInstance().getNamedGO("ResourceCard");

			CommonHelper.aspectRatioResizePanel(ScrollViewPanel.GetComponent<UIPanel>(),2);
		}
		
		private void setHeader()
		{
			ControlHelper.selectBackCloseButton(header,this);
			string[] names = {TextConstants.CITYES(),TextConstants.FIELD_POINTS(),TextConstants.MARKS()};
			IClick[] clicks = {new IOpenUserProfileCityClick(parentClick,false,11),new IOpenResourceInterfaceClick(null,11),new IOpenMarksClick(parentClick,11)};
			
			ControlHelper.setHeader(header,TextConstants.MARKS_POINTS_CITIES(),names,clicks);
			ControlHelper.selectHeader(header,2);
		}
		
		public void show (IClick myClick, IClick parentClick, int showType)
		{
			// Both sibling controls are hidden with type 2 before this one is shown, so they do
			// not remain open beneath it.
			AnimatedControlWithHeader ticks = (AnimatedControlWithHeader)ControlCollection.getInstance().getNamedControl("Marks");
			ticks.hide(2);
			
			AnimatedControlWithHeader user = (AnimatedControlWithHeader)ControlCollection.getInstance().getNamedControl("UserProfile2");
			user.hide(2);
			
			base.show(myClick,parentClick, showType);
			ControlCollection.setOnClick(closeButton, new ICloseClick(this));
			ControlHelper.selectHeader(header,2);
		}
		
		public override void update()
		{
			// The slider is cleared before init, so a repeated update does not keep cards from the
			// previous fill.
			slider.clear();
			slider.init();
			fillRecourceCard();
		}
		
		private void fillRecourceCard()
		{
			// None starts visible and is hidden as soon as a matching city is found, so it stays
			// only when no card is added.
			NGUITools.SetActive(none,true);
			foreach (City city in GameState.targetUser.cityList.Values)
			{
				if (city.state == 5)
				{
					NGUITools.SetActive(none,false);
					GameObject tmpCard = createResourceCard(city);
			    	// Each card is registered in the slider under the key "card" followed by the
			    	// city id.
			    	slider.addBlock(tmpCard,"card"+city.id);
				}
			}
		}
		
		private GameObject createResourceCard(City city)
		{
			GameObject card = Instantiate(ResourcePrefab) as GameObject;
			
			UILabel cityName =  ControlCollection.getControlChildByName(card,"Name").GetComponent<UILabel>();
			UILabel coord =  ControlCollection.getControlChildByName(card,"Coord").GetComponent<UILabel>();
			UICountDown countDownTime =  ControlCollection.getControlChildByName(card,"Time").GetComponent<UICountDown>();
			
			GameObject progressFull =  ControlCollection.getControlChildByName(card,"ProgressFull");
			UIProgress progress =  ControlCollection.getControlChildByName(card,"ProgressFull").GetComponent<UIProgress>();
			GameObject avatar =  ControlCollection.getControlChildByName(card,"Avatar");
			GameObject armyBack =  ControlCollection.getControlChildByName(card,"ArmyBack");
			GameObject goText =  ControlCollection.getControlChildByName(card,"Goto");
			UICountDownDigit resourceCount = ControlCollection.getControlChildByName(card, "keep").GetComponent<UICountDownDigit>();
			
			List<int> cityIds = new List<int>();
			// The return click gets a one-element list holding the city's army id.
			cityIds.Add(city.extField.army.id);						
			ControlCollection.setOnClick(armyBack,new IArmyReturnClick(cityIds, armyBack));
			
			cityName.text = city.name;
			coord.text = "("+city.cellCoordinates.x+":"+city.cellCoordinates.y+")";
			
			ControlCollection.setControlImage(avatar,city.extField.image);
			
			// Sums every resource amount on the city, to be capped by capacityUnits below.
			int resourceCount2 = 0;
			foreach (int i in city.extField.res.Values){
				resourceCount2 += i;
			}
			
			if (city.extField.progress != null){
				// Example: a start of 1000, a finish of 1600 and a server time of 1150 give full
				// 600 and passed 150, so the countdown starts at 450.
				float timeFull = city.extField.progress.finishTime - city.extField.progress.startTime;
				float timePassed = ServerTimer.CurrentServerTimeInSecond - city.extField.progress.startTime;
				// Outside the interval, either before the start or after the finish, the counter
				// is stopped instead. progressFull is toggled only when the start or stop call
				// reports a change.
				if (timePassed <= timeFull && timePassed >= 0){
					progress.full = timeFull;
					progress.passed = timePassed;
					progress.start();
					countDownTime.time = (progress.full - progress.passed);
					countDownTime.start();
					
					// The counter's target is the smaller of total resources and capacity units,
					// for example min(900, 500) = 500.
					long cnt = Math.Min(resourceCount2, city.extField.progress.capacityUnits);
					bool change = resourceCount.startIfNotStartedWithParams(timePassed, timeFull, city.extField.speed, cnt);
					if (change == true)progressFull.SetActive(true);
				}else {
					bool change = resourceCount.stopIfStartedWithParams();
					if (change == true)progressFull.SetActive(false);
				}
			}else{
				// Without progress data the bar is hidden and both the resource counter and the
				// progress value are reset to zero.
				progressFull.SetActive(false);
				resourceCount.counter = 0f;			
				progress.passed = 0;
			}
				
			return card;
		}
	}
}

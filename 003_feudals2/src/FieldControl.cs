/*
 * Shows the info view of a field: its title, owner, description and image, a countdown to the
 * field's end, the accumulation rate and resource line, and one action button that either captures
 * or withdraws. The constructor caches children of the "Field" panel and the shared "Header2"
 * header, and places the footer. show stores the city id and address, blanks the texts, stops the
 * lifetime bar and rebuilds the two header tabs. The field's data appears only once update runs,
 * reading GameState.field.
 */
namespace feudals2
{
	using System;
	using UnityEngine;
	
	public class FieldControl : Control
	{
		public const int CAPTURE = 0;
		public const int REVOKE = 1;
		
		private GameObject header;
		private GameObject tab1;
		private GameObject tab2;
		
		private UILabel tabText1;
		private UILabel tabText2;
		
		private UILabel title;
		private GameObject fieldIcon;
		private GameObject faqIcon;
		private UILabel description;
		private UILabel userBelong;
		
		private GameObject footer;
		private UILabel speed;
		
		private GameObject btnCapture;
		private UILabel textBtnCapture;
		
		private UIProgress progress;
		private UICountDown progressTime;
		
		private GameObject progressResFrame;
		private UIProgress progressRes;
		private UICountDownDigit progressResText;
		
		private GameObject resourceGrid;
		
		public int fieldCityId;
		public int address;
		
		public FieldControl() : base()
		{
			cntrl = ControlCollection.getInstance().getNamedGO("Field");
			header = ControlCollection.getInstance().getNamedGO("Header2");
			
			title = ControlCollection.getControlChildByName(header, "Title").GetComponent<UILabel>();
			tab1 = ControlCollection.getControlChildByName(header, "Tab1");
			tab2 = ControlCollection.getControlChildByName(header, "Tab2");
			
			tabText1 = ControlCollection.getControlChildByName(header, "Tab1Text").GetComponent<UILabel>();
			tabText2 = ControlCollection.getControlChildByName(header, "Tab2Text").GetComponent<UILabel>();	
			
			description = getChildByName("Description").GetComponent<UILabel>();
			userBelong = getChildByName("UserBelong").GetComponent<UILabel>();
			fieldIcon = getChildByName("FieldIcon");
			faqIcon = getChildByName("FAQ");
			
			progressTime = ControlCollection.getControlChildByName(cntrl, "TimeExist").GetComponent<UICountDown>();
			progress = getChildByName("ProgressExist").GetComponent<UIProgress>();
			
			footer = ControlCollection.getControlChildByName(cntrl, "Footer");
			btnCapture = ControlCollection.getControlChildByName(footer, "Button");
			speed = ControlCollection.getControlChildByName(footer, "Speed").GetComponent<UILabel>();
			textBtnCapture = ControlCollection.getControlChildByName(btnCapture, "Label").GetComponent<UILabel>();
			
			progressResFrame = ControlCollection.getControlChildByName(footer, "ProgressResFrame");
			progressRes = ControlCollection.getControlChildByName(progressResFrame, "ProgressRes").GetComponent<UIProgress>();
			progressResText = ControlCollection.getControlChildByName(progressResFrame, "Time").GetComponent<UICountDownDigit>();
			
			// Positions the footer at the bottom of the screen, using the panel's vertical offset.
			CommonHelper.moveBottomScreen(footer, cntrl.transform.localPosition.y);
		}
		
		public void show(IClick myClick, IClick parentClick, int fieldCityId, int address) {
			base.show(myClick, parentClick);
			
			this.fieldCityId = fieldCityId;
			this.address = address;
			
			ControlHelper.selectBackCloseButton(header, this);
			
			// Clears values left from a previously shown field so nothing stale appears until
			// update fills them in.
			title.text = string.Empty;
			description.text = string.Empty;
			userBelong.text = string.Empty;
			progressTime.time = 0;
			
			progress.passed = 0f;
			progress.full = 1.0f;
			progress.stop();
			NGUITools.SetActive(fieldIcon, false);
			NGUITools.SetActive(header, true);
			
			var names = new string[] {
				TextConstants.INFO(), TextConstants.PROTECTION()
			};
			
			var clicks = new IClick[] {
				new IOpenFieldClick(parentClick, fieldCityId, address),
				new IOpenFieldArmyClick(parentClick, fieldCityId, address)
			};
			
			ControlHelper.setHeader(header, string.Empty, names, clicks);
			// Uses the same header object as FieldArmyControl; this view selects entry 1, where
			// that one selects 2.
			ControlHelper.selectHeader(header, 1);
		}
		
		public override void hide() {
			base.hide();
			NGUITools.SetActive(header, false);
		}
		
		public override void update()
		{
			if (GameState.field.exists){
				
				if (GameState.field.captured) {
					userBelong.text = string.Format(TextConstants.FIELD_BELONG_TO(), GameState.field.ownerUserName);
				} else {
					userBelong.text = TextConstants.The_field_is_free();
				}
					
				title.text = GameState.field.title;
				description.text = GameState.field.description;
				ControlCollection.setControlImage(fieldIcon, GameState.field.image);
				ControlCollection.setOnClick(faqIcon, new IOpenFAQClick(5, 0));
				
				// The lifetime bar's full value is the field's whole life in seconds and passed is
				// the time since creation. For example, created at 1000, destroyed at 4600 and now
				// 2800 give full 3600, passed 1800 and an 1800-second countdown.
				progress.full = GameState.field.timeDestroy - GameState.field.timeCreate;
				progress.passed = ServerTimer.CurrentServerTimeInSecond - GameState.field.timeCreate;
				speed.text = string.Format(TextConstants.RATE_OF_ACCUMULATION(), GameState.field.speed);
				progress.start();
				progressTime.time = (progress.full - progress.passed);
				progressTime.start();
				
				NGUITools.SetActive(footer, true);
				// One button serves both actions: it is shown when an attack is possible, or when
				// an owned field can receive reinforcements.
				NGUITools.SetActive(btnCapture, GameState.field.can_attack || (GameState.field.isMine && GameState.field.can_send_reinforce));
				
				if (GameState.field.can_attack) {
					textBtnCapture.text = TextConstants.CAPTURE_UPPER();
					ControlCollection.setOnClick(btnCapture, new IFieldCaptureClick(0, fieldCityId));
				}
				
				// This check runs after the attack case, so when both hold the button ends up as
				// withdraw, returning the field's one army.
				if ((GameState.field.isMine) && GameState.field.can_send_reinforce) {
					textBtnCapture.text = TextConstants.WITHDRAW_UPPER();
					var armyIds = new System.Collections.Generic.List<int>();
					armyIds.Add(GameState.field.army.id);
					ControlCollection.setOnClick(btnCapture, new IArmyReturnClick(armyIds, btnCapture));
				}
					
			} else {
				// Exhausted field: a generic title is shown, and the footer and lifetime bar are
				// hidden.
				userBelong.text = TextConstants.The_field_is_exhausted();
				title.text = TextConstants.FIELD();
				description.text = string.Empty;
				ControlCollection.setControlImage(fieldIcon, GameState.field.image);
				NGUITools.SetActive(footer, false);
				NGUITools.SetActive(progress.gameObject, false);
			}
				
			NGUITools.SetActive(fieldIcon, true);
			// The resource line is rebuilt from field.res on every update, and the previous one is
			// destroyed first so only one stays in the footer.
			UnityEngine.Object.Destroy(resourceGrid);	
			resourceGrid = ControlHelper.createResourceLine(GameState.field.res);
			NGUITools.AddChildWithoutInstantiating(footer, resourceGrid);
			resourceGrid.transform.localPosition = new Vector3(-500, 80);
			
			// Total of all resource amounts on the field, used below to cap what can be collected.
			int resSum = 0;
			foreach (var r in GameState.field.res.Values){
				resSum += r;
			}
			if (GameState.field.progress != null) {
				// End is the collection's duration and __Cur is the seconds elapsed since it
				// started.
				float End = GameState.field.progress.finishTime - GameState.field.progress.startTime;
				float __Cur = ServerTimer.CurrentServerTimeInSecond - GameState.field.progress.startTime;
				// Only a collection still inside its window (0 ≤ __Cur ≤ End) drives the bar and
				// counter.
				if (__Cur <= End && __Cur >= 0){
					progressRes.full = End;
					progressRes.passed = __Cur;
					progressRes.start();
					long productionSpeed =  GameState.field.speed;
					// The counter stops at the smaller of resources left and capacity: 500 left
					// with a capacity of 300 caps it at 300.
					long maxCanBeCollected = Math.Min(resSum, GameState.field.progress.capacityUnits);
					// The counter starts only if it is not already running, but its capacity is
					// refreshed on every update.
					bool isChanged = progressResText.startIfNotStartedWithParams(__Cur, End, productionSpeed, maxCanBeCollected);
					progressResFrame.SetActive(true);
					
					progressResText.updateMaxCapacity(maxCanBeCollected);
				}
				else{
					// Outside the window the counter is stopped, and the frame is hidden only when
					// that stop changed something.
					bool isChanged = progressResText.stopIfStartedWithParams();
					if (isChanged)
						progressResFrame.SetActive(false);
						
				}
			}
			else{	
				// With no collection in progress, the frame is hidden.
				progressResFrame.SetActive(false);
			}
		}
	}
}

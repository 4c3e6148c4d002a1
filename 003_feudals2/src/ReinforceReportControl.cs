/*
 * Builds a scrollable report view for a troop reinforcement from a stored report. show keeps the
 * report and wires the close button, then update fills the slider from the report's JSON data.
 * update clones template objects and adds them to the slider as blocks in the order Title, Card,
 * grid: a title, a card with both players' names, cities and avatars, and a grid with one mini
 * card per unit type. Unit and defence totals are summed while the grid is filled, then written
 * onto the card. hide resets the scroll position.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace feudals2{
	class ReinforceReportControl : AnimatedControl{
				
		
		/// <summary>
		/// Filled in update from each new clone of the card template, so these always point at the
		/// most recent clone.
		/// </summary>
		private GameObject reinforceCard, avatarBig, avatarSmall;
		// мини карточки 
		private UILabel userName1, userName2, userCity1, userCity2, defenceCount, unitsCount;
		private GameObject unitCard;
		
		// слайдер
		private GameObject slider;
		private UIApexSlider apexSlider;
		private UIScrollView scrollView;

		private GameObject reportHeader;
		private GameObject closeButton;
		private UILabel dateTime;
		private UILabel reportNum;
		private GameObject title;
		private UILabel titleText;
		
		private GameObject unitsGround;
		private UIGrid grid;
		
		//данные отчета
		
		private Report report;
		// конструктор
		public ReinforceReportControl(){
			// Templates are looked up once here; update clones them each time rather than editing
			// them, so the templates themselves stay unchanged.
			cntrl = ControlCollection.getInstance().getNamedGO("ReportReinforce");
			
			
			reinforceCard = ControlCollection.getControlChildByName(cntrl, "ReinforceCard");
			
			// слайдер
			slider = ControlCollection.getControlChildByName(cntrl, "ScrollView");
			apexSlider = slider.GetComponent<UIApexSlider>();
			scrollView = slider.GetComponent<UIScrollView>();
			
			// хэдер
			reportHeader = ControlCollection.getControlChildByName(cntrl, "ReportHeader");
			closeButton = ControlCollection.getControlChildByName(reportHeader, "Close");
			
			dateTime = ControlCollection.getControlChildByName(reportHeader, "DateTime").GetComponent<UILabel>();
			reportNum = ControlCollection.getControlChildByName(reportHeader, "ReportNum").GetComponent<UILabel>();
			
			title = ControlCollection.getControlChildByName(cntrl, "Title");
			
			
			unitCard = ControlCollection.getControlChildByName(cntrl, "UnitCard");
			unitsGround = ControlCollection.getControlChildByName(cntrl, "UnitsGround");
			
			// Adjusts the slider's panel to the screen aspect ratio through CommonHelper.
			CommonHelper.aspectRatioResizePanel(slider.GetComponent<UIPanel>(), 2);
			
		}
		
		public void show(Report report){
			// A new ICloseClick is set on every show.
			ControlCollection.setOnClick(closeButton, new ICloseClick(this, false));
			
			this.report = report;
			// report must be set before update, because update reads report.data and the other
			// report fields.
			base.show();
			update();
		}
		
		public override void update(){
			// Resets the slider and scrolls back to the top before this report's blocks are added.
			apexSlider.init();
			apexSlider.clear();
			scrollView.ResetPosition();
			
			JSONObject data = new JSONObject(report.data);
			int defString = data.getInt("defencer_id");
			string defLogin = data.getString("defencer_login");
			int defAvatar = data.getInt("defencer_avatar");
			string defCityName = CommonHelper.translitString(data.getString("defencer_city_name"));
			int defCityCoords = data.getInt("defencer_city_coords");
			string myCityName = CommonHelper.translitString(data.getString("my_city_name"));
			int myCityCoords = data.getInt("my_city_coords");
			
			// Packed city coordinates become a point whose x and y are shown below as "(x:y)".
			Vector3 defCityPoint = CommonHelper.coordsToPoint(defCityCoords);
			Vector3 myCityPoint = CommonHelper.coordsToPoint(myCityCoords);
			
						
			// report.time is read as a Unix timestamp: the time goes on the first line and the
			// date on the second.
			dateTime.text = CommonHelper.ConvertToTimeString(CommonHelper.ConvertFromUnixTimestamp(report.time)) + "\n" +
						CommonHelper.ConvertToDateString(CommonHelper.ConvertFromUnixTimestamp(report.time));
			reportNum.text = TextConstants.REPORT_NUMBER() +"\n"+  "№" + report.reportId;	
			
			GameObject titleTmp = UnityEngine.Object.Instantiate(title) as GameObject;
			titleText = ControlCollection.getControlChildByName(titleTmp, "Label").GetComponent<UILabel>();
			titleText.text = report.message;
			apexSlider.addBlock(titleTmp, "Title");
			
			
			int unitCount = 0;
			int unitStr   = 0;
			
			GameObject gridGO = UnityEngine.Object.Instantiate(unitsGround) as GameObject;
			grid = gridGO.GetComponent<UIGrid>();
			
			// "troops" maps troop id strings to counts; without it the grid stays empty and both
			// totals stay 0.
			if(data.has("troops")){
					JSONObject transportBonus = data.getJSONObject("troops");
					List<string> keys = transportBonus.getKeys();
					foreach(string key in keys){
							int ikey = transportBonus.getInt(key);
							// Each key is parsed as an int and looked up in troopShop, so every
							// key must be numeric and present in the shop.
							TroopInfo ti = GameState.troopShop[Convert.ToInt32(key)];
							unitCount += ikey;
							// Adds count times the sum of the three defence values, e.g. 5 units
							// with 2, 3 and 1 add 5 × 6 = 30.
							unitStr += ikey * (ti.defenceInfantry + ti.defenceCavalry + ti.defenceArch);
							
							GameObject miniCard = UnityEngine.Object.Instantiate(unitCard) as GameObject;
							NGUITools.SetActive(miniCard, true);
							UILabel unitCount1 = ControlCollection.getControlChildByName(miniCard, "AllCount").GetComponent<UILabel>();
							UILabel unitName = ControlCollection.getControlChildByName(miniCard, "UnitName").GetComponent<UILabel>();
							ControlCollection.setControlImage(miniCard, ti.image);
							unitCount1.text = ikey.ToString();
							unitName.text = ti.name;
							
							// Adds the already cloned card under the grid without making another
							// copy.
							NGUITools.AddChildWithoutInstantiating(gridGO, miniCard);
					}
					// Lays out the cards once, after all of them are added.
					grid.Reposition();
			}
			
			
			
			GameObject tmp = UnityEngine.Object.Instantiate(reinforceCard) as GameObject;
			avatarBig = ControlCollection.getControlChildByName(tmp, "AvatarBig");
			avatarSmall = ControlCollection.getControlChildByName(tmp, "AvatarSmall");
			userName1 = ControlCollection.getControlChildByName(tmp, "User1Name").GetComponent<UILabel>();
			userName2 = ControlCollection.getControlChildByName(tmp, "User2Name").GetComponent<UILabel>();
			userCity1 = ControlCollection.getControlChildByName(tmp, "User1City").GetComponent<UILabel>();
			userCity2 = ControlCollection.getControlChildByName(tmp, "User2City").GetComponent<UILabel>();	
			defenceCount = ControlCollection.getControlChildByName(tmp, "DefenceCount").GetComponent<UILabel>();
			unitsCount = ControlCollection.getControlChildByName(tmp, "UnitsCount").GetComponent<UILabel>();
			
			
			// The big avatar is the current user's and the small one the defender's, both looked
			// up in avatarList by index.
			string attAvatar = GameState.avatarList[GameState.currentUser.avatar];
			string defAvatarStr = GameState.avatarList[defAvatar];
			
			ControlCollection.setControlImage(avatarBig, attAvatar);
			ControlCollection.setControlImage(avatarSmall, defAvatarStr);
			
			// Row 1 shows the defender from the report, row 2 the current user.
			userName1.text = defLogin;
			userCity1.text = defCityName+"("+defCityPoint.x+":"+defCityPoint.y+")";
			userName2.text = GameState.currentUser.login;
			userCity2.text = myCityName+"("+myCityPoint.x+":"+myCityPoint.y+")";
			
			unitsCount.text = unitCount.ToString();
			defenceCount.text = unitStr.ToString();	
			
			apexSlider.addBlock(tmp, "Card");

			// The small avatar is forced to 100 by 100 after the card is added.
			avatarSmall.GetComponent<UISprite>().width  = 100;
			avatarSmall.GetComponent<UISprite>().height = 100;
		
			
			// Added last, so the unit grid follows the card in the slider.
			apexSlider.addBlock(gridGO, "grid");
			
			
			
			
		}
		
		public override void hide(){
			base.hide();
			// Scrolls back to the top once the control is hidden.
			scrollView.ResetPosition();
		}
		
		
		
	}
}

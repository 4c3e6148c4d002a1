/*
 * Shows the cities of GameState.targetUser as a grid of cards, followed by empty slots and one
 * "cannot create" card up to the culture-based city limit. show() hides the sibling profile, marks
 * and resource panels, builds header 2 or header 3, opens the control and shows a wait spinner.
 * update() hides the spinner and, if visible, rebuilds the grid one frame later through update1.
 */
using UnityEngine;
using System.Collections;
using System.Linq;

namespace feudals2{
	public class UserProfileCityControl : AnimatedControlWithHeader{
		
		/// <summary>
		/// Card kinds passed to createCard: a real city, a blank slot, or a slot that explains why
		/// no city can be created.
		/// </summary>
		private const int CARD_CITY = 1; 
		private const int CARD_EMPTY = 2; 
		private const int CARD_PLUS = 3; 
		
		private GameObject header2,tab1,tab2;
		private UILabel name,tab1Text,tab2Text;
		private GameObject header3;

		private GameObject cityPrefab, blankCity, profileGrid, closeButton, closeButton3;
		
		bool selfHead;
		int maxCitiesCount;
		
		public UserProfileCityControl(){
			cntrl = ControlCollection.getInstance().getNamedGO("UserProfile2");
			header2 = ControlCollection.getInstance().getNamedGO("Header2");
			header3 = ControlCollection.getInstance().getNamedGO("Header3");
			closeButton = ControlCollection.getControlChildByName(header2,"Close");
			closeButton3 = ControlCollection.getControlChildByName(header3,"Close");
			blankCity = ControlCollection.getControlChildByName(cntrl,"blank");
			profileGrid = ControlCollection.getControlChildByName(cntrl,"Grid");
			cityPrefab = ControlCollection.getControlChildByName(cntrl,"CityCard");
		}

		private GameObject createCard(City city,int state){
			GameObject go=UnityEngine.Object.Instantiate(cityPrefab) as GameObject;
			UILabel name = ControlCollection.getControlChildByName(go,"Name").GetComponent<UILabel>();
			UILabel pos = ControlCollection.getControlChildByName(go,"Position").GetComponent<UILabel>();
			GameObject attack = ControlCollection.getControlChildByName(go,"attack");
			GameObject notCreate = ControlCollection.getControlChildByName(go,"createcity");
			GameObject icon = ControlCollection.getControlChildByName(go,"Icon");
			NGUITools.SetActive(go,true);

			if(state==CARD_CITY)
			{
				name.text=city.name;
				pos.text=city.cellCoordinates.x+":"+city.cellCoordinates.y;
				ControlCollection.setControlImage(go, CommonHelper.getCityAvatar(city));
				// State 4 is treated like a capital for the icon; in the current user's own
				// profile it also opens city info rather than the city itself.
				if(city.isCapital||city.state==4){
					ControlCollection.setControlImage(icon, "ic_capital");
				}else{
					ControlCollection.setControlImage(icon, "ic_province");
				}		
				// Only the current user's own cities open city views; another user's cities jump
				// to their map cell.
				if(GameState.targetUser.id==GameState.currentUser.id){
					if(city.state==4){
						ControlCollection.setOnClick(go,new IOpenCityInfoClick((IClick)null,city.id,(int)ControlsIDS.USER_PROFILE));
					}else{
						ControlCollection.setOnClick(go,new IOpenCity(city.id));
					}
				}else{
					ControlCollection.setOnClick(go,new IGoToTheMapMarkClick(city.cellCoordinates));
				}
				if(city.atkFlag){
					NGUITools.SetActive(attack,true);
				}else{
					NGUITools.SetActive(attack,false);
				}
				NGUITools.SetActive(notCreate,false);
			}
			else if(state==CARD_PLUS){
				NGUITools.SetActive(((UnityEngine.Component)name).gameObject,false);
				NGUITools.SetActive(((UnityEngine.Component)pos).gameObject,false);
				NGUITools.SetActive(attack,false);
				NGUITools.SetActive(icon,false);
				NGUITools.SetActive(notCreate,true);
				AssistantSmallControl assCntrl=(AssistantSmallControl)ControlCollection.getInstance().getNamedControl("AssistantSmallWindow");
				ControlCollection.setOnClick(notCreate, new IOpenAssistantSmallClick(TextConstants.CANT_CREATE_CITY_EXPL(),TextConstants.OK(),new ICloseClick(assCntrl, false)));
			}
			else if(state==CARD_EMPTY){
				NGUITools.SetActive(((UnityEngine.Component)name).gameObject,false);
				NGUITools.SetActive(((UnityEngine.Component)pos).gameObject,false);
				NGUITools.SetActive(attack,false);
				NGUITools.SetActive(icon,false);
				NGUITools.SetActive(notCreate,false);
			}
			return go;
		}
		private void fillBuildingGO()
		{
			// The base limit is the number of culture city-count entries; each state-4 city raises
			// it by one.
			maxCitiesCount = GameState.cultureCityCounts.Count;
			profileGrid.GetComponent<UIGrid>().clear();
			if(GameState.targetUser!=null)
			{
				int minusCapital = 0;
				// Sorting by state descending puts state 5 and state 4 cities first; state 5
				// cities get no card but still count in cityList.Count.
				var list = GameState.targetUser.cityList.Values.OrderByDescending(x => x.state);
				foreach(City city in list)
				{
					if(city.state == 5){
						continue;
					}
					if(city.state == 4){
						maxCitiesCount++;
						minusCapital --;
					}
					NGUITools.AddChildWithoutInstantiating(profileGrid,createCard(city,CARD_CITY));
				}
				// Trace with limit 5: with 3 cities no adjustment is made, giving 2 empty cards
				// plus the plus card; with 4 cities minusCapital becomes -1, so no empty card is
				// added and only the plus card fills the last slot.
				if(maxCitiesCount-GameState.targetUser.cityList.Count==1){
					minusCapital--;
				}
				
				// The minusCapital decrement from each state-4 city cancels that city's raise of
				// the limit, so only the plus card check uses the raised limit.
				for(int i=GameState.targetUser.cityList.Count;i<maxCitiesCount+minusCapital;i++)
				{
					NGUITools.AddChildWithoutInstantiating(profileGrid, createCard(null,CARD_EMPTY));
				}
				if(GameState.targetUser.cityList.Count<maxCitiesCount)
				{
					NGUITools.AddChildWithoutInstantiating(profileGrid, createCard(null,CARD_PLUS));
				}
			}
			profileGrid.GetComponent<UIGrid>().Reposition();
		}
		
		public override void doAfterAnimation()
		{
			profileGrid.GetComponent<UIGrid>().Reposition();
		}
		


		public void show(IClick myClick, IClick parentClick, bool selfHead, int showType, int userId){
			AnimatedControlWithHeader profilel = (AnimatedControlWithHeader)ControlCollection.getInstance().getNamedControl("UserProfile1");
			profilel.hide(AnimatedControlWithHeader.HIDE);
			AnimatedControlWithHeader marks = (AnimatedControlWithHeader)ControlCollection.getInstance().getNamedControl("Marks");
			marks.hide(AnimatedControlWithHeader.HIDE);
			AnimatedControlWithHeader resourceInterface = (AnimatedControlWithHeader)ControlCollection.getInstance().getNamedControl("ResourceInterface");
			resourceInterface.hide(AnimatedControlWithHeader.HIDE);
			if(selfHead){
				setHeader2(userId);
			}else{
				setHeader3();
			}
			show(myClick, parentClick, showType);
			
			// Stored after the base show call, so the header builders above do not read the new
			// value.
			this.selfHead = selfHead;
			CommonHelper.showWaitSpinnerWindow();
		}
		
		private void setHeader2(int userId){
			header=this.header2;
			// Both tabs reopen a profile view for the same userId.
			string[] text=new string[]{TextConstants.INFO(),TextConstants.CITYES()};
			IClick[] click=new IClick[]{new IOpenUserProfileClick(this.parentClick, userId, (int)ControlsIDS.USER_PROFILE_1),new IOpenUserProfileCityClick(this.parentClick, userId, (int)ControlsIDS.USER_PROFILE_1)};
			ControlHelper.setHeader(header2,TextConstants.USER_PROFILE(),text,click);
			ControlHelper.selectBackCloseButton(header2,this);
			ControlCollection.setOnClick(closeButton,new ICloseClick(this));
			ControlHelper.selectHeader(header2,2);
		}

		private void setHeader3(){
			header=header3;
			ControlHelper.selectBackCloseButton(header3,this);
			string[] text=new string[]{TextConstants.CITYES(),TextConstants.FIELD_POINTS(), TextConstants.MARKS()};
			IClick[] click=new IClick[]{
				new IOpenUserProfileCityClick(parentClick, false, (int)ControlsIDS.USER_PROFILE_1),
				new IOpenResourceInterfaceClick(parentClick, (int)ControlsIDS.USER_PROFILE_1), 
				new IOpenMarksClick(parentClick, (int) ControlsIDS.USER_PROFILE_1)
			};

			ControlHelper.setHeader(header3,TextConstants.MARKS_POINTS_CITIES(),text,click);
			ControlCollection.setOnClick(closeButton3,new ICloseClick(this));
			ControlHelper.selectHeader(header3,1);
		}
		
		override public void update(){
			CommonHelper.hideWaitSpinnerWindow();
			// The rebuild runs only while the control is visible; the spinner is hidden either
			// way.
			if(isVisible())
				API.mainThread.StartCoroutine(update1());
		}
		
		public IEnumerator update1()
		{
			// Waits one frame before building the grid.
			yield return true;
			if(GameState.targetUser!=null)
			{
				fillBuildingGO();
			}
			yield break;
		}
	}
}

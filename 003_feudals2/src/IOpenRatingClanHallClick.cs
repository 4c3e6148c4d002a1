/*
 * Drives the clan hall pages of the shared Rating window through GameState.ratingClanHall. It
 * mirrors the clan rating click, but uses getClanHallRating and window mode 3. Each click sets the
 * page size from the resolution and then branches on btnType. Values 1 to 4 page through the list,
 * and 5 to 8 switch the rating type back to page 0. Value 9 reshows with a selection, and any
 * other value opens the window on the resources rating. Branches that load a page clear the cached
 * records, request data and show a wait spinner on the pressing button.
 */
using UnityEngine;

namespace feudals2
{
	/// <summary>
	/// класс, открывающий окно рейтинга кланов
	/// </summary>
	public class IOpenRatingClanHallClick : IClick
	{
		/// <summary>
		/// The default -1 sends a click from the first constructor to the branch that opens the
		/// window.
		/// </summary>
		private int btnType=-1;
		private int selected;
		private IClick parentClick;
		/// <summary>
		/// Button that gets the wait spinner. It is set only by the second constructor and is null
		/// otherwise.
		/// </summary>
		private GameObject buttonGO;
		private int showType;
		//конструкторы
		public IOpenRatingClanHallClick(IClick parentClick, int showType){
			this.parentClick = parentClick;
			this.showType = showType;
		}
		
		public IOpenRatingClanHallClick(IClick parentClick, int btnType, GameObject buttonGO, int showType){
			this.parentClick = parentClick;
			this.btnType = btnType;
			this.buttonGO = buttonGO;
			this.showType = showType;
		}
		
		public IOpenRatingClanHallClick(IClick parentClick, int btnType,int selected, int showType){
			this.parentClick = parentClick;
			this.btnType = btnType;
			this.selected = selected;
			this.showType = showType;
		}
		
		public void onClick(){
			GameState.ratingClanHall.onPage = GameState.cardOnPageFromResolution;
			RatingControl control = (RatingControl) ControlCollection.getInstance().getNamedControl("Rating");
			switch (this.btnType)
			{
			//назад
			case 1:
				GameState.ratingClanHall.page -=1;
				// Stepping back from the first page yields -1. The page is restored to 0 and
				// nothing is requested.
				if(GameState.ratingClanHall.page == -1){
					GameState.ratingClanHall.page = 0;
				}else{
					GameState.ratingClanHall.records.Clear();
					PostHelper.getClanHallRating(1);
					CommonHelper.showWaitSpinner(buttonGO);
				}
				break;
			//вперед
			case 2:
				GameState.ratingClanHall.page+=1;
				// Integer division gives the last page. For example, 30 records at 10 per page
				// gives 3, so pages run 0 to 3. Overshooting clamps the page without a new
				// request.
				if(GameState.ratingClanHall.page > GameState.ratingClanHall.numRecords/GameState.ratingClanHall.onPage){
					GameState.ratingClanHall.page = GameState.ratingClanHall.numRecords/GameState.ratingClanHall.onPage;
				}else{
					GameState.ratingClanHall.records.Clear();
					PostHelper.getClanHallRating(1);
					CommonHelper.showWaitSpinner(buttonGO);
				}
				break;
			//в начало
			case 3:
				GameState.ratingClanHall.page = 0;
				GameState.ratingClanHall.records.Clear();
				PostHelper.getClanHallRating(1);
				CommonHelper.showWaitSpinner(buttonGO);
				break;
			//в конец
			case 4:
				GameState.ratingClanHall.page = GameState.ratingClanHall.numRecords/GameState.ratingClanHall.onPage;
				GameState.ratingClanHall.records.Clear();
				PostHelper.getClanHallRating(1);
				CommonHelper.showWaitSpinner(buttonGO);
				break;
			case 5:
				// A type tab does nothing when that type is already active. The server argument is
				// 1 for resources, 2 for gold, 3 for event and 4 for inside.
				if(GameState.ratingClanHall.type != (int)RatingClanHall.RATING_CLAN_HALL_TYPE.RESOURCES){
					GameState.ratingClanHall.page = 0;
					GameState.ratingClanHall.records.Clear();
					GameState.ratingClanHall.type = (int)RatingClanHall.RATING_CLAN_HALL_TYPE.RESOURCES;	
					PostHelper.getClanHallRating(1);
					CommonHelper.showWaitSpinner(buttonGO);
				}
				break;
			case 6:
				if(GameState.ratingClanHall.type != (int)RatingClanHall.RATING_CLAN_HALL_TYPE.GOLD){
					GameState.ratingClanHall.page = 0;
					GameState.ratingClanHall.records.Clear();
					GameState.ratingClanHall.type = (int)RatingClanHall.RATING_CLAN_HALL_TYPE.GOLD;
					PostHelper.getClanHallRating(2);
					CommonHelper.showWaitSpinner(buttonGO);
				}
				break;
			case 7:
				if(GameState.ratingClanHall.type != (int)RatingClanHall.RATING_CLAN_HALL_TYPE.EVENT){
					GameState.ratingClanHall.page = 0;
					GameState.ratingClanHall.records.Clear();
					GameState.ratingClanHall.type = (int)RatingClanHall.RATING_CLAN_HALL_TYPE.EVENT;
					PostHelper.getClanHallRating(3);
					CommonHelper.showWaitSpinner(buttonGO);
				}
				break;
			case 8:
				if(GameState.ratingClanHall.type != (int)RatingClanHall.RATING_CLAN_HALL_TYPE.INSIDE){
					GameState.ratingClanHall.page = 0;
					GameState.ratingClanHall.type = (int)RatingClanHall.RATING_CLAN_HALL_TYPE.INSIDE;
					GameState.ratingClanHall.records.Clear();
					PostHelper.getClanHallRating(4);
					CommonHelper.showWaitSpinner(buttonGO);
				}
				
				break;
			case 9:
				// Mode 3 is the clan hall view. The window is reshown on the stored selection and
				// updated without a server request.
				control.show(this, parentClick, 3, this.selected, showType); 
				control.update();
				break;
			default:
				GameState.ratingClanHall.page = 0;			
				GameState.ratingClanHall.type = (int)RatingClanHall.RATING_CLAN_HALL_TYPE.RESOURCES;
				GameState.ratingClanHall.records.Clear();
				// Resets to page 0 of the resources rating and requests it before opening the
				// window at selection 0.
				PostHelper.getClanHallRating(1);
				control.show(this, parentClick, 3,0, showType);
					
				break;
			}
		}
	}
}

/*
 * Drives the clan pages of the shared Rating window through the paging state in
 * GameState.ratingClan. Every click first sets the page size from the screen resolution, then acts
 * on btnType. Values 1 to 4 move back, forward, to the first page and to the last page. Values 5
 * to 8 switch the rating type, and 9 reshows the window with a selected row. Any other value,
 * including the default -1, resets to the resources rating and opens the window. Each branch that
 * loads a page clears the cached records and requests a fresh list.
 */
using UnityEngine;

namespace feudals2
{
	/// <summary>
	/// различные иконки
	/// </summary>
	public class IOpenRatingClanClick : IClick
	{
		/// <summary>
		/// Stays -1 with the first constructor, which falls into the opening branch of the switch.
		/// </summary>
		private int btnType=-1;
		private int selected;
		private IClick parentClick;
		private GameObject buttonGO;
		private int showType;
		public IOpenRatingClanClick(IClick parentClick, int showType){
			this.parentClick = parentClick;
			this.showType = showType;
		}
		
		public IOpenRatingClanClick(IClick parentClick, int btnType, GameObject buttonGO, int showType){
			this.parentClick = parentClick;
			this.btnType = btnType;
			this.buttonGO = buttonGO;
			this.showType = showType;
		}
		
		public IOpenRatingClanClick(IClick parentClick, int btnType,int selected, int showType){
			this.parentClick = parentClick;
			this.btnType = btnType;
			this.selected = selected;
			this.showType = showType;
		}
		
		public void onClick(){
			GameState.ratingClan.onPage = GameState.cardOnPageFromResolution;
			RatingControl control = (RatingControl) ControlCollection.getInstance().getNamedControl("Rating");
			switch (this.btnType)
			{
			//назад
			case 1:
				GameState.ratingClan.page -=1;
				// Going back from page 0 gives -1. The page is then put back to 0 and no request
				// is sent.
				if(GameState.ratingClan.page == -1){
					GameState.ratingClan.page = 0;
				}else{
					GameState.ratingClan.records.Clear();
					PostHelper.getClanRating(1);
					CommonHelper.showWaitSpinner(buttonGO);
				}
				break;
			//вперед
			case 2:
				GameState.ratingClan.page+=1;
				// The last page index is numRecords / onPage using integer division. For example,
				// 45 records at 10 per page gives 4, so pages run 0 to 4. Going past the last page
				// snaps back to it without a request.
				if(GameState.ratingClan.page > GameState.ratingClan.numRecords/GameState.ratingClan.onPage){
					GameState.ratingClan.page = GameState.ratingClan.numRecords/GameState.ratingClan.onPage;
				}else{
					GameState.ratingClan.records.Clear();
					PostHelper.getClanRating(1);
					CommonHelper.showWaitSpinner(buttonGO);
				}
				break;
			//в начало
			case 3:
				GameState.ratingClan.page = 0;
				GameState.ratingClan.records.Clear();
				PostHelper.getClanRating(1);
				CommonHelper.showWaitSpinner(buttonGO);
				break;
			//в конец
			case 4:
				GameState.ratingClan.page = GameState.ratingClan.numRecords/GameState.ratingClan.onPage;
				GameState.ratingClan.records.Clear();
				PostHelper.getClanRating(1);
				CommonHelper.showWaitSpinner(buttonGO);
				break;
			case 5:
				// The type only switches when it differs from the current one, so pressing the
				// active tab does not reload. The argument to getClanRating is 1 for resources, 2
				// for gold, 3 for event and 4 for inside.
				if(GameState.ratingClan.type != (int)RatingClan.RATING_CLAN_TYPE.RESOURCES){
					GameState.ratingClan.page = 0;
					GameState.ratingClan.records.Clear();
					GameState.ratingClan.type = (int)RatingClan.RATING_CLAN_TYPE.RESOURCES;
					PostHelper.getClanRating(1);
					CommonHelper.showWaitSpinner(buttonGO);
				}
				break;
			case 6:
				if(GameState.ratingClan.type != (int)RatingClan.RATING_CLAN_TYPE.GOLD){
					GameState.ratingClan.page = 0;
					GameState.ratingClan.records.Clear();
					GameState.ratingClan.type = (int)RatingClan.RATING_CLAN_TYPE.GOLD;
					PostHelper.getClanRating(2);
					CommonHelper.showWaitSpinner(buttonGO);
				}
				break;
			case 7:
				if(GameState.ratingClan.type != (int)RatingClan.RATING_CLAN_TYPE.EVENT){
					GameState.ratingClan.page = 0;
					GameState.ratingClan.records.Clear();
					GameState.ratingClan.type = (int)RatingClan.RATING_CLAN_TYPE.EVENT;
					PostHelper.getClanRating(3);
					CommonHelper.showWaitSpinner(buttonGO);
				}
				break;
			case 8:
				if(GameState.ratingClan.type != (int)RatingClan.RATING_CLAN_TYPE.INSIDE){
					GameState.ratingClan.page = 0;
					GameState.ratingClan.records.Clear();
					GameState.ratingClan.type = (int)RatingClan.RATING_CLAN_TYPE.INSIDE;
					PostHelper.getClanRating(4);
					CommonHelper.showWaitSpinner(buttonGO);
				}
				break;
			case 9:
				// Reshows the window in mode 2 with the stored selection and refreshes it. No data
				// is requested.
				control.show(this, parentClick, 2, this.selected, showType); 
				control.update();
				break;
			default:
				GameState.ratingClan.page = 0;				
				GameState.ratingClan.type = (int)RatingClan.RATING_CLAN_TYPE.RESOURCES;
				GameState.ratingClan.records.Clear();
				PostHelper.getClanRating(1);
				// The request is sent before the window opens in mode 2 at selection 0. No spinner
				// is shown in this branch.
				control.show(this, parentClick, 2,0, showType);
				break;
			}
		}
	}
}

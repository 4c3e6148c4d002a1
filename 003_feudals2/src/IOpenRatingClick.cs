/*
 * Drives the player pages of the shared Rating window through GameState.rating, using getRating
 * and window mode 1. Each click sets the page size from the resolution, then branches on btnType.
 * Values 1 to 4 page back, forward, to the start and to the end. Values 5 to 8 switch among
 * career, soldiers, attack and defense, and 9 reshows with a selection. Any other value opens the
 * window on the career rating. Paging clears GameState.rating.userName. Type switches and opening
 * set userName to the current user's login, which is kept in the shared state alongside the page.
 */
using UnityEngine;

namespace feudals2
{
	/// <summary>
	/// различные иконки
	/// </summary>
	public class IOpenRatingClick : IClick
	{
		/// <summary>
		/// -1 unless set by the second or third constructor. It selects the opening branch.
		/// </summary>
		private int btnType=-1;
		/// <summary>
		/// Row to select. It is set only by the third constructor and defaults to 0.
		/// </summary>
		private int selected;
		private IClick parentClick;
		private GameObject buttonGO;
		private int showType;
		//конструкторы
		public IOpenRatingClick(IClick parentClick, int showType){
			this.parentClick = parentClick;
			this.showType = showType;
		}
		
		public IOpenRatingClick(IClick parentClick, int btnType, GameObject buttonGO, int showType){
			this.parentClick = parentClick;
			this.btnType = btnType;
			this.buttonGO = buttonGO;
			this.showType = showType;
		}
		
		public IOpenRatingClick(IClick parentClick, int btnType,int selected, int showType){
			this.parentClick = parentClick;
			this.btnType = btnType;
			this.selected = selected;
			this.showType = showType;
		}
		
		public void onClick(){
			GameState.rating.onPage = GameState.cardOnPageFromResolution;
			RatingControl control = (RatingControl) ControlCollection.getInstance().getNamedControl("Rating");
			switch (this.btnType)
			{
			//назад
			case 1:
				GameState.rating.page -=1;
				GameState.rating.userName = null;
				// Paging back from page 0 gives -1. The page goes back to 0 with no request.
				if(GameState.rating.page == -1){
					GameState.rating.page = 0;
				}else{
					GameState.rating.records.Clear();
					PostHelper.getRating(1);
					CommonHelper.showWaitSpinner(buttonGO);
				}
				break;
			//вперед
			case 2:
				GameState.rating.page+=1;
				GameState.rating.userName = null;
				// The last page is numRecords / onPage with integer division. For example, 25
				// records at 10 per page gives page 2 as the last. Moving past it clamps with no
				// request.
				if(GameState.rating.page > GameState.rating.numRecords/GameState.rating.onPage){
					GameState.rating.page = GameState.rating.numRecords/GameState.rating.onPage;
				}else{
					GameState.rating.records.Clear();
					PostHelper.getRating(1);
					CommonHelper.showWaitSpinner(buttonGO);
				}
				break;
			//в начало
			case 3:
				GameState.rating.page = 0;
				GameState.rating.userName = null;
				GameState.rating.records.Clear();
				PostHelper.getRating(1);
				CommonHelper.showWaitSpinner(buttonGO);
				break;
			//в конец
			case 4:
				GameState.rating.userName = null;
				GameState.rating.page = GameState.rating.numRecords/GameState.rating.onPage;
				GameState.rating.records.Clear();
				PostHelper.getRating(1);
				CommonHelper.showWaitSpinner(buttonGO);
				break;
			case 5:
				// A switch happens only when the type changes. The server argument is 1 for
				// career, 2 for soldiers, 3 for attack and 4 for defense.
				if(GameState.rating.type != (int)Rating.RATING_TYPE.CAREER){
					GameState.rating.page = 0;
					GameState.rating.records.Clear();
					GameState.rating.type = (int)Rating.RATING_TYPE.CAREER;
					GameState.rating.userName = GameState.currentUser.login;
					PostHelper.getRating(1);
					CommonHelper.showWaitSpinner(buttonGO);
				}
				break;
			case 6:
				if(GameState.rating.type != (int)Rating.RATING_TYPE.SOLDIERS){
					GameState.rating.page = 0;
					GameState.rating.records.Clear();
					GameState.rating.type = (int)Rating.RATING_TYPE.SOLDIERS;
					GameState.rating.userName = GameState.currentUser.login;
					PostHelper.getRating(2);
					CommonHelper.showWaitSpinner(buttonGO);
				}
				break;
			case 7:
				if(GameState.rating.type != (int)Rating.RATING_TYPE.ATTACK){
					GameState.rating.page = 0;
					GameState.rating.records.Clear();
					GameState.rating.type = (int)Rating.RATING_TYPE.ATTACK;
					GameState.rating.userName = GameState.currentUser.login;
					PostHelper.getRating(3);
					CommonHelper.showWaitSpinner(buttonGO);
				}
				break;
			case 8:
				if(GameState.rating.type != (int)Rating.RATING_TYPE.DEFENSE){
					GameState.rating.page = 0;
					GameState.rating.records.Clear();
					GameState.rating.type = (int)Rating.RATING_TYPE.DEFENSE;
					GameState.rating.userName = GameState.currentUser.login;
					PostHelper.getRating(4);
					CommonHelper.showWaitSpinner(buttonGO);
				}
				break;
			case 9:
				// Mode 1 is the player view. It is reshown on the stored selection and updated
				// without a request.
				control.show(this, parentClick, 1, this.selected, showType); 
				control.update();
				break;
			default:
				GameState.rating.page = 0;				
				GameState.rating.type = (int)Rating.RATING_TYPE.CAREER;
				GameState.rating.userName = GameState.currentUser.login;
				GameState.rating.records.Clear();
				PostHelper.getRating(1);
				// Unlike the clan variants, this opens on the stored selection field rather than
				// always on 0.
				control.show(this, parentClick, 1, selected, showType);
					
				break;
			}
		}
	}
}

/*
 * Places a building picked in the shop. It hides the shop and building-info windows, cancels
 * whatever placement GameState.flagObjectMoving holds, then asks BuildingHelper to place the new
 * building with the stored gold and paid-queue flags.
 */
using UnityEngine;

namespace feudals2 {
	public class IGetBuildingClick : IClick {
		private BuildingInfo building;
		private int state;
		private bool forGold;
		private bool paidQueue;

		/// <summary>
		/// The shorter constructors leave forGold and paidQueue false.
		/// </summary>
		public IGetBuildingClick(BuildingInfo building, int state) {
			this.building = building;
			this.state = state;
		}

		public IGetBuildingClick(BuildingInfo building, int state, bool forGold) {
			this.building = building;
			this.state = state;
			this.forGold = forGold;
		}

		public IGetBuildingClick(BuildingInfo building, int state, bool forGold, bool paidQueue) {
			this.building = building;
			this.state = state;
			this.forGold = forGold;
			this.paidQueue = paidQueue;
		}

		public void onClick() {
			ControlCollection.getInstance().getNamedControl("ShopWindow").hide();
			ControlCollection.getInstance().getNamedControl("BuildingInfo").hide();

			// With a null building the windows are still hidden, but nothing is cancelled or
			// placed.
			if (building != null) {
				BuildingHelper.buildCancel(GameState.flagObjectMoving);
				BuildingHelper.placeBuildingFromShop(building, forGold, paidQueue);
				return;
			}
		}
	}
}

/*
 * On click creates an Action_WRAPPER_BUILDING_FINISH action for the building queue entry given by
 * queueId.
 */
using UnityEngine;

namespace feudals2 {
	public class IFinishBuildingClick : IClick {
		private int queueId;

		public IFinishBuildingClick(int queueId) {
			this.queueId = queueId;
		}
		
		public void onClick() {
			Action_WRAPPER_BUILDING_FINISH.create(queueId);
		}

	}
}

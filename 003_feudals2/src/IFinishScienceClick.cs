/*
 * On click creates an Action_WRAPPER_SCIENCE_FINISH action for the stored science queue id.
 */
using UnityEngine;

namespace feudals2 {
	public class IFinishScienceClick : IClick {
		private int queueId;

		public IFinishScienceClick(int queueId) {
			this.queueId = queueId;
		}
		
		public void onClick() {
			Action_WRAPPER_SCIENCE_FINISH.create(queueId);
		}

	}
}

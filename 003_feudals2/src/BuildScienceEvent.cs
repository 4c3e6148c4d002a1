/*
 * Queue event for researching a science in a city building. Its own finishTime field hides the
 * inherited one; countTime scales both times by 1000 and copies the scaled finish into the
 * inherited field that the worker reads. When run, it logs, asks PostHelper for that science's
 * info in the city, and refreshes the building indicators.
 */
using System;

namespace feudals2
{
	public class BuildScienceEvent : GameEvent
	{
		public int queueId;
		public int cityId;
		public int scienceId;
		public int cityBuildingId;
		public long startTime;
		public long finishTime;

		public BuildScienceEvent(int queue_id, int cityId, int scienceId, int cityBuildingId, long startTime, long finishTime)
		{
			this.queueId = queue_id;
			this.cityId = cityId;
			this.scienceId = scienceId;
			this.cityBuildingId = cityBuildingId;
			this.startTime = startTime;
			this.finishTime = finishTime;
			base.finishTime = Math.Abs(finishTime - startTime);
			this.countTime();
		}

		public virtual void countTime()
		{
			startTime = startTime * 1000L;
			finishTime = finishTime * 1000L;
			base.finishTime = this.finishTime;
		}

		public override void execute()
		{
			Log.e("BuildScienceEvent execute()");
			PostHelper.getInfoScienceExists(this.cityId, this.scienceId);
			IndicatorCollection.showAndUpdateAllBuildingIndicators();
		}
	}
}

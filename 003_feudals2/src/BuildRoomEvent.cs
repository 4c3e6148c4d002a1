/*
 * Queue event describing a room build in a city queue, with its type and extra JSON text. The
 * constructor first sets finishTime to the absolute start-to-build gap, then countTime scales both
 * times by 1000 and replaces finishTime with the scaled buildTime.
 */
using System;

namespace feudals2
{
	public class BuildRoomEvent : GameEvent
	{
		public int queueId;
		public int cityId;
		public int roomId;
		public int sequenceId;
		public int type;
		public long startTime;
		public long buildTime;
		public string specificJson;

		public BuildRoomEvent(int queue_id, int cityId, int roomId, int sequenceId, int type, long startTime, long buildTime, string specificJson)
		{
			this.queueId = queue_id;
			this.cityId = cityId;
			this.roomId = roomId;
			this.sequenceId = sequenceId;
			this.type = type;
			this.startTime = startTime;
			this.buildTime = buildTime;
			this.specificJson = specificJson;
			this.finishTime = Math.Abs(buildTime - startTime);
			this.countTime();
		}

		public virtual void countTime()
		{
			startTime = startTime * 1000L;
			buildTime = buildTime * 1000L;
			// Example: start 100 and build 160 give 60 first, then 160000 here.
			this.finishTime = buildTime;
		}

		public override void execute()
		{
		}
	}
}

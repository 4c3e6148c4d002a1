/*
 * Queue event built from a JSON object, reading id, contract_id, start_time, finish_time (into
 * buildTime) and cooldown_time. finishTime becomes their absolute gap, unscaled: start 100 and
 * finish 160 give 60.
 */
using System;

namespace feudals2
{
	public class BuildRespectEvent : GameEvent
	{
		public int id;
		public long startTime;
		public long buildTime;
		public long cooldownTime;
		public int contractId;

		public BuildRespectEvent(JSONObject jso)
		{
			this.id = jso.getInt("id");
			this.contractId = jso.getInt("contract_id");
			this.startTime = jso.getLong("start_time");
			this.buildTime = jso.getLong("finish_time");
			this.cooldownTime = jso.getLong("cooldown_time");
			this.finishTime = Math.Abs(this.buildTime - this.startTime);
		}

		public override void execute()
		{
		}
	}
}

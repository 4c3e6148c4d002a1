/*
 * Defers a PostHelper request: the constructor stores a getter number and four string arguments,
 * and when the event comes due, execute hands them unchanged to PostHelper.queRequest.
 */
namespace feudals2
{
	public class DelayedPost : GameEvent
	{
		public string getterParam1;
		public string getterParam2;
		public string getterParam3;
		public string getterParam4;
		public int getterToCall = -1;

		public DelayedPost(long finishTime, int getterToCall, string getterParam1, string getterParam2, string getterParam3, string getterParam4) : base(finishTime)
		{
			this.getterToCall = getterToCall;
			this.getterParam1 = getterParam1;
			this.getterParam2 = getterParam2;
			this.getterParam3 = getterParam3;
			this.getterParam4 = getterParam4;
		}

		public override void execute()
		{
			PostHelper.queRequest(getterToCall, getterParam1, getterParam2, getterParam3, getterParam4);
		}
	}
}

using Com.synelix.proto;
using feudals2;
using Xunit;

namespace Feudals2.Tests
{
    // The action rule: an action registers, queues its request (its wrapper id and arguments), takes its event_id from
    // the answer, and finishes or fails when that event's status arrives; while one is pending a second of the same id is refused.
    [Collection("PostWorker")]
    public class ActionRulesTests
    {
        [Fact]
        public void ActionTakesItsEventIdAndFinishesOnItsEvent()
        {
            // The fake server answers only id "81" with event 501; every other id gets an error,
            // so a refresh does not start a new event.
            using var wrapper = new LocalWrapper(f => f["id"] == "81" ? "{\"event_id\":501}" : "{\"error\":\"-\"}");
            Assert.True(Action_WRAPPER_UNIONSCIENCE_START.create(7, 9));
            // While the first action waits for its event, the same id with the same arguments is
            // refused.
            Assert.False(Action_WRAPPER_UNIONSCIENCE_START.create(7, 9));

            var sent = wrapper.WaitFor(Action_WRAPPER_UNIONSCIENCE_START.WRAPPER_ID.ToString());
            Assert.Equal("7", sent["param1"]);
            Assert.Equal("9", sent["param2"]);

            // 501 is the event_id the answer carried, so this event finishes the pending action.
            ActionHelper.processEventStatusChanged(501, ServerEventStatus.SES_EXECUTED);
            var refresh = wrapper.WaitFor("2342");   // eventFinish asks for the union science it started
            Assert.Equal("7", refresh["param1"]);
            Assert.Equal("9", refresh["param2"]);
        }

        [Fact]
        public void FailedEventFreesTheAction()
        {
            using var wrapper = new LocalWrapper(f => f["id"] == "82" ? "{\"event_id\":601}" : "{\"error\":\"no\"}");
            Assert.True(Action_WRAPPER_UNIONSCIENCE_ACTIVATE.create(3, 4));
            Assert.False(Action_WRAPPER_UNIONSCIENCE_ACTIVATE.create(3, 4));
            wrapper.WaitFor(Action_WRAPPER_UNIONSCIENCE_ACTIVATE.WRAPPER_ID.ToString());

            ActionHelper.processEventStatusChanged(601, ServerEventStatus.SES_FAILED);
            bool again = false;
            // Pump repeats until the call succeeds; the flag stops further calls after that, since
            // a second create would then be refused.
            LocalWrapper.Pump(() => again || (again = Action_WRAPPER_UNIONSCIENCE_ACTIVATE.create(3, 4)));
        }
    }
}

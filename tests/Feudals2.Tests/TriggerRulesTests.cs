/*
 * Pins down when an AbstractTrigger raises SetEvent or ResetEvent, and what isUndefined says in
 * that event. Each test records the events through Watch, drives the trigger, and then compares
 * the list of events in order.
 */
using System.Collections.Generic;
using Synelix;
using Xunit;

namespace Feudals2.Tests
{
    // The trigger rules of 001_Synelix/src/AbstractTrigger.cs that ConnectionState rests on.
    public class TriggerRulesTests
    {
        /// <summary>
        /// The list fills as the events fire, so a test can check it after each step; each entry
        /// names the event and its isUndefined flag.
        /// </summary>
        private static List<string> Watch(AbstractTrigger trigger)
        {
            var seen = new List<string>();
            trigger.SetEvent += (s, e) => seen.Add("set:" + e.isUndefined);
            trigger.ResetEvent += (s, e) => seen.Add("reset:" + e.isUndefined);
            return seen;
        }

        [Fact]
        public void FirstUpdateFromUndefinedRaisesWithIsUndefined()
        {
            var up = new TriggerFactory.UndefinedTrigger();
            var seenUp = Watch(up);
            Assert.True(up.IsUndefined);
            // The first value given to an undefined trigger raises an event whatever that value
            // is, and afterwards the trigger counts as defined.
            up.UpdateState = true;
            Assert.Equal(new[] { "set:True" }, seenUp);
            Assert.False(up.IsUndefined);

            var down = new TriggerFactory.UndefinedTrigger();
            var seenDown = Watch(down);
            down.UpdateState = false;
            Assert.Equal(new[] { "reset:True" }, seenDown);
        }

        [Fact]
        public void SameValueRaisesNothingAndChangeRaisesTheOther()
        {
            var trigger = new TriggerFactory.Trigger(false);
            var seen = Watch(trigger);
            trigger.UpdateState = false;
            Assert.Empty(seen);
            trigger.UpdateState = true;
            // The second true changes nothing, so only one set is recorded.
            trigger.UpdateState = true;
            trigger.UpdateState = false;
            Assert.Equal(new[] { "set:False", "reset:False" }, seen);
        }

        [Fact]
        public void UndefinedAndDefinedSetTheStateWithoutEvents()
        {
            var trigger = new TriggerFactory.Trigger(true);
            var seen = Watch(trigger);
            // Marking the trigger undefined raises nothing by itself.
            trigger.Undefined = true;
            Assert.True(trigger.IsUndefined);
            // The state is already true, yet an event fires because the trigger was undefined, and
            // the event carries isUndefined True.
            trigger.UpdateState = true;
            Assert.Equal(new[] { "set:True" }, seen);
            // Defined sets both the state and definedness silently, so the count stays at 1.
            trigger.Defined = false;
            Assert.False(trigger.IsUndefined);
            Assert.False(trigger.State);
            Assert.Equal(1, seen.Count);
        }
    }
}

/*
 * Pins down how EventDispatcher treats changes to its listener list in the middle of a dispatch. A
 * removal takes effect at once for listeners not yet called, and an addition only from the next
 * dispatch. These are plain tests with no game fixture.
 */
using System.Collections.Generic;
using GameHotfix.Framework;
using Xunit;

namespace Hotfix.Tests
{
    public class EventTests
    {
        [Fact]
        public void ListenerRemovedDuringDispatchIsNotCalledAndTheRestAre()
        {
            var bus = new EventDispatcher();
            var calls = new List<string>();
            System.Action<BaseEvent> second = e => calls.Add("second");
            // first starts as null and is assigned after, so its own lambda can refer to it and
            // remove itself.
            System.Action<BaseEvent> first = null;
            first = e =>
            {
                calls.Add("first");
                bus.RemoveEventListener("close", first);
                bus.RemoveEventListener("close", second);
            };
            bus.AddEventListener("close", first);
            bus.AddEventListener("close", second);
            bus.AddEventListener("close", e => calls.Add("third:" + e.EventObj));

            bus.DispatchEvent("close", 7);
            bus.DispatchEvent("close", 8);

            // Dispatch 7 calls first, which removes itself and second, so only third runs after
            // it. Dispatch 8 finds third alone.
            Assert.Equal(new[] { "first", "third:7", "third:8" }, calls);
        }

        [Fact]
        public void ListenerAddedDuringDispatchWaitsForTheNextOne()
        {
            var bus = new EventDispatcher();
            int late = 0;
            bus.AddEventListener("tick", e => bus.AddEventListener("tick", x => late++));
            bus.DispatchEvent(new BaseEvent("tick"));
            // The listener added during the first dispatch is skipped by that dispatch and called
            // once by the second.
            Assert.Equal(0, late);
            bus.DispatchEvent(new BaseEvent("tick"));
            Assert.Equal(1, late);
        }
    }
}

using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Threading.Tasks;
using jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.Marquee;
using Xunit;

namespace jaltaRen.Tests.ClientShell
{
    // When no message uses a monitor kind any more, the marquee removes every device of that kind;
    // a device whose remove leaves it listed (its rows are gone) must not stall that pass.
    public class MarqueeControllerTests
    {
        private static readonly HashSet<Guid> sRemoved = new HashSet<Guid>();
        private static int sRemoveCalls;

        private static void RemoveNothing(Guid aDeviceId)
        {
            System.Threading.Interlocked.Increment(ref sRemoveCalls);
            lock (sRemoved) sRemoved.Add(aDeviceId);
        }

        [Fact]
        public void DroppingAKindEndsWhenARemoveLeavesItsDeviceListed()
        {
            var type = typeof(MarqueeController);
            var removeOldDevices = type.GetMethod("removeOldDevices", BindingFlags.NonPublic | BindingFlags.Static);
            var removeMethod = Delegate.CreateDelegate(type.GetNestedType("addRemoveMonitor", BindingFlags.NonPublic),
                typeof(MarqueeControllerTests).GetMethod("RemoveNothing", BindingFlags.NonPublic | BindingFlags.Static));
            Guid first = Guid.NewGuid(), second = Guid.NewGuid();
            var existing = new ArrayList { first, second };

            var pass = Task.Run(() => removeOldDevices.Invoke(null, new object[] { existing, new ArrayList(), removeMethod }));

            Assert.True(pass.Wait(TimeSpan.FromSeconds(10)), "the remove pass did not end");
            Assert.Equal(2, sRemoveCalls);
            lock (sRemoved) Assert.True(sRemoved.SetEquals(new[] { first, second }));
        }
    }
}

/*
 * Checks the notifications GPRSControl raises on its own instance: open port, authenticated and
 * connected for a dial-up, disconnected for a hang-up, and a single connect-failed for an empty
 * name.
 */
using System.Collections.Generic;
using SYSLIB;
using Xunit;

namespace SYSLIB.Tests
{
    public class GPRSTests
    {
        [Fact]
        public void DialUpAndHangUpNotifyEachEvent()
        {
            GPRSControl gprs = new GPRSControl();
            List<GPRSNotifyEventType> events = new List<GPRSNotifyEventType>();
            gprs.NotifyEventHandler += (sender, e) =>
            {
                Assert.Same(gprs, sender);
                events.Add(e.NotifyEvent);
            };

            Assert.True(gprs.SysGPRSDialUp("internet\0".ToCharArray()));
            Assert.Equal(new[] { GPRSNotifyEventType.SYS_GPRS_EVENT_OPEN_PORT, GPRSNotifyEventType.SYS_GPRS_EVENT_AUTHENTICATED,
                GPRSNotifyEventType.SYS_GPRS_EVENT_CONNECTED }, events);
            // Clearing between calls makes each assertion see only the events of one call.
            events.Clear();
            Assert.True(gprs.SysGPRSHangUp("internet\0".ToCharArray()));
            Assert.Equal(new[] { GPRSNotifyEventType.SYS_GPRS_EVENT_DISCONNECTED }, events);

            events.Clear();
            // A name holding only the terminator makes dial-up answer false.
            Assert.False(gprs.SysGPRSDialUp("\0".ToCharArray()));
            Assert.Equal(new[] { GPRSNotifyEventType.SYS_GPRS_EVENT_CONNECT_FAILED }, events);
        }
    }
}

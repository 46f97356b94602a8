/*
 * Checks when a punch on the terminal reaches the connector's UserVerify event. Only punches made
 * while connected raise it, and earlier punches stay in the log for download.
 */
using System;
using System.Collections.Generic;

using DeviceConnections;
using Xunit;

namespace ZkRfidDeviceConnectorTests
{
    public class EventTests
    {
        [Fact]
        public void APunchWhileConnectedRaisesUserVerify()
        {
            var terminal = new TestTerminal();
            var verified = new List<DeviceConnVerifyEventArgs>();
            terminal.Connector.UserVerify += (sender, e) => verified.Add(e);
            terminal.Connector.ConnectEthernet();

            // Punch takes the enroll number, verify mode, in/out state and time. These come back
            // in the event args together with the connector id "7" set by TestTerminal.
            terminal.Memory.Punch(1, 4, 1, new DateTime(2026, 12, 10, 8, 5, 30));

            DeviceConnVerifyEventArgs punch = Assert.Single(verified);
            Assert.Equal(new object[] { "7", 1, 4, 1, new DateTime(2026, 12, 10, 8, 5, 30) }, new object[] { punch.IdDevice, punch.EnrollNumber, punch.VerifyMethod, punch.State, punch.Time });
        }

        [Fact]
        public void PunchesBufferedWhileDisconnectedRaiseNoUserVerifyOnConnect()
        {
            var terminal = new TestTerminal();
            var verified = new List<DeviceConnVerifyEventArgs>();
            terminal.Connector.UserVerify += (sender, e) => verified.Add(e);
            terminal.Memory.Punch(1, 1, 0, new DateTime(2026, 12, 10, 8, 0, 0));

            Assert.True(terminal.Connector.ConnectEthernet());

            Assert.Empty(verified);
            // Two rows: the record TestTerminal seeds and the punch buffered before connecting.
            Assert.Equal(2, terminal.Connector.GetGeneralLogData(false, DateTime.Now, DateTime.Now).Rows.Count);
        }
    }
}

/*
 * Checks downloading and clearing the terminal log: the row layout, the daylight-saving hour added
 * to summer records, the single reconnect when a read starts unconnected, and the clearing
 * commands.
 */
using System;
using System.Data;

using Xunit;
using zkemkeeper;

namespace ZkRfidDeviceConnectorTests
{
    public class LogTests
    {
        [Fact]
        public void DownloadsTheLog()
        {
            var terminal = new TestTerminal();
            terminal.Memory.Records.Add(new TerminalRecord { EnrollNumber = 2, VerifyMode = 4, InOutMode = 1, Time = new DateTime(2026, 1, 15, 17, 30, 0) });
            terminal.Connector.ConnectEthernet();

            DataTable log = terminal.Connector.GetGeneralLogData(false, DateTime.Now, DateTime.Now);

            Assert.Equal(2, log.Rows.Count);
            // Row 1 is the added record, coming after TestTerminal's. Its columns are the enroll
            // number as a string, verify mode, in/out mode, machine number, time, and two trailing
            // -1 values.
            Assert.Equal(new object[] { "2", 4, 1, 1, new DateTime(2026, 1, 15, 17, 30, 0), "-1", -1 }, log.Rows[1].ItemArray);
            // GetNewRecords returns the same two rows from this memory.
            Assert.Equal(2, terminal.Connector.GetNewRecords().Rows.Count);
        }

        [Fact]
        public void AddsTheDaylightSavingsHoursToSummerRecords()
        {
            TestTerminal.UseTimeZone("Europe/Lisbon");
            // addHoursInDaylightSavings adds one hour to records whose time falls in Lisbon summer
            // time. The winter record from TestTerminal keeps its 8:00.
            var terminal = new TestTerminal(addHoursInDaylightSavings: 1);
            terminal.Memory.Records.Add(new TerminalRecord { EnrollNumber = 1, Time = new DateTime(2026, 7, 1, 8, 0, 0) });
            terminal.Connector.ConnectEthernet();

            DataTable log = terminal.Connector.GetGeneralLogData(false, DateTime.Now, DateTime.Now);

            Assert.Equal(new DateTime(2026, 1, 15, 8, 0, 0), log.Rows[0]["dateTime"]);
            Assert.Equal(new DateTime(2026, 7, 1, 9, 0, 0), log.Rows[1]["dateTime"]);
        }

        [Fact]
        public void AFailedReadReconnectsAndReadsOnceMore()
        {
            var terminal = new TestTerminal();

            // The connector is not connected yet. The read connects on its own, returns the single
            // seeded record, and leaves the link up.
            Assert.Single(terminal.Connector.GetGeneralLogData(false, DateTime.Now, DateTime.Now).Rows);
            Assert.True(terminal.Connector.CheckConnection());

            var lockedOut = new TestTerminal(password: 1234);

            // The passwords differ, so the reconnect fails. The read then returns null and raises
            // exactly one error.
            Assert.Null(lockedOut.Connector.GetGeneralLogData(false, DateTime.Now, DateTime.Now));
            Assert.Equal(new[] { "Error getting the log" }, lockedOut.Errors);
        }

        [Fact]
        public void ClearsTheTerminal()
        {
            var terminal = new TestTerminal();
            terminal.Connector.ConnectEthernet();

            Assert.True(terminal.Connector.ClearAdministrators());
            // ClearAdministrators keeps Ana but drops her privilege from 14 to 0.
            Assert.Equal(0, terminal.Memory.Users[0].Privilege);
            Assert.True(terminal.Connector.ClearLog(false, DateTime.Now, DateTime.Now));
            Assert.Empty(terminal.Memory.Records);
            Assert.True(terminal.Connector.ClearAllData());
            Assert.Empty(terminal.Memory.Users);
        }
    }
}

/*
 * Checks device-level reads and commands: firmware, product code, device info and status, control
 * commands, LCD text, the clock, and the error raised for a feature the model lacks. The clock
 * tests change the process time zone through TestTerminal.UseTimeZone, which is why the assembly
 * turns off parallel test runs.
 */
using System;

using Xunit;

namespace ZkRfidDeviceConnectorTests
{
    public class DeviceTests
    {
        [Fact]
        public void ReadsTheTerminal()
        {
            var terminal = new TestTerminal();
            terminal.Memory.FirmwareVersion = "Ver 6.60";
            terminal.Memory.ProductCode = "F18";
            terminal.Memory.DeviceInfo[2] = 4370;
            terminal.Memory.Users.Add(new zkemkeeper.TerminalUser { EnrollNumber = 2 });
            terminal.Connector.ConnectEthernet();

            Assert.Equal("Ver 6.60", terminal.Connector.FirmwareVersion());
            Assert.Equal("F18", terminal.Connector.ProductCode());
            Assert.Equal(4370, terminal.Connector.GetDeviceInfo(2));
            // The expected values match the memory's counts: one administrator (Ana, with
            // privilege 14), two users, Ana's two templates, and the one record.
            Assert.Equal(1, terminal.Connector.GetDeviceStatus(1));
            Assert.Equal(2, terminal.Connector.GetDeviceStatus(2));
            Assert.Equal(2, terminal.Connector.GetDeviceStatus(3));
            Assert.Equal(1, terminal.Connector.GetDeviceStatus(6));
        }

        [Fact]
        public void CommandsTheTerminal()
        {
            var terminal = new TestTerminal();
            terminal.Connector.ConnectEthernet();

            Assert.True(terminal.Connector.EnableDevice(true));
            Assert.True(terminal.Connector.Restart());
            Assert.True(terminal.Connector.CancelOperation());
            Assert.True(terminal.Connector.StartIdentifyMode());
            Assert.True(terminal.Connector.RefreshData());
            Assert.True(terminal.Connector.Beep(100));
            Assert.True(terminal.Connector.PlaySound(3));
            Assert.True(terminal.Connector.UnlockDoor(5, 1));
            Assert.True(terminal.Connector.WriteToLCD(1, 0, "Welcome"));
            // The test checks only the text stored in LcdText, not the row and column.
            Assert.Equal("Welcome", terminal.Memory.LcdText);
            Assert.True(terminal.Connector.ClearLCD());
            Assert.Equal(string.Empty, terminal.Memory.LcdText);
        }

        [Fact]
        public void SetsTheClockInTheGivenTimeZone()
        {
            var terminal = new TestTerminal();
            terminal.Connector.ConnectEthernet();

            DateTime before = DateTime.Now.AddSeconds(-1);
            Assert.True(terminal.Connector.SetDeviceTime(-3));
            // SetDeviceTime adds the given hours to the local time now. The stored clock must
            // therefore lie between the moment before the call and the moment after, both shifted
            // by -3, and the second taken off before gives slack at the lower edge.
            Assert.InRange(terminal.Memory.Clock, before.AddHours(-3), DateTime.Now.AddHours(-3));

            // Out of -12..12: no hours added
            Assert.True(terminal.Connector.SetDeviceTime(13));
            Assert.InRange(terminal.Memory.Clock, before, DateTime.Now);
        }

        [Fact]
        public void SetsTheClockWithTheSummerTimeHours()
        {
            // Picks a zone that is in summer time now: Lisbon during the northern summer, Sydney
            // otherwise. If neither zone is in summer time, the loop leaves the last one set.
            foreach (string zone in new[] { "Europe/Lisbon", "Australia/Sydney" })
            {
                TestTerminal.UseTimeZone(zone);

                if (TimeZoneInfo.Local.IsDaylightSavingTime(DateTime.Now))
                    break;
            }

            // valueAddInSummerTime is the number of hours SetDeviceTime adds while local time is
            // in daylight saving.
            var terminal = new TestTerminal(valueAddInSummerTime: 2);
            terminal.Connector.ConnectEthernet();

            DateTime before = DateTime.Now.AddSeconds(-1);
            Assert.True(terminal.Connector.SetDeviceTime(0));
            Assert.InRange(terminal.Memory.Clock, before.AddHours(2), DateTime.Now.AddHours(2));

            // UTC has no summer time, so the same call adds nothing.
            TestTerminal.UseTimeZone("UTC");
            before = DateTime.Now.AddSeconds(-1);
            Assert.True(terminal.Connector.SetDeviceTime(0));
            Assert.InRange(terminal.Memory.Clock, before, DateTime.Now);
        }

        [Fact]
        public void WhatThisModelDoesNotSupportRaisesItsError()
        {
            var terminal = new TestTerminal();
            terminal.Connector.ConnectEthernet();

            // The call still returns true. The lack of support shows only through
            // ErrorConnectingDevice.
            Assert.True(terminal.Connector.SetAccessPeriodOfTime(DateTime.Now, DateTime.Now, DateTime.Now, DateTime.Now, DateTime.Now, DateTime.Now));
            Assert.Equal(new[] { "Error setting the access period of time" }, terminal.Errors);
        }
    }
}

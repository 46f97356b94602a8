/*
 * Builds the connector under test around the terminal memory it owns, and gives tests a way to
 * change the process time zone. Each instance seeds Ana with two finger templates plus one record,
 * and gathers every ErrorConnectingDevice message in Errors.
 */
using System;
using System.Collections.Generic;

using Xunit;
using zkemkeeper;

// The summer-time tests set the process's time zone
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ZkRfidDeviceConnectorTests
{
    // The connector as the attendance program creates it, on a stand-in terminal that holds one user and one punch
    internal class TestTerminal
    {
        public TestTerminal(int password = 0, int addHoursInDaylightSavings = 0, int valueAddInSummerTime = 0)
        {
            // Id "7", port 4370 and the password reach the connector. addHoursInDaylightSavings
            // and valueAddInSummerTime sit among the other positional arguments, which the tests
            // leave fixed.
            this.Connector = new ZkRfidDeviceConnectorForm.ZkRfidDeviceConnectorForm("7", "Test door", "Lab", password, "127.0.0.1", 4370,
                    true, 1, true, true, false, new PushServer.PushServer(), "", false, false, false, false, 0, false,
                    addHoursInDaylightSavings, 0, valueAddInSummerTime, false, false, 0, false);
            this.Connector.ErrorConnectingDevice += (sender, e) => this.Errors.Add(e.Message);
            // Memory is the connector's own axCZKEM1, so whatever a test writes here is what the
            // connector later reads.
            this.Memory = this.Connector.axCZKEM1;

            // Privilege 14 makes Ana the administrator that ClearAdministrators and the device
            // status counts see.
            TerminalUser ana = new TerminalUser { EnrollNumber = 1, Name = "Ana", Privilege = 14, CardNumber = "1001" };
            ana.Templates[0] = "TEMPLATE-ZERO";
            ana.Templates[1] = "TEMPLATE-ONE";
            this.Memory.Users.Add(ana);
            this.Memory.Records.Add(new TerminalRecord { EnrollNumber = 1, VerifyMode = 1, InOutMode = 0, Time = new DateTime(2026, 1, 15, 8, 0, 0) });
        }

        public ZkRfidDeviceConnectorForm.ZkRfidDeviceConnectorForm Connector { get; }

        public CZKEM Memory { get; }

        public List<string> Errors { get; } = new List<string>();

        // Mono's TimeZoneInfo.Local follows TZ
        public static void UseTimeZone(string zone)
        {
            Environment.SetEnvironmentVariable("TZ", zone);
            // ClearCachedData makes TimeZoneInfo.Local read TZ again instead of keeping the zone
            // it already loaded.
            TimeZoneInfo.ClearCachedData();
        }
    }
}

/*
 * Checks how the connector writes access rules into the terminal memory: weekly time zones, user
 * and group time-zone lists, user groups, and work codes. Each test builds a fresh TestTerminal
 * and connects over Ethernet first, because calls made while not connected give nothing back.
 */
using System;
using System.Collections;
using System.Linq;

using AccessUtils;
using Xunit;

namespace ZkRfidDeviceConnectorTests
{
    public class AccessTests
    {
        /// <summary>
        /// One block reused for every day. The terminal stores it as the HHmm start followed by the
        /// HHmm end, so 08:00 to 17:30 becomes 08001730.
        /// </summary>
        private static readonly DayScheduleBlock OfficeHours = new DayScheduleBlock { StartTime = new TimeSpan(8, 0, 0), EndTime = new TimeSpan(17, 30, 0) };

        [Fact]
        public void SetsTimeZonesAndGroups()
        {
            var terminal = new TestTerminal();
            terminal.Connector.ConnectEthernet();
            var week = new Hashtable();
            // Enum.GetValues yields all seven days, so the stored zone is seven copies of
            // 08001730, which is 56 characters.
            foreach (DayOfWeek day in Enum.GetValues(typeof(DayOfWeek)))
                week[day] = OfficeHours;

            Assert.True(terminal.Connector.SetTZInfo(3, week));
            Assert.Equal(string.Concat(Enumerable.Repeat("08001730", 7)), terminal.Memory.TimeZones[3]);

            Assert.True(terminal.Connector.SetUserTZ(1, new ArrayList { 1, 2, 3 }));
            // Users[0] is Ana, enrolled as 1 by TestTerminal, and the time-zone ids are joined
            // with colons.
            Assert.Equal("1:2:3", terminal.Memory.Users[0].TimeZones);
            Assert.True(terminal.Connector.SetGroupTZ(4, new ArrayList { 3 }));
            Assert.Equal("3", terminal.Memory.GroupTimeZones[4]);
            Assert.True(terminal.Connector.SetUserGroup(1, "4", 4));
            Assert.Equal(4, terminal.Memory.Users[0].Group);
        }

        [Fact]
        public void ADayTheWeekLacksHasNoAccess()
        {
            var terminal = new TestTerminal();
            terminal.Connector.ConnectEthernet();

            Assert.True(terminal.Connector.SetTZInfo(1, new Hashtable { { DayOfWeek.Monday, OfficeHours } }));
            // Only Monday is given, yet its block is the second of seven. The blocks follow
            // DayOfWeek order, so Sunday comes first, and every day that is not given is eight
            // zeros.
            Assert.Equal("00000000" + "08001730" + "0000000000000000000000000000000000000000", terminal.Memory.TimeZones[1]);
        }

        [Fact]
        public void SetsReadsAndDeletesWorkCodes()
        {
            var terminal = new TestTerminal();
            terminal.Connector.ConnectEthernet();

            Assert.Equal("ok", terminal.Connector.setWorkCode("5", "Meeting"));
            Assert.Equal("5", terminal.Connector.getWorkCode("5"));
            Assert.Equal("ok", terminal.Connector.deleteWorkCode("5"));
            Assert.Equal(string.Empty, terminal.Connector.getWorkCode("5"));
        }

        [Fact]
        public void DeletingWorkCodeMinusOneClearsThemAll()
        {
            var terminal = new TestTerminal();
            terminal.Connector.ConnectEthernet();
            terminal.Connector.setWorkCode("5", "Meeting");
            terminal.Connector.setWorkCode("6", "Lunch");

            // -1 empties the whole WorkCodes store instead of looking up a code named -1.
            Assert.Equal("ok", terminal.Connector.deleteWorkCode("-1"));
            Assert.Empty(terminal.Memory.WorkCodes);
        }
    }
}

/*
 * Checks writing, reading, enabling and deleting users and their finger templates, and that a
 * refused write adds nothing. SetUserInfo is called through two overloads, one of which takes two
 * more arguments.
 */
using System.Data;

using Xunit;

namespace ZkRfidDeviceConnectorTests
{
    public class UserTests
    {
        [Fact]
        public void WritesReadsAndEditsUsers()
        {
            var terminal = new TestTerminal();
            terminal.Memory.Users[0].Templates[9] = "TEMPLATE-NINE";
            terminal.Connector.ConnectEthernet();

            Assert.True(terminal.Connector.SetUserInfo(2, "Bruno", "", 0, true, "1002", "", ""));
            Assert.True(terminal.Connector.SetUserInfo(3, "Carla", "99", 14, true, "1003", true, "1", "", ""));

            DataRow ana = terminal.Connector.GetUserInfo(1).Rows[0];
            // The enroll number comes back as a string, and the empty password is Ana's default.
            Assert.Equal(new object[] { "1", "Ana", "", 14, true, "1001" }, new[] { ana[0], ana[1], ana[2], ana[3], ana[4], ana[5] });
            // Three templates: the two from TestTerminal plus finger 9 added above.
            Assert.Equal(3, ((DataTable)ana["fingers"]).Rows.Count);

            DataTable users = terminal.Connector.GetAllUserInfo();
            Assert.Equal(3, users.Rows.Count);
            Assert.Equal("1003", users.Rows[2]["cardNumber"]);

            Assert.True(terminal.Connector.EnableUser(2, false));
            Assert.False(terminal.Memory.Users[1].Enabled);

            DataRow finger = terminal.Connector.GetEnrollDataStr(1, 1, 1).Rows[0];
            Assert.Equal("TEMPLATE-ONE", finger["template"]);
            // length is the length of the template string: TEMPLATE-ONE has 12 characters.
            Assert.Equal(12, finger["length"]);

            Assert.True(terminal.Connector.DeleteEnrollData(1, 0));
            Assert.False(terminal.Memory.Users[0].Templates.ContainsKey(0));
            // Finger index 12 is outside 0 to 9, and this call removes user 3 entirely, leaving
            // two users.
            Assert.True(terminal.Connector.DeleteEnrollData(3, 12));
            Assert.Equal(2, terminal.Memory.Users.Count);

            Assert.True(terminal.Connector.StartEnroll(2, 0));
        }

        [Fact]
        public void RefusedWriteFailsAndNoCardIsCarriedToTheNextUser()
        {
            var terminal = new TestTerminal();

            // Before connecting, the write is refused and returns false, so Bruno is added only by
            // the later call.
            Assert.False(terminal.Connector.SetUserInfo(2, "Bruno", "", 0, true, "1002", "", ""));

            terminal.Connector.ConnectEthernet();
            Assert.True(terminal.Connector.SetUserInfo(2, "Bruno", "", 0, true, "1002", "", ""));
            Assert.True(terminal.Connector.SetUserInfo(3, "Carla", "", 0, true, "0", "", ""));

            Assert.Equal("1002", terminal.Memory.Users[1].CardNumber);
            // Card "0" is stored as given, and Bruno's 1002 is not reused for Carla.
            Assert.Equal("0", terminal.Memory.Users[2].CardNumber);
        }
    }
}

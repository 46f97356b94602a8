/*
 * Checks the connection lifecycle: connecting over Ethernet, checking and dropping the link,
 * refusing COM, matching the comm password, and what calls return before any connection is made.
 */
using Xunit;

namespace ZkRfidDeviceConnectorTests
{
    public class ConnectionTests
    {
        [Fact]
        public void ConnectsChecksAndDisconnects()
        {
            var terminal = new TestTerminal();

            Assert.True(terminal.Connector.ConnectEthernet());
            Assert.True(terminal.Connector.CheckConnection());
            Assert.True(terminal.Connector.Disconnect());
            Assert.False(terminal.Connector.CheckConnection());

            // COM fails and raises ErrorConnectingDevice once, and TestTerminal collects that
            // message in Errors.
            Assert.False(terminal.Connector.ConnectCOM());
            Assert.Equal(new[] { "Error connecting by COM port, or not supported by this device" }, terminal.Errors);
        }

        [Fact]
        public void ConnectsOnlyWithTheTerminalsCommPassword()
        {
            var terminal = new TestTerminal(password: 1234);
            // The connector's password comes from the constructor and the terminal's from
            // CommPassword. Ethernet connects only when the two are equal.
            terminal.Memory.CommPassword = 4321;

            Assert.False(terminal.Connector.ConnectEthernet());

            terminal.Memory.CommPassword = 1234;

            Assert.True(terminal.Connector.ConnectEthernet());
        }

        [Fact]
        public void CallsWhileNotConnectedGiveNothing()
        {
            var terminal = new TestTerminal();

            // There is no ConnectEthernet call here, so each call returns its empty value instead
            // of throwing.
            Assert.Equal(string.Empty, terminal.Connector.FirmwareVersion());
            Assert.Empty(terminal.Connector.GetAllUserInfo().Rows);
            Assert.False(terminal.Connector.Beep(100));
        }
    }
}

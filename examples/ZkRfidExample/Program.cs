/*
 * Drives the RFID connector through one session, checking its calls against the in-memory terminal
 * object it exposes as axCZKEM1. The terminal is seeded with a user, a fingerprint template and
 * two punches before connecting, and the event handlers are attached before ConnectEthernet. After
 * connecting, the program reads firmware and status, writes two users, lists all users, and then
 * makes a punch and a card read while still connected. It then reads the general log and
 * disconnects. The order matters: the logs and events only show what the terminal held, or did,
 * while the connector was attached.
 */
using System;
using System.Data;

using zkemkeeper;

namespace ZkRfidExample
{
    // The connector on the stand-in terminal of stubs/zkemkeeper, as the attendance program drives it.
    internal static class Program
    {
        private static void Main()
        {
            var connector = new ZkRfidDeviceConnectorForm.ZkRfidDeviceConnectorForm("1", "Front door", "Entrance", 0, "127.0.0.1", 4370,
                    true, 1, true, true, false, new PushServer.PushServer(), "", false, false, false, false, 0, false, 0, 0, 0, false, false, 0, false);

            // The terminal's own memory: a user with a finger template and two punches made at the terminal
            CZKEM terminal = connector.axCZKEM1;
            terminal.FirmwareVersion = "Ver 6.60 Stand-in";
            TerminalUser ana = new TerminalUser { EnrollNumber = 1, Name = "Ana", CardNumber = "1001" };
            // Stores the template in slot 0 of the user's Templates; the string is used exactly as
            // written.
            ana.Templates[0] = "TVNTUzIxAAAD";
            terminal.Users.Add(ana);
            // The two seeded punches differ only in the third argument and the time, so each ends
            // up as a distinct log record.
            terminal.Punch(1, 1, 0, new DateTime(2026, 12, 9, 8, 0, 0));
            terminal.Punch(1, 1, 1, new DateTime(2026, 12, 9, 17, 30, 0));

            // Handlers are attached before ConnectEthernet so that the connect result and any
            // connection error raised during it reach them; a handler added later would miss those
            // events.
            connector.ErrorConnectingDevice += (sender, e) => Console.WriteLine("Error: " + e.Message);
            connector.ConnectedDevice += (sender, idDevice) => Console.WriteLine("Event: device " + idDevice + " connected");
            connector.UserVerify += (sender, e) => Console.WriteLine("Event: user {0} punched at {1:yyyy-MM-dd HH:mm}, state {2}", e.EnrollNumber, e.Time, e.State);
            connector.RFIDCardVerify += (sender, e) => Console.WriteLine("Event: card " + e.CardNumber + " shown");

            Console.WriteLine("Connected: " + connector.ConnectEthernet());
            Console.WriteLine("Firmware: " + connector.FirmwareVersion());
            Console.WriteLine("Users on the terminal: " + connector.GetDeviceStatus(2));

            // These two calls use SetUserInfo overloads with different parameter counts, so the
            // arguments line up differently in each.
            connector.SetUserInfo(2, "Bruno", "", 0, true, "1002", "", "");
            connector.SetUserInfo(3, "Carla", "1234", 14, true, "1003", true, "1", "", "");

            foreach (DataRow user in connector.GetAllUserInfo().Rows)
            {
                // The column names read here match those built by
                // AccessUtils.GenerateUserInformationTable.
                Console.WriteLine("User {0} {1}, card {2}, privilege {3}", user["enrollNumber"], user["name"], user["cardNumber"], user["privilege"]);
            }

            // Ana punches and shows her card at the terminal while the connector is connected
            terminal.Punch(1, 4, 0, new DateTime(2026, 12, 10, 8, 5, 0));
            // The card number matches the one stored on the seeded user, so this read belongs to a
            // known user.
            terminal.ShowCard(1001);

            foreach (DataRow record in connector.GetGeneralLogData(false, DateTime.Now, DateTime.Now).Rows)
            {
                Console.WriteLine("Record: user {0} at {1:yyyy-MM-dd HH:mm}, in/out {2}", record["enrollNumber"], record["dateTime"], record["inOutMode"]);
            }

            Console.WriteLine("Disconnected: " + connector.Disconnect());
        }
    }
}

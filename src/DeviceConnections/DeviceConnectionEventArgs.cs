/*
 * Defines immutable event payloads for device connections. Each type carries the device's id, name
 * and IP plus its own data: a full verification record, a failed verification time, an error
 * message, a fingerprint score, or a card number. All properties are get-only and are set only in
 * the constructors, so a handler cannot change what other handlers of the same event see. No
 * constructor validates its arguments: nulls and out-of-range numbers are stored as given.
 */
using System;

namespace DeviceConnections
{
    /// <summary>
    /// Carries every field of a successful verification; VerifyMethod, State, DoorNumber and
    /// EventType are raw ints whose meaning is set by whoever raises the event.
    /// </summary>
    public class DeviceConnVerifyEventArgs : EventArgs
    {
        public DeviceConnVerifyEventArgs(string idDevice, string name, string ip, int enrollNumber, int verifyMethod, DateTime time, int state,
                string cardNumber, string workCode, int doorNumber, int eventType)
        {
            this.IdDevice = idDevice;
            this.Name = name;
            this.Ip = ip;
            this.EnrollNumber = enrollNumber;
            this.VerifyMethod = verifyMethod;
            this.Time = time;
            this.State = state;
            this.CardNumber = cardNumber;
            this.WorkCode = workCode;
            this.DoorNumber = doorNumber;
            this.EventType = eventType;
        }

        public string IdDevice { get; }
        public string Name { get; }
        public string Ip { get; }
        public int EnrollNumber { get; }
        public int VerifyMethod { get; }
        public DateTime Time { get; }
        public int State { get; }
        /// <summary>
        /// CardNumber is a string here but a uint in RFIDCardVerifyEventArgs, so code that compares
        /// the two needs a conversion.
        /// </summary>
        public string CardNumber { get; }
        public string WorkCode { get; }
        public int DoorNumber { get; }
        public int EventType { get; }
    }

    /// <summary>
    /// Holds only the device and the time, so a handler cannot tell from these arguments which user
    /// failed.
    /// </summary>
    public class DeviceConnNotVerifyEventArgs : EventArgs
    {
        public DeviceConnNotVerifyEventArgs(string idDevice, string name, string ip, DateTime time)
        {
            this.IdDevice = idDevice;
            this.Name = name;
            this.Ip = ip;
            this.Time = time;
        }

        public string IdDevice { get; }
        public string Name { get; }
        public string Ip { get; }
        public DateTime Time { get; }
    }

    /// <summary>
    /// Message is the only description of the failure; no exception object is carried.
    /// </summary>
    public class DeviceConnErrorEventArgs : EventArgs
    {
        public DeviceConnErrorEventArgs(string idDevice, string name, string ip, DateTime time, string message)
        {
            this.IdDevice = idDevice;
            this.Name = name;
            this.Ip = ip;
            this.Time = time;
            this.Message = message;
        }

        public string IdDevice { get; }
        public string Name { get; }
        public string Ip { get; }
        public DateTime Time { get; }
        public string Message { get; }
    }

    public class FingerEventArgs : EventArgs
    {
        /// <summary>
        /// Score is stored unclamped, so its range is whatever the raiser passes.
        /// </summary>
        public FingerEventArgs(string idDevice, string name, string ip, int score)
        {
            this.IdDevice = idDevice;
            this.Name = name;
            this.Ip = ip;
            this.Score = score;
        }

        public string IdDevice { get; }
        public string Name { get; }
        public string Ip { get; }
        public int Score { get; }
    }

    public class RFIDCardVerifyEventArgs : EventArgs
    {
        /// <summary>
        /// A uint card number cannot be negative, and it drops any leading zeros a string form
        /// would keep.
        /// </summary>
        public RFIDCardVerifyEventArgs(string idDevice, string name, string ip, uint cardNumber)
        {
            this.IdDevice = idDevice;
            this.Name = name;
            this.Ip = ip;
            this.CardNumber = cardNumber;
        }

        public string IdDevice { get; }
        public string Name { get; }
        public string Ip { get; }
        public uint CardNumber { get; }
    }
}

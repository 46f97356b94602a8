// Stand-in for the memory of a ZKTeco RFID terminal: what the stand-in CZKEM keeps of its users and records.
using System;
using System.Collections.Generic;

namespace zkemkeeper
{
    public class TerminalUser
    {
        public int EnrollNumber { get; set; }
        public string Name { get; set; } = string.Empty;
        public string Password { get; set; } = string.Empty;
        public int Privilege { get; set; }
        public bool Enabled { get; set; } = true;
        public string CardNumber { get; set; } = "0";
        public int Group { get; set; }
        public string TimeZones { get; set; } = string.Empty;

        // Finger templates by finger index, 0 to 9
        public Dictionary<int, string> Templates { get; } = new Dictionary<int, string>();
    }

    public class TerminalRecord
    {
        public int EnrollNumber { get; set; }
        public int VerifyMode { get; set; }
        public int InOutMode { get; set; }
        public DateTime Time { get; set; }
        public int MachineNumber { get; set; } = 1;
        public int EventType { get; set; }
    }
}

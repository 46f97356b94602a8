// Stand-in for ZKTeco's zkemkeeper SDK (CZKEM, a Windows COM library) and the RFID terminal that it drives over
// the network: one terminal kept in memory, no network. Only the members that the connector calls are here.
// GetLastError gives 1 after a call that worked, 0 when there was no (more) data, -1 when no PC is connected.
using System;
using System.Collections.Generic;
using System.Linq;

namespace zkemkeeper
{
    public class CZKEM
    {
        private bool _connected;
        private int _pcCommPassword;
        private int _lastError;
        private string _nextCardNumber;
        private TerminalUser _lastUser;
        private int _userCursor;
        private int _recordCursor;
        private readonly Queue<TerminalRecord> _realTimeBuffer = new Queue<TerminalRecord>();

        #region Events to the connected PC: plain values, no sender
        public event Action OnConnected;
        public event Action OnDisConnected;
        // Enroll number, 0 for a valid punch, in/out state, verify method, year, month, day, hour, minute, second
        public event Action<int, int, int, int, int, int, int, int, int, int> OnAttTransaction;
        public event Action<int> OnFingerFeature;
        public event Action<int> OnHIDNum;
        public event Action<int> OnVerify;
        #endregion

        #region The terminal's memory
        public List<TerminalUser> Users { get; } = new List<TerminalUser>();
        public List<TerminalRecord> Records { get; } = new List<TerminalRecord>();
        public Dictionary<int, int> WorkCodes { get; } = new Dictionary<int, int>();
        public Dictionary<int, string> TimeZones { get; } = new Dictionary<int, string>();
        public Dictionary<int, string> GroupTimeZones { get; } = new Dictionary<int, string>();
        public Dictionary<int, int> DeviceInfo { get; } = new Dictionary<int, int>();
        public int CommPassword { get; set; }
        public string FirmwareVersion { get; set; } = string.Empty;
        public string ProductCode { get; set; } = string.Empty;
        /// <summary>
        /// This clock stays at the start time or the last SetDeviceTime2 value and never advances,
        /// unlike a terminal's running clock.
        /// </summary>
        public DateTime Clock { get; set; } = DateTime.Now;
        public string LcdText { get; set; } = string.Empty;
        #endregion

        #region Connection
        public bool SetCommPassword(int commKey)
        {
            this._pcCommPassword = commKey;
            return true;
        }

        /// <summary>
        /// The address and port are never used. The connection succeeds only when the key from
        /// SetCommPassword equals CommPassword, and both are 0 unless set. The SDK instead opens a
        /// network connection to that address and port, and fails when no terminal answers there.
        /// </summary>
        public bool Connect_Net(string ipAddress, int port)
        {
            this._connected = this._pcCommPassword == this.CommPassword;

            if (this._connected)
                this.OnConnected?.Invoke();

            return this.Connected();
        }

        public void Disconnect()
        {
            if (!this._connected)
                return;

            this._connected = false;
            this.OnDisConnected?.Invoke();
        }

        public void GetLastError(ref int errorCode)
        {
            errorCode = this._lastError;
        }

        /// <summary>
        /// The SDK fetches the terminal's real-time events into the PC's buffer, but here this only
        /// checks the connection. GetRTLog then reads the stub's own buffer, which holds only
        /// punches made while no PC was connected.
        /// </summary>
        public bool ReadRTLog(int machineNumber)
        {
            return this.Connected();
        }

        // Raises one buffered event a call
        public bool GetRTLog(int machineNumber)
        {
            if (!this.Connected())
                return false;
            if (this._realTimeBuffer.Count == 0)
                return this.NoData();

            this.RaiseAttTransaction(this._realTimeBuffer.Dequeue());
            return true;
        }
        #endregion

        #region What a person does at the terminal
        // The record is stored, and reaches a connected PC at once, or waits in the real-time buffer
        public void Punch(int enrollNumber, int verifyMode, int inOutMode, DateTime time)
        {
            TerminalRecord record = new TerminalRecord { EnrollNumber = enrollNumber, VerifyMode = verifyMode, InOutMode = inOutMode, Time = time };
            this.Records.Add(record);

            if (this._connected)
                this.RaiseAttTransaction(record);
            else
                this._realTimeBuffer.Enqueue(record);
        }

        public void ShowCard(int cardNumber)
        {
            if (this._connected)
                this.OnHIDNum?.Invoke(cardNumber);
        }

        public void PlaceFinger(int score)
        {
            if (this._connected)
                this.OnFingerFeature?.Invoke(score);
        }

        // The person verifies as that user: the user's id when the terminal holds that user, -1 when nobody matched
        public void Verify(int enrollNumber)
        {
            if (this._connected)
                this.OnVerify?.Invoke(this.FindUser(enrollNumber) != null ? enrollNumber : -1);
        }
        #endregion

        #region Reads
        public bool ReadAllUserID(int machineNumber)
        {
            this._userCursor = 0;
            return this.Connected();
        }

        public bool GetAllUserInfo(int machineNumber, ref int enrollNumber, ref string name, ref string password, ref int privilege, ref bool enabled)
        {
            if (!this.Connected())
                return false;
            if (this._userCursor >= this.Users.Count)
                return this.NoData();

            enrollNumber = this.Users[this._userCursor++].EnrollNumber;
            return this.GetUserInfo(machineNumber, enrollNumber, ref name, ref password, ref privilege, ref enabled);
        }

        public bool GetUserInfo(int machineNumber, int enrollNumber, ref string name, ref string password, ref int privilege, ref bool enabled)
        {
            if (!this.Connected())
                return false;

            TerminalUser user = this.FindUser(enrollNumber);

            if (user == null)
                return this.NoData();

            this._lastUser = user;
            name = user.Name;
            password = user.Password;
            privilege = user.Privilege;
            enabled = user.Enabled;
            return true;
        }

        public bool GetStrCardNumber(out string cardNumber)
        {
            cardNumber = this.get_STR_CardNumber(0);
            return this._lastError == 1;
        }

        public string get_STR_CardNumber(int index)
        {
            if (!this.Connected())
                return string.Empty;

            return this._lastUser != null ? this._lastUser.CardNumber : string.Empty;
        }

        public bool GetUserTmpStr(int machineNumber, int enrollNumber, int fingerIndex, ref string tmpData, ref int tmpLength)
        {
            return this.GetTemplate(enrollNumber, fingerIndex, ref tmpData, ref tmpLength);
        }

        public bool GetEnrollDataStr(int machineNumber, int enrollNumber, int enrollMachineNumber, int backupNumber, ref int version, ref string tmpData, ref int length)
        {
            return this.GetTemplate(enrollNumber, backupNumber, ref tmpData, ref length);
        }

        public bool ReadAllGLogData(int machineNumber)
        {
            this._recordCursor = 0;
            return this.Connected();
        }

        public bool ReadGeneralLogData(int machineNumber)
        {
            return this.ReadAllGLogData(machineNumber);
        }

        public bool GetGeneralExtLogData(int machineNumber, ref int enrollNumber, ref int verifyMode, ref int inOutMode, ref int year, ref int month, ref int day,
                ref int hour, ref int minute, ref int second, ref int recordMachineNumber, ref int eventType)
        {
            if (!this.Connected())
                return false;
            if (this._recordCursor >= this.Records.Count)
                return this.NoData();

            TerminalRecord record = this.Records[this._recordCursor++];
            enrollNumber = record.EnrollNumber;
            verifyMode = record.VerifyMode;
            inOutMode = record.InOutMode;
            year = record.Time.Year;
            month = record.Time.Month;
            day = record.Time.Day;
            hour = record.Time.Hour;
            minute = record.Time.Minute;
            second = record.Time.Second;
            recordMachineNumber = record.MachineNumber;
            eventType = record.EventType;
            return true;
        }

        public bool GetDeviceInfo(int machineNumber, int info, ref int value)
        {
            if (!this.Connected())
                return false;

            return this.DeviceInfo.TryGetValue(info, out value) || this.NoData();
        }

        /// <summary>
        /// Only status codes 1, 2, 3 and 6 are answered. Any other code gives false with
        /// GetLastError 0, whereas the SDK answers a wider set of status codes.
        /// </summary>
        public bool GetDeviceStatus(int machineNumber, int status, ref int value)
        {
            if (!this.Connected())
                return false;

            switch (status)
            {
                case 1: value = this.Users.Count(user => user.Privilege > 0); break;
                case 2: value = this.Users.Count; break;
                case 3: value = this.Users.Sum(user => user.Templates.Count); break;
                case 6: value = this.Records.Count; break;
                default: return this.NoData();
            }

            return true;
        }

        public bool GetFirmwareVersion(int machineNumber, ref string version)
        {
            if (!this.Connected())
                return false;

            version = this.FirmwareVersion;
            return true;
        }

        public bool GetProductCode(int machineNumber, out string productCode)
        {
            productCode = this.Connected() ? this.ProductCode : string.Empty;
            return this._connected;
        }

        public bool GetWorkCode(int workCodeId, out int workCode)
        {
            workCode = -1;

            if (!this.Connected())
                return false;

            return this.WorkCodes.TryGetValue(workCodeId, out workCode) || this.NoData();
        }
        #endregion

        #region Writes
        // The card stays set for every later SetUserInfo until another is set
        public bool SetStrCardNumber(string cardNumber)
        {
            return this.Change(() => this._nextCardNumber = cardNumber);
        }

        public bool SetUserInfo(int machineNumber, int enrollNumber, string name, string password, int privilege, bool enabled)
        {
            if (!this.Connected())
                return false;

            TerminalUser user = this.FindUser(enrollNumber);

            if (user == null)
            {
                user = new TerminalUser { EnrollNumber = enrollNumber };
                this.Users.Add(user);
            }

            user.Name = name;
            user.Password = password;
            user.Privilege = privilege;
            user.Enabled = enabled;

            if (this._nextCardNumber != null)
                user.CardNumber = this._nextCardNumber;

            return true;
        }

        public bool EnableUser(int machineNumber, int enrollNumber, int enrollMachineNumber, int backupNumber, bool enabled)
        {
            return this.ChangeUser(enrollNumber, user => user.Enabled = enabled);
        }

        public bool SetUserGroup(int machineNumber, int enrollNumber, int group)
        {
            return this.ChangeUser(enrollNumber, user => user.Group = group);
        }

        public bool SetUserTZStr(int machineNumber, int enrollNumber, string timeZones)
        {
            return this.ChangeUser(enrollNumber, user => user.TimeZones = timeZones);
        }

        // Backup number 0 to 9: that finger's template; 10: the password; 11: every template; 12: the whole user
        public bool DeleteEnrollData(int machineNumber, int enrollNumber, int enrollMachineNumber, int backupNumber)
        {
            return this.ChangeUser(enrollNumber, user =>
            {
                if (backupNumber == 12)
                    this.Users.Remove(user);
                else if (backupNumber == 11)
                    user.Templates.Clear();
                else if (backupNumber == 10)
                    user.Password = string.Empty;
                else
                    user.Templates.Remove(backupNumber);
            });
        }

        public bool SetGroupTZStr(int machineNumber, int group, string timeZones)
        {
            return this.Change(() => this.GroupTimeZones[group] = timeZones);
        }

        public bool SetTZInfo(int machineNumber, int timeZoneIndex, string timeZone)
        {
            return this.Change(() => this.TimeZones[timeZoneIndex] = timeZone);
        }

        public bool SetDeviceTime2(int machineNumber, int year, int month, int day, int hour, int minute, int second)
        {
            return this.Change(() => this.Clock = new DateTime(year, month, day, hour, minute, second));
        }

        public bool SetWorkCode(int workCodeId, int workCode)
        {
            return this.Change(() => this.WorkCodes[workCodeId] = workCode);
        }

        public bool DeleteWorkCode(int workCodeId)
        {
            if (!this.Connected())
                return false;

            return this.WorkCodes.Remove(workCodeId) || this.NoData();
        }

        public bool ClearWorkCode()
        {
            return this.Change(() => this.WorkCodes.Clear());
        }

        public bool ClearAdministrators(int machineNumber)
        {
            return this.Change(() => this.Users.ForEach(user => user.Privilege = 0));
        }

        public bool ClearGLog(int machineNumber)
        {
            return this.Change(() => this.Records.Clear());
        }

        public bool ClearKeeperData(int machineNumber)
        {
            return this.Change(() =>
            {
                this.Users.Clear();
                this.Records.Clear();
            });
        }

        /// <summary>
        /// Row and column are ignored, and the text replaces the whole of LcdText. The SDK instead
        /// writes the text at that position on the display.
        /// </summary>
        public bool WriteLCD(int row, int column, string text)
        {
            return this.Change(() => this.LcdText = text);
        }

        public bool ClearLCD()
        {
            return this.Change(() => this.LcdText = string.Empty);
        }
        #endregion

        #region Commands with nothing to keep
        /// <summary>
        /// Each command in this region only reports whether a PC is connected and leaves the
        /// in-memory terminal unchanged. Disabling the device does not stop Punch, and unlocking,
        /// beeping or restarting has no effect, whereas the SDK sends each command to the terminal.
        /// </summary>
        public bool EnableDevice(int machineNumber, bool enabled)
        {
            return this.Connected();
        }

        public bool RefreshData(int machineNumber)
        {
            return this.Connected();
        }

        public bool Beep(int delayMS)
        {
            return this.Connected();
        }

        public bool PlayVoiceByIndex(int index)
        {
            return this.Connected();
        }

        public bool ACUnlock(int machineNumber, int delay)
        {
            return this.Connected();
        }

        public bool RestartDevice(int machineNumber)
        {
            return this.Connected();
        }

        public bool StartIdentify()
        {
            return this.Connected();
        }

        public bool StartEnroll(int userId, int fingerId)
        {
            return this.Connected();
        }

        public bool CancelOperation()
        {
            return this.Connected();
        }
        #endregion

        private bool Connected()
        {
            this._lastError = this._connected ? 1 : -1;
            return this._connected;
        }

        private bool NoData()
        {
            this._lastError = 0;
            return false;
        }

        private bool Change(Action change)
        {
            if (!this.Connected())
                return false;

            change();
            return true;
        }

        private bool ChangeUser(int enrollNumber, Action<TerminalUser> change)
        {
            TerminalUser user = this.FindUser(enrollNumber);

            if (user == null)
                return this.Connected() && this.NoData();

            return this.Change(() => change(user));
        }

        private void RaiseAttTransaction(TerminalRecord record)
        {
            // The second argument is always 0 here, so every punch arrives as valid. A terminal
            // instead reports an invalid punch with a non-zero value.
            this.OnAttTransaction?.Invoke(record.EnrollNumber, 0, record.InOutMode, record.VerifyMode,
                    record.Time.Year, record.Time.Month, record.Time.Day, record.Time.Hour, record.Time.Minute, record.Time.Second);
        }

        private TerminalUser FindUser(int enrollNumber)
        {
            return this.Users.FirstOrDefault(user => user.EnrollNumber == enrollNumber);
        }

        private bool GetTemplate(int enrollNumber, int fingerIndex, ref string tmpData, ref int tmpLength)
        {
            if (!this.Connected())
                return false;

            TerminalUser user = this.FindUser(enrollNumber);
            string template;

            if (user == null || !user.Templates.TryGetValue(fingerIndex, out template))
                return this.NoData();

            tmpData = template;
            tmpLength = template.Length;
            return true;
        }
    }
}

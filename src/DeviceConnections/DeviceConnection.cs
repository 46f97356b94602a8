/*
 * Declares the common shape of a terminal connection: two device-kind enums, error codes with
 * English messages, the identity and address kept by the constructor, delegate fields for what
 * happens at the terminal, and a long set of abstract commands. Nothing here talks to a device; a
 * concrete subclass does that and reports back through the delegates. GetStringFromLastError reads
 * _lastError, LogMessage reads _name and MachineNumber reads _machineNumber, so a subclass that
 * changes those fields changes what the three return.
 */
using System;
using System.Collections;
using System.Data;

namespace DeviceConnections
{
    /// <summary>
    /// ZkRfid is the only member, with value 0, so a DevicesType field that is never assigned, such
    /// as _deviceType, reads as ZkRfid.
    /// </summary>
    public enum DevicesType
    {
        ZkRfid
    }

    /// <summary>
    /// ZkRfid is value 0 here as well, so _timeTrackDeviceType reads as ZkRfid until something
    /// assigns it.
    /// </summary>
    public enum TimeTrackDevicesType
    {
        ZkRfid
    }

    // A terminal of the attendance and access program: the program creates one per device, subscribes to its
    // events and calls its members; each kind of terminal overrides them.
    public abstract class DeviceConnection
    {
        /// <summary>
        /// Members take the values 0 upward in the order listed, so inserting one renumbers every
        /// later member. ErrorBeep is 0, which makes it the value a fresh _lastError holds.
        /// </summary>
        public enum LastError
        {
            ErrorBeep,
            ErrorCancelOp,
            ErrorClearAdm,
            ErrorClearAllData,
            ErrorClearLCD,
            ErrorClearLog,
            ErrorConnectCOM,
            ErrorConnectEth,
            ErrorDeleteEnrollData,
            ErrorDeleteWorkCode,
            ErrorDisconnect,
            ErrorEnableDevice,
            ErrorGeDeviceStatus,
            ErrorGetAllUsers,
            ErrorGetEnrollDataStr,
            ErrorGetLog,
            ErrorGetRecordNumb,
            ErrorGetUserInfo,
            ErrorGetWorkCode,
            ErrorPlaySound,
            ErrorProductCode,
            ErrorReleaseMovimentsOnBuffer,
            ErrorRestart,
            ErrorSetAccessPeriodOfTime,
            ErrorSetTimeDevice,
            ErrorSetUserInfo,
            ErrorSetUserTz,
            ErrorSetWorkCode,
            ErrorStartEnroll,
            ErrorStartIdentify,
            ErrorUnlockDoor,
            ErrorVersionFirm,
            ErrorWriteToLCD
        }

        #region Protected Variables
        /// <summary>
        /// These six fields are set once by the constructor from the arguments of the same meaning.
        /// </summary>
        protected string _idDevice;
        protected string _name;
        protected string _ip;
        protected int _port;
        protected int _password;
        protected int _machineNumber;
        /// <summary>
        /// Starts false, and nothing in this class changes it, so only a subclass can mark the
        /// terminal as connected.
        /// </summary>
        protected bool _connected;
        /// <summary>
        /// Neither device-kind field is set by the constructor, so both stay ZkRfid unless a
        /// subclass assigns them.
        /// </summary>
        protected DevicesType _deviceType;
        protected TimeTrackDevicesType _timeTrackDeviceType;
        protected int _timerBufferInterval;
        /// <summary>
        /// Starts null, so a subclass must create the Hashtable before it adds to it or reads from
        /// it.
        /// </summary>
        protected Hashtable _kspIdDevRelations;
        /// <summary>
        /// Defaults to ErrorBeep (0) until assigned. Asking GetStringFromLastError before any
        /// failure therefore gives "Error making the device beep".
        /// </summary>
        protected LastError _lastError;
        /// <summary>
        /// Starts null, not empty. GetStringFromLastError returns its text and does not store it
        /// here.
        /// </summary>
        protected string _lastErrorString;
        #endregion

        #region Events
        // Delegates rather than events, as each terminal raises them itself with this.X(sender, args);
        // the empty handler lets a terminal raise one that nobody subscribed to.
        public EventHandler<DeviceConnVerifyEventArgs> UserVerify = delegate { };
        /// <summary>
        /// Subscribe with +=. Assigning with = drops the no-op handler and every earlier
        /// subscriber, and assigning null makes the next raise throw NullReferenceException.
        /// </summary>
        public EventHandler<DeviceConnNotVerifyEventArgs> UserNotVerify = delegate { };
        public EventHandler<RFIDCardVerifyEventArgs> RFIDCardVerify = delegate { };
        public EventHandler<FingerEventArgs> FingerOnDevice = delegate { };
        public EventHandler<string> ConnectedDevice = delegate { };
        public EventHandler<string> DisconnectedDevice = delegate { };
        public EventHandler<DeviceConnErrorEventArgs> ErrorConnectingDevice = delegate { };
        #endregion

        /// <summary>
        /// Being protected, this constructor is called only through a subclass's constructor, which
        /// must pass all of these arguments in this order.
        /// </summary>
        protected DeviceConnection(string idDevice, string name, string location, int password, string ip,
                int port, bool enable, int machineNumber, bool timeDevice, bool accessDevice, bool isAdms,
                    PushServer.PushServer pushServer, string serialNumber,
                        bool deleteMovimentsAfterImport, bool isIntegrated, bool needCardConversion,
                        bool needSentTwoCards, int numberToAddTwoCards, bool useGroups,
                        int addHoursInDaylightSavings, int deviceTimeZone, int valueAddInSummerTime, bool timeAndAccessMovementDefinedInDevice, bool exclusiveTaskDevice, int secondsToIgnoreMovementsFromIntegrationDevice, bool realTimeMovs)
        {
            this._idDevice = idDevice;
            this._name = name;
            this._password = password;
            this._ip = ip;
            this._port = port;
            this._machineNumber = machineNumber;
            // Both properties have private setters, so these two lines are the only place they get
            // values; subclasses and callers can only read them.
            this.AddHoursInDaylightSavings = addHoursInDaylightSavings;
            this.ValueAddInSummerTime = valueAddInSummerTime;
        }

        /// <summary>
        /// A read-only view of _machineNumber, so a subclass that changes the field changes what
        /// callers see.
        /// </summary>
        public int MachineNumber
        {
            get { return this._machineNumber; }
        }

        public int AddHoursInDaylightSavings { get; private set; }

        public int ValueAddInSummerTime { get; private set; }

        /// <summary>
        /// Maps _lastError to English text. A value outside the enum, such as (LastError)99, falls
        /// to default and gives string.Empty, not null. For example, after a subclass sets
        /// _lastError to LastError.ErrorUnlockDoor, this returns "Error unlocking the door". A new
        /// LastError member needs its own case here, or its message comes out empty.
        /// </summary>
        protected string GetStringFromLastError()
        {
            switch (this._lastError)
            {
                case LastError.ErrorBeep: return "Error making the device beep";
                case LastError.ErrorCancelOp: return "Error cancelling the operation";
                case LastError.ErrorClearAdm: return "Error clearing the administrators";
                case LastError.ErrorClearAllData: return "Error clearing all data";
                case LastError.ErrorClearLCD: return "Error clearing the LCD";
                case LastError.ErrorClearLog: return "Error clearing the log";
                case LastError.ErrorConnectCOM: return "Error connecting by COM port, or not supported by this device";
                case LastError.ErrorConnectEth: return "Error connecting by Ethernet";
                case LastError.ErrorDeleteEnrollData: return "Error deleting enroll data";
                case LastError.ErrorDeleteWorkCode: return "Error deleting the work code";
                case LastError.ErrorDisconnect: return "Error disconnecting";
                case LastError.ErrorEnableDevice: return "Error enabling the device";
                case LastError.ErrorGeDeviceStatus: return "Error getting the device status";
                case LastError.ErrorGetAllUsers: return "Error getting all users";
                case LastError.ErrorGetEnrollDataStr: return "Error getting enroll data";
                case LastError.ErrorGetLog: return "Error getting the log";
                case LastError.ErrorGetRecordNumb: return "Error getting the device information";
                case LastError.ErrorGetUserInfo: return "Error getting the user information";
                case LastError.ErrorGetWorkCode: return "Error getting the work code";
                case LastError.ErrorPlaySound: return "Error playing the sound";
                case LastError.ErrorProductCode: return "Error getting the product code";
                case LastError.ErrorReleaseMovimentsOnBuffer: return "Error releasing the movements on buffer";
                case LastError.ErrorRestart: return "Error restarting the device";
                case LastError.ErrorSetAccessPeriodOfTime: return "Error setting the access period of time";
                case LastError.ErrorSetTimeDevice: return "Error setting the device time";
                case LastError.ErrorSetUserInfo: return "Error setting the user information";
                case LastError.ErrorSetUserTz: return "Error setting the user time zones";
                case LastError.ErrorSetWorkCode: return "Error setting the work code";
                case LastError.ErrorStartEnroll: return "Error starting the enroll";
                case LastError.ErrorStartIdentify: return "Error starting the identify mode";
                case LastError.ErrorUnlockDoor: return "Error unlocking the door";
                case LastError.ErrorVersionFirm: return "Error getting the firmware version";
                case LastError.ErrorWriteToLCD: return "Error writing to the LCD";
                default: return string.Empty;
            }
        }

        // The ids joined by ':', as the terminal takes a user's or a group's time zones
        protected string GetZKListFormatedString(ArrayList ids)
        {
            // ArrayList.ToArray gives an object[], so string.Join calls ToString on each id. The
            // list {1, 3, 7} gives "1:3:7", a single id gives just that id with no colon, and an
            // empty list gives an empty string. A null list throws NullReferenceException.
            return string.Join(":", ids.ToArray());
        }

        protected void LogMessage(string message)
        {
            // Writes only to standard output. DateTime.Now uses the current culture's default
            // format, so the line reads "<local date and time> <name>: <message>".
            Console.WriteLine(DateTime.Now + " " + this._name + ": " + message);
        }

        /// <summary>
        /// A concrete terminal must override every abstract member below, including those for
        /// hardware it lacks, or it cannot be instantiated. Adding an abstract member here
        /// therefore forces a change in each subclass.
        /// </summary>
        public abstract bool CheckConnection();
        public abstract bool ConnectEthernet();
        public abstract bool ConnectCOM();
        public abstract bool Disconnect();
        public abstract bool EnableDevice(bool enable);
        public abstract bool Restart();
        public abstract bool ClearAdministrators();
        public abstract bool ClearLog(bool byPeriod, DateTime startDate, DateTime endDate);
        public abstract bool ClearAllData();
        public abstract bool SetDeviceTime(int timeZoneGMT);
        public abstract bool CancelOperation();
        public abstract bool StartIdentifyMode();
        public abstract bool StartEnroll(int userId, int fingerID);
        /// <summary>
        /// The SetEnrollData overloads differ only in trailing parameters: templateBytes here, then
        /// versionFingerPrint further down. The compiler picks one by the number of arguments.
        /// </summary>
        public abstract bool SetEnrollData(int dwEnrollNumber, int dwBackupNumber, int dwMachinePrivilege, string dwEnrollData, int dwPassword);
        public abstract bool SetEnrollData(int dwEnrollNumber, int dwBackupNumber, int dwMachinePrivilege, string dwEnrollData, int dwPassword, byte[] templateBytes);
        public abstract bool SetFace(int machineNumber, int dwEnrollNumber, int faceIndex, string strFaceData, int length);
        /// <summary>
        /// The longer overload below inserts hasAccess and group between the card number and the
        /// times. A call with eight arguments binds to this one.
        /// </summary>
        public abstract bool SetUserInfo(int dwEnrollNumber, string name, string password, int privilege, bool enabled, string RFIDCardnumber, string startTime, string endTime);
        public abstract bool SetUserInfo(int dwEnrollNumber, string name, string password, int privilege, bool enabled, string RFIDCardnumber, bool hasAccess, string group, string startTime, string endTime);
        public abstract DataTable GetUserInfo(int dwEnrollNumber);
        public abstract DataTable GetAllUserInfo();
        public abstract DataTable GetAllUserInfo(bool getFingerPrints, bool getFaces, bool getPalm);
        public abstract int GetDeviceInfo(int dwInfo);
        public abstract string FirmwareVersion();
        public abstract string ProductCode();
        public abstract bool Beep(int delayMS);
        public abstract bool PlaySound(int index);
        public abstract bool ClearLCD();
        public abstract bool WriteToLCD(int row, int col, string text);
        public abstract int GetDeviceStatus(int dwInfo);
        public abstract DataTable GetGeneralLogData(bool byPeriod, DateTime startDate, DateTime endDate);
        public abstract bool DeleteEnrollData(int dwEnrollnumber, int dwBackupNumber);
        public abstract DataTable GetEnrollDataStr(int dwEnrollNumber, int dwEMachineNumber, int dwBackupNumber);
        public abstract bool RefreshData();
        public abstract bool ReleaseMovimentsOnBuffer();
        public abstract bool StartRealTimeReads();
        public abstract bool StopRealTimeReads();
        public abstract bool RemoveIDFromHashTable(string key);
        public abstract bool UnlockDoor(int delay, int doorNumber);
        /// <summary>
        /// A subclass can turn timeZoneIds into the terminal's form with GetZKListFormatedString,
        /// so {1, 2} becomes "1:2".
        /// </summary>
        public abstract bool SetUserTZ(int enrollNumber, ArrayList timeZoneIds);
        public abstract bool EnableUser(int enrollNumber, bool enable);
        public abstract bool SetUserGroup(int enrollNumber, string idGroup, int userGroup);
        /// <summary>
        /// Same ArrayList of ids as SetUserTZ, this time for a group, and GetZKListFormatedString
        /// joins it the same way.
        /// </summary>
        public abstract bool SetGroupTZ(int groupId, ArrayList timeZoneIds);
        /// <summary>
        /// DayScheduleBlock.GetTZStringZK turns a Hashtable keyed by DayOfWeek with
        /// DayScheduleBlock values into a string of 7 × 8 = 56 digits. Monday from 08:00 to 17:30
        /// gives "08001730" in Monday's slot. A missing day, or an entry of another type, gives
        /// "00000000". An EndTime of one whole day prints "0000", because hh is only the hours
        /// part. That method reads only its argument, not its own StartTime and EndTime.
        /// </summary>
        public abstract bool SetTZInfo(int timeZoneNumber, Hashtable weekTimeZone);
        public abstract String ReadFingerPrint();
        public abstract DataTable ReadFingerPrintZKUSBv10();
        public abstract bool SwitchRelay(string idDevice, int doorNumber, bool activate);
        public abstract bool InitSDK();
        public abstract bool SetAccessPeriodOfTime(DateTime startTime1, DateTime stopTime1, DateTime startTime2, DateTime stopTime2, DateTime startTime3, DateTime stopTime3);
        /// <summary>
        /// These three overloads differ in the card type (uint or string), in whether a
        /// scheduleGroup is passed, and in how faces arrive (bytes or a DataTable). A uint card
        /// without a scheduleGroup binds here.
        /// </summary>
        public abstract bool SetCompleteUserInfo(int enrollNumber, string name, int password, bool enabled, int privilege, uint RFIDCardnumber, int numberOfFingers, byte[] templates, int rfidCustomID, byte[] faceTemplates);
        public abstract bool SetCompleteUserInfo(int enrollNumber, string name, int password, bool enabled, int privilege, uint RFIDCardnumber, int numberOfFingers, byte[] templates, int rfidCustomID, int scheduleGroup, byte[] faceTemplates);
        public abstract bool SetCompleteUserInfo(int enrollNumber, string name, int password, bool enabled, int privilege, string RFIDCardnumber, int numberOfFingers, byte[] templates, int cardCustomID, int scheduleGroup, DataTable dtFaces);
        public abstract DataTable GetNewRecords();
        /// <summary>
        /// This Restart overload and the UnlockDoor overload below name the target device by id
        /// instead of relying on this connection's own device.
        /// </summary>
        public abstract bool Restart(string idDevice);
        public abstract bool UnlockDoor(string idDevice, int delay, int doorNumber, bool manualClosing);
        public abstract bool ReadCard();
        /// <summary>
        /// Going by the parameter names, there are three ints for each day from Sunday to Saturday
        /// and three for each of three holiday types: 21 + 9 = 30 ints after the time zone id.
        /// </summary>
        public abstract bool SetTimeZone(string idTimeZone, int Sun1, int Sun2, int Sun3, int Mon1, int Mon2, int Mon3, int Tue1, int Tue2, int Tue3, int Wed1, int Wed2, int Wed3, int Thu1, int Thu2, int Thu3, int Fri1, int Fri2, int Fri3, int Sat1, int Sat2, int Sat3, int Hol1Time1, int Hol1Time2, int Hol1Time3, int Hol2Time1, int Hol2Time2, int Hol2Time3, int Hol3Time1, int Hol3Time2, int Hol3Time3);
        public abstract bool SetUserAuthorize(string idEmployee, string idTimeZone, int AuthorizeDoorId);
        /// <summary>
        /// There are twenty-four parameters, six settings for each of four doors, each setting
        /// grouped door 1 through door 4.
        /// </summary>
        public abstract bool SetInBioConfigurations(string door1Name, string door2Name, string door3Name, string door4Name, int door1LockDuration, int door2LockDuration, int door3LockDuration, int door4LockDuration, int door1PunchTime, int door2PunchTime, int door3PunchTime, int door4PunchTime, string door1Sensor, string door2Sensor, string door3Sensor, string door4Sensor, int door1StatusDelay, int door2StatusDelay, int door3StatusDelay, int door4StatusDelay, bool door1Lock, bool door2Lock, bool door3Lock, bool door4Lock);
        public abstract string getDoorName();
        public abstract DataTable GetAllUserInfoInbioDoors(bool getFingerPrints, int doorsInBio);
        public abstract bool SetEnrollData(int dwEnrollNumber, int dwBackupNumber, int dwMachinePrivilege, string dwEnrollData, int dwPassword, byte[] templateBytes, int versionFingerPrint);
        public abstract string getWorkCode(string workCodeId);
        public abstract string setWorkCode(string workCodeId, string workCodeName);
        public abstract string deleteWorkCode(string workCodeId);
        public abstract bool setInbioParameters(string value);
        public abstract bool setInbioEvents(string value);
        public abstract bool deleteInbioEvents(string value);
        public abstract string ReadTag();
        public abstract bool WriteTag(string tagNumber);
        public abstract byte[] StartEnrollWithReturn(int userId, int fingerID);
        public abstract string ReadCardWithReturn();
        public abstract string ReadSystemInfo();
        public abstract string ReadConfig();
        public abstract bool SetConfigurations(bool dhcp, bool useServer, bool syncTime, string ipAddress, string gateway, string subnetMask, string serverIP, string port);
        public abstract bool setInbioMultiCard(string index, string doorId, string group1, string group2, string group3, string group4, string group5);
        public abstract bool deleteInbioMultiCard(string index, string group);
        public abstract bool SetPalm(int machineNumber, int dwEnrollNumber, int index, string template);
        /// <summary>
        /// Because strResult is an out parameter, every override must assign it on each path,
        /// including failures.
        /// </summary>
        public abstract bool InbioData(int type, string tableName, string data, string filter, string options, out string strResult);
        public abstract bool SendInbioInformation();
        public abstract string ScreenShot(string path);
        public abstract bool SendTextLedPanel(int window, string text, string color, int font);
        public abstract bool SendStaticTextLedPanel(int window, string text, string color, int font, int width, int height);
        public abstract bool SendPictureLedPanel(int window, int width, int height, string picture);
        public abstract bool SupremaRemoveDoor();
        public abstract bool SupremaAddDoor(string doorName, int timeout, int relay, int doorPort, int doorSwitchType);
        public abstract bool SupremaAuthConfig(string authMode, bool useServerMatching, bool useFullAccess, int authTimeout);
        public abstract bool SupremSystemConfig(int timezone, bool syncTime, bool useInterphone, bool keyEncrypted, bool useJobCode, bool useAlphanumericID, int cameraFrequency, bool secureTamper);
        public abstract bool ClearCountPeople();
    }
}

/*
 * Adapts a ZK RFID terminal, driven through the zkemkeeper CZKEM SDK object, to the
 * DeviceConnection base class. When the device is not ADMS, the constructor creates the SDK object
 * and routes its attendance, connect, disconnect, finger, card and verify events into handlers
 * that raise the base class's own events (UserVerify, RFIDCardVerify, FingerOnDevice,
 * UserNotVerify, ConnectedDevice, DisconnectedDevice). Most operations call the SDK inside a try
 * block; on an exception they record a LastError code and its text and raise ErrorConnectingDevice
 * before returning a failure value. ConnectEthernet must succeed before other SDK calls are
 * useful. Right after connecting, it drains the device's real-time buffer while the shared
 * _isReleasingMoviments flag suppresses attendance events, so those buffered records are not
 * reported as new verifications. GetGeneralLogData pulls the stored attendance log into a table
 * and reconnects once if the first read fails.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;

using zkemkeeper;

using DeviceConnections;
using PushServer;
using AccessUtils;

namespace ZkRfidDeviceConnectorForm
{
    /// <summary>
    /// Connector for one terminal. The base class holds identity, address, options and the events
    /// raised here, and this class fills them from the SDK object.
    /// </summary>
    public class ZkRfidDeviceConnectorForm : DeviceConnection
    {
        #region Private Variables
        /// <summary>
        /// True only while ReleaseMovimentsOnBuffer drains the real-time buffer.
        /// CtrlBioComm_OnAttTransaction returns early while it is set, so records flushed during
        /// that drain raise no UserVerify.
        /// </summary>
        private bool _isReleasingMoviments;
        #endregion

        /// <summary>
        /// SDK handle, created only in the constructor and only when isAdms is false. On an ADMS
        /// instance it stays null. Every method that dereferences it then throws
        /// NullReferenceException, which the methods with a catch turn into their error path.
        /// CheckConnect has no catch of its own.
        /// </summary>
        public CZKEM axCZKEM1;

        public ZkRfidDeviceConnectorForm(string idDevice, string name, string location, int password, string ip,
                int port, bool enable, int machineNumber, bool timeDevice, bool accessDevice, bool isAdms,
                    PushServer.PushServer pushServer, string serialNumber,
                        bool deleteMovimentsAfterImport, bool isIntegrated, bool needCardConversion,
                        bool needSentTwoCards, int numberToAddTwoCards, bool useGroups,
                        int addHoursInDaylightSavings, int deviceTimeZone, int valueAddInSummerTime, bool timeAndAccessMovementDefinedInDevice, bool exclusiveTaskDevice, int secondsToIgnoreMovementsFromIntegrationDevice, bool realTimeMovs) :
            base(idDevice, name, location, password, ip, port, enable, machineNumber,
                    timeDevice, accessDevice, isAdms, pushServer, serialNumber, deleteMovimentsAfterImport, isIntegrated, needCardConversion,
                            needSentTwoCards, numberToAddTwoCards, useGroups, addHoursInDaylightSavings, deviceTimeZone, valueAddInSummerTime, timeAndAccessMovementDefinedInDevice, exclusiveTaskDevice, secondsToIgnoreMovementsFromIntegrationDevice, realTimeMovs)
        {
            // ADMS instances get no SDK object and no event wiring, so none of the handlers below
            // fire for them.
            if (!isAdms)
            {
                this.axCZKEM1 = new zkemkeeper.CZKEM();
                // The SDK raises events with plain parameters. Each lambda packs them into the
                // matching Axzkemkeeper event-argument class so the handlers keep sender/args
                // signatures, and each passes the SDK object as sender.
                this.axCZKEM1.OnAttTransaction += (enrollNumber, isInValid, attState, verifyMethod, year, month, day, hour, minute, second) =>
                        this.CtrlBioComm_OnAttTransaction(this.axCZKEM1, new Axzkemkeeper._IZKEMEvents_OnAttTransactionEvent(enrollNumber, isInValid, attState, verifyMethod, year, month, day, hour, minute, second));
                // Connect and disconnect carry no data, so EventArgs.Empty is passed. The handlers
                // update _connected and raise the base class's connection events.
                this.axCZKEM1.OnConnected += () => this.CtrlBioComm_OnConnected(this.axCZKEM1, EventArgs.Empty);
                this.axCZKEM1.OnDisConnected += () => this.CtrlBioComm_OnDisConnected(this.axCZKEM1, EventArgs.Empty);
                this.axCZKEM1.OnFingerFeature += (score) => this.CtrlBioComm_OnFingerFeature(this.axCZKEM1, new Axzkemkeeper._IZKEMEvents_OnFingerFeatureEvent(score));
                this.axCZKEM1.OnHIDNum += (cardNumber) => this.CtrlBioComm_OnHIDNum(this.axCZKEM1, new Axzkemkeeper._IZKEMEvents_OnHIDNumEvent(cardNumber));
                this.axCZKEM1.OnVerify += (userID) => this.CtrlBioComm_OnVerify(this.axCZKEM1, new Axzkemkeeper._IZKEMEvents_OnVerifyEvent(userID));
            }

            // Starts false so attendance events are reported until a buffer drain begins.
            _isReleasingMoviments = false;
            // Both type tags identify this connector as ZkRfid to the rest of the program through
            // inherited fields.
            this._deviceType = DevicesType.ZkRfid;
            this._timeTrackDeviceType = TimeTrackDevicesType.ZkRfid;
            // Inherited buffer timer interval in milliseconds: 30000 ms is 30 seconds.
            this._timerBufferInterval = 30000;
            // The relation table starts empty for every new connection object.
            this._kspIdDevRelations = new Hashtable();
        }

        public void CtrlBioComm_OnAlarm(object sender, Axzkemkeeper._IZKEMEvents_OnAlarmEvent e)
        {
        }

        /// <summary>
        /// Turns a live attendance record into a UserVerify event carrying the enroll number,
        /// verify method and attendance state reported by the device.
        /// </summary>
        public void CtrlBioComm_OnAttTransaction(object sender, Axzkemkeeper._IZKEMEvents_OnAttTransactionEvent e)
        {
            // Records flushed by ReleaseMovimentsOnBuffer arrive here while the flag is set and
            // are dropped.
            if (_isReleasingMoviments)
            {
                return;
            }

            // Device time is used as-is, with no daylight-saving adjustment, unlike
            // GetGeneralLogData. The parts must form a valid date, or the DateTime constructor
            // throws ArgumentOutOfRangeException.
            DateTime realTimeRegister = new DateTime(e.year, e.month, e.day, e.hour, e.minute, e.second);

            // O tipo de evento é o mesmo que verificação de digital para esse relógio
            this.UserVerify(this, new DeviceConnVerifyEventArgs(_idDevice, _name, _ip, e.enrollNumber, e.verifyMethod, realTimeRegister, e.attState, "-1", "-1", -1, -1));
        }

        /// <summary>
        /// Marks the connection live, calls StartRealTimeReads (which just returns true in this
        /// class), then raises ConnectedDevice with the SDK object as sender and this device's id.
        /// </summary>
        public void CtrlBioComm_OnConnected(object sender, System.EventArgs e)
        {
            this._connected = true;
            
            this.StartRealTimeReads();

            this.ConnectedDevice(sender, _idDevice);
        }

        public void CtrlBioComm_OnDeleteTemplate(object sender, Axzkemkeeper._IZKEMEvents_OnDeleteTemplateEvent e)
        {
        }

        /// <summary>
        /// Mirror of the connect handler. _connected is cleared before DisconnectedDevice is
        /// raised, so listeners see the flag already false.
        /// </summary>
        public void CtrlBioComm_OnDisConnected(object sender, System.EventArgs e)
        {
            this._connected = false;

            this.StopRealTimeReads();

            this.DisconnectedDevice(sender, this._idDevice);
        }

        public void CtrlBioComm_OnDoor(object sender, Axzkemkeeper._IZKEMEvents_OnDoorEvent e)
        {
        }

        public void CtrlBioComm_OnEMData(object sender, Axzkemkeeper._IZKEMEvents_OnEMDataEvent e)
        {
        }

        public void CtrlBioComm_OnEmptyCard(object sender, Axzkemkeeper._IZKEMEvents_OnEmptyCardEvent e)
        {
        }

        public void CtrlBioComm_OnEnrollFinger(object sender, Axzkemkeeper._IZKEMEvents_OnEnrollFingerEvent e)
        {
        }

        public void CtrlBioComm_OnFinger(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Forwards the finger quality score from the SDK, together with this device's id, name and
        /// IP.
        /// </summary>
        public void CtrlBioComm_OnFingerFeature(object sender, Axzkemkeeper._IZKEMEvents_OnFingerFeatureEvent e)
        {
            this.FingerOnDevice(this, new FingerEventArgs(_idDevice, _name, _ip, e.score));
        }

        /// <summary>
        /// The SDK reports the card as a signed int. In the default unchecked context, the cast to
        /// uint keeps the bits, so for example -1 becomes 4294967295.
        /// </summary>
        public void CtrlBioComm_OnHIDNum(object sender, Axzkemkeeper._IZKEMEvents_OnHIDNumEvent e)
        {
            this.RFIDCardVerify(this, new RFIDCardVerifyEventArgs(_idDevice, _name, _ip, (uint)e.cardNumber));
        }

        public void CtrlBioComm_OnKeyPress(object sender, Axzkemkeeper._IZKEMEvents_OnKeyPressEvent e)
        {
        }

        public void CtrlBioComm_OnNewUser(object sender, Axzkemkeeper._IZKEMEvents_OnNewUserEvent e)
        {
        }

        /// <summary>
        /// Only a userID of -1 is treated as a failed verification. Any other id is ignored here,
        /// and successful reads reach listeners through CtrlBioComm_OnAttTransaction instead.
        /// </summary>
        public void CtrlBioComm_OnVerify(object sender, Axzkemkeeper._IZKEMEvents_OnVerifyEvent e)
        {
            if (e.userID == -1)
            {
                // The timestamp is the PC's current local time, not a time reported by the device.
                this.UserNotVerify(this, new DeviceConnNotVerifyEventArgs(_idDevice, _name, _ip, DateTime.Now));
            }
        }

        public void CtrlBioComm_OnWriteCard(object sender, Axzkemkeeper._IZKEMEvents_OnWriteCardEvent e)
        {
        }

        /// <summary>
        /// Probes the link by asking the SDK to read the real-time log. Success means connected. An
        /// exception yields false without changing _lastError or raising ErrorConnectingDevice.
        /// </summary>
        public override bool CheckConnection()
        {
            bool ret = false;

            try
            {
                // Unlike CheckConnect, this does not drain the pending real-time records, so they
                // stay queued on the device.
                if (this.axCZKEM1.ReadRTLog(_machineNumber))
                {
                    ret = true;
                }
            }
            catch (Exception ex)
            {
                
            }

            return ret;
        }

        /// <summary>
        /// Used by ReleaseMovimentsOnBuffer. After a successful ReadRTLog, it calls GetRTLog until
        /// it returns false, emptying the queued real-time records, and then reports true.
        /// Exceptions are not caught here and reach the caller.
        /// </summary>
        public bool CheckConnect()
        {
            bool ret = false;

            if (this.axCZKEM1.ReadRTLog(_machineNumber))
            {
                // The empty body is intentional: each GetRTLog call consumes one pending record.
                // The flag set by the caller keeps OnAttTransaction from reporting them.
                while (this.axCZKEM1.GetRTLog(_machineNumber))
                {
                }

                ret = true;
            }

            return ret;
        }

        /// <summary>
        /// Connects over TCP/IP. On success it drains the real-time buffer first and then sets
        /// _connected. A false return from Connect_Net is passed back without raising an error
        /// event; only an exception does that.
        /// </summary>
        public override bool ConnectEthernet()
        {
            try
            {
                // A password of 0 means none is configured, so the SDK's communication password is
                // left untouched.
                if (_password != 0)
                {
                    this.axCZKEM1.SetCommPassword(_password);
                }

                var ret = this.axCZKEM1.Connect_Net(_ip, _port);

                if (ret)
                {
                    // Its boolean result is ignored. A failed drain does not undo the connection,
                    // and any failure inside it has already raised its own error event.
                    this.ReleaseMovimentsOnBuffer();
                    this._connected = true;
                }

                return ret;
            }
            catch (Exception ex)
            {
                // Exceptions from SetCommPassword or Connect_Net land here. The last error is
                // recorded, the device error event fires, and false is returned.
                this._lastError = DeviceConnection.LastError.ErrorConnectEth;
                this._lastErrorString = this.GetStringFromLastError();
                this.ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(this._idDevice, this._name, this._ip, DateTime.Now, this._lastErrorString));
                return false;
            }
        }

        /// <summary>
        /// Serial connection is not offered by this connector. Every call records ErrorConnectCOM,
        /// raises the error event and returns false.
        /// </summary>
        public override bool ConnectCOM()
        {
            try
            {
                throw new System.Exception();
            }
            catch
            {
                this._lastError = DeviceConnection.LastError.ErrorConnectCOM;
                this._lastErrorString = this.GetStringFromLastError();
                this.ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(this._idDevice, this._name, this._ip, DateTime.Now, this._lastErrorString));
                return false;
            }
        }

        /// <summary>
        /// _connected is cleared only when the SDK call returns without throwing. On an exception
        /// the flag keeps its previous value.
        /// </summary>
        public override bool Disconnect()
        {
            try
            {
                this.axCZKEM1.Disconnect();
                this._connected = false;
                return true;
            }
            catch
            {
                this._lastError = DeviceConnection.LastError.ErrorDisconnect;
                this._lastErrorString = this.GetStringFromLastError();
                this.ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(this._idDevice, this._name, this._ip, DateTime.Now, this._lastErrorString));
                return false;
            }
        }

        /// <summary>
        /// Passing false locks the terminal's keypad and readers while data is written.
        /// PerformSetUserInfo uses it that way around SetUserInfo.
        /// </summary>
        public override bool EnableDevice(bool enable)
        {
            try
            {
                return this.axCZKEM1.EnableDevice(_machineNumber, enable);
            }
            catch
            {
                this._lastError = DeviceConnection.LastError.ErrorEnableDevice;
                this._lastErrorString = this.GetStringFromLastError();
                this.ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(this._idDevice, this._name, this._ip, DateTime.Now, this._lastErrorString));
                return false;
            }
        }

        /// <summary>
        /// Returns the SDK's own result. Only an exception produces the ErrorRestart path.
        /// </summary>
        public override bool Restart()
        {
            try
            {
                return this.axCZKEM1.RestartDevice(_machineNumber);
            }
            catch
            {
                this._lastError = DeviceConnection.LastError.ErrorRestart;
                this._lastErrorString = this.GetStringFromLastError();
                this.ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(this._idDevice, this._name, this._ip, DateTime.Now, this._lastErrorString));
                return false;
            }
        }

        public override bool ClearAdministrators()
        {
            try
            {
                return this.axCZKEM1.ClearAdministrators(_machineNumber);
            }
            catch
            {
                this._lastError = DeviceConnection.LastError.ErrorClearAdm;
                this._lastErrorString = this.GetStringFromLastError();
                this.ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(this._idDevice, this._name, this._ip, DateTime.Now, this._lastErrorString));
                return false;
            }
        }

        /// <summary>
        /// Clears the device's attendance log for the configured machine number through ClearGLog.
        /// </summary>
        public override bool ClearLog(bool byPeriod, DateTime startDate, DateTime endDate)
        {
            try
            {
                return this.axCZKEM1.ClearGLog(_machineNumber);
            }
            catch
            {
                this._lastError = DeviceConnection.LastError.ErrorClearLog;
                this._lastErrorString = this.GetStringFromLastError();
                this.ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(this._idDevice, this._name, this._ip, DateTime.Now, this._lastErrorString));
                return false;
            }

        }

        /// <summary>
        /// ClearKeeperData wipes the device's stored data for the machine number, not just the
        /// attendance log.
        /// </summary>
        public override bool ClearAllData()
        {
            try
            {
                return this.axCZKEM1.ClearKeeperData(_machineNumber);
            }
            catch
            {
                this._lastError = DeviceConnection.LastError.ErrorClearAllData;
                this._lastErrorString = this.GetStringFromLastError();
                this.ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(this._idDevice, this._name, this._ip, DateTime.Now, this._lastErrorString));
                return false;
            }

        }

        /// <summary>
        /// Builds the time to send from the PC's local clock, applies the requested offset and the
        /// summer-time setting, and writes it with SetDeviceTime2.
        /// </summary>
        public override bool SetDeviceTime(int timeZoneGMT)
        {
            try
            {
                DateTime deviceTime = DateTime.Now;

                // The offset applies only for values from -12 to 12. For example, -3 at 10:00
                // local gives 07:00, while 13 leaves 10:00 unchanged.
                if (timeZoneGMT <= 12 && timeZoneGMT >= -12)
                {
                    deviceTime = deviceTime.AddHours(timeZoneGMT);
                }

                // Added only when the PC's local zone is currently in daylight saving. With
                // ValueAddInSummerTime = 1, the 07:00 from the example above becomes 08:00.
                if (this.ValueAddInSummerTime != 0 && TimeZoneInfo.Local.IsDaylightSavingTime(DateTime.Now))
                {
                    deviceTime = deviceTime.AddHours(this.ValueAddInSummerTime);
                }

                return this.axCZKEM1.SetDeviceTime2(_machineNumber, deviceTime.Year, deviceTime.Month, deviceTime.Day, deviceTime.Hour, deviceTime.Minute, deviceTime.Second);
            }
            catch
            {
                this._lastError = DeviceConnection.LastError.ErrorSetTimeDevice;
                this._lastErrorString = this.GetStringFromLastError();
                this.ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(this._idDevice, this._name, this._ip, DateTime.Now, this._lastErrorString));
                return false;
            }
        }

        public override bool CancelOperation()
        {
            try
            {
                return this.axCZKEM1.CancelOperation();
            }
            catch
            {
                this._lastError = DeviceConnection.LastError.ErrorCancelOp;
                this._lastErrorString = this.GetStringFromLastError();
                this.ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(this._idDevice, this._name, this._ip, DateTime.Now, this._lastErrorString));
                return false;
            }
        }

        public override bool StartIdentifyMode()
        {
            try
            {
                return this.axCZKEM1.StartIdentify();
            }
            catch
            {
                this._lastError = DeviceConnection.LastError.ErrorStartIdentify;
                this._lastErrorString = this.GetStringFromLastError();
                this.ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(this._idDevice, this._name, this._ip, DateTime.Now, this._lastErrorString));
                return false;
            }
        }

        /// <summary>
        /// userId and fingerID go straight to the SDK's enrollment start. The result only says
        /// whether enrollment began.
        /// </summary>
        public override bool StartEnroll(int userId, int fingerID)
        {
            try
            {
                return this.axCZKEM1.StartEnroll(userId, fingerID);
            }
            catch
            {
                this._lastError = DeviceConnection.LastError.ErrorStartEnroll;
                this._lastErrorString = this.GetStringFromLastError();
                this.ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(this._idDevice, this._name, this._ip, DateTime.Now, this._lastErrorString));
                return false;
            }
        }

        public override bool SetEnrollData(int dwEnrollNumber, int dwBackupNumber, int dwMachinePrivilege, string dwEnrollData, int dwPassword)
        {
            try
            {
                throw new System.Exception();
            }
            catch
            {
                this._lastError = DeviceConnection.LastError.ErrorConnectCOM;
                this._lastErrorString = this.GetStringFromLastError();
                this.ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(this._idDevice, this._name, this._ip, DateTime.Now, this._lastErrorString));
                return false;
            }
        }

        public override bool SetEnrollData(int dwEnrollNumber, int dwBackupNumber, int dwMachinePrivilege, string dwEnrollData, int dwPassword, byte[] templateBytes)
        {
            try
            {
                throw new System.Exception();
            }
            catch
            {
                this._lastError = DeviceConnection.LastError.ErrorConnectCOM;
                this._lastErrorString = this.GetStringFromLastError();
                this.ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(this._idDevice, this._name, this._ip, DateTime.Now, this._lastErrorString));
                return false;
            }
        }

        public override bool SetFace(int machineNumber, int dwEnrollNumber, int faceIndex, string strFaceData, int length)
        {
            try
            {
                throw new System.Exception();
            }
            catch
            {
                this._lastError = DeviceConnection.LastError.ErrorConnectCOM;
                this._lastErrorString = this.GetStringFromLastError();
                this.ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(this._idDevice, this._name, this._ip, DateTime.Now, this._lastErrorString));
                return false;
            }
        }

        /// <summary>
        /// Delegates with hasAccess fixed to true.
        /// </summary>
        public override bool SetUserInfo(int dwEnrollNumber, string name, string password, int privilege, bool enabled, string RFIDCardnumber, string startTime, string endTime)
        {
            return this.PerformSetUserInfo(dwEnrollNumber, name, password, privilege, enabled, RFIDCardnumber, true);
        }

        /// <summary>
        /// Passes the caller's hasAccess through to PerformSetUserInfo.
        /// </summary>
        public override bool SetUserInfo(int dwEnrollNumber, string name, string password, int privilege, bool enabled, string RFIDCardnumber, bool hasAccess, string group, string startTime, string endTime)
        {
            return this.PerformSetUserInfo(dwEnrollNumber, name, password, privilege, enabled, RFIDCardnumber, hasAccess);
        }
        
        /// <summary>
        /// Returns a table with one row when the user exists on the device, with no rows when
        /// GetUserInfo returns false, and null when an exception occurs.
        /// </summary>
        public override DataTable GetUserInfo(int dwEnrollNumber)
        {
            try
            {
                var userTable = AccessUtils.AccessUtils.GenerateUserInformationTable();
                string sName = string.Empty;
                string sPassword = string.Empty;
                int iPrivilege = -1;
                bool bEnabled = false;
                string cardnumber = string.Empty;

                // sName, sPassword, iPrivilege and bEnabled are filled by the SDK only when the
                // call succeeds. Their initial values are never used otherwise.
                if (this.axCZKEM1.GetUserInfo(this._machineNumber, dwEnrollNumber, ref sName, ref sPassword, ref iPrivilege, ref bEnabled))
                {

                    var fingerTable = new DataTable();
                    fingerTable.Columns.Add("fingerId", typeof(int));
                    fingerTable.Columns.Add("tmpData", typeof(string));
                    fingerTable.Columns.Add("tmpLength", typeof(int));

                    string tmpData = string.Empty;
                    int tmpLength = -1;

                    // Finger indices 0 through 9 are tried. Only indices whose GetUserTmpStr
                    // succeeds add a row. tmpData and tmpLength are reused, and failed indices add
                    // nothing.
                    for (int i = 0; i < 10; i++)
                    {
                        if (this.axCZKEM1.GetUserTmpStr(this._machineNumber, dwEnrollNumber, i, ref tmpData, ref tmpLength))
                        {
                            fingerTable.Rows.Add(i, tmpData, tmpLength);
                        }
                    }

                    // The card number is read from the SDK's card-number property right after
                    // GetUserInfo for this user, so it belongs to that user.
                    cardnumber = this.axCZKEM1.get_STR_CardNumber(0);
                    // Values must follow the column order of GenerateUserInformationTable: id as a
                    // string, name, password, privilege, enabled, card, finger table, then true, 0
                    // and two empty tables.
                    userTable.Rows.Add(dwEnrollNumber.ToString(), sName, sPassword, iPrivilege, bEnabled, cardnumber, fingerTable, true, 0, new DataTable(), new DataTable());

                }

                return userTable;
            }
            catch
            {
                this._lastError = DeviceConnection.LastError.ErrorGetUserInfo;
                this._lastErrorString = this.GetStringFromLastError();
                this.ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(this._idDevice, this._name, this._ip, DateTime.Now, this._lastErrorString));
                return null;
            }
        }

        /// <summary>
        /// Shortcut that reads users without fingerprints, faces or palms.
        /// </summary>
        public override DataTable GetAllUserInfo()
        {
            return GetAllUserInfo(false, false, false);
        }

        /// <summary>
        /// After ReadAllUserID loads the user list, GetAllUserInfo is called repeatedly, each call
        /// yielding the next user. The loop continues while the SDK's last error code is nonzero.
        /// </summary>
        public override DataTable GetAllUserInfo(bool getFingerPrints, bool getFaces, bool getPalm)
        {
            try
            {
                DataTable userTable = AccessUtils.AccessUtils.GenerateUserInformationTable();
                int error = -1;

                if (this.axCZKEM1.ReadAllUserID(_machineNumber))
                {
                    // The code read here decides whether the loop runs at all. A 0 right after
                    // ReadAllUserID means no users are read.
                    this.axCZKEM1.GetLastError(ref error);

                    // error is refreshed only after a failed read. Successful reads keep looping,
                    // and the loop ends once a failed read leaves the code at 0.
                    while (error != 0)
                    {

                        int dwEnrollNumber = -1;
                        string name = string.Empty;
                        string password = string.Empty;
                        int privilege = -1;
                        bool enabled = false;
                        string RFIDCardnumber = string.Empty;

                        if (this.axCZKEM1.GetAllUserInfo(_machineNumber, ref dwEnrollNumber, ref name, ref password, ref privilege, ref enabled))
                        {
                            // Each user gets an empty finger table, so no templates are returned
                            // by this method.
                            DataTable fingerTable = AccessUtils.AccessUtils.GenerateFingerTable();

                            // The card is read from the SDK's state after GetAllUserInfo, so it
                            // belongs to the user just returned.
                            this.axCZKEM1.GetStrCardNumber(out RFIDCardnumber);
                           
                            userTable.Rows.Add(dwEnrollNumber.ToString(), name, password, privilege, enabled, RFIDCardnumber, fingerTable, true, 0, new DataTable(), new DataTable());
                        }
                        else
                        {
                            this.axCZKEM1.GetLastError(ref error);
                        }
                    }
                }

                return userTable;
            }
            catch
            {
                this._lastError = DeviceConnection.LastError.ErrorGetAllUsers;
                this._lastErrorString = this.GetStringFromLastError();
                this.ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(this._idDevice, this._name, this._ip, DateTime.Now, this._lastErrorString));
                return null;
            }
        }
        

        /// <summary>
        /// Returns whatever the SDK writes for the requested info code. The SDK's boolean result is
        /// not checked, so value stays -1 unless the call writes it. On an exception it returns -1
        /// after raising the error event.
        /// </summary>
        public override int GetDeviceInfo(int dwInfo)
        {

            try
            {
                int value = -1;

                this.axCZKEM1.GetDeviceInfo(_machineNumber, dwInfo, ref value);

                return value;
            }
            catch
            {
                this._lastError = DeviceConnection.LastError.ErrorGetRecordNumb;
                this._lastErrorString = this.GetStringFromLastError();
                this.ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(this._idDevice, this._name, this._ip, DateTime.Now, this._lastErrorString));
                return -1;
            }

        }

        /// <summary>
        /// Returns the firmware text written by the SDK, or an empty string after an exception.
        /// </summary>
        public override string FirmwareVersion()
        {
            try
            {
                string versionInfo = string.Empty;

                this.axCZKEM1.GetFirmwareVersion(_machineNumber, ref versionInfo);

                return versionInfo;
            }
            catch
            {
                this._lastError = DeviceConnection.LastError.ErrorVersionFirm;
                this._lastErrorString = this.GetStringFromLastError();
                this.ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(this._idDevice, this._name, this._ip, DateTime.Now, this._lastErrorString));
                return string.Empty;
            }
        }

        /// <summary>
        /// Same pattern as FirmwareVersion, but through an out parameter, with an empty string on
        /// exception.
        /// </summary>
        public override string ProductCode()
        {
            try
            {
                string productData = string.Empty;

                this.axCZKEM1.GetProductCode(_machineNumber, out productData);

                return productData;
            }
            catch
            {
                this._lastError = DeviceConnection.LastError.ErrorProductCode;
                this._lastErrorString = this.GetStringFromLastError();
                this.ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(this._idDevice, this._name, this._ip, DateTime.Now, this._lastErrorString));
                return string.Empty;
            }
        }

        /// <summary>
        /// delayMS is passed unchanged to the SDK's Beep.
        /// </summary>
        public override bool Beep(int delayMS)
        {
            try
            {
                return this.axCZKEM1.Beep(delayMS);
            }
            catch
            {
                this._lastError = DeviceConnection.LastError.ErrorBeep;
                this._lastErrorString = this.GetStringFromLastError();
                this.ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(this._idDevice, this._name, this._ip, DateTime.Now, this._lastErrorString));
                return false;
            }
        }

        /// <summary>
        /// index selects one of the device's built-in voice prompts.
        /// </summary>
        public override bool PlaySound(int index)
        {
            try
            {
                return this.axCZKEM1.PlayVoiceByIndex(index);
            }
            catch
            {
                this._lastError = DeviceConnection.LastError.ErrorPlaySound;
                this._lastErrorString = this.GetStringFromLastError();
                this.ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(this._idDevice, this._name, this._ip, DateTime.Now, this._lastErrorString));
                return false;
            }
        }

        public override bool ClearLCD()
        {
            try
            {
                return this.axCZKEM1.ClearLCD();
            }
            catch
            {
                this._lastError = DeviceConnection.LastError.ErrorClearLCD;
                this._lastErrorString = this.GetStringFromLastError();
                this.ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(this._idDevice, this._name, this._ip, DateTime.Now, this._lastErrorString));
                return false;
            }
        }

        /// <summary>
        /// row and col are passed unchanged to the SDK, which decides their valid ranges.
        /// </summary>
        public override bool WriteToLCD(int row, int col, string text)
        {
            try
            {
                return this.axCZKEM1.WriteLCD(row, col, text);
            }
            catch
            {
                this._lastError = DeviceConnection.LastError.ErrorWriteToLCD;
                this._lastErrorString = this.GetStringFromLastError();
                this.ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(this._idDevice, this._name, this._ip, DateTime.Now, this._lastErrorString));
                return false;
            }
        }

        /// <summary>
        /// value is declared outside the try so the catch can return it. That is -1 unless the SDK
        /// wrote a value before throwing.
        /// </summary>
        public override int GetDeviceStatus(int dwInfo)
        {
            int value = -1;

            try
            {
                this.axCZKEM1.GetDeviceStatus(_machineNumber, dwInfo, ref value);

                return value;
            }
            catch
            {
                this._lastError = DeviceConnection.LastError.ErrorGeDeviceStatus;
                this._lastErrorString = this.GetStringFromLastError();
                this.ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(this._idDevice, this._name, this._ip, DateTime.Now, this._lastErrorString));
                return value;
            }
        }


        /// <summary>
        /// Reads the stored attendance log into a GenerateGeneralLogTable table. It returns the
        /// table on success and null when the log cannot be read even after one reconnect, or when
        /// any exception occurs.
        /// </summary>
        public override DataTable GetGeneralLogData(bool byPeriod, DateTime startDate, DateTime endDate)
        {
            try
            {
                int idwErrorCode = -1;

                DataTable movTable = AccessUtils.AccessUtils.GenerateGeneralLogTable();

                // ReadAllGLogData is called before ReadGeneralLogData, and only the second call's
                // result decides success.
                this.axCZKEM1.ReadAllGLogData(_machineNumber);

                var ok = this.axCZKEM1.ReadGeneralLogData(_machineNumber);

                // On the first failure it runs one reconnect cycle: Disconnect, wait 2 s,
                // ConnectEthernet (which also drains the real-time buffer), wait 2 s, then read
                // again. The calling thread is blocked for at least 4 seconds.
                if (!ok)
                {
                    this.Disconnect();

                    System.Threading.Thread.Sleep(2000);

                    this.ConnectEthernet();

                    System.Threading.Thread.Sleep(2000);

                    this.axCZKEM1.ReadAllGLogData(_machineNumber);

                    ok = this.axCZKEM1.ReadGeneralLogData(_machineNumber);
                }

                // A second failure reaches the throw below, and the catch reports ErrorGetLog and
                // returns null.
                if (ok)
                {
                    // The loop runs while the SDK's last error code is nonzero. It is refreshed
                    // after every read attempt, successful or not, so it stops once the code
                    // becomes 0.
                    this.axCZKEM1.GetLastError(ref idwErrorCode);


                    while (idwErrorCode != 0)
                    {
                        int enrollNumber = -1;
                        int verifyMode = -1;
                        int inOutMode = -1;
                        int wYear = -1;
                        int wMonth = -1;
                        int wDay = -1;
                        int wHour = -1;
                        int wMinute = -1;
                        int wSecond = -1;
                        int wMachineNumber = -1;
                        int wEventType = -1;

                        // Each successful call yields the next record into the ref variables. A
                        // failed call adds no row, but the error code is still checked below.
                        if (this.axCZKEM1.GetGeneralExtLogData(_machineNumber, ref enrollNumber, ref verifyMode, ref inOutMode, ref wYear, ref wMonth, ref wDay, ref wHour, ref wMinute, ref wSecond, ref wMachineNumber, ref wEventType))
                        {
                            DateTime registerTime = DateTime.MinValue;
                            // An invalid date from the device, such as month 0, is caught here and
                            // leaves registerTime at DateTime.MinValue, so the record is still
                            // added.
                            try
                            {
                                registerTime = new DateTime(wYear, wMonth, wDay, wHour, wMinute, wSecond);
                            }
                            catch (Exception ex)
                            {

                            }

                            // The adjustment applies only when AddHoursInDaylightSavings is
                            // nonzero and the record's time falls in the PC's local
                            // daylight-saving period. For example, a record at 14:00 with a value
                            // of -1 becomes 13:00. DateTime.MinValue is never in daylight saving
                            // and stays as is.
                            if (this.AddHoursInDaylightSavings != 0)
                            {
                                if (TimeZoneInfo.Local.IsDaylightSavingTime(registerTime))
                                {
                                    registerTime = registerTime.AddHours(this.AddHoursInDaylightSavings);
                                }
                            }

                            // Columns follow GenerateGeneralLogTable: enroll number as a string,
                            // verify mode, in/out mode, the machine number reported by the record,
                            // the time, then "-1" and -1.
                            movTable.Rows.Add(enrollNumber.ToString(), verifyMode, inOutMode, wMachineNumber, registerTime, "-1", -1);
                        }
                        this.axCZKEM1.GetLastError(ref idwErrorCode);
                    }

                    // Called after the whole log is read, matching the connect handler. In this
                    // class it returns true.
                    this.StartRealTimeReads();

                    return movTable;
                }
                else
                {
                    throw new Exception();
                }
            }
            catch
            {
                this._lastError = DeviceConnection.LastError.ErrorGetLog;
                this._lastErrorString = this.GetStringFromLastError();
                this.ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(this._idDevice, this._name, this._ip, DateTime.Now, this._lastErrorString));
                return null;
            }

        }

        /// <summary>
        /// The configured machine number is passed both as the target machine and as the enroll
        /// machine, with dwBackupNumber choosing which credential is deleted.
        /// </summary>
        public override bool DeleteEnrollData(int dwEnrollnumber, int dwBackupNumber)
        {
            try
            {
                return this.axCZKEM1.DeleteEnrollData(_machineNumber, dwEnrollnumber, _machineNumber, dwBackupNumber);
            }
            catch
            {
                this._lastError = DeviceConnection.LastError.ErrorDeleteEnrollData;
                this._lastErrorString = this.GetStringFromLastError();
                this.ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(this._idDevice, this._name, this._ip, DateTime.Now, this._lastErrorString));
                return false;
            }
        }

        /// <summary>
        /// Always returns a single row on the normal path. The SDK's boolean result is not checked,
        /// so a failed read yields the initial -1, empty string and -1.
        /// </summary>
        public override DataTable GetEnrollDataStr(int dwEnrollNumber, int dwEMachineNumber, int dwBackupNumber)
        {
            try
            {
                DataTable tmpTable = AccessUtils.AccessUtils.GenerateFingerStrTable();
                int versionFinger = -1;
                String tmpData = string.Empty;
                int length = -1;

                this.axCZKEM1.GetEnrollDataStr(_machineNumber, dwEnrollNumber, dwEMachineNumber, dwBackupNumber, ref versionFinger, ref tmpData, ref length);

                tmpTable.Rows.Add(versionFinger, tmpData, length);
                return tmpTable;
            }
            catch
            {
                this._lastError = DeviceConnection.LastError.ErrorGetEnrollDataStr;
                this._lastErrorString = this.GetStringFromLastError();
                this.ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(this._idDevice, this._name, this._ip, DateTime.Now, this._lastErrorString));
                return null;
            }
        }

        /// <summary>
        /// Tells the device to apply pending changes. An exception returns false without recording
        /// an error or raising an event.
        /// </summary>
        public override bool RefreshData()
        {
            try
            {
                return this.axCZKEM1.RefreshData(_machineNumber);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Wraps CheckConnect with the flag so buffered records raise no UserVerify. It returns
        /// true when ReadRTLog succeeded and the buffer was drained.
        /// </summary>
        public override bool ReleaseMovimentsOnBuffer()
        {
            try
            {
                this._isReleasingMoviments = true;

                var ret = this.CheckConnect();

                // The flag is reset on both the normal and the exception path. Otherwise every
                // later live attendance event would be dropped.
                this._isReleasingMoviments = false;

                return ret;

            }
            catch (Exception ex)
            {
                this._isReleasingMoviments = false;
                this._lastError = DeviceConnection.LastError.ErrorReleaseMovimentsOnBuffer;
                this._lastErrorString = this.GetStringFromLastError();
                this.ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(this._idDevice, this._name, this._ip, DateTime.Now, this._lastErrorString));
                return false;
            }
        }

        /// <summary>
        /// Same connection steps as ConnectEthernet, but without draining the real-time buffer. On
        /// an exception it only records the last error and raises no event.
        /// </summary>
        bool ConnectEthernetWithoutRelease()
        {
            try
            {

                if (_password != 0)
                {
                    this.axCZKEM1.SetCommPassword(_password);
                }


                var ret = this.axCZKEM1.Connect_Net(_ip, _port);

                if (ret)
                {
                    this._connected = true;

                }

                return ret;
            }
            catch (Exception ex)
            {
                this._lastError = DeviceConnection.LastError.ErrorConnectEth;
                this._lastErrorString = this.GetStringFromLastError();
                return false;
            }
        }


        /// <summary>
        /// Returns true and does nothing else. Both the connect handler and GetGeneralLogData call
        /// it.
        /// </summary>
        public override bool StartRealTimeReads()
        {
            return true;
        }

        /// <summary>
        /// Returns true and does nothing else. The disconnect handler calls it.
        /// </summary>
        public override bool StopRealTimeReads()
        {
            return true;
        }

        public override bool RemoveIDFromHashTable(string key)
        {
            try
            {
                throw new Exception();
            }
            catch
            {
                this._lastError = DeviceConnection.LastError.ErrorConnectCOM;
                this._lastErrorString = this.GetStringFromLastError();
                this.ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(this._idDevice, this._name, this._ip, DateTime.Now, this._lastErrorString));
                return false;
            }
        }

        /// <summary>
        /// Sends the unlock through ACUnlock with the configured machine number and delay.
        /// doorNumber is not part of the SDK call.
        /// </summary>
        public override bool UnlockDoor(int delay, int doorNumber)
        {

            try
            {
                return this.axCZKEM1.ACUnlock(this._machineNumber, delay);
            }
            catch
            {
                this._lastError = DeviceConnection.LastError.ErrorUnlockDoor;
                this._lastErrorString = this.GetStringFromLastError();
                this.ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(this._idDevice, this._name, this._ip, DateTime.Now, this._lastErrorString));
                return false;
            }
        }

        /// <summary>
        /// The base class's GetZKListFormatedString turns the list of time-zone ids into the string
        /// form that SetUserTZStr expects.
        /// </summary>
        public override bool SetUserTZ(int enrollNumber, ArrayList timeZoneIds)
        {
            try
            {
                return this.axCZKEM1.SetUserTZStr(_machineNumber, enrollNumber, this.GetZKListFormatedString(timeZoneIds));
            }
            catch
            {
                this._lastError = DeviceConnection.LastError.ErrorSetUserTz;
                this._lastErrorString = this.GetStringFromLastError();
                this.ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(this._idDevice, this._name, this._ip, DateTime.Now, this._lastErrorString));
                return false;
            }
        }

        /// <summary>
        /// The configured machine number is passed twice, with backup number 0, so the whole user
        /// record is enabled or disabled rather than one credential.
        /// </summary>
        public override bool EnableUser(int enrollNumber, bool enable)
        {
            try
            {
                return this.axCZKEM1.EnableUser(_machineNumber, enrollNumber, _machineNumber, 0, enable);
            }
            catch
            {
                this._lastError = DeviceConnection.LastError.ErrorSetUserTz;
                this._lastErrorString = this.GetStringFromLastError();
                this.ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(this._idDevice, this._name, this._ip, DateTime.Now, this._lastErrorString));
                return false;
            }
        }

        /// <summary>
        /// Only userGroup reaches the device. The SDK stores it as the user's group number.
        /// </summary>
        public override bool SetUserGroup(int enrollNumber, string idGroup, int userGroup)
        {
            try
            {
                return this.axCZKEM1.SetUserGroup(_machineNumber, enrollNumber, userGroup);
            }
            catch
            {
                this._lastError = DeviceConnection.LastError.ErrorSetUserTz;
                this._lastErrorString = this.GetStringFromLastError();
                this.ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(this._idDevice, this._name, this._ip, DateTime.Now, this._lastErrorString));
                return false;
            }
        }

        /// <summary>
        /// Group time zones use the same list formatting as SetUserTZ.
        /// </summary>
        public override bool SetGroupTZ(int groupId, ArrayList timeZoneIds)
        {
            try
            {
                return this.axCZKEM1.SetGroupTZStr(_machineNumber, groupId, this.GetZKListFormatedString(timeZoneIds));
            }
            catch
            {
                this._lastError = DeviceConnection.LastError.ErrorSetUserTz;
                this._lastErrorString = this.GetStringFromLastError();
                this.ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(this._idDevice, this._name, this._ip, DateTime.Now, this._lastErrorString));
                return false;
            }
        }

        /// <summary>
        /// DayScheduleBlock.GetTZStringZK converts the weekly Hashtable into the time-zone string
        /// that SetTZInfo expects for timeZoneNumber.
        /// </summary>
        public override bool SetTZInfo(int timeZoneNumber, Hashtable weekTimeZone)
        {
            try
            {
                AccessUtils.DayScheduleBlock block = new AccessUtils.DayScheduleBlock();
                return this.axCZKEM1.SetTZInfo(_machineNumber, timeZoneNumber, block.GetTZStringZK(weekTimeZone));
            }
            catch
            {
                this._lastError = DeviceConnection.LastError.ErrorSetUserTz;
                this._lastErrorString = this.GetStringFromLastError();
                this.ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(this._idDevice, this._name, this._ip, DateTime.Now, this._lastErrorString));
                return false;
            }
        }

        /// <summary>
        /// Shared by both SetUserInfo overloads. It disables the terminal, stages the card number,
        /// writes the user, then refreshes and re-enables the device. It returns true only when
        /// SetUserInfo succeeds.
        /// </summary>
        private bool PerformSetUserInfo(int dwEnrollNumber, string name, string password,
                    int privilege, bool enabled, string RFIDCardnumber, bool hasAccess)
        {
            try
            {

                bool retorno = false;

                this.axCZKEM1.EnableDevice(_machineNumber, false);

                // The card number is staged in the SDK before SetUserInfo so that the following
                // write stores it with this user.
                this.axCZKEM1.SetStrCardNumber(RFIDCardnumber);

                // password is the user's string PIN here, not the communication password from the
                // constructor.
                if (this.axCZKEM1.SetUserInfo(_machineNumber, dwEnrollNumber, name, password, privilege, enabled))
                {
                    retorno = true;
                }
                else
                {
                    // On a false result the SDK error code is only logged through LogMessage. The
                    // method still returns false and raises no error event.
                    int idwErrorCode = 0;

                    this.axCZKEM1.GetLastError(ref idwErrorCode);
                    this.LogMessage("error code: " + idwErrorCode);

                }

                // RefreshData and re-enabling run after both a successful and a failed write, so
                // the terminal is usable again and sees the change.
                this.axCZKEM1.RefreshData(_machineNumber);
                this.axCZKEM1.EnableDevice(_machineNumber, true);

                return retorno;
            }
            catch
            {
                this._lastError = DeviceConnection.LastError.ErrorSetUserInfo;
                this._lastErrorString = this.GetStringFromLastError();
                this.ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(this._idDevice, this._name, this._ip, DateTime.Now, this._lastErrorString));
                return false;
            }
        }

        public override String ReadFingerPrint()
        {
            try
            {
                throw new Exception();
            }
            catch
            {
                this._lastError = DeviceConnection.LastError.ErrorConnectEth;
                this._lastErrorString = this.GetStringFromLastError();
                this.ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(this._idDevice, this._name, this._ip, DateTime.Now, this._lastErrorString));
                return string.Empty;
            }
        }

        public override DataTable ReadFingerPrintZKUSBv10()
        {
            try
            {
                throw new Exception();
            }
            catch
            {
                this._lastError = DeviceConnection.LastError.ErrorConnectEth;
                this._lastErrorString = this.GetStringFromLastError();
                this.ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(this._idDevice, this._name, this._ip, DateTime.Now, this._lastErrorString));
                return new DataTable();
            }
        }

        public override bool SwitchRelay(string idDevice, int doorNumber, bool activate)
        {
            try
            {
                return true;
            }
            catch
            {
                this._lastError = DeviceConnection.LastError.ErrorConnectCOM;
                this._lastErrorString = this.GetStringFromLastError();
                this.ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(this._idDevice, this._name, this._ip, DateTime.Now, this._lastErrorString));
                return false;
            }
        }

        public override bool InitSDK()
        {
            try
            {
                throw new Exception();
            }
            catch
            {
                this._lastError = DeviceConnection.LastError.ErrorConnectCOM;
                this._lastErrorString = this.GetStringFromLastError();
                this.ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(this._idDevice, this._name, this._ip, DateTime.Now, this._lastErrorString));
                return false;
            }
        }

        public override bool SetAccessPeriodOfTime(DateTime startTime1, DateTime stopTime1, DateTime startTime2, DateTime stopTime2, DateTime startTime3, DateTime stopTime3)
        {
            try
            {
                throw new Exception();
            }
            catch
            {
                this._lastError = DeviceConnection.LastError.ErrorSetAccessPeriodOfTime;
                this._lastErrorString = this.GetStringFromLastError();
                this.ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(this._idDevice, this._name, this._ip, DateTime.Now, this._lastErrorString));
                return true;
            }
        }



        public override bool SetCompleteUserInfo(int enrollNumber, string name, int password, bool enabled, int privilege, uint RFIDCardnumber, int numberOfFingers, byte[] templates, int rfidCustomID, byte[] faceTemplates)
        {
            try
            {
                throw new Exception();
            }
            catch
            {
                this._lastError = DeviceConnection.LastError.ErrorConnectCOM;
                this._lastErrorString = this.GetStringFromLastError();
                this.ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(this._idDevice, this._name, this._ip, DateTime.Now, this._lastErrorString));
                return true;
            }
        }

        public override bool SetCompleteUserInfo(int enrollNumber, string name, int password, bool enabled, int privilege, uint RFIDCardnumber, int numberOfFingers, byte[] templates, int rfidCustomID, int scheduleGroup, byte[] faceTemplates)
        {
            try
            {
                throw new Exception();
            }
            catch
            {
                this._lastError = DeviceConnection.LastError.ErrorConnectCOM;
                this._lastErrorString = this.GetStringFromLastError();
                this.ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(this._idDevice, this._name, this._ip, DateTime.Now, this._lastErrorString));
                return true;
            }
        }

        public override bool SetCompleteUserInfo(int enrollNumber, string name, int password, bool enabled, int privilege, string RFIDCardnumber, int numberOfFingers, byte[] templates, int cardCustomID, int scheduleGroup, DataTable dtFaces)
        {
            return true;
        }

        /// <summary>
        /// Records ErrorConnectCOM and raises the error event, then returns the full stored log
        /// from GetGeneralLogData. That result is null if the log read fails.
        /// </summary>
        public override DataTable GetNewRecords()
        {
            try
            {
                throw new Exception();
            }
            catch
            {
                this._lastError = DeviceConnection.LastError.ErrorConnectCOM;
                this._lastErrorString = this.GetStringFromLastError();
                this.ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(this._idDevice, this._name, this._ip, DateTime.Now, this._lastErrorString));

                return this.GetGeneralLogData(false, DateTime.Now, DateTime.Now);
            }
        }

        public override bool Restart(string idDevice)
        {
            try
            {
                throw new Exception();
            }
            catch (Exception ex)
            {
                this._lastError = DeviceConnection.LastError.ErrorConnectCOM;
                this._lastErrorString = this.GetStringFromLastError();
                this.ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(this._idDevice, this._name, this._ip, DateTime.Now, this._lastErrorString));

                return true;
            }
        }

        public override bool UnlockDoor(string idDevice, int delay, int doorNumber, bool manualClosing)
        {
            try
            {
                throw new Exception();
            }
            catch (Exception ex)
            {
                this._lastError = DeviceConnection.LastError.ErrorConnectCOM;
                this._lastErrorString = this.GetStringFromLastError();
                this.ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(this._idDevice, this._name, this._ip, DateTime.Now, this._lastErrorString));

                return true;
            }
        }

        public override bool ReadCard()
        {
            try
            {
                throw new Exception();
            }
            catch
            {
                this._lastError = DeviceConnection.LastError.ErrorConnectCOM;
                this._lastErrorString = this.GetStringFromLastError();
                this.ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(this._idDevice, this._name, this._ip, DateTime.Now, this._lastErrorString));
                return false;
            }
        }


        public override bool SetTimeZone(string idTimeZone, int Sun1, int Sun2, int Sun3, int Mon1, int Mon2, int Mon3, int Tue1, int Tue2, int Tue3, int Wed1, int Wed2, int Wed3, int Thu1, int Thu2, int Thu3, int Fri1, int Fri2, int Fri3, int Sat1, int Sat2, int Sat3, int Hol1Time1, int Hol1Time2, int Hol1Time3, int Hol2Time1, int Hol2Time2, int Hol2Time3, int Hol3Time1, int Hol3Time2, int Hol3Time3)
        {
            try
            {
                throw new Exception();
            }
            catch (Exception ex)
            {
                this._lastError = DeviceConnection.LastError.ErrorConnectCOM;
                this._lastErrorString = this.GetStringFromLastError();
                this.ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(this._idDevice, this._name, this._ip, DateTime.Now, this._lastErrorString));
                return true;
            }
        }

        public override bool SetUserAuthorize(string idEmployee, string idTimeZone, int AuthorizeDoorId)
        {
            try
            {
                throw new Exception();
            }
            catch (Exception ex)
            {
                this._lastError = DeviceConnection.LastError.ErrorConnectCOM;
                this._lastErrorString = this.GetStringFromLastError();
                this.ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(this._idDevice, this._name, this._ip, DateTime.Now, this._lastErrorString));
                return true;
            }
        }

        public override bool SetInBioConfigurations(string door1Name, string door2Name, string door3Name, string door4Name, int door1LockDuration, int door2LockDuration, int door3LockDuration, int door4LockDuration, int door1PunchTime, int door2PunchTime, int door3PunchTime, int door4PunchTime, string door1Sensor, string door2Sensor, string door3Sensor, string door4Sensor, int door1StatusDelay, int door2StatusDelay, int door3StatusDelay, int door4StatusDelay, bool door1Lock, bool door2Lock, bool door3Lock, bool door4Lock)
        {
            throw new System.NotImplementedException();
        }

        public override string getDoorName()
        {
            throw new System.NotImplementedException();
        }

        public override DataTable GetAllUserInfoInbioDoors(bool getFingerPrints, int doorsInBio)
        {
            throw new System.NotImplementedException();
        }

        public override bool SetEnrollData(int dwEnrollNumber, int dwBackupNumber, int dwMachinePrivilege, string dwEnrollData, int dwPassword, byte[] templateBytes, int versionFingerPrint)
        {
            try
            {
                throw new Exception();
            }
            catch
            {
                this._lastError = DeviceConnection.LastError.ErrorConnectEth;
                this._lastErrorString = this.GetStringFromLastError();
                this.ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(this._idDevice, this._name, this._ip, DateTime.Now, this._lastErrorString));
                return false;
            }
        }

        /// <summary>
        /// workCodeId must be numeric. Otherwise Convert.ToInt32 throws FormatException and the
        /// catch records ErrorGetWorkCode without raising an event. On success the device is
        /// refreshed and the code is returned as text. Every failure returns an empty string.
        /// </summary>
        public override string getWorkCode(string workCodeId)
        {
            try
            {
                int error = -1;
                int workCode = -1;

                if (this.axCZKEM1.GetWorkCode(Convert.ToInt32(workCodeId), out workCode))
                {
                    this.axCZKEM1.RefreshData(base.MachineNumber);
                    return workCode.ToString();
                }

                // The SDK error code is read here but not returned, so callers see only the empty
                // string below.
                this.axCZKEM1.GetLastError(ref error);
            }
            catch
            {
                this._lastError = DeviceConnection.LastError.ErrorGetWorkCode;
                this._lastErrorString = this.GetStringFromLastError();
            }

            return "";
        }

        /// <summary>
        /// Returns "ok" after a successful SetWorkCode and refresh. A false result or an exception
        /// gives an empty string, and only the exception records ErrorSetWorkCode.
        /// </summary>
        public override string setWorkCode(string workCodeId, string workCodeName)
        {
            try
            {
                int error = -1;

                // workCodeId, converted to an integer, is passed for both SetWorkCode arguments.
                if (this.axCZKEM1.SetWorkCode(Convert.ToInt32(workCodeId), Convert.ToInt32(workCodeId)))
                {
                    this.axCZKEM1.RefreshData(base.MachineNumber);
                    return "ok";
                }
                else
                {
                    this.axCZKEM1.GetLastError(ref error);
                }
            }
            catch
            {
                this._lastError = DeviceConnection.LastError.ErrorSetWorkCode;
                this._lastErrorString = this.GetStringFromLastError();
            }

            return "";
        }

        /// <summary>
        /// A workCodeId of "-1" clears every work code through ClearWorkCode. Any other value
        /// deletes that one code. Success in either case refreshes the device and returns "ok".
        /// </summary>
        public override string deleteWorkCode(string workCodeId)
        {
            try
            {
                int error = -1;
                // The special id is compared as a string before any conversion, so " -1" or "-01"
                // reaches Convert.ToInt32 and is treated as a single work code to delete.
                if (workCodeId == "-1")
                {
                    if (this.axCZKEM1.ClearWorkCode())
                    {
                        this.axCZKEM1.RefreshData(base.MachineNumber);
                        return "ok";
                    }
                    else
                    {
                        this.axCZKEM1.GetLastError(ref error);
                    }
                }
                else if (this.axCZKEM1.DeleteWorkCode(Convert.ToInt32(workCodeId)))
                {
                    this.axCZKEM1.RefreshData(base.MachineNumber);
                    return "ok";
                }
                else
                {
                    // A false result leaves the SDK error code in error only. The method still
                    // returns an empty string and records no last error.
                    this.axCZKEM1.GetLastError(ref error);
                }
            }
            catch
            {
                this._lastError = DeviceConnection.LastError.ErrorDeleteWorkCode;
                this._lastErrorString = this.GetStringFromLastError();
            }

            return "";
        }

        public override bool setInbioParameters(string value)
        {
            throw new System.NotImplementedException();
        }

        public override bool setInbioEvents(string value)
        {
            throw new System.NotImplementedException();
        }

        public override bool deleteInbioEvents(string value)
        {
            throw new System.NotImplementedException();
        }

        public override string ReadTag()
        {
            try
            {
                throw new Exception();
            }
            catch
            {
                this._lastError = DeviceConnection.LastError.ErrorConnectCOM;
                this._lastErrorString = this.GetStringFromLastError();
                this.ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(this._idDevice, this._name, this._ip, DateTime.Now, this._lastErrorString));
                return "";
            }

        }

        public override bool WriteTag(string tagNumber)
        {
            try
            {
                throw new Exception();
            }
            catch
            {
                this._lastError = DeviceConnection.LastError.ErrorConnectCOM;
                this._lastErrorString = this.GetStringFromLastError();
                this.ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(this._idDevice, this._name, this._ip, DateTime.Now, this._lastErrorString));
                return false;
            }
        }

        public override byte[] StartEnrollWithReturn(int userId, int fingerID)
        {
            try
            {
                throw new Exception();
            }
            catch
            {
                this._lastError = DeviceConnection.LastError.ErrorConnectCOM;
                this._lastErrorString = this.GetStringFromLastError();
                this.ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(this._idDevice, this._name, this._ip, DateTime.Now, this._lastErrorString));
                return null;
            }
        }

        public override string ReadCardWithReturn()
        {
            try
            {
                throw new Exception();
            }
            catch
            {
                this._lastError = DeviceConnection.LastError.ErrorConnectCOM;
                this._lastErrorString = this.GetStringFromLastError();
                this.ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(this._idDevice, this._name, this._ip, DateTime.Now, this._lastErrorString));
                return "";
            }
        }

        public override string ReadSystemInfo()
        {
            try
            {
                throw new Exception();
            }
            catch
            {
                this._lastError = DeviceConnection.LastError.ErrorConnectCOM;
                this._lastErrorString = this.GetStringFromLastError();
                this.ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(this._idDevice, this._name, this._ip, DateTime.Now, this._lastErrorString));
                return "";
            }

        }

        public override string ReadConfig()
        {
            try
            {
                throw new Exception();
            }
            catch
            {
                this._lastError = DeviceConnection.LastError.ErrorConnectCOM;
                this._lastErrorString = this.GetStringFromLastError();
                this.ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(this._idDevice, this._name, this._ip, DateTime.Now, this._lastErrorString));
                return "";
            }
        }

        public override bool SetConfigurations(bool dhcp, bool useServer, bool syncTime, string ipAddress, string gateway, string subnetMask, string serverIP, string port)
        {
            try
            {

                throw new Exception();
            }
            catch
            {
                this._lastError = DeviceConnection.LastError.ErrorConnectCOM;
                this._lastErrorString = this.GetStringFromLastError();
                this.ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(this._idDevice, this._name, this._ip, DateTime.Now, this._lastErrorString));
                return true;
            }


        }

        public override bool setInbioMultiCard(string index, string doorId, string group1, string group2, string group3, string group4, string group5)
        {
            try
            {

                throw new Exception();
            }
            catch
            {
                this._lastError = DeviceConnection.LastError.ErrorConnectCOM;
                this._lastErrorString = this.GetStringFromLastError();
                this.ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(this._idDevice, this._name, this._ip, DateTime.Now, this._lastErrorString));
                return true;
            }
        }

        public override bool deleteInbioMultiCard(string index, string group)
        {
            try
            {

                throw new Exception();
            }
            catch
            {
                this._lastError = DeviceConnection.LastError.ErrorConnectCOM;
                this._lastErrorString = this.GetStringFromLastError();
                this.ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(this._idDevice, this._name, this._ip, DateTime.Now, this._lastErrorString));
                return true;
            }
        }

        public override bool SetPalm(int machineNumber, int dwEnrollNumber, int index, string template)
        {
            try
            {
                throw new Exception();
            }
            catch
            {
                this._lastError = DeviceConnection.LastError.ErrorConnectCOM;
                this._lastErrorString = this.GetStringFromLastError();
                this.ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(this._idDevice, this._name, this._ip, DateTime.Now, this._lastErrorString));
                return false;
            }

        }


        /// <summary>
        /// strResult is set before the try because an out parameter must be assigned on every
        /// return path, including the catch.
        /// </summary>
        public override bool InbioData(int type, string tableName, string data, string filter, string options, out string strResult)
        {
            strResult = "";

            try
            {
                throw new Exception();
            }
            catch
            {
                this._lastError = DeviceConnection.LastError.ErrorConnectCOM;
                this._lastErrorString = this.GetStringFromLastError();
                this.ErrorConnectingDevice(this, new DeviceConnErrorEventArgs(this._idDevice, this._name, this._ip, DateTime.Now, this._lastErrorString));
                return false;
            }
        }

        /// <summary>
        /// Returns true without contacting the device.
        /// </summary>
        public override bool SendInbioInformation()
        {
            return true;
        }

        /// <summary>
        /// Returns an empty string and ignores path.
        /// </summary>
        public override string ScreenShot(string path)
        {
            return "";
        }


        #region LedHD
        /// <summary>
        /// Each LED panel method returns true without contacting the device.
        /// </summary>
        public override bool SendTextLedPanel(int window, string text, string color, int font)
        {
            return true;
        }

        public override bool SendStaticTextLedPanel(int window, string text, string color, int font, int width, int height)
        {
            return true;
        }

        public override bool SendPictureLedPanel(int window, int width, int height, string picture)
        {
            return true;
        }
        #endregion LedHD

        #region Suprema

        /// <summary>
        /// Each method in this group returns true without contacting the device.
        /// </summary>
        public override bool SupremaRemoveDoor()
        {
            return true;
        }

        public override bool SupremaAddDoor(string doorName, int timeout, int relay, int doorPort, int doorSwitchType)
        {
            return true;
        }

        public override bool SupremaAuthConfig(string authMode, bool useServerMatching, bool useFullAccess, int authTimeout)
        {
            return true;
        }

        public override bool SupremSystemConfig(int timezone, bool syncTime, bool useInterphone, bool keyEncrypted, bool useJobCode, bool useAlphanumericID, int cameraFrequency, bool secureTamper)
        {
            return true;
        }

        public override bool ClearCountPeople()
        {
            return true;
        }

        #endregion Suprema


    }
}

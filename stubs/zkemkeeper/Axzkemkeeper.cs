// Stand-in for the event classes of ZKTeco's zkemkeeper ActiveX control (AxInterop.zkemkeeper): only the fields
// that the connector's handlers read.
namespace Axzkemkeeper
{
    public class _IZKEMEvents_OnAlarmEvent
    {
    }

    public class _IZKEMEvents_OnAttTransactionEvent
    {
        public int enrollNumber;
        public int verifyMethod;
        public int attState;
        public int year;
        public int month;
        public int day;
        public int hour;
        public int minute;
        public int second;
    }

    public class _IZKEMEvents_OnDeleteTemplateEvent
    {
    }

    public class _IZKEMEvents_OnDoorEvent
    {
    }

    public class _IZKEMEvents_OnEMDataEvent
    {
    }

    public class _IZKEMEvents_OnEmptyCardEvent
    {
    }

    public class _IZKEMEvents_OnEnrollFingerEvent
    {
    }

    public class _IZKEMEvents_OnFingerFeatureEvent
    {
        public int score;
    }

    public class _IZKEMEvents_OnHIDNumEvent
    {
        public int cardNumber;
    }

    public class _IZKEMEvents_OnKeyPressEvent
    {
    }

    public class _IZKEMEvents_OnNewUserEvent
    {
    }

    public class _IZKEMEvents_OnVerifyEvent
    {
        public int userID;
    }

    public class _IZKEMEvents_OnWriteCardEvent
    {
    }
}

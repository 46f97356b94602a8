// Stand-in for the event classes of ZKTeco's zkemkeeper ActiveX control (AxInterop.zkemkeeper): each keeps the
// values it is built from, where the connector builds one from the terminal's event.
namespace Axzkemkeeper
{
    /// <summary>
    /// The event classes here are empty, whereas those generated for the ActiveX control carry each
    /// event's values as public fields, which a constructor sets.
    /// </summary>
    public class _IZKEMEvents_OnAlarmEvent
    {
    }

    public class _IZKEMEvents_OnAttTransactionEvent
    {
        public int enrollNumber;
        public int isInValid;
        public int verifyMethod;
        public int attState;
        public int year;
        public int month;
        public int day;
        public int hour;
        public int minute;
        public int second;

        public _IZKEMEvents_OnAttTransactionEvent(int enrollNumber, int isInValid, int attState, int verifyMethod, int year, int month, int day,
                int hour, int minute, int second)
        {
            this.enrollNumber = enrollNumber;
            this.isInValid = isInValid;
            this.attState = attState;
            this.verifyMethod = verifyMethod;
            this.year = year;
            this.month = month;
            this.day = day;
            this.hour = hour;
            this.minute = minute;
            this.second = second;
        }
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

        public _IZKEMEvents_OnFingerFeatureEvent(int score)
        {
            this.score = score;
        }
    }

    public class _IZKEMEvents_OnHIDNumEvent
    {
        public int cardNumber;

        public _IZKEMEvents_OnHIDNumEvent(int cardNumber)
        {
            this.cardNumber = cardNumber;
        }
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

        public _IZKEMEvents_OnVerifyEvent(int userID)
        {
            this.userID = userID;
        }
    }

    public class _IZKEMEvents_OnWriteCardEvent
    {
    }
}

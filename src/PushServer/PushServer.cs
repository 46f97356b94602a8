namespace PushServer
{
    // The larger program's push server for ADMS terminals: a device connection is only handed it.
    public class PushServer
    {
    }
}

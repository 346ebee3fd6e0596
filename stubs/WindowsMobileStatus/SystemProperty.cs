// Stand-in for Windows Mobile's Microsoft.WindowsMobile.Status.SystemProperty: the properties this program watches.
namespace Microsoft.WindowsMobile.Status
{
    public enum SystemProperty
    {
        PhoneIncomingCallerNumber,
        HeadphonesPresent
    }
}

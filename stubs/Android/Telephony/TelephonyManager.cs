// Stand-in for Android.Telephony.TelephonyManager (Android host): the namespace is imported by the game; nothing in it is used.
namespace Android.Telephony
{
    public sealed class TelephonyManager
    {
        TelephonyManager()
        {
        }
    }
}

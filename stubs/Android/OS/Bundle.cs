// Stand-in for Android.OS.Bundle (Android host): the saved instance state handed to the lifecycle; carries nothing here.
namespace Android.OS
{
    public class Bundle
    {
    }
}

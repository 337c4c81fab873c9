// Stand-in for Android.Content.Intent (Android host): passed along with activity results; carries nothing here.
namespace Android.Content
{
    public class Intent
    {
    }
}

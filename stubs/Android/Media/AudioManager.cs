// Stand-in for Android.Media.AudioManager (Android host): the namespace is imported by the game; nothing in it is used.
namespace Android.Media
{
    public sealed class AudioManager
    {
        AudioManager()
        {
        }
    }
}

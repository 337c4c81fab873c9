// Stand-in for Plugin.CurrentActivity (Xamarin plugin): holds the activity the app says is current.
namespace Plugin.CurrentActivity
{
    public static class CrossCurrentActivity
    {
        public static CurrentActivityImplementation Current { get; } = new CurrentActivityImplementation();
    }

    public sealed class CurrentActivityImplementation
    {
        internal CurrentActivityImplementation()
        {
        }

        public Android.App.Activity Activity { get; set; }
    }
}

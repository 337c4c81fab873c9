// Stand-in for Android.Content.Context (Android host): the base of activities and the argument views are built with.
namespace Android.Content
{
    public class Context
    {
    }
}

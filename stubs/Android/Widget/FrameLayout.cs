// Stand-in for Android.Widget.FrameLayout (Android host): a layout whose children all fill it.
using Android.Content;
using Android.Views;

namespace Android.Widget
{
    public class FrameLayout : ViewGroup
    {
        public FrameLayout(Context context) : base(context)
        {
        }
    }
}

// Stand-in for Android.Views.View and ViewGroup (Android host): views with an id that the host lays out.
namespace Android.Views
{
    public class View
    {
        public View(Android.Content.Context context)
        {
            Context = context;
        }

        public Android.Content.Context Context { get; }

        public int Id { get; set; }

        public ViewGroup.LayoutParams LayoutParameters { get; set; }

        public int Width { get; private set; }

        public int Height { get; private set; }

        // Called by the host once it has measured the screen, as Android does after inflating the layout.
        public void Layout(int l, int t, int r, int b)
        {
            bool changed = Width != r - l || Height != b - t;
            Width = r - l;
            Height = b - t;
            OnLayout(changed, l, t, r, b);
        }

        protected virtual void OnLayout(bool changed, int left, int top, int right, int bottom)
        {
        }

        public void BringToFront()
        {
        }
    }

    public class ViewGroup : View
    {
        readonly System.Collections.Generic.List<View> children = new System.Collections.Generic.List<View>();

        public ViewGroup(Android.Content.Context context) : base(context)
        {
        }

        internal System.Collections.Generic.IReadOnlyList<View> Children => children;

        internal void AddChild(View child)
        {
            children.Add(child);
        }

        // Each child fills its parent, as in a frame layout.
        protected override void OnLayout(bool changed, int left, int top, int right, int bottom)
        {
            foreach (View child in children)
                child.Layout(0, 0, right - left, bottom - top);
        }

        public class LayoutParams
        {
            public const int MatchParent = -1;
            public const int WrapContent = -2;

            public LayoutParams(int width, int height)
            {
                Width = width;
                Height = height;
            }

            public int Width { get; set; }

            public int Height { get; set; }
        }
    }
}

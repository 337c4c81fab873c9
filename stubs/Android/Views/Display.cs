// Stand-in for Android.Views.IWindowManager and Display (Android host): the screen whose size the activity reads.
namespace Android.Views
{
    public interface IWindowManager
    {
        Display DefaultDisplay { get; }
    }

    /// <summary>
    /// Offers only GetSize; Android's Display also reports things such as rotation and refresh
    /// rate.
    /// </summary>
    public sealed class Display
    {
        int width, height;

        internal Display(int width, int height)
        {
            SetSize(width, height);
        }

        internal void SetSize(int width, int height)
        {
            this.width = width;
            this.height = height;
        }

        public void GetSize(Android.Graphics.Point outSize)
        {
            outSize.X = width;
            outSize.Y = height;
        }
    }

    sealed class WindowManagerImpl : IWindowManager
    {
        public WindowManagerImpl(int width, int height)
        {
            DefaultDisplay = new Display(width, height);
        }

        public Display DefaultDisplay { get; }
    }
}

// Stand-in for Android.Graphics.Point (Android host): an integer point, filled in by Display.GetSize.
namespace Android.Graphics
{
    public class Point
    {
        public int X { get; set; }
        public int Y { get; set; }
    }
}

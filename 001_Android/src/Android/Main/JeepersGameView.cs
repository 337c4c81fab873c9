/*
 * Wraps CocosSharp's game view, passing the Android context unchanged to its base constructor.
 */
using Android.Content;
using CocosSharp;

namespace Jeepers.Droid
{
    internal class JeepersGameView : CCGameView
    {
        public JeepersGameView(Context context)
            : base(context)
        {
            
        }
    }
}

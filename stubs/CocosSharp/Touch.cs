// Stand-in for the CocosSharp engine (nothing is drawn): touches, touch listeners and the delivery of a host tap.
using System;
using System.Collections.Generic;

namespace CocosSharp
{
    public class CCTouch
    {
        internal CCTouch(CCPoint location, CCPoint locationOnScreen)
        {
            Location = location;
            LocationOnScreen = locationOnScreen;
        }

        // Design coordinates, origin bottom left.
        public CCPoint Location { get; }

        // Screen pixels, origin top left.
        public CCPoint LocationOnScreen { get; }
    }

    public class CCEvent
    {
        internal CCEvent()
        {
        }
    }

    public abstract class CCEventListener
    {
        internal CCEventListener()
        {
        }

        internal CCNode Owner;
    }

    public class CCEventListenerTouchAllAtOnce : CCEventListener
    {
        public Action<List<CCTouch>, CCEvent> OnTouchesBegan { get; set; }

        /// <summary>
        /// Tap calls only OnTouchesBegan and then OnTouchesEnded, each with a one-touch list, so
        /// this callback and OnTouchesCancelled are not raised there.
        /// </summary>
        public Action<List<CCTouch>, CCEvent> OnTouchesMoved { get; set; }

        public Action<List<CCTouch>, CCEvent> OnTouchesEnded { get; set; }

        public Action<List<CCTouch>, CCEvent> OnTouchesCancelled { get; set; }
    }

    public class CCEventListenerTouchOneByOne : CCEventListener
    {
        /// <summary>
        /// CocosSharp's one-by-one listener also has OnTouchMoved, OnTouchEnded and
        /// OnTouchCancelled, but this stub has only the begin callback, so a listener that claims a
        /// touch in Tap gets no later phase.
        /// </summary>
        public bool IsSwallowTouches { get; set; }

        // Returns true to claim the touch.
        public Func<CCTouch, CCEvent, bool> OnTouchBegan { get; set; }
    }

    internal static class TouchDispatch
    {
        // The topmost visible, enabled item of a visible, enabled menu under the point gets its callback;
        // otherwise the listeners of the running scene hear the touch begin, then end (topmost node first).
        public static void Tap(CCGameView view, CCPoint location)
        {
            var director = view.Director;
            var scene = director.RunningScene;
            if (scene == null)
                return;

            var visible = new List<CCNode>();
            scene.CollectInDrawOrder(visible, true);
            CCMenuItem hit = null;
            foreach (var node in visible)
            {
                if (node is CCMenuItem item && item.Enabled && item.Parent is CCMenu menu && menu.Enabled
                    && item.BoundingBoxTransformedToWorld.ContainsPoint(location))
                    hit = item;
            }
            if (hit != null)
            {
                hit.Activate();
                return;
            }

            var touch = new CCTouch(location, ToScreen(view, location));
            var touchEvent = new CCEvent();
            var all = new List<CCNode>();
            scene.CollectInDrawOrder(all, false);
            all.Reverse();
            var listeners = new List<CCEventListener>();
            foreach (var node in all)
                if (!node.paused)
                    listeners.AddRange(node.listeners);

            bool StillListening(CCEventListener l) => director.RunningScene == scene && l.Owner != null && l.Owner.Scene == scene;

            bool swallowed = false;
            foreach (var listener in listeners)
            {
                if (listener is CCEventListenerTouchOneByOne one && one.OnTouchBegan != null && StillListening(one)
                    && one.OnTouchBegan(touch, touchEvent) && one.IsSwallowTouches)
                {
                    swallowed = true;
                    break;
                }
            }
            if (!swallowed)
                foreach (var listener in listeners)
                    if (listener is CCEventListenerTouchAllAtOnce many && many.OnTouchesBegan != null && StillListening(many))
                        many.OnTouchesBegan(new List<CCTouch> { touch }, touchEvent);
            if (!swallowed)
                foreach (var listener in listeners)
                    if (listener is CCEventListenerTouchAllAtOnce many && many.OnTouchesEnded != null && StillListening(many))
                        many.OnTouchesEnded(new List<CCTouch> { touch }, touchEvent);
        }

        static CCPoint ToScreen(CCGameView view, CCPoint location)
        {
            var design = view.DesignSize;
            float sx = view.Width > 0 && design.Width > 0 ? view.Width / design.Width : 1f;
            float sy = view.Height > 0 && design.Height > 0 ? view.Height / design.Height : 1f;
            return new CCPoint(location.X * sx, (design.Height - location.Y) * sy);
        }
    }
}

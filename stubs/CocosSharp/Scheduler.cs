// Stand-in for the CocosSharp engine (nothing is drawn): per-node scheduled callbacks, run by the view's ticks.
using System;
using System.Collections.Generic;

namespace CocosSharp
{
    public partial class CCNode
    {
        readonly List<ScheduledCallback> schedules = new List<ScheduledCallback>();

        // Every interval seconds (every tick when 0), forever, with no delay.
        public void Schedule(Action<float> selector, float interval) => AddSchedule(selector, interval, 0, true, 0f);

        // First after delay (or after interval when there is no delay), then repeat more times every interval.
        public void Schedule(Action<float> selector, float interval, uint repeat, float delay) =>
            AddSchedule(selector, interval, repeat, repeat == uint.MaxValue, delay);

        void AddSchedule(Action<float> selector, float interval, uint repeat, bool forever, float delay)
        {
            if (selector == null)
                return;
            var entry = FindSchedule(selector);
            if (entry == null)
            {
                entry = new ScheduledCallback { Selector = selector, Waiting = delay > 0f };
                schedules.Add(entry);
            }
            entry.Interval = Math.Max(0f, interval);
            entry.Repeat = repeat;
            entry.Forever = forever;
            entry.Delay = delay;
        }

        ScheduledCallback FindSchedule(Action<float> selector)
        {
            foreach (var entry in schedules)
                if (entry.Selector.Equals(selector))
                    return entry;
            return null;
        }

        public void Unschedule(Action<float> selector)
        {
            var entry = selector == null ? null : FindSchedule(selector);
            if (entry != null)
            {
                entry.Removed = true;
                schedules.Remove(entry);
            }
        }

        public void UnscheduleAll()
        {
            foreach (var entry in schedules)
                entry.Removed = true;
            schedules.Clear();
        }

        /// <summary>
        /// In this stub, callbacks run only when the host calls CCGameView.Tick, with the step the
        /// host passes. In CocosSharp, the engine's own scheduler drives them from its update loop.
        /// </summary>
        internal void TickSchedules(float dt)
        {
            if (paused)
                return;
            foreach (var entry in schedules.ToArray())
            {
                if (entry.Removed)
                    continue;
                entry.Elapsed += dt;
                float passed;
                if (entry.Waiting)
                {
                    if (entry.Elapsed < entry.Delay)
                        continue;
                    passed = entry.Elapsed;
                    entry.Elapsed -= entry.Delay;
                    entry.Waiting = false;
                }
                else
                {
                    if (entry.Interval > 0f && entry.Elapsed < entry.Interval)
                        continue;
                    passed = entry.Elapsed;
                    entry.Elapsed = 0f;
                }

                entry.Fired++;
                // A last run leaves the list first, so the callback may schedule itself again.
                if (!entry.Forever && entry.Fired > entry.Repeat)
                    Unschedule(entry.Selector);
                entry.Selector(passed);
            }
        }

        sealed class ScheduledCallback
        {
            public Action<float> Selector;
            public float Interval;
            public uint Repeat;
            public bool Forever;
            public float Delay;
            public bool Waiting;
            public float Elapsed;
            public uint Fired;
            public bool Removed;
        }
    }
}

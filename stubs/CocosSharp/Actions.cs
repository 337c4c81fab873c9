// Stand-in for the CocosSharp engine (nothing is drawn): actions are templates whose runs keep their own state and advance with the view's ticks.
using System;
using System.Threading.Tasks;

namespace CocosSharp
{
    public abstract class CCAction
    {
        internal CCAction()
        {
        }

        public int Tag { get; set; } = -1;

        // Begins one run of this action on the target (start values are read now).
        internal abstract ActionRun Start(CCNode target);
    }

    public abstract class CCFiniteTimeAction : CCAction
    {
        internal readonly float Duration;

        internal CCFiniteTimeAction(float duration)
        {
            Duration = Math.Max(0f, duration);
        }
    }

    public abstract class CCActionInterval : CCFiniteTimeAction
    {
        internal CCActionInterval(float duration) : base(duration)
        {
        }
    }

    public class CCMoveTo : CCActionInterval
    {
        readonly CCPoint end;

        public CCMoveTo(float duration, CCPoint position) : base(duration)
        {
            end = position;
        }

        internal override ActionRun Start(CCNode target)
        {
            var from = target.Position;
            return new TimedRun(Duration, t => target.Position =
                new CCPoint(Lerp.Of(from.X, end.X, t), Lerp.Of(from.Y, end.Y, t)));
        }
    }

    public class CCScaleTo : CCActionInterval
    {
        readonly float endX, endY;

        public CCScaleTo(float duration, float scale) : this(duration, scale, scale)
        {
        }

        public CCScaleTo(float duration, float scaleX, float scaleY) : base(duration)
        {
            endX = scaleX;
            endY = scaleY;
        }

        internal override ActionRun Start(CCNode target)
        {
            float fromX = target.ScaleX, fromY = target.ScaleY;
            return new TimedRun(Duration, t =>
            {
                target.ScaleX = Lerp.Of(fromX, endX, t);
                target.ScaleY = Lerp.Of(fromY, endY, t);
            });
        }
    }

    public class CCRotateTo : CCActionInterval
    {
        readonly float angle;

        public CCRotateTo(float duration, float deltaAngle) : base(duration)
        {
            angle = deltaAngle;
        }

        internal override ActionRun Start(CCNode target)
        {
            float from = target.Rotation;
            float diff = (angle - from) % 360f;
            if (diff > 180f)
                diff -= 360f;
            if (diff < -180f)
                diff += 360f;
            return new TimedRun(Duration, t => target.Rotation = from + diff * t);
        }
    }

    public class CCRotateBy : CCActionInterval
    {
        readonly float delta;

        public CCRotateBy(float duration, float deltaAngle) : base(duration)
        {
            delta = deltaAngle;
        }

        internal override ActionRun Start(CCNode target)
        {
            float from = target.Rotation;
            return new TimedRun(Duration, t => target.Rotation = from + delta * t);
        }
    }

    public class CCTintTo : CCActionInterval
    {
        readonly CCColor3B end;

        public CCTintTo(float duration, byte red, byte green, byte blue) : base(duration)
        {
            end = new CCColor3B(red, green, blue);
        }

        internal override ActionRun Start(CCNode target)
        {
            var from = target.Color;
            return new TimedRun(Duration, t => target.Color =
                new CCColor3B(Lerp.Byte(from.R, end.R, t), Lerp.Byte(from.G, end.G, t), Lerp.Byte(from.B, end.B, t)));
        }
    }

    public class CCFadeIn : CCActionInterval
    {
        public CCFadeIn(float duration) : base(duration)
        {
        }

        internal override ActionRun Start(CCNode target)
        {
            byte from = target.Opacity;
            return new TimedRun(Duration, t => target.Opacity = Lerp.Byte(from, 255, t));
        }
    }

    public class CCFadeOut : CCActionInterval
    {
        public CCFadeOut(float duration) : base(duration)
        {
        }

        internal override ActionRun Start(CCNode target)
        {
            byte from = target.Opacity;
            return new TimedRun(Duration, t => target.Opacity = Lerp.Byte(from, 0, t));
        }
    }

    // Frames × delay long; every frame is the same placeholder, so nothing changes on the node.
    public class CCAnimate : CCActionInterval
    {
        public CCAnimate(CCAnimation animation) : base(animation == null ? 0f : animation.Duration)
        {
        }

        internal override ActionRun Start(CCNode target) => new TimedRun(Duration, t => { });
    }

    public class CCSequence : CCActionInterval
    {
        readonly CCFiniteTimeAction[] actions;

        public CCSequence(params CCFiniteTimeAction[] actions) : base(TotalDuration(actions))
        {
            this.actions = Array.FindAll(actions ?? new CCFiniteTimeAction[0], a => a != null);
        }

        static float TotalDuration(CCFiniteTimeAction[] actions)
        {
            float total = 0f;
            foreach (var action in actions ?? new CCFiniteTimeAction[0])
                if (action != null)
                    total += action.Duration;
            return total;
        }

        internal override ActionRun Start(CCNode target) => new SequenceRun(target, actions);
    }

    public class CCRepeatForever : CCActionInterval
    {
        readonly CCFiniteTimeAction inner;

        public CCRepeatForever(CCFiniteTimeAction action) : base(float.PositiveInfinity)
        {
            inner = action;
        }

        internal override ActionRun Start(CCNode target) => new RepeatRun(target, inner);
    }

    public class CCEaseInOut : CCActionInterval
    {
        readonly CCActionInterval inner;
        readonly float rate;

        public CCEaseInOut(CCActionInterval action, float rate) : base(action == null ? 0f : action.Duration)
        {
            inner = action;
            this.rate = rate;
        }

        internal override ActionRun Start(CCNode target) => Ease.Wrap(inner, target, t =>
        {
            t *= 2f;
            if (t < 1f)
                return 0.5f * (float)Math.Pow(t, rate);
            return 1f - 0.5f * (float)Math.Pow(2f - t, rate);
        });
    }

    public class CCEaseBounceIn : CCActionInterval
    {
        readonly CCActionInterval inner;

        public CCEaseBounceIn(CCActionInterval action) : base(action == null ? 0f : action.Duration)
        {
            inner = action;
        }

        internal override ActionRun Start(CCNode target) => Ease.Wrap(inner, target, t => 1f - Ease.Bounce(1f - t));
    }

    public class CCEaseBounceOut : CCActionInterval
    {
        readonly CCActionInterval inner;

        public CCEaseBounceOut(CCActionInterval action) : base(action == null ? 0f : action.Duration)
        {
            inner = action;
        }

        internal override ActionRun Start(CCNode target) => Ease.Wrap(inner, target, Ease.Bounce);
    }

    public class CCEaseBackIn : CCActionInterval
    {
        readonly CCActionInterval inner;

        public CCEaseBackIn(CCActionInterval action) : base(action == null ? 0f : action.Duration)
        {
            inner = action;
        }

        internal override ActionRun Start(CCNode target) => Ease.Wrap(inner, target, t => t * t * ((Ease.Overshoot + 1f) * t - Ease.Overshoot));
    }

    public class CCEaseBackOut : CCActionInterval
    {
        readonly CCActionInterval inner;

        public CCEaseBackOut(CCActionInterval action) : base(action == null ? 0f : action.Duration)
        {
            inner = action;
        }

        internal override ActionRun Start(CCNode target) => Ease.Wrap(inner, target, t =>
        {
            t -= 1f;
            return t * t * ((Ease.Overshoot + 1f) * t + Ease.Overshoot) + 1f;
        });
    }

    // Instant: fires when reached.
    public class CCCallFunc : CCFiniteTimeAction
    {
        readonly Action selector;

        public CCCallFunc(Action selector) : base(0f)
        {
            this.selector = selector;
        }

        internal override ActionRun Start(CCNode target) => new TimedRun(0f, t => selector?.Invoke());
    }

    // Instant: fires when reached, with the node that runs it and the data.
    public class CCCallFuncND : CCFiniteTimeAction
    {
        readonly Action<CCNode, object> selector;
        readonly object data;

        public CCCallFuncND(Action<CCNode, object> selector, object data) : base(0f)
        {
            this.selector = selector;
            this.data = data;
        }

        internal override ActionRun Start(CCNode target) => new TimedRun(0f, t => selector?.Invoke(target, data));
    }

    // One run of an action on one node.
    internal abstract class ActionRun
    {
        public bool Done;
        public bool Stopped;
        public TaskCompletionSource<bool> Completion;

        // Advances by dt; once done, returns the part of dt it did not use.
        public abstract float Step(float dt);

        public void Stop()
        {
            Stopped = true;
            Completion?.TrySetResult(Done);
        }
    }

    // Calls Update with the progress 0..1; a zero-length run calls Update(1) once, on its first step.
    internal sealed class TimedRun : ActionRun
    {
        readonly float duration;
        float elapsed;
        public readonly Action<float> Update;

        public TimedRun(float duration, Action<float> update)
        {
            this.duration = duration;
            Update = update;
        }

        public override float Step(float dt)
        {
            elapsed += dt;
            if (duration <= 0f)
            {
                Done = true;
                Update(1f);
                return elapsed;
            }
            Update(Math.Min(1f, elapsed / duration));
            if (elapsed < duration)
                return 0f;
            Done = true;
            return elapsed - duration;
        }
    }

    internal sealed class SequenceRun : ActionRun
    {
        readonly CCNode target;
        readonly CCFiniteTimeAction[] actions;
        int index;
        ActionRun current;

        public SequenceRun(CCNode target, CCFiniteTimeAction[] actions)
        {
            this.target = target;
            this.actions = actions;
        }

        public override float Step(float dt)
        {
            while (index < actions.Length)
            {
                if (current == null)
                    current = actions[index].Start(target);
                float left = current.Step(dt);
                if (!current.Done)
                    return 0f;
                current = null;
                index++;
                dt = left;
            }
            Done = true;
            return dt;
        }
    }

    internal sealed class RepeatRun : ActionRun
    {
        readonly CCNode target;
        readonly CCFiniteTimeAction inner;
        ActionRun current;

        public RepeatRun(CCNode target, CCFiniteTimeAction inner)
        {
            this.target = target;
            this.inner = inner;
        }

        public override float Step(float dt)
        {
            if (inner == null)
                return 0f;
            // An instant inner action runs once a tick; a timed one as often as the time allows.
            for (int rounds = 0; rounds < 1000; rounds++)
            {
                if (current == null)
                    current = inner.Start(target);
                float left = current.Step(dt);
                if (!current.Done)
                    break;
                current = null;
                if (inner.Duration <= 0f || left <= 0f)
                    break;
                dt = left;
            }
            return 0f;
        }
    }

    internal static class Ease
    {
        public const float Overshoot = 1.70158f;

        // Runs the inner action with its progress passed through the curve; other inner runs are left as they are.
        public static ActionRun Wrap(CCActionInterval inner, CCNode target, Func<float, float> curve)
        {
            if (inner == null)
                return new TimedRun(0f, t => { });
            var run = inner.Start(target);
            // CocosSharp eases the progress of any interval action it wraps, so an eased sequence
            // or repeat there follows the curve, but here it runs at its plain pace.
            if (run is TimedRun timed)
                return new TimedRun(inner.Duration, t => timed.Update(curve(t)));
            return run;
        }

        public static float Bounce(float t)
        {
            if (t < 1f / 2.75f)
                return 7.5625f * t * t;
            if (t < 2f / 2.75f)
            {
                t -= 1.5f / 2.75f;
                return 7.5625f * t * t + 0.75f;
            }
            if (t < 2.5f / 2.75f)
            {
                t -= 2.25f / 2.75f;
                return 7.5625f * t * t + 0.9375f;
            }
            t -= 2.625f / 2.75f;
            return 7.5625f * t * t + 0.984375f;
        }
    }

    internal static class Lerp
    {
        public static float Of(float from, float to, float t) => from + (to - from) * t;

        public static byte Byte(byte from, byte to, float t) =>
            (byte)Math.Max(0, Math.Min(255, (int)Math.Round(from + (to - from) * t)));
    }
}

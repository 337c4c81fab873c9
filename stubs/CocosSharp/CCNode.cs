// Stand-in for the CocosSharp engine (nothing is drawn): the node tree with its geometry, actions and touch listeners.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace CocosSharp
{
    public partial class CCNode
    {
        internal static readonly CCPoint AnchorMiddle = new CCPoint(0.5f, 0.5f);

        readonly List<CCNode> children = new List<CCNode>();
        readonly List<ActionRun> runningActions = new List<ActionRun>();
        internal readonly List<CCEventListener> listeners = new List<CCEventListener>();
        internal CCSize contentSize;
        internal bool paused;
        CCPoint position;

        public CCNode()
        {
        }

        // Tree

        public CCNode Parent { get; private set; }

        // A snapshot: the tree may change while the caller loops over it.
        public IReadOnlyList<CCNode> Children => children.ToArray();

        public int Tag { get; set; } = -1;

        /// <summary>
        /// Here only AddChild sets the order. CocosSharp also lets the game set ZOrder directly,
        /// which reorders the node among its siblings.
        /// </summary>
        public int ZOrder { get; private set; }

        public object UserData { get; set; }

        public void AddChild(CCNode child) => AddChild(child, child == null ? 0 : child.ZOrder, child == null ? -1 : child.Tag);

        public void AddChild(CCNode child, int zOrder) => AddChild(child, zOrder, child == null ? -1 : child.Tag);

        public void AddChild(CCNode child, int zOrder, int tag)
        {
            if (child == null)
                throw new ArgumentNullException(nameof(child));
            if (child == this)
                throw new ArgumentException("A node cannot be its own child.", nameof(child));
            if (child.Parent != null)
                child.Parent.RemoveChild(child, false);

            child.ZOrder = zOrder;
            // CocosSharp gives the child whatever tag is passed, 0 included. Here a tag of 0
            // leaves the child's own tag as it was.
            if (tag != 0) // 0 is "no tag": the game tags its menu items first, then adds them with 0
                child.Tag = tag;
            child.Parent = this;
            int index = children.Count;
            while (index > 0 && children[index - 1].ZOrder > zOrder)
                index--;
            children.Insert(index, child);

            ChildAdded(child);
            if (IsRunning)
                child.OnEnter();
        }

        internal virtual void ChildAdded(CCNode child)
        {
        }

        public void RemoveChild(CCNode child, bool cleanup = true)
        {
            if (child == null || child.Parent != this)
                return;
            if (IsRunning)
                child.OnExit();
            if (cleanup)
                child.Cleanup();
            children.Remove(child);
            child.Parent = null;
        }

        public void RemoveChildByTag(int tag, bool cleanup = true) => RemoveChild(GetChildByTag(tag), cleanup);

        public void RemoveAllChildren(bool cleanup = true)
        {
            foreach (var child in children.ToArray())
                RemoveChild(child, cleanup);
        }

        public CCNode GetChildByTag(int tag)
        {
            foreach (var child in children)
                if (child.Tag == tag)
                    return child;
            return null;
        }

        internal List<CCNode> ChildList => children;

        // Scene, view and director: reached through the scene the node is in (null when it is in none).

        internal CCScene Scene
        {
            get
            {
                var node = this;
                while (node.Parent != null)
                    node = node.Parent;
                return node as CCScene;
            }
        }

        public CCGameView GameView => Scene?.View;

        public CCDirector Director => GameView?.Director;

        internal bool IsRunning
        {
            get
            {
                var scene = Scene;
                return scene != null && scene.View != null && scene.View.Director.RunningScene == scene;
            }
        }

        public virtual void OnEnter()
        {
            foreach (var child in children.ToArray())
                child.OnEnter();
        }

        public virtual void OnExit()
        {
            foreach (var child in children.ToArray())
                child.OnExit();
        }

        public void Cleanup()
        {
            StopAllActions();
            UnscheduleAll();
            foreach (var child in children.ToArray())
                child.Cleanup();
        }

        public void Pause() => paused = true;

        public void Resume() => paused = false;

        // Appearance and geometry

        public bool Visible { get; set; } = true;

        public CCColor3B Color { get; set; } = CCColor3B.White;

        public byte Opacity { get; set; } = 255;

        public CCPoint Position
        {
            get => position;
            set => position = value;
        }

        public float PositionX
        {
            get => position.X;
            set => position.X = value;
        }

        public float PositionY
        {
            get => position.Y;
            set => position.Y = value;
        }

        public CCPoint AnchorPoint { get; set; }

        public float ScaleX { get; set; } = 1f;

        public float ScaleY { get; set; } = 1f;

        public float Scale
        {
            get => ScaleX;
            set
            {
                ScaleX = value;
                ScaleY = value;
            }
        }

        // Degrees, clockwise.
        public float Rotation { get; set; }

        /// <summary>
        /// ContentSize has no setter here, unlike CocosSharp, where the game can set it. Each node
        /// type sizes itself through a GetContentSize override instead.
        /// </summary>
        public CCSize ContentSize => GetContentSize();

        internal virtual CCSize GetContentSize() => contentSize;

        public CCSize ScaledContentSize
        {
            get
            {
                var size = ContentSize;
                return new CCSize(size.Width * ScaleX, size.Height * ScaleY);
            }
        }

        // In the parent's space.
        public CCRect BoundingBox => NodeToParent().Apply(LocalRect());

        public CCRect BoundingBoxTransformedToWorld => NodeToWorld().Apply(LocalRect());

        CCRect LocalRect()
        {
            var size = ContentSize;
            return new CCRect(0f, 0f, size.Width, size.Height);
        }

        internal Affine NodeToParent()
        {
            var size = ContentSize;
            return Affine.ForNode(position, AnchorPoint.X * size.Width, AnchorPoint.Y * size.Height, ScaleX, ScaleY, Rotation);
        }

        internal Affine NodeToWorld()
        {
            var result = NodeToParent();
            for (var node = Parent; node != null; node = node.Parent)
                result = node.NodeToParent().Then(result);
            return result;
        }

        // Actions: each run keeps its own state, so one action may run several times or on several nodes.

        public void RunAction(CCAction action)
        {
            if (action != null)
                runningActions.Add(action.Start(this));
        }

        public Task RunActionAsync(CCAction action)
        {
            if (action == null)
                return Task.CompletedTask;
            var run = action.Start(this);
            run.Completion = new TaskCompletionSource<bool>();
            runningActions.Add(run);
            return run.Completion.Task;
        }

        public void StopAllActions()
        {
            var runs = runningActions.ToArray();
            runningActions.Clear();
            foreach (var run in runs)
                run.Stop();
        }

        internal void TickActions(float dt)
        {
            if (paused)
                return;
            foreach (var run in runningActions.ToArray())
            {
                if (run.Stopped)
                    continue;
                run.Step(dt);
                if (run.Done && runningActions.Remove(run))
                    run.Stop();
            }
        }

        // Touch listeners belong to a node; they hear taps while that node is in the running scene.

        public void AddEventListener(CCEventListener listener, CCNode node = null)
        {
            if (listener == null)
                return;
            var owner = node ?? this;
            listener.Owner?.listeners.Remove(listener);
            listener.Owner = owner;
            owner.listeners.Add(listener);
        }

        // Draw order: children below zero, the node, then the other children.
        internal void CollectInDrawOrder(List<CCNode> into, bool visibleOnly)
        {
            if (visibleOnly && !Visible)
                return;
            int i = 0;
            for (; i < children.Count && children[i].ZOrder < 0; i++)
                children[i].CollectInDrawOrder(into, visibleOnly);
            into.Add(this);
            for (; i < children.Count; i++)
                children[i].CollectInDrawOrder(into, visibleOnly);
        }
    }

    // A 2D affine map: x' = A x + C y + Tx, y' = B x + D y + Ty.
    internal struct Affine
    {
        public float A, B, C, D, Tx, Ty;

        public static Affine ForNode(CCPoint position, float anchorX, float anchorY, float scaleX, float scaleY, float rotationDegrees)
        {
            double radians = rotationDegrees * Math.PI / 180.0;
            float cos = (float)Math.Cos(radians), sin = (float)Math.Sin(radians);
            var m = new Affine { A = scaleX * cos, B = -scaleX * sin, C = scaleY * sin, D = scaleY * cos };
            m.Tx = position.X - (m.A * anchorX + m.C * anchorY);
            m.Ty = position.Y - (m.B * anchorX + m.D * anchorY);
            return m;
        }

        // This map applied after the inner one.
        public Affine Then(Affine inner)
        {
            return new Affine
            {
                A = A * inner.A + C * inner.B,
                B = B * inner.A + D * inner.B,
                C = A * inner.C + C * inner.D,
                D = B * inner.C + D * inner.D,
                Tx = A * inner.Tx + C * inner.Ty + Tx,
                Ty = B * inner.Tx + D * inner.Ty + Ty
            };
        }

        public CCPoint Apply(CCPoint p) => new CCPoint(A * p.X + C * p.Y + Tx, B * p.X + D * p.Y + Ty);

        // The axis-aligned box around the mapped rectangle.
        public CCRect Apply(CCRect r)
        {
            var p1 = Apply(new CCPoint(r.MinX, r.MinY));
            var p2 = Apply(new CCPoint(r.MaxX, r.MinY));
            var p3 = Apply(new CCPoint(r.MinX, r.MaxY));
            var p4 = Apply(new CCPoint(r.MaxX, r.MaxY));
            float minX = Math.Min(Math.Min(p1.X, p2.X), Math.Min(p3.X, p4.X));
            float maxX = Math.Max(Math.Max(p1.X, p2.X), Math.Max(p3.X, p4.X));
            float minY = Math.Min(Math.Min(p1.Y, p2.Y), Math.Min(p3.Y, p4.Y));
            float maxY = Math.Max(Math.Max(p1.Y, p2.Y), Math.Max(p3.Y, p4.Y));
            return new CCRect(minX, minY, maxX - minX, maxY - minY);
        }
    }
}

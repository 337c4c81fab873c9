// Stand-in for the CocosSharp engine (nothing is drawn): the game view (ticked and tapped by the host), its director, scenes and layers.
using System;
using System.Collections.Generic;

namespace CocosSharp
{
    public class CCGameView : Android.Views.View
    {
        bool created;

        public CCGameView(Android.Content.Context context) : base(context)
        {
            Director = new CCDirector();
        }

        // Raised once, the first time the host lays the view out.
        public event EventHandler ViewCreated;

        public CCSizeI DesignResolution { get; set; } = new CCSizeI(800, 480);

        public CCViewResolutionPolicy ResolutionPolicy { get; set; } = CCViewResolutionPolicy.ShowAll;

        public CCDirector Director { get; }

        public void RunWithScene(CCScene scene) => Director.RunWithScene(scene);

        protected override void OnLayout(bool changed, int left, int top, int right, int bottom)
        {
            base.OnLayout(changed, left, top, right, bottom);
            if (created)
                return;
            created = true;
            ViewCreated?.Invoke(this, EventArgs.Empty);
        }

        // Host: one frame of the running scene: every scheduled callback that is due, then every running action.
        public void Tick(float seconds)
        {
            var scene = Director.RunningScene;
            if (scene == null)
                return;
            foreach (var node in NodesOf(scene))
            {
                if (Director.RunningScene != scene)
                    return;
                if (node.Scene == scene)
                    node.TickSchedules(seconds);
            }
            foreach (var node in NodesOf(scene))
            {
                if (Director.RunningScene != scene)
                    return;
                if (node.Scene == scene)
                    node.TickActions(seconds);
            }
        }

        // Host: one tap at a point in design coordinates (origin bottom left).
        public void Tap(CCPoint location) => TouchDispatch.Tap(this, location);

        static List<CCNode> NodesOf(CCScene scene)
        {
            var nodes = new List<CCNode>();
            scene.CollectInDrawOrder(nodes, false);
            return nodes;
        }

        internal CCSize DesignSize => new CCSize(DesignResolution.Width, DesignResolution.Height);
    }

    // Switches scenes at once. The top of the stack is the running scene.
    public class CCDirector
    {
        readonly List<CCScene> scenes = new List<CCScene>();

        internal CCDirector()
        {
        }

        public CCScene RunningScene => scenes.Count == 0 ? null : scenes[scenes.Count - 1];

        // True once the last scene has been popped.
        public bool IsEnded { get; private set; }

        internal void RunWithScene(CCScene scene)
        {
            if (RunningScene == null)
                PushScene(scene);
            else
                ReplaceScene(scene);
        }

        public void ReplaceScene(CCScene scene)
        {
            if (scene == null || scene == RunningScene)
                return;
            var old = RunningScene;
            if (old != null)
            {
                old.OnExit();
                scenes.Remove(old);
            }
            Enter(scene);
        }

        // The scene below keeps its state and gets no ticks or taps until it is on top again.
        public void PushScene(CCScene scene)
        {
            if (scene == null || scene == RunningScene)
                return;
            RunningScene?.OnExit();
            Enter(scene);
        }

        public void PopScene()
        {
            var old = RunningScene;
            if (old == null)
                return;
            old.OnExit();
            scenes.Remove(old);
            if (scenes.Count == 0)
                IsEnded = true;
            else
                RunningScene.OnEnter();
        }

        void Enter(CCScene scene)
        {
            scenes.Remove(scene);
            scenes.Add(scene);
            IsEnded = false;
            scene.OnEnter();
        }
    }

    public class CCScene : CCNode
    {
        internal readonly CCGameView View;

        public CCScene(CCGameView gameView)
        {
            View = gameView;
        }

        internal override CCSize GetContentSize() => View == null ? DefaultDesignSize : View.DesignSize;

        internal static readonly CCSize DefaultDesignSize = new CCSize(800f, 480f);
    }

    public class CCLayer : CCNode
    {
        public CCLayer()
        {
        }

        // The design resolution.
        internal override CCSize GetContentSize() => GameView == null ? CCScene.DefaultDesignSize : GameView.DesignSize;
    }

    public class CCLayerColor : CCLayer
    {
        public CCLayerColor()
        {
        }
    }
}

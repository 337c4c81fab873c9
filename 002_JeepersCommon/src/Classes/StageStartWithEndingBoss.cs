/*
 * Shows a stage-intro cut scene on a black background with a title, a message, cut-scene music and
 * a boss animation chosen by stage number. It pops its own scene either from a timer or on the
 * first touch. GameStart is scheduled with a 1 second interval, 0 repeats and a 10 second delay,
 * so it fires once after about ten seconds.
 */
using System.Collections.Generic;
using CocosSharp;
using CocosDenshion;
using Microsoft.Xna.Framework;
using Jeepers.Control;
using Jeepers.Model;


namespace Jeepers.Classes
{
    class StageStartWithEndingBoss : StandardMenuLayer
    {

        public StageStartWithEndingBoss (string title, string message, int stage) : base(GameVars.blackBackgroundGraphic, false)
        {
            int titleFontSize = 40;
            AddBackground (false);
            ShowMenuTitle (title, titleFontSize);
            AddCenteredMessage (message, 23, 350, 250);

            soundBoard.PlayMusic(GameVars.cutSceneMusic, 0.85f, false);
            Schedule (GameStart, 1.0f, 0, 10);
            CreateTouchListener ();
            Animator animator = new Animator ();
            // The animation is anchored 250 left of and 100 above board centre.
            animator.Animate(this, new CCPoint (GameVars.gameBoardCenter.X-250, GameVars.gameBoardCenter.Y + 100), GameVars.getCutSceneStageBossAnim(stage), 1, 100,100, 0.125f);

        }
        private void GameStart(float dt)
        {
            Director.PopScene ();
        }
        private void CreateTouchListener()
        {
            var touchListener = new CCEventListenerTouchAllAtOnce();
            touchListener.OnTouchesBegan = HandleTouchesBegan;
            AddEventListener(touchListener);
        }
        private void HandleTouchesBegan(List<CCTouch> arg1, CCEvent arg2)
        {
            // Any touch pops the scene at once, without waiting for the timer.
            Director.PopScene (); 
        }
    }
}

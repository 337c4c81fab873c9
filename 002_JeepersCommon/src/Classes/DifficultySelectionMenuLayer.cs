/*
 * Builds a screen where the player picks one of three difficulty settings before choosing a level.
 * The constructor lays out a centered background, a snow overlay for the Christmas pack, a
 * vertical menu of three pulsing image buttons tagged 1 to 3, a title label and a home button in
 * the top-right corner. Each difficulty callback writes a starting hardness and a per-step
 * increment into the shared GameVars settings and then opens the level selection screen, so both
 * values are in place before that screen is built. The home button goes back to the main menu.
 */
using System;
using CocosSharp;
using Jeepers.Model;
using Jeepers.Control;
using Jeepers.GameEffects;

namespace Jeepers.Classes
{
   class DifficultySelectionMenuLayer: CCLayer
    {
        public CCSprite m_background;
        public CCMenu m_Menu;
        public int m_iCurrentLevel;
        public string m_sCurrentGamePack;

        /// <summary>
        /// One sound controller per layer, shared by every button callback.
        /// </summary>
        SoundControllerAdvanced soundBoard = new SoundControllerAdvanced ();
        public DifficultySelectionMenuLayer(int iCallerLevel, string sCurrentGamePack)
        { 
            m_sCurrentGamePack = sCurrentGamePack;
            base.OnEnter(); 

            var screenSize = GameVars.gameBoardSize;
            m_Menu = new CCMenu();

            //Setup background
            m_background = new CCSprite (GameVars.emptyMenuWithGraphicsGrahic);
            this.AddChild(m_background, 5);
            m_background.Position = new CCPoint(screenSize.Width / 2, screenSize.Height / 2);

            // The pack is tested through GameVars.gamePack, not the sCurrentGamePack argument; the
            // overlay sits at z-order 1000, above the background at 5 and the menu at 100.
            if (GameVars.gamePack == "JeepersChristmas") 
            {
                var snowTop = new CCSprite("snow_top_for_menu");
                this.AddChild(snowTop, 1000);
                CCPoint posController = new CCPoint(screenSize.Width / 2, screenSize.Height / 2);
                snowTop.Position = posController;

                Effects EF = new Effects();
                EF.Snow(this);

                

            }

            // The tags 1, 2 and 3 given here are the ones md_AnimateMenuItems looks up, so the
            // animation calls below must run after these items are added.
            AddMenuItem (GameVars.buttonEasyNormal, GameVars.buttonEasySelected, ActionGameEasy, 1);
            AddMenuItem (GameVars.buttonMediumNormal, GameVars.buttonMediumSelected,ActionGameMedium, 2);
            AddMenuItem (GameVars.buttonHardNormal, GameVars.buttonHardSelected, ActionGameHard, 3);

            m_Menu.AlignItemsVertically(5.0f);
            // Dividing the height by 2.2 puts the menu center a little below the middle: for a
            // height of 1024 it lands at about 465 instead of 512.
            CCPoint posMenu = new CCPoint(screenSize.Width / 2, screenSize.Height / 2.2f);
            this.AddChild (m_Menu, 100);
            m_Menu.Position = posMenu;
           

            var difficultyLabel = new CCLabel("Difficulty", GameVars.standardLabelFontB, 60, CCLabelFormat.SystemFont);
            difficultyLabel.Color = new CCColor3B(255, 255, 255);
            AddChild(difficultyLabel, 1000);
            difficultyLabel.Position = new CCPoint(screenSize.Width / 2, screenSize.Height / 2 + 140);
            //Setup Home Menu Button
            var homeMenuIcon = new CCSprite(GameVars.homeMenuIcon);
            var homeMenuIconSelected = new CCSprite(GameVars.homeMenuIcon);
            // Select
            homeMenuIconSelected.Color = new CCColor3B(128, 128, 128);
            var homeMenuItem = new CCMenuItemImage(homeMenuIcon, homeMenuIconSelected, ActionGameHome);

            var homeMenu = new CCMenu();

            homeMenu.AddChild(homeMenuItem, 10, 0);

            // Insets the home button 44 units from the top and right edges.
            homeMenu.Position = new CCPoint(screenSize.Width - 44, screenSize.Height - 44);
            homeMenu.Tag = 310;

            this.AddChild(homeMenu, 1000);
           


            md_AnimateMenuItems(1);
            md_AnimateMenuItems(2);
            md_AnimateMenuItems(3);

            m_iCurrentLevel = iCallerLevel;
              
        }
        /// <summary>
        /// Builds an image item from the normal and selected sprite names and adds it to m_Menu
        /// with iIndex as its tag, which is how GetChildByTag finds it later.
        /// </summary>
        public void AddMenuItem(string sButtonName, string sButtonSelectName, Action<object> callbackFunction, int iIndex)
        {
            CCSprite spriteButton = new CCSprite(sButtonName);
            CCSprite spriteButtonSelected = new CCSprite(sButtonSelectName);
            CCMenuItemImage buttonImage = new CCMenuItemImage(spriteButton, spriteButtonSelected, callbackFunction);
            
            CCLabel labelButton = new CCLabel(sButtonName, "Chicken Butt", 10, CCLabelFormat.SystemFont);
          
            CCMenuItem newMenuItem = new CCMenuItemImage(spriteButton, spriteButtonSelected, callbackFunction);
            newMenuItem.Tag = iIndex;
            m_Menu.AddChild(newMenuItem,100,iIndex);

        }
         /// <summary>
         /// Runs an endless pulse on the tagged menu item: scale up to 1 over one second, then down
         /// to 0.95 over half a second, both eased in and out at rate 2. Any exception from the
         /// lookup or the action is caught, so construction goes on.
         /// </summary>
         public void md_AnimateMenuItems(int iIndex)
        {
            try
            {
                var ease0 = new CCEaseInOut(new CCScaleTo(1f, 1f, 1f), 2);
                var ease1 = new CCEaseInOut(new CCScaleTo(.5f, .95f, .95f), 2);

                var action = new CCRepeatForever(new CCSequence(ease0, ease1));

                // A centered anchor makes the item pulse around its middle instead of a corner.
                m_Menu.GetChildByTag(iIndex).AnchorPoint = new CCPoint(.5f, .5f);
                m_Menu.GetChildByTag(iIndex).RunAction(action);
            }
            catch (Exception ex) 
            {
                ex.GetBaseException().ToString();
            }
        }

        public void GoLevelSelection()
        {
            soundBoard.PlaySoundEffect (GameVars.startGameMenuSound);

            // The level selection screen always receives 1 as its level argument here.
            GameController.GoToSceneUsingLayer(new LevelSelectionLayer(1, GameVars.gamePack));
        }
        public void ActionGameHome(object pSender)
        {
            soundBoard.PlaySoundEffect (GameVars.standardMenuSound);
            // Home music starts, looping, only when nothing is already playing, so a running track
            // is not restarted.
            if (!soundBoard.isMusicPlaying()) 
            {
                soundBoard.PlayMusic (GameVars.homeScreenMusic, GameVars.inGameMusicVolume, true);
            }

            GameController.GoToSceneUsingLayer(new MainMenuLayer());
        }
        public void ActionGameEasy(object pSender)
        {
            // Easy starts at 0.75 and adds 0.03125 (1/32) per step; medium and hard start at 2x
            // and 3x that value, with increments of 1.5x and 2x.
            GameVars.levelHardnessIncrementor = 0.03125f;
            GameVars.levelHardnessStart = 0.75f;
               
            GoLevelSelection();

        }
        public void ActionGameMedium(object pSender)
        {
            GameVars.levelHardnessIncrementor = 0.046875f;
            GameVars.levelHardnessStart = 1.5f;
       
            GoLevelSelection();
        }
        public void ActionGameHard(object pSender)
        {
            
            GameVars.levelHardnessIncrementor = 0.0625f;
            GameVars.levelHardnessStart = 2.25f;
       
            GoLevelSelection();
        }

        public override void OnEnter()
        {
            base.OnEnter();
         
        }
        public void schedUpdate(float dt)
        {
        }
       

    }
}

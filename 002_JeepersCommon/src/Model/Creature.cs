/*
 * Builds the game's creature objects around a CocosSharp sprite kept in the public creature field.
 * Each constructor sets the flags for one kind of piece: a roadblock-type piece at a fixed board
 * index, a piece flagged as a bullet, a moving creature that either animates from a sprite sheet
 * or floats up and down, and a plain animated sprite. Three of the constructors attach a two-part
 * health bar to the sprite: a background child with the bar itself nested inside it, each tagged
 * with a GameProperty value so it can be found again by tag. md_AddAnimatedObject replaces the
 * creature sprite, so it must run before any children are attached. All state lives in public
 * fields with no accessors.
 */
using System.Collections.Generic;
using CocosSharp;
using CocosDenshion;
using Microsoft.Xna.Framework;
using Jeepers.Utils;
using static Jeepers.Enums.JeepersEnum;

namespace Jeepers.Model
{
    public class Creature
    {
        public float m_fStrength;
        public float m_fSpeed;
        /// <summary>
        /// The sprite node everything else hangs on. The health bar is attached as its child, so a
        /// sprite assigned here after construction would not carry the bar.
        /// </summary>
        public CCSprite creature;     
        public bool m_bDestroyed;
        public bool m_bGlued;
        public bool m_bFrozen;      
        public bool m_bIsElectrifying;
        public bool m_bIsFloater;
        public string m_sCreatureSound;

        public string m_sCreatureSpawnSound;
        /// <summary>
        /// Created only by the floater/animated constructor; it stays null after the other three.
        /// </summary>
        public List<int> m_lstPtToPtActionTags;
        public bool m_bIsRoadBlockType;
        /// <summary>
        /// Set only by the first constructor; the others leave it at 0.
        /// </summary>
        public int m_iStationaryGameBoardIndex;
        public int m_iGlueCounter;
        public bool m_bIsBoss;
        public bool m_bIsShooter;
        public string m_sBulletToShoot;
        public float m_fStrengthOfBullet;
        public string m_sBulletSound;
        public bool m_bIsBullet;
        public bool m_bIsChest;
        /// <summary>
        /// Set to (-1, 1) in every constructor except the floater/animated one, which leaves the
        /// CCPoint default.
        /// </summary>
        public CCPoint m_bLastPosition;
        public float m_fElectrifyingIntensity;
        public string creatureName;                        

        /// <summary>
        /// Builds a roadblock-type piece: m_bIsRoadBlockType is true, the health bar starts hidden,
        /// the glue counter is 0, and iStationaryGameBoardIndex and fStregth are stored as given.
        /// </summary>
        public Creature( string sCreatureSpriteFileName, float fStregth, string sCreatureSound,int iStationaryGameBoardIndex, bool bIsBoss,bool bIsChest )
        {
            creatureName = sCreatureSpriteFileName;
            m_bLastPosition = new CCPoint(-1,1);
            m_bIsElectrifying = false;
            m_fElectrifyingIntensity = 0;
            m_bIsChest = bIsChest;
            m_bIsBoss = bIsBoss;
            m_bIsBullet = false;                                                 
            m_fStrength = fStregth;
            m_sCreatureSound = sCreatureSound;
            // The sprite must exist before the health-bar block below, which adds children to it.
            creature = new CCSprite(sCreatureSpriteFileName);
            CCPoint pt;

            //////////////////////////////////////////////////////
            // for health bar
            float fContentHeightOfHealthBarBackgroundParent = 0;
            CCSprite sprHealthBar = new CCSprite(GameVars.healthBar);

            CCSprite sprHealthBarBackground = new CCSprite(GameVars.healthBarBackground);
            
            // Only the background's height is halved; the bar is its child, so it is squashed by
            // the same factor on screen.
            sprHealthBarBackground.ScaleY = .5f;
            sprHealthBarBackground.Tag = (int)GameProperty.HEALTH_BAR_BACKGROUND;

            creature.AddChild(sprHealthBarBackground, 99 );

            sprHealthBar.Tag = (int)GameProperty.HEALTH_BAR_FOREGROUND;

            // The bar hangs under the background rather than the creature, so hiding or moving the
            // background also hides or moves the bar.
            creature.GetChildByTag((int)GameProperty.HEALTH_BAR_BACKGROUND).AddChild(sprHealthBar, 100);
    
            // Centres the background horizontally, 15 points above the top of the sprite's
            // bounding box; for a 40×30 sprite that is (20, 45).
            pt = new CCPoint (creature.BoundingBox.Size.Width/2, creature.BoundingBox.Size.Height+15);

            sprHealthBarBackground.Position = pt;
            fContentHeightOfHealthBarBackgroundParent = sprHealthBarBackground.ContentSize.Height/2;
            // The position is in the background's own space: x is half the bar's width, and y adds
            // half the background's content height to the bar's current Y. With a 100-wide bar, a
            // 10-high background and the bar still at the origin, that gives (50, 5).
            pt = new CCPoint(sprHealthBar.ContentSize.Width / 2, sprHealthBar.Position.Y + fContentHeightOfHealthBarBackgroundParent);
            sprHealthBar.Position = pt;

            /////////////////////////////////////////////                        

            m_bIsRoadBlockType = true;
            // Hiding the background also hides the nested bar; nothing in this class makes it
            // visible again.
            creature.GetChildByTag((int)GameProperty.HEALTH_BAR_BACKGROUND).Visible = false;
            m_iStationaryGameBoardIndex = iStationaryGameBoardIndex;            
            m_iGlueCounter = 0;                                   
        }
       
        /// <summary>
        /// Builds a piece flagged as a bullet and not a shooter, with the same hidden health bar as
        /// the first constructor. It leaves m_bIsBoss, the stationary index and the speed at their
        /// defaults.
        /// </summary>
        public Creature(string sCreatureSpriteFileName, float fStregth, string sCreatureSound)
        {
            creatureName = sCreatureSpriteFileName;
            m_bIsElectrifying = false;
            m_fElectrifyingIntensity = 0;
            m_bLastPosition = new CCPoint (-1,1);
            m_bIsChest = false;
            m_fStrength = fStregth;
            m_sCreatureSound = sCreatureSound;
            creature = new CCSprite(sCreatureSpriteFileName);
            CCPoint pt;

            //////////////////////////////////////////////////////
            // for health bar
            float fContentHeightOfHealthBarBackgroundParent = 0;
            CCSprite sprHealthBar = new CCSprite(GameVars.healthBar);

            CCSprite sprHealthBarBackground = new CCSprite(GameVars.healthBarBackground);

            sprHealthBarBackground.ScaleY = .5f;
            sprHealthBarBackground.Tag = (int)GameProperty.HEALTH_BAR_BACKGROUND;

            creature.AddChild(sprHealthBarBackground, 99);

            sprHealthBar.Tag = (int)GameProperty.HEALTH_BAR_FOREGROUND;

            creature.GetChildByTag((int)GameProperty.HEALTH_BAR_BACKGROUND).AddChild(sprHealthBar, 100);           

            pt = new CCPoint(creature.BoundingBox.Size.Width / 2, creature.BoundingBox.Size.Height + 15);

            sprHealthBarBackground.Position = pt;
            fContentHeightOfHealthBarBackgroundParent = sprHealthBarBackground.ContentSize.Height / 2;
            pt = new CCPoint(sprHealthBar.ContentSize.Width / 2, sprHealthBar.Position.Y + fContentHeightOfHealthBarBackgroundParent);
            sprHealthBar.Position = pt;

            m_bIsRoadBlockType = true;
            creature.GetChildByTag((int)GameProperty.HEALTH_BAR_BACKGROUND).Visible = false;          
            m_iGlueCounter = 0;
                      
            m_bIsShooter = false;
            m_bIsBullet = true;

        }
        /// <summary>
        /// Builds a moving creature with speed 50, the first spawn sound, glue and freeze off, and
        /// not a roadblock. A non-floater gets a looping frame animation from the sheet; a floater
        /// gets the single image sCreaturePListFileName + ".png" and bobs. The health bar is added
        /// only after either branch has created the sprite, and unlike the first two constructors
        /// it is left visible.
        /// </summary>
        public Creature(bool bIsFloater, string sCreaturePListFileName, int iFrameCount, float fStregth, string sCreatureSound, int iIndexToParent, float fDuration, bool bIsBoss, CCSize szBoard)
        {
            creatureName = sCreaturePListFileName;
            m_bIsElectrifying = false;
            m_fElectrifyingIntensity = 0;
            m_bIsChest = false;
            m_bIsBoss = bIsBoss;
            m_bIsBullet = false;
            m_bFrozen = false;

            CCPoint pt;

            m_lstPtToPtActionTags = new List<int>();

            m_bIsFloater = bIsFloater;

            if (!m_bIsFloater)
                md_AddAnimatedObject(sCreaturePListFileName, fDuration, m_bIsBoss);
            else
            {
                creature = new CCSprite(sCreaturePListFileName + ".png");

                // CCMoveTo targets absolute points, so each cycle drives the sprite to (0, 25) and
                // then back to (0, 0) in its parent's space. Each leg takes 1.5 s, making a 3 s
                // loop that repeats forever, and the running action keeps pulling the sprite back
                // to those points.
                CCEaseBackIn ease = new CCEaseBackIn(new CCMoveTo(1.5f, new CCPoint(0, 25)));

                CCEaseBackIn ease1 = new CCEaseBackIn(new CCMoveTo(1.5f, new CCPoint(0, 0)));

                CCAction moveBy = new CCRepeatForever( new CCSequence(ease, ease1  ));
                creature.RunAction(moveBy);

            }

            m_fSpeed = 50;
            m_fStrength = fStregth;
            m_sCreatureSound = sCreatureSound;

            //////////////////////////////////////////////////////
            // for health bar
            float fContentHeightOfHealthBarBackgroundParent = 0;
            CCSprite sprHealthBar = new CCSprite(GameVars.healthBar);

            CCSprite sprHealthBarBackground = new CCSprite(GameVars.healthBarBackground);

            sprHealthBarBackground.ScaleY = .5f;
            sprHealthBarBackground.Tag = (int)GameProperty.HEALTH_BAR_BACKGROUND;

            creature.AddChild(sprHealthBarBackground, 99);

            sprHealthBar.Tag = (int)GameProperty.HEALTH_BAR_FOREGROUND;

            creature.GetChildByTag((int)GameProperty.HEALTH_BAR_BACKGROUND).AddChild(sprHealthBar, 100);

            pt = new CCPoint (creature.BoundingBox.Size.Width/2, creature.BoundingBox.Size.Height+15);

            sprHealthBarBackground.Position = pt;
            fContentHeightOfHealthBarBackgroundParent = sprHealthBarBackground.ContentSize.Height/2;
            pt = new CCPoint(sprHealthBar.ContentSize.Width / 2, sprHealthBar.Position.Y + fContentHeightOfHealthBarBackgroundParent);
            sprHealthBar.Position = pt;

            /////////////////////////////////////////////

            m_sCreatureSpawnSound = GameVars.jeeperSpawnSoundOne;
          
            m_bGlued = false;
            m_bIsRoadBlockType = false;

        }

        /// <summary>
        /// Builds a plain animated sprite with strength 0, speed 50 and no health bar;
        /// m_sCreatureSpawnSound and m_lstPtToPtActionTags stay null.
        /// </summary>
        public Creature(string sCreaturePListFileName, int iFrameCount, string sCreatureSound, float fDuration)
        {
            creatureName = sCreaturePListFileName;
            m_bIsElectrifying = false;
            m_fElectrifyingIntensity = 0;
            m_bLastPosition = new CCPoint(-1, 1);
            m_bIsChest = false;
            m_bIsBoss = false;
            m_bIsBullet = false;
            m_bGlued = false;
            m_bFrozen = false;
            m_bIsRoadBlockType = false;

            md_AddAnimatedObject(sCreaturePListFileName, fDuration, m_bIsBoss);

            m_fSpeed = 50;
            m_fStrength = 0;
            m_sCreatureSound = sCreatureSound;
        }

        /// <summary>
        /// Loads the sprite sheet named by plist, makes its first frame the creature sprite, and
        /// places it at the top-right corner of the game board. It then starts an endless frame
        /// animation, passing fDuration to CCAnimation as its timing. Reading Frames[0] requires
        /// the sheet to have at least one frame. Because this reassigns creature, anything attached
        /// to an earlier sprite is not carried over.
        /// </summary>
        public void md_AddAnimatedObject(string plist, float fDuration, bool bIsBoss)
        {
          
            CCSpriteSheet spriteSheet = SpriteUtils.GetSpriteSheet(plist);

            creature = new CCSprite(spriteSheet.Frames[0]);

            creature.Position = new CCPoint(GameVars.gameBoardSize.Width, GameVars.gameBoardSize.Height);

            CCAnimation animtaion = new CCAnimation(spriteSheet, fDuration);

            creature.RunAction(new CCRepeatForever(new CCRepeatForever(new CCAnimate( animtaion ))));
            
        }

    }
}

/*
 * Runs the live part of a tower-defence level: timer callbacks registered together by
 * ScheduleAllGameplayThreads spawn creatures wave by wave, make shooter creatures fire, retire
 * bullets, grant rewards, free hidden nodes and check for a win or loss. Spawning and wave
 * progress share waveDelay: SpawnNextCreature sets it when a wave runs out, and
 * Thread_WaveDelayRegulator counts it down, then advances waveNumber and re-times the spawn
 * callback. A touch either focuses a creature, which flashes and is recorded in
 * creatureFocusIndicies, or opens tower placement or the upgrade/sell menu for the tile under the
 * finger; towerCheck and placingTower keep touches from overlapping. PauseGame and ResumeGame pair
 * unscheduling with the node's Pause and Resume, while the win path clears every callback, saves a
 * ScoreData entry and switches to the scoreboard. Short-lived sprites take tags from the shared
 * moneyIndex counter and remove themselves through RemoveObject when their action sequence ends.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using CocosSharp;
using Microsoft.Xna.Framework.Input;
using Jeepers.Model;
using Jeepers.Utils;
using Jeepers.Control;
using Android.Media;
using Android.Telephony;
using Java.Lang;
using Plugin.StoreReview;
using static Jeepers.Enums.JeepersEnum;

namespace Jeepers.Classes
{
    partial class GameLayer : CCLayer
    {
        
        #region Methods

        /// <summary>
        /// Slides a banner image in from the left, holds it, slides it back out and deletes it,
        /// about 4.5 seconds in all. Nothing happens while the training flag is set.
        /// </summary>
        private void ShowLeftFlyInOut(string imageFileName, float fDuration, bool playFlyoutSound)
        {
            try
            {
                if (GameStateManager.trainingFlag)
                {
                    return;
                }

                // The sound plays only when sound is on and the caller asks for it; an empty
                // jeeperTauntSound falls back to the default taunt.
                if (GameStateManager.isSoundOn && playFlyoutSound)
                {
                    if (!string.IsNullOrEmpty(GameVars.jeeperTauntSound))
                    {
                        soundBoard.PlaySoundEffect(GameVars.jeeperTauntSound);
                    }
                    else
                    {
                        soundBoard.PlaySoundEffect(GameVars.jeeperDefaultTauntSound);
                    }
                }

                CCSize winSize = GameVars.gameBoardSize;

                // moneyIndex is a counter shared with ShowPowerUpFlash, so each temporary sprite
                // gets its own tag and RemoveObject later removes just this one.
                int nodeTag = moneyIndex++;

                CCSprite flyout = new CCSprite(imageFileName);

                // The start point puts the sprite's centre half its width left of x 0, so it sits
                // just off screen; the destination leaves its left edge one pixel past the screen
                // edge. For a 200-wide image: start x -100, end x 99, both 50 above the board's
                // vertical middle.
                CCPoint startLocation = new CCPoint(-(flyout.ContentSize.Width/2), winSize.Height/2+50);
                CCPoint destination = new CCPoint((flyout.ContentSize.Width / 2) - 1, (winSize.Height / 2) + 50);

                flyout.Position = startLocation;
                flyout.Tag = nodeTag;

                // Z order 10000 keeps the banner above board contents added with lower values,
                // such as creatures at 7002.
                AddChild(flyout, 10000);

                // Timing: a 1.5 s bounce in, a 2 s move of one pixel that acts as a hold, then a 1
                // s ease back to the start point.
                var bounce = new CCEaseBounceOut(new CCMoveTo(1.5f, destination));
                var delay = new CCMoveTo(2f, new CCPoint(destination.X + 1, destination.Y));
                var move_back = new CCEaseBackOut(new CCMoveTo(1f, startLocation));

                // The last step hands the tag to RemoveObject so the sprite leaves the layer once
                // it is off screen again.
                var seq1 = new CCSequence(bounce, delay, move_back, new CCCallFuncND(RemoveObject, nodeTag));
                var seq2 = new CCSequence(seq1);

                flyout.RunAction(seq2);
            }
            catch (System.Exception ex)
            {
                GameVars.LogError("ShowLeftFlyInOut", ex.Message);
            }
        }

        /// <summary>
        /// Drops an image at the given point, flashes it grey and back twice (4 × 0.25 s = 1 s),
        /// fades it over 1.25 s and then removes it by its tag.
        /// </summary>
        private void ShowPowerUpFlash(string imageFileName, CCPoint location)
        {
            try
            {
                int nodeTag = moneyIndex++;

                CCSprite flyout = new CCSprite(imageFileName);

                flyout.Position = location;

                flyout.Tag = nodeTag;

                AddChild(flyout, 10000);

                float duration = 0.25f;

                var flash1 = new CCTintTo(duration, 128, 128, 128);
                var flash2 = new CCTintTo(duration, 255, 255, 255);
                var flash3 = new CCTintTo(duration, 128, 128, 128);
                var flash4 = new CCTintTo(duration, 255, 255, 255);

                var seqFlash = new CCSequence(flash1, flash2, flash3, flash4);

                var fadeOut = new CCFadeOut(1.25f);

                flyout.RunAction(new CCSequence(seqFlash, fadeOut, new CCCallFuncND(RemoveObject, nodeTag)));
            }
            catch (System.Exception ex)
            {
                GameVars.LogError("ShowPowerUpFlash", ex.Message);
            }

        }

        /// <summary>
        /// Spawns at most one creature per call, taking it from the first wave in list order that
        /// still has creatures left, and only while waveDelay is zero. Because every wave waits on
        /// the same waveDelay, a wave's last spawn holds back the next wave until
        /// Thread_WaveDelayRegulator has counted the delay down.
        /// </summary>
        private void SpawnNextCreature()
        {
            try
            {
                // No spawning while the training menu is on screen.
                if (GetChildByTag((int)GameProperty.TRAINING_MENU) != null)
                {
                    return;
                }

                bool bCreatureSpawned = false;

                // The loop stops as soon as bCreatureSpawned turns true, which is what limits each
                // call to one creature.
                for (int wavenum = 0; wavenum < level.waves.Count() && !bCreatureSpawned; wavenum++)
                {
                    if (level.waves[wavenum].creatureCount > 0 && waveDelay == 0)
                    {
                        if (wavenum < level.waves.Count)
                        {
                            Creature creature = new Creature(level.waves[wavenum].m_bIsFloater, level.waves[wavenum].m_sCreaturePList,level.waves[wavenum].m_iFrames, level.waves[wavenum].m_fCreatureStrength,
                                level.waves[wavenum].m_sCreatureSound, spawnIndex, level.waves[wavenum].m_fAnimationFrameSpeed, level.waves[wavenum].m_bIsBoss, GameVars.gameBoardSize);

                            // Shooter settings are copied only for shooter waves; other creatures
                            // keep whatever the Creature constructor set.
                            if (level.waves[wavenum].m_bIsShooter)
                            {
                                creature.m_bIsShooter = level.waves[wavenum].m_bIsShooter;
                                creature.m_sBulletToShoot = level.waves[wavenum].m_sBulletToShoot;
                                creature.m_fStrengthOfBullet = level.waves[wavenum].m_fStrengthOfBullet;
                                creature.m_sBulletSound = level.waves[wavenum].m_sBulletSound;
                            }

                            // The new creature is read back at spawnIndex, which relies on
                            // gameCreatures holding exactly spawnIndex entries before this Add.
                            // CleanUpMemory takes a finished creature's sprite off the layer but
                            // leaves its entry in the list, which keeps these indexes lined up.
                            gameCreatures.Add(creature);

                            creature = null;

                            // Tags are offset by 400 from the spawn index, e.g. spawnIndex 3 gives
                            // tag 403, and that tag is what MobilePoof is given.
                            gameCreatures[spawnIndex].creature.Tag = spawnIndex + 400;

                            AddChild(gameCreatures[spawnIndex].creature, 7002);

                            MobilePoof("smoke_poof_anim", 0.1f, gameCreatures[spawnIndex].creature.Tag, 10);

                            soundBoard.PlaySoundEffect(level.waves[wavenum].m_sCreatureSpawnSound);
                            soundBoard.PlaySoundEffect(GameVars.jeeperSpawnSoundTwo);

                            level.waves[wavenum].creatureCount--;

                            SetCreaturesTravelPath(wavenum);

                            spawnIndex++;

                            // Once the wave is empty the level's waveDelay is loaded, which stops
                            // all spawning until the regulator drains it.
                            if (level.waves[wavenum].creatureCount <= 0)
                            {
                                waveDelay = level.waveDelay; // We're going to be waiting a bit until the next wave begins.
                            }

                            // Ends the wave loop; the flag is false on entry, so this flip sets it
                            // true.
                            bCreatureSpawned = !bCreatureSpawned;
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                GameVars.LogError("SpawnNextCreature", ex.Message);
            }
        }

        #region Touch_Handlers

        /// <summary>
        /// Handles the end of a touch in three ways: while a tower menu is open it only cancels
        /// placement; a tap on a live, visible creature focuses it; any other tap looks for a tower
        /// tile under the finger to place, upgrade or sell a tower.
        /// </summary>
        public void HandleTouchesEnded(List<CCTouch> arg1, CCEvent arg2)
        {
            try
            {
                // towerCheck is set while the tile search below runs, so a touch arriving
                // mid-search is dropped.
                if (towerCheck)
                {
                    return;
                }

                // placingTower stays true while a placement or upgrade/sell menu is open; the next
                // touch anywhere closes it instead of doing anything else.
                if (placingTower)
                {
                    CancelTowerPlacement();
                    return;
                }

                // Only the first touch point is used.
                CCPoint touchPoint = arg1[0].Location;

                bool bCreatureTouched = false;

                // Creatures are scanned in spawn order and the scan stops at the first hit, so
                // overlapping creatures resolve to the earliest spawned.
                for (int i = 0; i < spawnIndex && !bCreatureTouched;i++)
                {
                    CCRect creatureRect = gameCreatures[i].creature.BoundingBox;

                    bCreatureTouched = CCRect.ContainsPoint(ref creatureRect, ref touchPoint);

                    // Just in case.
                    if (gameCreatures[i].m_bIsRoadBlockType && gameCreatures[i].m_bDestroyed)
                    {
                        bCreatureTouched = false;
                    }

                    // Destroyed or hidden creatures can't be selected, so their leftover bounding
                    // boxes are ignored.
                    if (gameCreatures[i].m_bDestroyed || !gameCreatures[i].creature.Visible)
                    {
                        bCreatureTouched = false;
                    }

                    if (bCreatureTouched)
                    {
                        // The creature is recorded both as the current focus and in
                        // creatureFocusIndicies, which grows by one entry per successful tap,
                        // duplicates included; creatureFocusTimeout restarts at 10 each time.
                        creatureFocus = true;

                        creatureFocusIndex = i;

                        creatureFocusIndicies.Add(i);

                        creatureFocusTimeout = 10;

                        float duration = 0.25f;

                        // If a child tagged 595 is present, the first creature tap removes it and
                        // shows the tower upgrade/sell hint; later taps find no such child and
                        // skip this.
                        if (GetChildByTag(595) != null)
                        {
                            RemoveChild(GetChildByTag(595), true);

                            string sMsgTitle = "A few last pointers...";

                            string sMessage = "Tap an existing tower to upgrade or sell it.You can add more than one tower to each gameboard.  And, oh yeah, don't fall asleep while playing.  The Jeepers will get you. :)";

                            GameUtils.ShowInGameMessage(sMsgTitle, sMessage);
                        }

                        // The health bar backgrounds of focused roadblocks that still stand are
                        // hidden.
                        foreach (int focusIndex in creatureFocusIndicies)
                        {
                            if (!gameCreatures[focusIndex].m_bDestroyed)
                            {
                                if (gameCreatures[focusIndex].m_bIsRoadBlockType)
                                {
                                    gameCreatures[focusIndex].creature.GetChildByTag((int)GameProperty.HEALTH_BAR_BACKGROUND).Visible = false;
                                }
                            }
                        }

                        // Six grey/white pairs at 0.25 s each flash the tapped creature for 3
                        // seconds.
                        var tintTo1 = new CCTintTo(duration, 128, 128, 128);
                        var tintTo2 = new CCTintTo(duration, 255, 255, 255);

                        var tintTo3 = new CCTintTo(duration, 128, 128, 128);
                        var tintTo4 = new CCTintTo(duration, 255, 255, 255);

                        var tintTo5 = new CCTintTo(duration, 128, 128, 128);
                        var tintTo6 = new CCTintTo(duration, 255, 255, 255);

                        var tintTo7 = new CCTintTo(duration, 128, 128, 128);
                        var tintTo8 = new CCTintTo(duration, 255, 255, 255);

                        var tintTo9 = new CCTintTo(duration, 128, 128, 128);
                        var tintTo10 = new CCTintTo(duration, 255, 255, 255);

                        var tintTo11 = new CCTintTo(duration, 128, 128, 128);
                        var tintTo12 = new CCTintTo(duration, 255, 255, 255);

                        CCAction actionFocus = new CCSequence(tintTo1, tintTo2, tintTo3, tintTo4, tintTo5, tintTo6, tintTo7, tintTo8, tintTo9, tintTo10, tintTo11, tintTo12);

                        gameCreatures[i].creature.RunAction(actionFocus);
                    }
                }

                // Tile search: each board tile is treated as a 64 by 64 square centred on its pos,
                // e.g. a tile at (100, 200) covers x 68 to 132 and y 168 to 232.
                if (!bCreatureTouched)
                {
                    towerCheck = true;

                    foreach (GameBoardOjbect gbo in  level.gameBoard.gameBoardObjects)
                    {
                        CCPoint gboPoint = gbo.pos;

                        CCRect gboRect = new CCRect(gboPoint.X - 32, gboPoint.Y - 32, 64, 64);
                        // Only tiles that allow towers respond; an empty one starts placement, and
                        // an occupied one opens the upgrade/sell menu for the unsold tower on that
                        // board index.
                        if (gbo.towerAllowed)
                        {
                            if (CCRect.ContainsPoint(ref gboRect, ref touchPoint))
                            {
                                if (!gbo.towerExists)
                                {
                                    placingTower = true;

                                    PlaceTower(gboPoint, gbo.m_iIndexToGameBoard);

                                    break;
                                }
                                else
                                {
                                    // bCreatureTouched is false here, so this loop walks the
                                    // towers up to towerIndex until one matches; the break leaves
                                    // only this inner loop.
                                    for (int i = 0;i < towerIndex && !bCreatureTouched;i++)
                                    {
                                        if (gameTowers[i].gameBoardIndex == gbo.m_iIndexToGameBoard && gameTowers[i].isTowerSold == false)
                                        {
                                            placingTower = true;

                                            UpgradeSellTower(gboPoint, i, gbo.m_iIndexToGameBoard, gameTowers[i].typeTag);

                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // Cleared only after the whole search, so the guard at the top covers all of
                    // it.
                    towerCheck = false;
                }
            }
            catch (System.Exception ex)
            {
                // On failure the placement state is unwound so the next touch isn't swallowed by
                // the placingTower branch.
                GameVars.LogError("HandleTouchesEnded", ex.Message);
                CancelTowerPlacement();
                placingTower = false;
            }

        }

        #endregion

        public void registerWithTouchDispatcher()
        {
        }

        /// <summary>
        /// Marks bullets spent and hides them in two cases: they reached their target point, or
        /// they are inside the 64 by 64 square around the first pathway tile.
        /// </summary>
        public void Thread_CleanUpBullets(float dt)
        {
            try
            {
                int x1 = 0;
                int y1 = 0;
                int x2 = 0;
                int y2 = 0;

                // pathwayTileIndices[0] gives the board index of the path's first tile; its square
                // is built once per tick.
                CCPoint pos = level.gameBoard.gameBoardObjects[level.gameBoard.pathwayTileIndices[0].m_iPwGB_Index].pos;

                CCRect portalRect = new CCRect(pos.X - 32, pos.Y - 32, 64, 64);

                for (int i = 0; i < gameBullets.Count(); i++)
                {
                    x1 = (int)gameBullets[i].sprite.Position.X;
                    y1 = (int)gameBullets[i].sprite.Position.Y;
                    x2 = (int)gameBullets[i].ptTo.X;
                    y2 = (int)gameBullets[i].ptTo.Y;

                    // Arrival is tested on positions cut to whole pixels, so (100.7, 50.2) against
                    // a target of (100.1, 50.9) counts as reached, since both become (100, 50).
                    if (x1 == x2)
                    {
                        if (y1 == y2)
                        {
                            gameBullets[i].sprite.Visible = false;
                            gameBullets[i].isSpent = true;
                        }
                    }
                    // Spent bullets stay in gameBullets; this method only flags and hides them.
                    CCPoint bulletPosition = new CCPoint(gameBullets[i].sprite.Position);

                    if (CCRect.ContainsPoint(ref portalRect, ref bulletPosition))
                    {
                        gameBullets[i].sprite.Visible = false;
                        gameBullets[i].isSpent = true;
                    }

                }
            }
            catch (System.Exception ex)
            {
                GameVars.LogError("Thread_CleanUpBullets", ex.Message);
            }
        }
               
        /// <summary>
        /// Each tick, every shooter creature that is alive, not a roadblock and not frozen fires
        /// one bullet from its current position toward homeBaseAnchorPoint via SpawnFreeCreature.
        /// The tick is 1 second times speedMultiplier.
        /// </summary>
        public void Thread_CreatureShoot(float dt)
        {
            try
            {
                for (int creatureIndex = 0; creatureIndex < spawnIndex; creatureIndex++)
                {
                    if (!gameCreatures[creatureIndex].m_bDestroyed)
                    {
                        if (!gameCreatures[creatureIndex].m_bIsRoadBlockType)
                        {
                            if (gameCreatures[creatureIndex].m_bIsShooter)
                            {
                                if (!gameCreatures[creatureIndex].m_bFrozen)
                                {
                                    SpawnFreeCreature(gameCreatures[creatureIndex].m_sBulletToShoot, gameCreatures[creatureIndex].m_sBulletSound,
                                        gameCreatures[creatureIndex].m_fStrengthOfBullet, gameCreatures[creatureIndex].creature.Position, homeBaseAnchorPoint);
                                }
                            }
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                GameVars.LogError("Thread_CreatureShoot", ex.Message);
            }
        }

        /// <summary>
        /// Registers every periodic gameplay callback on this layer. Most intervals are multiplied
        /// by GameVars.speedMultiplier, so a multiplier of 0.5 halves them and doubles their rate;
        /// the power-up bar, gun sound, auto-upgrade, tower menu, rewarded video and memory
        /// callbacks keep fixed intervals.
        /// </summary>
        public void ScheduleAllGameplayThreads()
        {
            try
            {
                Schedule(Thread_PowerUpBarControl, 0.075f);
                Schedule(Thread_GunShootSoundControl, 0.2f);
                Schedule(Thread_AdjustTowersToCreaturesAndShoot, 0.01f * GameVars.speedMultiplier);
                Schedule(Thread_CreatureShoot, 1.0f * GameVars.speedMultiplier);
                Schedule(Thread_CleanUpBullets, 0.05f * GameVars.speedMultiplier);
                Schedule(Thread_CreatureFocusTimeout, 1.0f * GameVars.speedMultiplier);
                Schedule(Thread_TouchTimeout, 1.0f * GameVars.speedMultiplier);
                Schedule(Thread_AutoUpgradeNotifier, 1.0f);
                Schedule(Thread_TowerMenuLatency, 1.0f);

                // The spawn callback starts at the current wave's frequency, and
                // Thread_WaveDelayRegulator re-registers it for each new wave. When waveNumber is
                // already past the last wave it is not scheduled.
                if (waveNumber < level.waves.Count)
                {
                    Schedule(Thread_SpawnCreatures, level.waves[waveNumber].m_fSpawnFrequencyForWave * GameVars.speedMultiplier);
                }
                
                Schedule(Thread_CheckCreatureCollision, 0.01f * GameVars.speedMultiplier);
                Schedule(Thread_WaveDelayRegulator, 1.0f * GameVars.speedMultiplier);
                Schedule(Thread_CheckGameWinLoseStatus, 1.0f * GameVars.speedMultiplier);
                Schedule(Thread_HandleGlueState, 1.0f * GameVars.speedMultiplier);
                Schedule(Thread_CheckHomeBaseCollision, 0.25f * GameVars.speedMultiplier);
                Schedule(Thread_CheckCreatureOrientation, 0.25f * GameVars.speedMultiplier);
                Schedule(Thread_CleanUpFrozenCreatures, 0.5f * GameVars.speedMultiplier);
                Schedule(Thread_RewardedVideo, 3);
                Schedule(CleanUpMemory,1);
                

            }
            catch (System.Exception ex)
            {
                GameVars.LogError("ScheduleAllGameplayThreads", ex.Message);
            }
        }

        /// <summary>
        /// Stops sixteen of the callbacks registered by ScheduleAllGameplayThreads; the power-up
        /// bar, rewarded video and memory clean-up callbacks are not in this list.
        /// </summary>
        public void UnScheduleAllJeepersThreads()
        {
            try
            {
                Unschedule(Thread_GunShootSoundControl);
                Unschedule(Thread_CreatureShoot);
                Unschedule(Thread_CreatureFocusTimeout);
                Unschedule(Thread_TouchTimeout);
                Unschedule(Thread_AutoUpgradeNotifier);
                Unschedule(Thread_TowerMenuLatency);
                Unschedule(Thread_SpawnCreatures);
                Unschedule(Thread_CheckCreatureCollision);
                Unschedule(Thread_CleanUpBullets);
                Unschedule(Thread_AdjustTowersToCreaturesAndShoot);
                Unschedule(Thread_WaveDelayRegulator);
                Unschedule(Thread_CheckGameWinLoseStatus);
                Unschedule(Thread_HandleGlueState);
                Unschedule(Thread_CheckHomeBaseCollision);
                Unschedule(Thread_CheckCreatureOrientation);
                Unschedule(Thread_CleanUpFrozenCreatures);
            }
            catch (System.Exception ex)
            {
                GameVars.LogError("UnScheduleAllJeepersThreads", ex.Message);
            }
        }

        /// <summary>
        /// Runs every second: each hidden child of the layer gets Cleanup, and each destroyed
        /// creature whose sprite is hidden has its child nodes removed and its sprite taken off the
        /// layer. The Creature object stays in gameCreatures, so loops bounded by spawnIndex still
        /// find it.
        /// </summary>
        public void CleanUpMemory(float dt)
        {
            try
            {
                foreach (CCNode node in Children)
                {
                    if (!node.Visible)
                    {
                        node.Cleanup();
                    }
                }

                foreach(Creature creature in gameCreatures)
                {
                    if (creature.m_bDestroyed && !creature.creature.Visible)
                    {
                        // ToArray copies the child list first, so removing children doesn't change
                        // the collection being iterated.
                        foreach (CCNode node in creature.creature.Children.ToArray())
                        {
                            creature.creature.RemoveChild(node, true);

                            node.Cleanup();
                        }

                        RemoveChild(creature.creature, true);
                    }
                }
            
            }
            catch (System.Exception ex)
            {
                GameVars.LogError("CleanUpMemory", ex.Message);
            }
        }

        /// <summary>
        /// Pairs with PauseGame: it re-registers the callbacks that PauseGame unscheduled, then
        /// resumes the node.
        /// </summary>
        public void ResumeGame()
        {
            ScheduleAllGameplayThreads();

            Resume();
        }

        public void PauseGame()
        {
            UnScheduleAllJeepersThreads();

            Pause();
        }

        #region Thread_Gameplay

        /// <summary>
        /// Grants pending rewards once: each reward flag set elsewhere triggers its effect and is
        /// cleared, then RewardUser is cleared so nothing repeats until it is set again. Health and
        /// money land at the board centre, money as a fixed 10000.
        /// </summary>
        public void Thread_RewardedVideo(float dt)
        {
            if (GameVars.RewardUser)
            {
                if (GameVars.rewardBombs)
                {
                    HandleBombRoadblockExplosion();

                    GameVars.rewardBombs = false;
                }

                if (GameVars.rewardIce)
                {
                    HandleIceRoadblockExplosion();

                    GameVars.rewardIce = false;
                }

                if (GameVars.rewardHealth)
                {
                    HandleHealthRoadblockExplosion(GameVars.gameBoardCenter);

                    GameVars.rewardHealth = false;
                }

                if (GameVars.rewardMoney)
                {
                    HandleMoneyRoadblockExplosion(GameVars.gameBoardCenter, 10000);

                    GameVars.rewardMoney = false;
                }

                GameVars.RewardUser = false;
            }
        }

        /// <summary>
        /// Thread for updating the creature spawn timeout. 
        /// </summary>
        public void Thread_WaveDelayRegulator(float dt)
        {
            try
            {
                // One decrement per tick, so a waveDelay of 5 with a 1-second tick
                // (speedMultiplier 1) waits about 5 seconds. setWaveWait records that a countdown
                // happened, so the wave advances only when the delay runs out, not on every idle
                // tick.
                if (waveDelay > 0)
                {
                    setWaveWait = true;

                    waveDelay--;
                }
                else
                {
                    waveDelay = 0;
                }

                if (setWaveWait && waveDelay <= 0)
                {
                    setWaveWait = false;

                    // Here waveNumber drives only the label, boss effects and spawn timing; which
                    // wave actually spawns is chosen in SpawnNextCreature by remaining creature
                    // counts.
                    if (waveNumber < numberOfWaves)
                    {
                        waveNumber++;

                       // The label shows waveNumber + 1: with 3 waves, moving to waveNumber 2
                       // shows "Wave 3/3", and reaching 3 leaves the label as it was.
                       if (waveNumber+1 <= numberOfWaves)
                       {
                            waveInfoLabel.Text = "Wave " + (waveNumber + 1) + "/" + numberOfWaves;
                       }

                        if (waveNumber < numberOfWaves)
                        {
                            // Boss wave: boss music if music is on, plus a grey/white flash on the
                            // background. The list has eleven 0.25 s steps, so it runs 2.75 s and
                            // ends on the grey tint.
                            if (level.waves[waveNumber].m_bIsBoss)
                            {
                                if (GameStateManager.isMusicOn)
                                {
                                    soundBoard.PlayMusic(level.waves[waveNumber].m_sBossMusic, GameVars.inGameMusicVolume, true);
                                }

                                float fDuration = 0.25f;

                                List<CCFiniteTimeAction> bossWarningSeqList = new List<CCFiniteTimeAction>();

                                bossWarningSeqList.Add(new CCTintTo(fDuration, 128, 128, 128));
                                bossWarningSeqList.Add(new CCTintTo(fDuration, 255, 255, 255));

                                bossWarningSeqList.Add(new CCTintTo(fDuration, 128, 128, 128));
                                bossWarningSeqList.Add(new CCTintTo(fDuration, 255, 255, 255));

                                bossWarningSeqList.Add(new CCTintTo(fDuration, 128, 128, 128));
                                bossWarningSeqList.Add(new CCTintTo(fDuration, 255, 255, 255));

                                bossWarningSeqList.Add(new CCTintTo(fDuration, 128, 128, 128));
                                bossWarningSeqList.Add(new CCTintTo(fDuration, 255, 255, 255));

                                bossWarningSeqList.Add(new CCTintTo(fDuration, 128, 128, 128));
                                bossWarningSeqList.Add(new CCTintTo(fDuration, 255, 255, 255));

                                bossWarningSeqList.Add(new CCTintTo(fDuration, 128, 128, 128));

                                CCAction bossWarningSeq = new CCSequence(bossWarningSeqList.ToArray());

                                gameBackground.RunAction(bossWarningSeq);
                            }

                            // Unscheduling first is what lets the spawn callback pick up the new
                            // wave's interval.
                            spawnFrequency = level.waves[waveNumber].m_fSpawnFrequencyForWave * GameVars.speedMultiplier;

                            Unschedule(Thread_SpawnCreatures);

                            Schedule(Thread_SpawnCreatures, spawnFrequency);
                        }
                    }   
                }
            }
            catch (System.Exception ex)
            {
                GameVars.LogError("Thread_WaveDelayRegulator", ex.Message);
            }
        }

        /// <summary>
        /// True while any wave still has creatures waiting to spawn; for non-negative counts it is
        /// the opposite of AllCreaturesSpawned.
        /// </summary>
        public bool CheckRemainingCreatures()
        {
            bool ret = false;

            int remainingCreatures = 0;
            for(int i = 0;i < level.waves.Count;i++)
            {
                remainingCreatures += level.waves[i].creatureCount;
            }
            ret = remainingCreatures > 0;

            return ret;
        }

        /// <summary>
        /// Once the last wave has nothing left to spawn and CheckAllFrozenCreatures returns true,
        /// the frozen creatures are cleared with PowerUpDestroyAllFrozenCreatures(1). Only the last
        /// wave's count is tested.
        /// </summary>
        public void Thread_CleanUpFrozenCreatures(float dt)
        {
            try
            {
                if (level.waves[level.waves.Count() - 1].creatureCount == 0 && CheckAllFrozenCreatures())
                {
                    PowerUpDestroyAllFrozenCreatures(1);
                }
            }
            catch (System.Exception ex)
            {
                GameVars.LogError("Thread_CleanUpFrozenCreatures", ex.Message);
            }
        }

        /// <summary>
        /// Roadblocks and destroyed creatures are excluded, so standing roadblocks don't hold back
        /// a win; an empty list counts as all dead.
        /// </summary>
        public bool AllCreaturesDead()
        {
            return gameCreatures.Count(creature => (!creature.m_bDestroyed && !creature.m_bIsRoadBlockType)) == 0;
        }
        
        public bool AllCreaturesSpawned()
        {
            int remainingCreatures = 0;
            for(int i = 0; i < level.waves.Count();i++)
            {
                remainingCreatures += level.waves[i].creatureCount;
            }

            return remainingCreatures == 0;
        }

        /// <summary>
        /// Both must hold: before anything spawns, AllCreaturesDead is true, but
        /// AllCreaturesSpawned is false while waves still have counts.
        /// </summary>
        public bool AllCreaturesDestroyed()
        {
           return AllCreaturesDead() && AllCreaturesSpawned();
        }

        public bool PrincessAlive()
        {
            return level.hitsAllowed > 0;
        }
        
        /// <summary>
        /// A win needs the home base to have hits left, every wave emptied and every non-roadblock
        /// creature destroyed. The win path stops all scheduling on this layer before it saves the
        /// score and switches scenes.
        /// </summary>
        public void Thread_CheckGameWinLoseStatus(float dt)
        {
            try 
            {
                if (PrincessAlive() && AllCreaturesDestroyed())
                {
                    int numberCreatures = 0;

                    foreach(Wave wave in level.waves)
                    {
                        numberCreatures += wave.m_iStaticScoreNumberOfCreatures;
                    }

                    float bonus = 0;

                    for (int i = 0; i < gameCreatures.Count; i++)
                    {
                        if (!gameCreatures[i].m_bIsBullet)
                        {
                            // The bonus for each non-bullet entry, roadblocks included, is 250 ×
                            // strength ÷ 10 cut to an integer: strength 4 gives 100, and strength
                            // 0.5 gives 12 (12.5 truncated).
                            bonus += (int)((250*gameCreatures[i].m_fStrength)/10); // 250 points for each difficulty increment of creature killed.
                        }
                    }

                    RefreshAndCleanUpCreatures();

                    RefreshAndCleanUpBullets();

                    UnScheduleAllJeepersThreads();

                    UnscheduleAll();

                    System.GC.Collect();

                    // Scores are stored by zero-based level index; when the list has no entry at
                    // that index yet, one GameLevelScore is appended before the ScoreData is
                    // added.
                    var scoreData = new ScoreData(level.levelNumber-1, perfect, score, bonus, "Player 1");
                    if (level.levelNumber-1 >= GameStateManager.gameScoresByLevel.Count)
                    {
                        GameStateManager.gameScoresByLevel.Add(new GameLevelScore(level.levelNameForScores, level.levelNumber - 1));
                    }
                    GameStateManager.gameScoresByLevel[level.levelNumber-1].scoreData.Add(scoreData);

                    var scoreboard = new ScoreBoardLayer(level.levelNumber, level.levelNameForScores, perfect, score, money, true, numberCreatures, numberOfCreatureKills,
                        secretRoadblockDestroyed, cheated, level.key && level.chest && level.isKeyChestBoard, (int)bonus);

                    GameVars.LoadAds();

                    GameController.GoToSceneUsingLayer(scoreboard);
                }

                // Lose
                if (!PrincessAlive())
                {
                    // The loss check runs on the same tick. For the "JeepersWorlds" pack the home
                    // base destruction plays first and the lose menu waits 1 s so it can be seen;
                    // other packs switch after 0.1 s.
                    if (GameVars.gamePack == "JeepersWorlds")
                    {
                        HomeBaseDestroyed();

                        Schedule(ScheduleLoseLevel, 1.0f);
                    }
                    else
                    {
                        Schedule(ScheduleLoseLevel, 0.1f);
                    }
                }
            }
            catch (System.Exception ex)
            {
                GameVars.LogError("Thread_CheckGameWinLoseStatus", ex.Message);
            }
        }

        /// <summary>
        /// Plays the destroyed sound, hides the hits badge and the base sprite, and plays the
        /// crumble animation at the base's anchor point above other sprites (z 21000).
        /// </summary>
        public void HomeBaseDestroyed()
        {
            try
            {
                soundBoard.PlaySoundEffect(GameVars.homeBaseDestroyedSound);

                hitsAllowedBadgeBackground.Visible = false;

                homeBaseSprite.Visible = false;

                Poof("princess_tower_crumble", 0.2f, homeBaseAnchorPoint, 21000);
            }
            catch (System.Exception ex)
            {
                GameVars.LogError("HomeBaseDestroyed", ex.Message);
            }
        }

        /// <summary>
        /// Builds a fresh scene holding LoseMenuLayer for this level and pack and replaces the
        /// running scene with it; ads are loaded first.
        /// </summary>
        public void ScheduleLoseLevel(float dt)
        {
            try
            {
                GameVars.LoadAds();
                var loseMenuLayer = new LoseMenuLayer(level.levelNumber, currentGamePack);

                var scene = new CCScene(GameView);
                scene.AddChild(loseMenuLayer, 0);
 
                Director.ReplaceScene(scene);
            }
            catch (System.Exception ex)
            {
                GameVars.LogError("ScheduleLoseLevel", ex.Message);
            }
        }

        #endregion

        public virtual string title()
        {
            return "Schedule Update in 2 sec";
        }
        
        public virtual string subtitle()
        {
            return "Update Schedules in 2 secs. Stops 2 sec later. See console";
        }

        /// <summary>
        /// Attaches a looping sprite-sheet animation to targetSprite as a child, centred in it. A
        /// positive iIndex becomes the effect's tag and puts it at z 10 over the target; zero or a
        /// negative value leaves it untagged at z 0. Sheets whose name contains "glue" sit on the
        /// target's bottom edge instead.
        /// </summary>
        public void AddSpriteAnimEffect(string spriteName, int iFrameCount, float fDuration, int iZorder, CCSprite targetSprite, int iIndex)
        {
            try
            {
                var sheet = SpriteUtils.GetSpriteSheet(spriteName);

                var sprite = new CCSprite(sheet.Frames[0]);

                var animation = new CCAnimation(sheet, fDuration);

                sprite.RunAction(new CCRepeatForever(new CCAnimate(animation)));

                if (iIndex > 0)
                {
                    sprite.Tag = iIndex;
                    targetSprite.AddChild(sprite, 10);
                }
                else
                {
                    targetSprite.AddChild(sprite, 0);
                }

                sprite.Position = new CCPoint(targetSprite.ContentSize.Width / 2, targetSprite.ContentSize.Height / 2);
                
                if (spriteName.Contains("glue"))
                {
                    sprite.Position = new CCPoint(targetSprite.ContentSize.Width / 2, 0);
                }
            }
            catch (System.Exception ex)
            {
                GameVars.LogError("AddSpriteAnimEffect", ex.Message);
            }
        }

        /// <summary>
        /// Closes the training menu and resumes play. For the roadblock training type it also ends
        /// training; the flag must be cleared before the flyout call, because ShowLeftFlyInOut does
        /// nothing while it is set.
        /// </summary>
        public void menuTrainingOKTower(System.Object pSender)
        {
            RemoveChild(GetChildByTag((int)GameProperty.TRAINING_MENU), true);

            ResumeGame();

            if ((int)((CCMenuItem)pSender).UserData == (int)TrainingMenuTypes.Roadblock)
            {
                GameStateManager.trainingFlag = false;

                ShowLeftFlyInOut(GameVars.flyoutOpeningMessage, 2.0f, false);
            }
        }

        /// <summary>
        /// Completion callback for a message box: it resumes play when the first button (index 0)
        /// was chosen, and also when ending the box throws InvalidOperationException, so the game
        /// isn't left paused.
        /// </summary>
        public void callbackLastFewPointers(IAsyncResult ar)
        {
            try
            {
                if (Guide.EndShowMessageBox(ar) == 0)
                {
                    ResumeGame();
                }
            }
            catch (InvalidOperationException ex)
            {
                GameVars.LogError("callbackLastFewPointers", ex.Message);
                ResumeGame();
            }
            
        }

        /// <summary>
        /// Closes the training menu and resumes play without ending training.
        /// </summary>
        public void menuTrainingOKRoadblock(System.Object pSender)
        {
            RemoveChild(GetChildByTag((int)GameProperty.TRAINING_MENU), true);

            ResumeGame();
        }
        #endregion
    }
}

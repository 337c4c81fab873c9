/*
 * Runs the game layer's short-lived visuals and motion: tower upgrades, smoke and explosion
 * animations, floating money and power-up badges, creature spawning and path-following, tower
 * aiming angles and corner tiles where the pathway turns. Each effect method adds a sprite, either
 * to the layer or to a tagged child, and runs a CCSequence that ends in a CCCallFuncND callback
 * (CleanUpSprite, CleanUpSpriteA, RemoveMoney or RemoveObject). That callback finds the sprite
 * again by its tag and removes it. Tags come from shared counters: poofIndex for animations,
 * moneyIndex for popups and spawnIndex for spawned creatures. Creature paths are chains of
 * CCMoveTo actions, and each duration is distance divided by rate from GetDurationForMove. Most
 * methods catch every exception and log it through GameVars.LogError rather than pass it on.
 */
using System;
using CocosSharp;
using System.Collections.Generic;
using Jeepers.Control;
using Jeepers.Model;
using Jeepers.Utils;


namespace Jeepers.Classes
{
	internal partial class GameLayer : CCLayer
	{

        #region "Automatic"
        /// <summary>
        /// Moves the tower at iTowerListIndex to its next upgrade level and charges for it. The
        /// tower type selects the row of level.towersStack, and the tower's own upgradeIndex
        /// selects the entry for its sprite and bullet graphics.
        /// </summary>
        public void AutoUpgradeTower(int iTowerListIndex, int iCurrentTowerType)
        {
            try
            {
                CCPoint ptTmp = gameTowers[iTowerListIndex].homePoint;
                int iTowerUpgradeIndex = 0;
                string sTowerSpriteFileName = "";
                string sBulletSpriteFileName = "";

                // The index is advanced before any lookup, so every read below uses the new level.
                // Example: a tower at level 0 reads entry 1 of towersStack and entry 1 of its
                // upgrades list.
                gameTowers[iTowerListIndex].upgradeIndex++;
                iTowerUpgradeIndex = gameTowers[iTowerListIndex].upgradeIndex;
                sTowerSpriteFileName = level.towersStack[iCurrentTowerType][iTowerUpgradeIndex].towerFileName;
                sBulletSpriteFileName = level.towersStack[iCurrentTowerType][iTowerUpgradeIndex].bulletFileName;

                // The old sprite is removed with cleanup, so its running actions stop. A new
                // sprite is built from the upgrade's file and placed at the stored homePoint,
                // because the old sprite's position goes away with it.
                this.RemoveChild(gameTowers[iTowerListIndex].towerSprite, true);
                gameTowers[iTowerListIndex].towerSprite = new CCSprite(sTowerSpriteFileName);

                gameTowers[iTowerListIndex].towerSprite.Visible = true;
                gameTowers[iTowerListIndex].towerSprite.Position = ptTmp;
                this.AddChild(gameTowers[iTowerListIndex].towerSprite, 8000);
                gameTowers[iTowerListIndex].bulletFileName = sBulletSpriteFileName;
                gameTowers[iTowerListIndex].InitializeLightning();

                // The price comes from the tower's own upgrades list at the new index, not from
                // towersStack. It is subtracted from money and the label is refreshed at once.
                int iPrice = gameTowers[iTowerListIndex].upgrades[iTowerUpgradeIndex].price;
                money = money - iPrice;
                moneyLabel.Text = money.ToString();
                // positive is false, so the popup shows a minus sign, for example "-150" for a
                // price of 150.
                ShowMoneyUp(gameTowers[iTowerListIndex].towerSprite.Position, iPrice, false);
                wasPerfomingTower = true;
                // The badge sits 30 units above the tower's home point and fades over half a
                // second.
                ShowPowerUp("auto_upgrade_dome", new CCPoint(ptTmp.X, ptTmp.Y + 30f), 0.5f);
              
            }
            catch (Exception e)
            {
                // On failure any pending placement is also cancelled and placingTower is cleared,
                // so the layer does not stay in placement mode. Steps done before the exception,
                // such as the index increment, remain.
                GameVars.LogError("AutoUpgradeTower", e.Message);
                CancelTowerPlacement();
                this.placingTower = false;
            }
        }
        #endregion

        /// <summary>
        /// Returns seconds for a move at dRate units per second: straight-line distance divided by
        /// rate. Example: from (0,0) to (30,40) at rate 100 gives 50 / 100 = 0.5. A rate of zero
        /// makes the double division yield infinity, or NaN for a zero-length move, before the cast
        /// to float.
        /// </summary>
        public float GetDurationForMove(double dLast_x, double dLast_y, double dCurrent_x, double dCurrent_y, double dRate)
        {
            return ((float)(Math.Sqrt(Math.Pow(dLast_x - dCurrent_x, 2.0) + Math.Pow(dLast_y - dCurrent_y, 2.0)) / dRate));
        }

        /// <summary>
        /// Same Euclidean distance as GetDurationForMove without the division. Example: (1,2) to
        /// (4,6) gives 5.
        /// </summary>
        public float GetDistance(double dXa, double dYa, double dXb, double dYb)
        {
            return (float)Math.Sqrt(Math.Pow(dXa - dXb, 2) + Math.Pow(dYa - dYb, 2));
        }


        /// <summary>
        /// Plays a sprite sheet once at a fixed point on the layer, then removes the sprite. The
        /// sheet's first frame is shown until the animation starts. The tag comes from SafeTag
        /// applied to the incremented poofIndex, and CleanUpSprite uses it to find and remove the
        /// sprite when the sequence ends.
        /// </summary>
        public void Poof(string spriteName, float fDuration, CCPoint ptLocation, int iZorder)
        {
            try
            {

                poofIndex++;

                CCSpriteSheet spriteSheet = SpriteUtils.GetSpriteSheet(spriteName);
                CCSprite spriteSmoke = new CCSprite(spriteSheet.Frames[0]);
                spriteSmoke.Position = ptLocation;
                spriteSmoke.Tag = SafeTag(poofIndex);
                // Drawn one level above the requested z-order so it appears over a sprite at
                // iZorder.
                this.AddChild(spriteSmoke, iZorder + 1);

                spriteSmoke.RunAction(
                    new CCSequence(
                        new CCAnimate(new CCAnimation(spriteSheet, fDuration)),
                        new CCCallFuncND(CleanUpSprite, spriteSmoke.Tag)
                        )
                    );
                spriteSheet = null;
                spriteSmoke = null;
            }
            catch (Exception e)
            {
                GameVars.LogError("Poof", e.Message);
            }
        }

        /// <summary>
        /// Same as Poof, but the sprite is scaled by fScale before it is added. The scale is set
        /// once and is not animated.
        /// </summary>
        public void ScaledPoof(float fScale, string spriteName, int iFrameCount, float fDuration, CCPoint ptLocation, int iZorder)
        {
            try
            {

                poofIndex++;

                CCSpriteSheet spriteSheet = SpriteUtils.GetSpriteSheet(spriteName);
                CCSprite spriteSmoke = new CCSprite(spriteSheet.Frames[0]);
                spriteSmoke.Position = ptLocation;
                spriteSmoke.Scale = fScale;
                spriteSmoke.Tag = SafeTag(poofIndex);
                this.AddChild(spriteSmoke, iZorder + 1);
                CCAnimation animation = new CCAnimation(spriteSheet, fDuration);
                spriteSmoke.RunAction(
                     new CCSequence(
                     new CCAnimate(animation),
                     new CCCallFuncND(CleanUpSprite, spriteSmoke.Tag)
                    )
                 );
                spriteSheet = null;
                spriteSmoke = null;
                animation = null;
            }
            catch (Exception e)
            {
                GameVars.LogError("ScaledPoof", e.Message);
            }

        }

        /// <summary>
        /// Same as Poof, but the caller passes in a sheet already loaded, so nothing is looked up
        /// by name here.
        /// </summary>
        public void PoofWithFrameCache(CCSpriteSheet spriteSheet, string spriteName, float fDuration, CCPoint ptLocation, int iZorder)
        {
            try
            {

                poofIndex++;
                CCSprite spriteSmoke = new CCSprite(spriteSheet.Frames[0]);
                spriteSmoke.Position = ptLocation;
                spriteSmoke.Tag = SafeTag(poofIndex);
                this.AddChild(spriteSmoke, iZorder + 1);
                CCAnimation animation = new CCAnimation(spriteSheet, fDuration);

                spriteSmoke.RunAction(
                     new CCSequence(
                     new CCAnimate(animation),
                     new CCCallFuncND(CleanUpSprite, spriteSmoke.Tag)
                    )
                 );
            }
            catch (Exception e)
            {
                GameVars.LogError("PoofWithFrameCache", e.Message);
            }
        }

        /// <summary>
        /// Plays a sheet once as a child of the layer's node tagged iSpriteTag, so the smoke moves
        /// with that node. If no such node exists, nothing happens and poofIndex is not advanced.
        /// </summary>
        public void MobilePoof(string spriteName, float fDuration, int iSpriteTag, int iZorder)
        {
            try
            {

                if (this.GetChildByTag(iSpriteTag) == null)
                {
                    return;
                }

                poofIndex++;

                CCSpriteSheet spriteSheet = SpriteUtils.GetSpriteSheet(spriteName);
                CCSprite spriteSmoke = new CCSprite(spriteSheet.Frames[0]);

                // Position is in the parent's own coordinates. Half of the parent's bounding-box
                // size puts the smoke near the parent's middle. Example: a 64x48 box gives
                // (32,24).
                CCSize size = this.GetChildByTag(iSpriteTag).BoundingBox.Size;
                spriteSmoke.Position = new CCPoint(size.Width / 2, size.Height / 2);
                // Unlike Poof, the raw poofIndex is used, because the tag only has to be found
                // among the parent's children.
                spriteSmoke.Tag = poofIndex;
                this.GetChildByTag(iSpriteTag).AddChild(spriteSmoke, iZorder + 1);
                // Both tags are packed so CleanUpSpriteA can look up the parent and then the
                // child. If the parent is gone by the time the animation ends, cleanup does
                // nothing instead of failing.
                AnimCleanupInfo cleanupInfo = new AnimCleanupInfo();
                cleanupInfo.m_iParentTag = iSpriteTag;
                cleanupInfo.m_iChildTag = spriteSmoke.Tag;
                CCAnimation animation = new CCAnimation(spriteSheet, fDuration);

                spriteSmoke.RunAction(
                     new CCSequence(
                     new CCAnimate(animation),
                     new CCCallFuncND(CleanUpSpriteA, cleanupInfo)
                    )
                 );
                animation = null;

            }
            catch (Exception e)
            {
                GameVars.LogError("MobilePoof", e.Message);
            }

        }



        /// <summary>
        /// Scaled version of MobilePoof: the same early return when the tagged parent is missing,
        /// the same centring in parent coordinates and the same two-tag cleanup through
        /// CleanUpSpriteA.
        /// </summary>
        public void MobilePoofScaled(float fScale, string spriteName, int iFrameCount, float fDuration, int iSpriteTag, int iZorder)
        {
            try
            {

                if (this.GetChildByTag(iSpriteTag) == null)
                {
                    return;
                }

                poofIndex++;

                CCSpriteSheet spriteSheet = SpriteUtils.GetSpriteSheet(spriteName);
                CCSprite spriteSmoke = new CCSprite(spriteSheet.Frames[0]);
                CCSize childSize = this.GetChildByTag(iSpriteTag).BoundingBox.Size;
                spriteSmoke.Position = new CCPoint(childSize.Width / 2, childSize.Height / 2);
                spriteSmoke.Scale = fScale;
                spriteSmoke.Tag = poofIndex;
                this.GetChildByTag(iSpriteTag).AddChild(spriteSmoke, iZorder + 1);
                CCAnimation animation = new CCAnimation(spriteSheet, fDuration);
                AnimCleanupInfo cleanupInfo = new AnimCleanupInfo();
                cleanupInfo.m_iParentTag = iSpriteTag;
                cleanupInfo.m_iChildTag = spriteSmoke.Tag;
                spriteSmoke.RunAction(
                    new CCSequence(
                    new CCAnimate(animation),
                    new CCCallFuncND(CleanUpSpriteA, cleanupInfo)
                    )
                );
            }
            catch (Exception e)
            {
                GameVars.LogError("MobilePoofScaled", e.Message);
            }
        }

        /// <summary>
        /// Creates the looping home-base sprite and stores it, with its position, in homeBaseSprite
        /// and homeBaseAnchorPoint for use elsewhere in the class. There is no try/catch here, so a
        /// missing sheet throws to the caller.
        /// </summary>
        public void AnimateHomeBase(string spriteName, int iFrameCount, float fDuration, CCPoint ptLocation, int iZorder, bool bForever)
        {

            poofIndex++;

            CCSpriteSheet spriteSheet = SpriteUtils.GetSpriteSheet(spriteName);
            homeBaseSprite = new CCSprite(spriteSheet.Frames[0]);
            homeBaseSprite.Position = ptLocation;
            homeBaseAnchorPoint = ptLocation;
            homeBaseSprite.Tag = poofIndex;
            // Added 1000 z-levels above the requested order, so it draws over nodes placed at
            // nearby orders.
            this.AddChild(homeBaseSprite, iZorder + 1000);
            CCAnimation animation = new CCAnimation(spriteSheet, fDuration);

            // CCRepeatForever never completes, so no cleanup callback is attached. The sprite
            // stays until something removes it.
            homeBaseSprite.RunAction(
                new CCRepeatForever(
                     new CCAnimate(animation)
                    )
                 );
        }

        /// <summary>
        /// Adds a sprite built from sCreaturePlist plus ".png", placed at the top-right corner of
        /// GameVars.gameBoardSize, and loops its sheet with 2.8 passed to CCAnimation. The sprite
        /// parameter is only reassigned locally; C# passes the reference by value, so the caller's
        /// variable does not receive the new sprite.
        /// </summary>
        public void AddAnimatedCreature(string sCreaturePlist, int iIndexToParent, CCSprite sprite)
        {
            try
            {

                CCSize size = GameVars.gameBoardSize;
                CCSpriteSheet spriteSheet = SpriteUtils.GetSpriteSheet(sCreaturePlist);
                sprite = new CCSprite(sCreaturePlist + ".png");
                sprite.Position = new CCPoint(size.Width, size.Height);
                CCAnimation animation = new CCAnimation(spriteSheet, 2.8f);

                sprite.RunAction(
                    new CCRepeatForever(
                        new CCAnimate(animation)
                        )
                    );
                this.AddChild(sprite, iIndexToParent);
                sprite = null;
            }
            catch (Exception e)
            {
                GameVars.LogError("AddAnimatedCreature", e.Message);
            }
        }




        /// <summary>
        /// Returns the rotation in degrees that points a tower at a creature. Zero means straight
        /// up and angles increase clockwise. The vertical case is handled first so the division
        /// below never divides by zero. A tower above the creature turns 180, and the same point
        /// returns 0.
        /// </summary>
        public double GetTowerTurnAngle(CCPoint ptTower, CCPoint ptCreature)
        {
            try
            {
                if (ptTower.X - ptCreature.X == 0)
                {
                    if (ptTower.Y - ptCreature.Y > 0)
                    {
                        return 180;
                    }
                    else
                    {
                        return 0;
                    }
                }

                double dDeltaX = (ptCreature.X - ptTower.X);
                double dDeltaY = (ptCreature.Y - ptTower.Y);
                // Both differences are negated, so this is atan(dy/dx). It lies between -90 and 90
                // degrees and cannot tell opposite quadrants apart, so the branches below add the
                // quadrant offset.
                double thetaRadians = Math.Atan((double)(ptTower.Y - ptCreature.Y) / (ptTower.X - ptCreature.X));
                double degrees = -90;
                // The branches overlap when dY is 0. A later branch then overwrites an earlier
                // one, but the results match modulo 360. For example, a creature straight left
                // gives -90, then 270. Because the vertical case returned earlier, one branch
                // always runs and the -90 default never survives.
                if (dDeltaX >= 0 && dDeltaY >= 0)
                {
                    degrees = 90 /*using sine or cosine*/ - (0/*only tan*/ + 57.29577951308232 /*180/pi = radiansToDegrees*/ * thetaRadians); // s>0 c>0
                }
                if (dDeltaX <= 0 && dDeltaY >= 0)
                {
                    degrees = -90/*using sine or cosine */ - (0 /*only tan*/ + 57.29577951308232 /*180/pi = radiansToDegrees*/ * thetaRadians); //s>0,c<0
                }
                if (dDeltaX <= 0 && dDeltaY <= 0)
                {
                    degrees = 270/*using sine or cosine*/ - (0/*only tan*/ + 57.29577951308232/*180/pi = radiansToDegrees*/ * thetaRadians); // s<0,c<0
                }
                // This branch yields values below -540 that are not normalised. Example: creature
                // at (+1,-1) from the tower gives theta -45 and -270 - (360 - 45) = -585, the same
                // heading as 135. Callers must treat results modulo 360.
                if (dDeltaX >= 0 && dDeltaY <= 0)
                {
                    degrees = -270 /*using sine or cosine*/ - (360 /*only tan*/ + 57.29577951308232  /*180/pi = radiansToDegrees*/ * thetaRadians);  //s<0,c>0
                }
                return degrees;
            }
            catch (Exception e)
            {
                GameVars.LogError("GetTowerTurnAngle", e.Message);
            }

            // Reached only after an exception, which the layer logs before aiming at 0.
            return 0.00;

        }





        /// <summary>
        /// Builds one path segment: a move to pt whose duration is the distance from
        /// (dLast_x,dLast_y) to (dCurrent_x,dCurrent_y) at dRate.
        /// </summary>
        public CCFiniteTimeAction GetNextFiniteAction(CCSprite sprite, CCPoint pt, double dRate, double dLast_x, double dLast_y, double dCurrent_x, double dCurrent_y)
        {
            return new CCMoveTo(GetDurationForMove(dLast_x, dLast_y, dCurrent_x, dCurrent_y, dRate), pt);
        }

        public void menuCallback1(object pSender)
        {
        }

        /// <summary>
        /// Decides whether a pathway step turns a corner, and if so draws the corner tile at board
        /// object iPathwayTileIndex and returns true. Drawing is therefore a side effect of a true
        /// result. It only applies to rotatable pathway boards. The first two pathway entries and
        /// the last one always return false, because a turn needs a previous and a next entry.
        /// </summary>
        public bool IsCornerStone(int iPathwayIndex, int iPathwayTileIndex)
        {
            try
            {
                if (!level.gameBoard.m_bIsPathwayTileRotatable)
                {
                    return false;
                }

                if (iPathwayIndex < 2)
                {
                    return false;
                }
                if (iPathwayIndex + 1 >= level.gameBoard.pathwayTileIndices.Count)
                {
                  return false;
                }
                int iNextGBIndex = level.gameBoard.pathwayTileIndices[iPathwayIndex + 1].m_iPwGB_Index;
                int iThisGBIndex = level.gameBoard.pathwayTileIndices[iPathwayIndex].m_iPwGB_Index;
                int iPrevGBIndex = level.gameBoard.pathwayTileIndices[iPathwayIndex - 1].m_iPwGB_Index;
                // A turn is a step of plus or minus 1 on one side of this tile and plus or minus
                // 11 on the other, meaning the path switches between the two axes the code uses.
                // That gives eight combinations. Straight runs, with two steps of 1 or two of 11,
                // fall to the else branch.
                if ((((((((((iNextGBIndex - iThisGBIndex) == 11) && ((iThisGBIndex - iPrevGBIndex) == 1)) ||
                    (((iNextGBIndex - iThisGBIndex) == -1) && ((iThisGBIndex - iPrevGBIndex) == 11))) ||
                    (((iNextGBIndex - iThisGBIndex) == -1) && ((iThisGBIndex - iPrevGBIndex) == -11))) ||
                    (((iNextGBIndex - iThisGBIndex) == 11) && ((iThisGBIndex - iPrevGBIndex) == -1))) ||
                    (((iNextGBIndex - iThisGBIndex) == 1) && ((iThisGBIndex - iPrevGBIndex) == 11))) ||
                    (((iNextGBIndex - iThisGBIndex) == -11) && ((iThisGBIndex - iPrevGBIndex) == 1))) ||
                    (((iNextGBIndex - iThisGBIndex) == -11) && ((iThisGBIndex - iPrevGBIndex) == -1))) ||
                    (((iNextGBIndex - iThisGBIndex) == 1) && ((iThisGBIndex - iPrevGBIndex) == -11)))
                {
                    // The flips pair up with the reverse walk of the same corner. (11,1) and
                    // (-1,-11) use no flip, (-1,11) and (-11,1) use FlipY, (11,-1) and (1,-11) use
                    // FlipX, and (1,11) and (-11,-1) use both. So a path traversed either way gets
                    // the same tile.
                    if ((iNextGBIndex - iThisGBIndex) == 11 && (iThisGBIndex - iPrevGBIndex) == 1)
                    {
                        CCSprite tile_corner = new CCSprite(level.stageCornerStoneTileGraphic);
                        tile_corner.Position = level.gameBoard.gameBoardObjects[iPathwayTileIndex].pos;
                        this.AddChild(tile_corner, 10);
                        return true;
                    }
                    if ((iNextGBIndex - iThisGBIndex) == -1 && (iThisGBIndex - iPrevGBIndex) == 11)
                    {
                        CCSprite tile_corner = new CCSprite(level.stageCornerStoneTileGraphic);
                        tile_corner.FlipY = true;
                        tile_corner.Position = level.gameBoard.gameBoardObjects[iPathwayTileIndex].pos;
                        this.AddChild(tile_corner, 10);
                        return true;
                    }
                    if ((iNextGBIndex - iThisGBIndex) == 11 && (iThisGBIndex - iPrevGBIndex) == -1)
                    {
                        CCSprite tile_corner = new CCSprite(level.stageCornerStoneTileGraphic);
                        tile_corner.FlipX = true;
                        tile_corner.Position = level.gameBoard.gameBoardObjects[iPathwayTileIndex].pos;
                        this.AddChild(tile_corner, 10);
                        return true;
                    }
                    if ((iNextGBIndex - iThisGBIndex) == 1 && (iThisGBIndex - iPrevGBIndex) == 11)
                    {
                        CCSprite tile_corner = new CCSprite(level.stageCornerStoneTileGraphic);
                        tile_corner.FlipY = true;
                        tile_corner.FlipX = true;
                        tile_corner.Position = level.gameBoard.gameBoardObjects[iPathwayTileIndex].pos;
                        this.AddChild(tile_corner, 10);
                        return true;
                    }
                    if ((iNextGBIndex - iThisGBIndex) == -11 && (iThisGBIndex - iPrevGBIndex) == 1)
                    {
                        CCSprite tile_corner = new CCSprite(level.stageCornerStoneTileGraphic);
                        tile_corner.FlipY = true;
                        tile_corner.Position = level.gameBoard.gameBoardObjects[iPathwayTileIndex].pos;
                        this.AddChild(tile_corner, 10);
                        return true;
                    }
                    if ((iNextGBIndex - iThisGBIndex) == -11 && (iThisGBIndex - iPrevGBIndex) == -1)
                    {
                        CCSprite tile_corner = new CCSprite(level.stageCornerStoneTileGraphic);
                        tile_corner.FlipY = true;
                        tile_corner.FlipX = true;
                        tile_corner.Position = level.gameBoard.gameBoardObjects[iPathwayTileIndex].pos;
                        this.AddChild(tile_corner, 10);
                        return true;
                    }
                    if ((iNextGBIndex - iThisGBIndex) == 1 && (iThisGBIndex - iPrevGBIndex) == -11)
                    {
                        CCSprite tile_corner = new CCSprite(level.stageCornerStoneTileGraphic);
                        tile_corner.FlipX = true;
                        tile_corner.Position = level.gameBoard.gameBoardObjects[iPathwayTileIndex].pos;
                        this.AddChild(tile_corner, 10);
                        return true;
                    }
                    if ((iNextGBIndex - iThisGBIndex) == -1 && (iThisGBIndex - iPrevGBIndex) == -11)
                    {
                        CCSprite tile_corner = new CCSprite(level.stageCornerStoneTileGraphic);
                        tile_corner.Position = level.gameBoard.gameBoardObjects[iPathwayTileIndex].pos;
                        this.AddChild(tile_corner, 10);
                        return true;
                    }

                }
                else
                {
                    return false;
                }

                return false;
            }
            catch (Exception e)
            {
                GameVars.LogError("IsCornerStone", e.Message);
                return false;
            }
        }


        /// <summary>
        /// Builds the full route for the creature at the current spawnIndex from
        /// level.gameBoard.creaturePathIndices and starts it. It must run before spawnIndex is
        /// advanced for that creature. With N path points there are N-1 moves. An empty index list
        /// makes the array size negative, and the resulting exception is logged.
        /// </summary>
        private void SetCreaturesTravelPath(int iWave)
        {
            try
            {

                CCFiniteTimeAction[] actions = new CCFiniteTimeAction[level.gameBoard.creaturePathIndices.Count - 1];

                for (int c = 1, a = 0; c < level.gameBoard.creaturePathIndices.Count; c++, a++)
                {
                    CCPoint ptSrc = level.gameBoard.gameBoardObjects[level.gameBoard.creaturePathIndices[c - 1]].pos;
                    CCPoint ptDest = level.gameBoard.gameBoardObjects[level.gameBoard.creaturePathIndices[c]].pos;
                    // Every point is raised by a third of the creature's height. The offset is the
                    // same at both ends, so it does not change a segment's length or duration,
                    // only where the creature is drawn. The start position set below is not
                    // raised, so the first move also lifts the creature by that offset.
                    ptSrc = new CCPoint(ptSrc.X, ptSrc.Y + gameCreatures[spawnIndex].creature.ContentSize.Height / 3f);
                    ptDest = new CCPoint(ptDest.X, ptDest.Y + gameCreatures[spawnIndex].creature.ContentSize.Height / 3f);
                    // m_fSpeed stores the wave speed divided by GameVars.speedMultiplier, so wave
                    // speed 50 with multiplier 2 stores 25. The durations on the next line use the
                    // wave speed itself.
                    gameCreatures[spawnIndex].m_fSpeed = level.waves[iWave].m_fSpeed * (1f / GameVars.speedMultiplier);
                    actions[a] = GetNextFiniteAction(gameCreatures[spawnIndex].creature, ptDest, level.waves[iWave].m_fSpeed, ptSrc.X, ptSrc.Y, ptDest.X, ptDest.Y);

                }

                CCPoint src = level.gameBoard.gameBoardObjects[level.gameBoard.creaturePathIndices[0]].pos;
                gameCreatures[spawnIndex].creature.Position = src;
                CCFiniteTimeAction sequence = new CCSequence(actions);
                // The fixed tag 500 lets other code find or stop the travel sequence on this
                // creature.
                sequence.Tag = 500;
                gameCreatures[spawnIndex].creature.RunAction(sequence);
            }
            catch (Exception e)
            {
                GameVars.LogError("SetCreaturesTravelPath", e.Message);
            }
        }

        /// <summary>
        /// Adds a creature that is not a road block and slides it from ptFrom to ptTo in 2 seconds.
        /// It is looked up at spawnIndex right after Add, which relies on spawnIndex equalling the
        /// list's count before the Add. The tag is spawnIndex plus 400, so index 3 is tagged 403.
        /// </summary>
        public void SpawnFreeCreature(string sCreatureSpriteFileName, string sSound,  float fStrength, CCPoint ptFrom, CCPoint ptTo)
        {
            try
            {

                Creature creature = new Creature(sCreatureSpriteFileName, fStrength, sSound);
                creature.m_bIsRoadBlockType = false;

                gameCreatures.Add(creature);

                gameCreatures[spawnIndex].creature.Tag = spawnIndex + 400;
                this.AddChild(gameCreatures[spawnIndex].creature, 5002);

                gameCreatures[spawnIndex].creature.Position = ptFrom;
                CCFiniteTimeAction moveAction = new CCMoveTo(2f, ptTo);
               
                gameCreatures[spawnIndex].creature.RunAction(moveAction);

                spawnIndex++;

            }
            catch (Exception e)
            {
                GameVars.LogError("SpawnFreeCreature", e.Message);
            }

        }

        /// <summary>
        /// Places a stationary creature at ptLoc using the road-block explosion sound. It uses the
        /// same spawnIndex rules and the same 400 tag offset as the other overload, but does not
        /// set m_bIsRoadBlockType.
        /// </summary>
        public void SpawnFreeCreature(string sCreatureSpriteFileName, float fStrength, CCPoint ptLoc)
        {
            try
            {
                Creature creature = new Creature(sCreatureSpriteFileName, fStrength, GameVars.roadBlockExplosionNormalSound);

                gameCreatures.Add(creature);

                gameCreatures[spawnIndex].creature.Tag = spawnIndex + 400;
                this.AddChild(gameCreatures[spawnIndex].creature, 5002);

                gameCreatures[spawnIndex].creature.Position = ptLoc;
                
                spawnIndex++;

            }
            catch (Exception e)
            {
                GameVars.LogError("SpawnFreeCreature", e.Message);
            }

        }
        /// <summary>
        /// Builds a route for the creature at iCreatureIndex from any list of board indices. The
        /// rate is the creature's stored m_fSpeed times fSpeedMultiplier, and m_fSpeed is not
        /// changed. Example: speed 40 with multiplier 1.5 gives rate 60, so a 120-unit segment
        /// takes 2 seconds. Offsets, the starting position and tag 500 follow the wave overload.
        /// </summary>
        private void SetCreaturesTravelPath(int iCreatureIndex, List<int> lstPathwayIndices, float fSpeedMultiplier)
        {
            try
            {
                CCFiniteTimeAction[] actions = new CCFiniteTimeAction[lstPathwayIndices.Count - 1];

                for (int c = 1, a = 0; c < lstPathwayIndices.Count; c++, a++)
                {
                    CCPoint ptSrc = level.gameBoard.gameBoardObjects[lstPathwayIndices[c - 1]].pos;
                    CCPoint ptDest = level.gameBoard.gameBoardObjects[lstPathwayIndices[c]].pos;
                    ptSrc = new CCPoint(ptSrc.X, ptSrc.Y + gameCreatures[iCreatureIndex].creature.ContentSize.Height / 3f);
                    ptDest = new CCPoint(ptDest.X, ptDest.Y + gameCreatures[iCreatureIndex].creature.ContentSize.Height / 3f);
                    actions[a] = GetNextFiniteAction(gameCreatures[iCreatureIndex].creature, ptDest, (gameCreatures[iCreatureIndex].m_fSpeed) * (fSpeedMultiplier), ptSrc.X, ptSrc.Y, ptDest.X, ptDest.Y);

                }

                CCPoint src = level.gameBoard.gameBoardObjects[lstPathwayIndices[0]].pos;
                gameCreatures[iCreatureIndex].creature.Position = src;
                CCFiniteTimeAction sequence = new CCSequence(actions);
                sequence.Tag = 500;
                gameCreatures[iCreatureIndex].creature.RunAction(sequence);
            }
            catch (Exception e)
            {
                GameVars.LogError("SetCreaturesTravelPath", e.Message);
            }
        }

        /// <summary>
        /// Callback at the end of a money popup. iData must be the boxed int tag of a direct child
        /// of the layer; a wrong type or missing child ends in the catch block.
        /// </summary>
        void RemoveMoney(CCNode iSender, object iData)
        {
            try
            {
                this.RemoveChild(this.GetChildByTag((int)iData), true);
            }
            catch (Exception e)
            {
                GameVars.LogError("RemoveMoney", e.Message);
            }
        }

        /// <summary>
        /// Same removal as RemoveMoney, used at the end of power-up badges.
        /// </summary>
        void RemoveObject(CCNode iSender, object iData)
        {
            try{
            this.RemoveChild(this.GetChildByTag((int)iData), true);
            }
            catch (Exception e)
            {
                GameVars.LogError("RemoveObject", e.Message);
            }
        }

        /// <summary>
        /// Callback for layer-level poofs. It removes the node's children, then calls Cleanup to
        /// stop its actions and schedules, then removes the node. If the tag no longer matches a
        /// child, the first lookup fails and the error is logged.
        /// </summary>
        void CleanUpSprite(CCNode iSender, object iData)
        {
            try
            {
                //remove children
                this.GetChildByTag((int)iData).RemoveAllChildren(true);
                this.GetChildByTag((int)iData).Cleanup();
                this.RemoveChild(this.GetChildByTag((int)iData), true);
            }
            catch (Exception e)
            {
                GameVars.LogError("CleanUpSprite", e.Message);
            }
        }

        void CleanUpSpriteA(CCNode iSender, object oData)
        {
            try
            {
                int iParentTag = ((AnimCleanupInfo)oData).m_iParentTag;
                int iChildTag = ((AnimCleanupInfo)oData).m_iChildTag;
                // Both nodes are looked up again because either may have been removed while the
                // animation ran. In that case nothing is done.
                if ((this.GetChildByTag(iParentTag) != null) && (this.GetChildByTag(iParentTag).GetChildByTag(iChildTag) != null))
                {
                    this.GetChildByTag(iParentTag).RemoveChild(this.GetChildByTag(iParentTag).GetChildByTag(iChildTag), true);
                }

            }
            catch (System.Exception e)
            {
                GameVars.LogError("CleanUpSpriteA", e.Message);
            }

        }

        /// <summary>
        /// Shows a coin badge with a signed amount that rises 32 units in half a second, fades, and
        /// is then removed by tag. The coin and label begin their own 1.25-second fades at once, so
        /// they disappear before the background does.
        /// </summary>
        void ShowMoneyUp(CCPoint location, int amount, bool positive)
        {
            try
            {
                string moneySymbol = "";
                if (positive)
                {
                    moneySymbol = "+";
                }
                else
                {
                    moneySymbol = "-";
                }

                // Post-increment: the popup takes the counter's old value, and moneyIndex moves on
                // for the next popup or badge.
                int currentIndex = moneyIndex++;
                int reMoveThisSprite = currentIndex;

                CCSprite sprite = new CCSprite(GameVars.moneyUpBackgroundGraphic);
                CCSprite moneyUp = new CCSprite(GameVars.moneyUpCoinGraphic);
                sprite.Position = location;
                CCPoint ptMoneyUp = new CCPoint(-15f, 16f);
                moneyUp.Position = ptMoneyUp;
                sprite.Tag = currentIndex;
                this.AddChild(sprite, 10000);

                // Post-increment on the local again: the coin gets the same tag as the background,
                // which is unambiguous because it is the background's child.
                moneyUp.Tag = currentIndex++;
                sprite.AddChild(moneyUp, 1001);

                CCPoint pt = new CCPoint(location.X, location.Y + 32);

                // Example: amount 150 with positive false shows "-150".
                var label = new CCLabel(moneySymbol + amount.ToString(), GameVars.standardLabelFontA, 16, CCLabelFormat.SystemFont);
                label.Color = new CCColor3B(255, 255, 255);

                sprite.AddChild(label);

                // Centred using half the background's bounding-box size, in the background's own
                // coordinates.
                CCPoint ptLabelLocation = new CCPoint((sprite.BoundingBox.Size.Width / 2), (sprite.BoundingBox.Size.Height / 2));
                label.Position = ptLabelLocation;

                CCFiniteTimeAction fadeOut = new CCFadeOut(1.25f);
                CCFiniteTimeAction deadlyFadeOut = new CCFadeOut(1.25f);
                CCFiniteTimeAction spriteFadeOut = new CCFadeOut(1.25f);

                moneyUp.RunAction(spriteFadeOut);
                label.RunAction(deadlyFadeOut);

                //moveTo , fadeOut , funcN
                sprite.RunAction(
                    new CCSequence(
                        new CCMoveTo(.5f, pt),
                        fadeOut,
                        new CCCallFuncND(RemoveMoney, reMoveThisSprite)
                        )
                    );
                soundBoard.PlaySoundEffect(GameVars.moneyUpSound);
            }
            catch (Exception e)
            {
                GameVars.LogError("ShowMoneyUp", e.Message);
            }
        }

        /// <summary>
        /// Shows a badge from a sprite frame at ptLocation that fades over fDuration and is then
        /// removed through RemoveObject. Its tag comes from the same moneyIndex counter as money
        /// popups.
        /// </summary>
        void ShowPowerUp(CCSpriteFrame frame, CCPoint ptLocation, float fDuration)
        {
            try
            {
                int currentIndex = moneyIndex++;
                int reMoveThisSprite = currentIndex;
                CCSprite sprite = new CCSprite(frame);
                sprite.Position = ptLocation;
                sprite.Tag = currentIndex;
                this.AddChild(sprite, 10000);

                CCFiniteTimeAction fadeOut = new CCFadeOut(fDuration);
                sprite.RunAction(fadeOut);

                sprite.RunAction(
                    new CCSequence(
                        fadeOut,
                        new CCCallFuncND(RemoveObject, reMoveThisSprite)
                        )
                    );
            }
            catch (Exception e)
            {
                GameVars.LogError("ShowPowerUp", e.Message);
            }
        }

        /// <summary>
        /// Same as the frame overload, but loads the badge image by file name.
        /// </summary>
        void ShowPowerUp(string sImageFileName, CCPoint ptLocation, float fDuration)
        {
            try
            {
                int currentIndex = moneyIndex++;
                int reMoveThisSprite = currentIndex;
                CCSprite sprite = new CCSprite(sImageFileName);
                sprite.Position = ptLocation;
                sprite.Tag = currentIndex;
                this.AddChild(sprite, 10000);

                CCFiniteTimeAction fadeOut = new CCFadeOut(fDuration);
                sprite.RunAction(fadeOut);

                sprite.RunAction(
                    new CCSequence(
                        fadeOut,
                        new CCCallFuncND(RemoveObject, reMoveThisSprite)
                        )
                    );
            }
            catch (Exception e)
            {
                GameVars.LogError("ShowPowerUp", e.Message);
            }
        }
	}
}

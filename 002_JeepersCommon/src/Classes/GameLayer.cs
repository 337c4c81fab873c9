/*
 * Builds a tower-defence style play layer for one level. The constructor resets counters and
 * collections, then draws the board, roadblocks, pathway and portal, and adds the menus and touch
 * handling. It also sums the creature total over all waves and places the home base and the HUD
 * labels for score, money, hits and wave. Roadblocks become Creature objects in gameCreatures, so
 * later code can damage and destroy them like enemies. Most nodes get their tags from getSafeTag
 * or SafeTag, which steer clear of tags already used by children of the layer.
 */
using Jeepers.Control;
using Jeepers.GameEffects;
using Jeepers.Model;
using Jeepers.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using CocosSharp;
using static Jeepers.Enums.JeepersEnum;

namespace Jeepers.Classes
{
	internal partial class GameLayer : CCLayer
	{
		private SoundControllerAdvanced soundBoard;

		/// <summary>
		/// Set to 250000 in the constructor.
		/// </summary>
		public int GLUE_BLOTCH_INDEX;

		/// <summary>
		/// Set to 260000 in the constructor.
		/// </summary>
		public int GLUE_BOTTOM_INDEX;

		/// <summary>
		/// Set to 270000 in the constructor.
		/// </summary>
		public int ICE_CUBE_INDEX;

		public List<int> creatureFocusIndicies;

		public CCSprite gameBackground;

		public List<Tower> gameTowers;

        public List<Bullet> gameBullets;

		public List<Creature> gameCreatures;

		/// <summary>
		/// DrawGameBoard adds one creature per roadblock and uses this value as that creature's
		/// position in gameCreatures, so it must be zero before the board is drawn.
		/// </summary>
		public int spawnIndex;

		public int bulletIndex;

		public int towerIndex;

		/// <summary>
		/// Starts at 0 in the constructor.
		/// </summary>
		public int totalCreatures;

		public string currentGamePack;

		public bool isAutoUpgradePulsing;

		private CCLabel scoreLabel;

		private CCLabel moneyLabel;

		private CCLabel hitsAllowedLabel;

        private CCLabel waveInfoLabel;

		private CCSprite hitsAllowedBadgeBackground;

		private CCPoint homeBaseAnchorPoint;

		private int poofIndex;

		private int score;

		private int money;

		private CCRect homeBaseRectangle;

		private CCSprite homeBaseSprite;

		public bool bulletLock;

		public bool creatureLock;

		public bool secretRoadblockDestroyed;

		/// <summary>
		/// Copied from GameVars.cheating when the layer is built.
		/// </summary>
		public bool cheated;

		public float spawnFrequency;

		public Level level;

        public int waveDelay;

		public int numberOfCreatureKills;

		/// <summary>
		/// Sum of creatureCount over every wave of the level, worked out in the constructor.
		/// </summary>
		public int creatureCount;

        public int waveNumber;

        public int numberOfWaves;

        private bool setWaveWait;

		private bool perfect;

		/// <summary>
		/// Starts equal to level.hitsAllowed.
		/// </summary>
		public int allowableHitsForPerfect;

		public bool placingTower;

		public int towerMenuLatency;

		public bool wasPerfomingTower;

		public bool towerCheck;

		public int processedCreatures;

		private bool creatureFocus;

		private int creatureFocusIndex;

		private int creatureFocusTimeout;

		public CCMenu menuGameOptions;

		public CCMenu menuAutoUpgrade;

		public CCMenu menuPowerUpTapper;

		public CCMenu towerMenu;

		public CCMenu menuUpgradeSellTower;

		public CCSprite towerMenuCrosshairs;

		public CCSprite towerMenuCrosshairsUpgradeSell;

		public CCMenu menuRewardedVideo;

		public CCMenu menuGamePowerUps;

		public int boomPowerUps;

		public int stickyPowerUps;

		public int freezePowerUps;

		public CCLabel bombsPowerUpsLabel;

		public CCLabel stickyPowerUpsLabel;

		public CCLabel freezePowerUpsLabel;

		private int moneyIndex;

		/// <summary>
		/// Counter for getSafeTag. Each call raises it by one, and the new value is the number
		/// added to the tag base.
		/// </summary>
		private int safeTagIndex;

        public GameLayer(Level level, string sCurrentGamePack)
		{
			try
			{
				// The level goes into the field and into GameVars.currentLevel. Everything below
				// reads level data, so these assignments must come first.
				this.level = level;
				GameVars.currentLevel = level.levelNumber;
				this.soundBoard = new SoundControllerAdvanced();
				this.soundBoard.SetMusicVolume(GameVars.inGameMusicVolume);
				CCSize boardSize = GameVars.gameBoardSize;
				this.gameTowers = new List<Tower>();
				this.gameBullets = new List<Bullet>();
				// gameCreatures must exist before DrawGameBoard runs, because roadblocks are added
				// to it as creatures.
				this.gameCreatures = new List<Creature>();
				this.creatureFocusIndicies = new List<int>();
				this.safeTagIndex = 0;
				this.waveDelay = 0;
				// spawnIndex is reset here, before DrawGameBoard, because DrawGameBoard uses it to
				// find the roadblock it just added.
				this.spawnIndex = 0;
				this.GLUE_BLOTCH_INDEX = 250000;
				this.GLUE_BOTTOM_INDEX = 260000;
				this.ICE_CUBE_INDEX = 270000;
				this.CreateTouchListener();
				if (GameVars.snowing)
				{
					Effects effects = new Effects();
					effects.Snow(this);
				}
				// DrawGameBoard runs before DrawPathway. Both add sprites at fixed z-orders, 5002
				// and 20 for board objects and 10 for path tiles, so their order does not change
				// how they stack.
				this.DrawGameBoard();
				this.DrawPathway();
				this.AddPauseAndHintMenu();
				this.AddGameAutoUpgradeButton();
				this.AddGamePowerUpTapperButton();
				this.AddPowerUpMenu();
				this.DrawTowerPositionGlowSquares();
				this.AddRewardedVideoMenu();
				this.ShowLeftFlyInOut(GameVars.flyoutOpeningMessage, 2f, false);
				this.ScheduleAllGameplayThreads();
				this.PrepareTowerSelectionMenu();
                // The global cheat flag is stored for this game and then cleared, so the next
                // GameLayer does not inherit it unless it is set again.
                this.cheated = GameVars.cheating;
                GameVars.cheating = false;
				this.perfect = true;
				this.bulletIndex = 0;
				this.towerIndex = 0;
				this.totalCreatures = 0;
				// money is set before moneyLabel is built further down, so the label first shows
				// the level's initial money.
				this.money = this.level.initialMoney;
				this.score = 0;
				this.bulletLock = false;
				this.creatureLock = false;
				this.currentGamePack = sCurrentGamePack;
				this.secretRoadblockDestroyed = false;
				this.isAutoUpgradePulsing = false;
				this.poofIndex = 50000;
				this.moneyIndex = 3500;
				this.boomPowerUps = 0;
				this.stickyPowerUps = 0;
				this.freezePowerUps = 0;
				this.towerMenuLatency = 0;
				this.processedCreatures = 0;
				this.homeBaseAnchorPoint = new CCPoint(0f, 0f);
				this.numberOfCreatureKills = 0;
				this.creatureCount = 0;
                this.waveNumber = 0;
                this.numberOfWaves = this.level.waves.Count();
				// The label counts waves from one. With waveNumber 0 and 3 waves it reads "Wave
				// 1/3".
				this.waveInfoLabel = new CCLabel("Wave " + (this.waveNumber + 1).ToString() + "/" + this.numberOfWaves.ToString(), GameVars.standardLabelFontA, 20f, CCLabelFormat.SystemFont);
				this.waveInfoLabel.Color = new CCColor3B(255, 255, 0);
                this.setWaveWait = false;
				this.waveInfoLabel.Tag = this.getSafeTag();
				base.AddChild(this.waveInfoLabel, 6100);
				this.waveInfoLabel.HorizontalAlignment = CCTextAlignment.Center;
				this.towerCheck = false;
				this.placingTower = false;
				this.wasPerfomingTower = false;
				// creatureCount goes up by one for each creature in each wave. For example, waves
				// of 5 and 8 creatures give 13.
				for (int i = 0; i < this.level.waves.Count(); i++)
				{
					for (int j = 0; j < this.level.waves[i].creatureCount; j++)
					{
						this.creatureCount++;
					}
				}
				this.creatureFocus = false;
				this.creatureFocusIndex = 0;
				this.creatureFocusTimeout = 0;
				this.allowableHitsForPerfect = this.level.hitsAllowed;
				this.hitsAllowedLabel = new CCLabel(this.level.hitsAllowed.ToString(), GameVars.standardLabelFontA, 50f, CCLabelFormat.SystemFont);
				this.hitsAllowedLabel.Color = new CCColor3B(255, 255, 0);
				this.hitsAllowedBadgeBackground = new CCSprite(GameVars.hitsRemainingBadgeBackgroundGraphic);
				// The portal goes at the board position of the first pathway tile. This needs at
				// least one pathway tile; otherwise the indexer throws and the catch below ends
				// setup.
				CCPoint pos = this.level.gameBoard.gameBoardObjects[this.level.gameBoard.pathwayTileIndices[0].m_iPwGB_Index].pos;
				this.AddPortal(pos);
				CCSprite moneyCoinSprite = new CCSprite(GameVars.moneyUpCoinGraphic);
				// The next lines use homeBaseSprite, so they depend on this call having assigned
				// it.
				this.AnimateHomeBase(GameVars.homeBasePlist, GameVars.m_iHombebaseFrameCount, 0.75f, new CCPoint(this.level.homeBaseLocation.X + GameVars.m_iHomebase_X_Offset, this.level.homeBaseLocation.Y + 32f + GameVars.m_iHomebase_Y_Offset), 4999, true);
				CCSprite homeBaseExtraSprite = new CCSprite(GameVars.homeBaseExtra);
				homeBaseExtraSprite.Position = new CCPoint(60f, 0f);
				this.homeBaseSprite.AddChild(homeBaseExtraSprite, 0);
				// The home-base hit rectangle comes from the sprite's bounding box after
				// GameUtils.scaleRect.
				this.homeBaseRectangle = GameUtils.scaleRect(this.homeBaseSprite.BoundingBox);
				this.hitsAllowedLabel.Position = this.level.homeBaseLocation;
				this.hitsAllowedBadgeBackground.Position = this.level.homeBaseLocation;
				// Only the hits label is shifted by the home-base offsets. The badge background
				// stays at the level's unshifted homeBaseLocation.
				this.hitsAllowedLabel.Position = new CCPoint(this.hitsAllowedLabel.Position.X + GameVars.m_iHomebase_X_Offset, this.hitsAllowedLabel.Position.Y + GameVars.m_iHomebase_Y_Offset);
				this.moneyLabel = new CCLabel(this.money.ToString(), GameVars.standardLabelFontA, 30f, CCLabelFormat.SystemFont);
				this.moneyLabel.HorizontalAlignment = CCTextAlignment.Center;
				this.scoreLabel = new CCLabel(this.score.ToString(), GameVars.standardLabelFontA, 25f, CCLabelFormat.SystemFont);
				this.scoreLabel.HorizontalAlignment = CCTextAlignment.Center;
				this.moneyLabel.Color = new CCColor3B(255, 255, 0);
				this.scoreLabel.Color = new CCColor3B(255, 255, 0);
				this.hitsAllowedBadgeBackground.Tag = this.getSafeTag();
				base.AddChild(this.hitsAllowedBadgeBackground, 6000);
				this.hitsAllowedLabel.Tag = this.getSafeTag();
				base.AddChild(this.hitsAllowedLabel, 6001);
				this.moneyLabel.Tag = this.getSafeTag();
				base.AddChild(this.moneyLabel, 6000);
				moneyCoinSprite.Tag = this.getSafeTag();
				base.AddChild(moneyCoinSprite, 6000);
				this.scoreLabel.Tag = this.getSafeTag();
				base.AddChild(this.scoreLabel, 6000);
				// The HUD sits near the top edge. The coin is 25 from the left, the money 75 from
				// the left, and the score and wave labels are centred 20 left of middle at 15 and
				// 40 below the top.
				moneyCoinSprite.Position = new CCPoint(25f, boardSize.Height - 20f);
				this.moneyLabel.Position = new CCPoint(75f, boardSize.Height - 20f);
				this.scoreLabel.Position = new CCPoint(boardSize.Width / 2f - 20f, boardSize.Height - 15f);
                this.waveInfoLabel.Position = new CCPoint(boardSize.Width / 2f - 20f, boardSize.Height - 40f);
				this.gameBackground = new CCSprite(this.level.stageBackgroundGraphic);
				// z-order 5 puts the background under the pathway (10), fillers (20), portal (99
				// and 100) and roadblocks (5002).
				base.AddChild(this.gameBackground, 5);
				this.gameBackground.Position = new CCPoint(boardSize.Width / 2f, boardSize.Height / 2f);
			}
			catch (Exception ex)
			{
				// An exception only logs its message. Everything after the failing step is
				// skipped, so later fields keep their default values.
				GameVars.LogError("GameLayer", ex.Message);
			}
		}

		/// <summary>
		/// Walks each tower upgrade stack and skips empty ones. For a non-empty stack it builds two
		/// pallet sprites and a sprite from the first upgrade's tower file; any exception is
		/// logged, not thrown.
		/// </summary>
		private void PrepareTowerSelectionMenu()
		{
			try
			{
				foreach (List<TowerUpgrade> towerUpgrades in this.level.towersStack)
				{
					if (towerUpgrades.Count > 0)
					{
						CCSprite cCSprite = new CCSprite(GameVars.towerMenuPallet);
						CCSprite cCSprite2 = new CCSprite(GameVars.towerMenuPallet);
						new CCSprite(towerUpgrades[0].towerFileName);
					}
				}
			}
			catch (Exception ex)
			{
				GameVars.LogError("PrepareTowerSelectionMenu", ex.Message);
			}
		}

		/// <summary>
		/// Returns the requested tag if no child of the layer has it yet. Otherwise it returns a
		/// generated tag from getSafeTag. For example, SafeTag(400) gives 400 while no child uses
		/// 400. On an exception it logs and falls back to the requested tag.
		/// </summary>
		private int SafeTag(int tag)
		{
			int result;
			try
			{
				if (base.GetChildByTag(tag) == null)
				{
					result = tag;
				}
				else
				{
					result = this.getSafeTag();
				}
			}
			catch (Exception ex)
			{
				GameVars.LogError("SafeTag", ex.Message);
				result = tag;
			}
			return result;
		}

		/// <summary>
		/// Collects every child's tag, then raises safeTagIndex and offers 1000000000 + n. If a
		/// child already holds that tag, it returns 2000000000 + n instead. The first call gives
		/// 1000000001. The counter goes up on every call, even when the first choice is free.
		/// 2000000000 + n stays within int range while n is at most 147483647.
		/// </summary>
		private int getSafeTag()
		{
			List<int> childTags = new List<int>();
			foreach (CCNode child in base.Children)
			{
				childTags.Add(child.Tag);
			}
			int result;
			int tag = this.safeTagIndex += 1;
			int primaryTag = 1000000000 + tag;
			int fallbackTag = 2000000000 + tag;
			if (!childTags.Contains(primaryTag))
			{
				result = primaryTag;
			}
			else
			{
				result = fallbackTag;
			}
			return result;
		}

		/// <summary>
		/// Returns 0 whatever object and tag are passed.
		/// </summary>
		private int SafeIndex(object o, int tag)
		{
			int result;
			try
			{
				result = 0;
			}
			catch (Exception ex)
			{
				GameVars.LogError("SafeIndex", ex.Message);
				result = tag;
			}
			return result;
		}

		/// <summary>
		/// The background is drawn at z 99, under the portal at z 100. The portal turns 10 degrees
		/// every 0.1 s without end, which is 100 degrees a second, or one full turn every 3.6 s.
		/// </summary>
		private void AddPortal(CCPoint portalPosition)
		{
			CCSprite portalSprite = new CCSprite(GameVars.portalGraphic);
			CCSprite portalBackgroundSprite = new CCSprite(GameVars.portalBackgroundGraphic);
			CCAction action = new CCRepeatForever(new CCRotateBy(0.1f, 10f));
			portalSprite.RunAction(action);
			base.AddChild(portalBackgroundSprite, 99);
			base.AddChild(portalSprite, 100);
			portalBackgroundSprite.Position = portalPosition;
			portalSprite.Position = portalPosition;
		}

		private void DrawPathway()
		{
			// Counts pathway entries in list order. IsCornerStone receives this count together
			// with the tile's board index.
			int pathwayIndex = 0;
			foreach (Pathway pathway in this.level.gameBoard.pathwayTileIndices)
			{
				if (pathwayIndex < this.level.gameBoard.pathwayTileIndices.Count)
				{
					// Tiles that IsCornerStone reports as corners get no tile sprite here. The
					// index still advances for them.
					bool flag = this.IsCornerStone(pathwayIndex, pathway.m_iPwGB_Index);
					if (!flag)
					{
						CCSprite pathwayTileSprite = new CCSprite();
						pathwayTileSprite = new CCSprite(this.level.stagePathwayTileGraphic);
						pathwayTileSprite.Position = this.level.gameBoard.gameBoardObjects[pathway.m_iPwGB_Index].pos;
						base.AddChild(pathwayTileSprite, 10);
						// Tiles marked for rotation are turned 90 degrees.
						if (pathway.m_bRotate)
						{
							pathwayTileSprite.Rotation = 90f;
						}
					}
					pathwayIndex++;
				}
			}
		}

		private void DrawGameBoard()
		{
			// Used only to skip the first entry of gameBoardObjects; that entry is never drawn.
			int skippedObjects = 0;
			// Counts every non-pathway object after the first. The filler choice below depends on
			// it, so roadblocks and tower spots also shift which filler comes next.
			int nonPathwayIndex = 0;
			foreach (GameBoardOjbect boardObject in this.level.gameBoard.gameBoardObjects)
			{
				if (skippedObjects == 0)
				{
					skippedObjects++;
				}
				else if (!boardObject.m_bIsPathwayTile)
				{
					if (boardObject.m_bIsRoadBlock)
					{
						string fileName = "";
						float health;
						// Hard roadblock indices are checked before large ones. An index in both
						// lists gets the hard graphic and strength; one in neither gets the normal
						// roadblock.
						if (this.level.gameBoard.m_lstHardRoadblockIndices.Contains(boardObject.m_iIndexToGameBoard))
						{
							fileName = this.level.stageHardRoadBlockGraphic;
							health = this.level.hardRoadblockStrength;
						}
						else if (this.level.gameBoard.m_lstLargeRoadblockIndices.Contains(boardObject.m_iIndexToGameBoard))
						{
							fileName = this.level.stageLargeRoadBlockGraphic;
							health = this.level.largeRoadblockStrength;
						}
						else
						{
							fileName = this.level.stageRoadBlockGraphic;
							health = this.level.roadBlockStrength;
						}
						string explosionSound = GameVars.roadBlockExplosionNormalSound;
						// Any roadblock whose graphic name contains "bulb" gets the bulb burst
						// sound. All others use the normal explosion sound.
						if (fileName.Contains("bulb"))
						{
							explosionSound = "bulb_bust_01";
						}
						else
						{
							explosionSound = GameVars.roadBlockExplosionNormalSound;
						}
						// If the index appears in any special list, the special branch builds
						// creatures for it; otherwise one plain roadblock creature is made from
						// the graphic and health chosen above.
						if (this.level.gameBoard.m_lstSpecialYellowRoadblockIndices.Contains(boardObject.m_iIndexToGameBoard) || this.level.gameBoard.m_lstSpecialIceBlueRoadblockIndices.Contains(boardObject.m_iIndexToGameBoard) || this.level.gameBoard.m_lstSpecialWhiteRoadblockIndices.Contains(boardObject.m_iIndexToGameBoard) || this.level.gameBoard.m_lstSpecialSecretRoadblockIndices.Contains(boardObject.m_iIndexToGameBoard) || this.level.gameBoard.m_lstSpecialRedRoadblockIndices.Contains(boardObject.m_iIndexToGameBoard) || this.level.gameBoard.m_lstSpecialBlueRoadblockIndices.Contains(boardObject.m_iIndexToGameBoard) || this.level.gameBoard.m_lstSpecialKeyRoadblockIndices.Contains(boardObject.m_iIndexToGameBoard) || this.level.gameBoard.m_lstSpecialChestRoadblockIndices.Contains(boardObject.m_iIndexToGameBoard) || this.level.gameBoard.m_lstSpecialHeartLifeUpRoadblockIndices.Contains(boardObject.m_iIndexToGameBoard))
						{
							if (this.level.gameBoard.m_lstSpecialIceBlueRoadblockIndices.Contains(boardObject.m_iIndexToGameBoard))
							{
								Creature creature = new Creature(GameVars.blueStripedPowerUpRoadBlock, health, explosionSound, boardObject.m_iIndexToGameBoard, false, false);
								creature.creature.RunAction(new Animator().glowBlockAction(1f));
								this.gameCreatures.Add(creature);
							}
							if (this.level.gameBoard.m_lstSpecialWhiteRoadblockIndices.Contains(boardObject.m_iIndexToGameBoard))
							{
								Creature creature = new Creature(GameVars.whiteStripedPowerUpRoadBlock, health, explosionSound, boardObject.m_iIndexToGameBoard, false, false);
								creature.creature.RunAction(new Animator().glowBlockAction(1f));
								this.gameCreatures.Add(creature);
							}
							if (this.level.gameBoard.m_lstSpecialKeyRoadblockIndices.Contains(boardObject.m_iIndexToGameBoard))
							{
								// Key blocks always use the hard roadblock strength, whichever
								// graphic branch was chosen above.
								Creature creature = new Creature(GameVars.keyRoadBlock, this.level.hardRoadblockStrength, explosionSound, boardObject.m_iIndexToGameBoard, false, false);
								creature.creature.RunAction(new Animator().glowBlockAction(1f));
								this.gameCreatures.Add(creature);
							}
							if (this.level.gameBoard.m_lstSpecialChestRoadblockIndices.Contains(boardObject.m_iIndexToGameBoard))
							{
								// Chest blocks have health 1 and are the only ones here built with
								// true as the last constructor argument.
								Creature creature = new Creature(GameVars.chestRoadBlock, 1f, explosionSound, boardObject.m_iIndexToGameBoard, false, true);
								creature.creature.RunAction(new Animator().glowBlockAction(1f));
								this.gameCreatures.Add(creature);
							}
							if (this.level.gameBoard.m_lstSpecialYellowRoadblockIndices.Contains(boardObject.m_iIndexToGameBoard))
							{
								Creature creature = new Creature(GameVars.yellowPowerUpRoadBlock, health, explosionSound, boardObject.m_iIndexToGameBoard, false, false);
								creature.creature.RunAction(new Animator().glowBlockAction(1f));
								this.gameCreatures.Add(creature);
							}
							if (this.level.gameBoard.m_lstSpecialRedRoadblockIndices.Contains(boardObject.m_iIndexToGameBoard))
							{
								Creature creature = new Creature(GameVars.redStripedPowerUpRoadBlock, health, explosionSound, boardObject.m_iIndexToGameBoard, false, false);
								creature.creature.RunAction(new Animator().glowBlockAction(1f));
								this.gameCreatures.Add(creature);
							}
							if (this.level.gameBoard.m_lstSpecialSecretRoadblockIndices.Contains(boardObject.m_iIndexToGameBoard))
							{
								// Secret blocks use the stage's second filler graphic and fade to
								// grey (200,200,200) over one second, instead of the glow used by
								// the other specials.
								CCFiniteTimeAction action = new CCTintTo(1f, 200, 200, 200);
								Creature creature = new Creature(this.level.stageFillerTwoGraphic, health, explosionSound, boardObject.m_iIndexToGameBoard, false, false);
								creature.creature.RunAction(action);
								this.gameCreatures.Add(creature);
							}
							if (this.level.gameBoard.m_lstSpecialBlueRoadblockIndices.Contains(boardObject.m_iIndexToGameBoard))
							{
								Creature creature = new Creature(GameVars.bluePowerUpRoadBlock, health, explosionSound, boardObject.m_iIndexToGameBoard, false, false);
								creature.creature.RunAction(new Animator().glowBlockAction(1f));
								this.gameCreatures.Add(creature);
							}
							if (this.level.gameBoard.m_lstSpecialHeartLifeUpRoadblockIndices.Contains(boardObject.m_iIndexToGameBoard))
							{
								// The heart block pulses forever, scaling to 1.25 over one second
								// and back to 1 over the next.
								CCScaleTo scaleUp = new CCScaleTo(1f, 1.25f);
								CCFiniteTimeAction scaleDown = new CCScaleTo(1f, 1f);
								CCAction pulse = new CCRepeatForever(new CCSequence(scaleUp, scaleDown));
								Creature creature = new Creature(GameVars.heartPowerUpBlock, health, explosionSound, boardObject.m_iIndexToGameBoard, false, false);
								creature.creature.RunAction(pulse);
								this.gameCreatures.Add(creature);
							}
						}
						else
						{
							Creature creature = new Creature(fileName, health, explosionSound, boardObject.m_iIndexToGameBoard, false, false);
							// If the stage's normal roadblock graphic contains "torch", a torch
							// animation is attached to the creature sprite, 5 z-levels above it.
							if (this.level.stageRoadBlockGraphic.Contains("torch"))
							{
								this.AddSpriteAnimEffect("torch_roadblock_anim", 6, 0.5f, creature.creature.ZOrder + 5, creature.creature, -1);
							}
							this.gameCreatures.Add(creature);
						}
						// spawnIndex equals the number of roadblocks handled so far, so it points
						// at the creature just added. Its tag is spawnIndex + 400 if free; for
						// example, the third roadblock asks for 402.
						this.gameCreatures[this.spawnIndex].creature.Tag = this.SafeTag(this.spawnIndex + 400);
						base.AddChild(this.gameCreatures[this.spawnIndex].creature, 5002);
						this.gameCreatures[this.spawnIndex].creature.Position = boardObject.pos; 
						this.spawnIndex++;
					}
					// Only objects that allow no tower and are neither roadblock nor path get a
					// filler sprite.
					if (!boardObject.towerAllowed && !boardObject.m_bIsRoadBlock && !boardObject.m_bIsPathwayTile)
					{
						CCSprite fillerSprite;
						// The mod-5 test comes first. Index 0, 5 or 20 gives filler one, index 4
						// or 8 gives filler two, and 1, 2, 3 and 6 give filler three.
						if (nonPathwayIndex % 5 == 0)
						{
							fillerSprite = new CCSprite(this.level.stageFillerOneGraphic);
						}
						else if (nonPathwayIndex % 4 == 0)
						{
							fillerSprite = new CCSprite(this.level.stageFillerTwoGraphic);
						}
						else
						{
							fillerSprite = new CCSprite(this.level.stageFillerThreeGraphic);
						}
						fillerSprite.Position = boardObject.pos;
						base.AddChild(fillerSprite, 20);
					}
					nonPathwayIndex++;
				}
			}
		}

		/// <summary>
		/// Only touch-end events are handled, and all touches of one event go together to
		/// HandleTouchesEnded.
		/// </summary>
		private void CreateTouchListener()
		{
			CCEventListenerTouchAllAtOnce touchListener = new CCEventListenerTouchAllAtOnce();
			touchListener.OnTouchesEnded = this.HandleTouchesEnded;
			base.AddEventListener(touchListener);
		}

		/// <summary>
		/// Both images use the same sprite file, so pressing the item changes nothing on screen.
		/// menuGameOptions is not created here and must be non-null before this is called. The tag
		/// lets the callback tell the items apart.
		/// </summary>
		public void AddGameMenuItem(string sButtonSprite, Action<object> callbackFunction, int iIndex)
		{
			CCSprite normalImage = new CCSprite(sButtonSprite);
			CCSprite selectedImage = new CCSprite(sButtonSprite);
			CCMenuItem menuItem = new CCMenuItemImage(normalImage, selectedImage, normalImage, callbackFunction);
			menuItem.Tag = iIndex;
			this.menuGameOptions.AddChild(menuItem, 100, 0);
		}

		/// <summary>
		/// Works the same way as AddGameMenuItem, but adds to menuGamePowerUps, which also must
		/// already exist.
		/// </summary>
		public void AddGamePowerUpMenuItem(string sButtonSprite, Action<object> callbackFunction, int iIndex)
		{
			CCSprite normalImage = new CCSprite(sButtonSprite);
			CCSprite selectedImage = new CCSprite(sButtonSprite);
			CCMenuItem menuItem = new CCMenuItemImage(normalImage, selectedImage, normalImage, callbackFunction);
			menuItem.Tag = iIndex;
			this.menuGamePowerUps.AddChild(menuItem, 100, 0);
		}

		/// <summary>
		/// Builds the power-up bar as a foreground over a background, at z 9501 over 9500, with the
		/// tapper fast and slow icons at 9502 above both. The bar's tags come from GameProperty
		/// values, so other code can find the parts by tag. Then it adds the auto-upgrade menu.
		/// </summary>
		public void AddGameAutoUpgradeButton()
		{
			this.menuAutoUpgrade = new CCMenu();
			CCSprite powerUpBar = new CCSprite(GameVars.powerUpBarGraphic);
			powerUpBar.Tag = (int)GameProperty.POWERUP_BAR_FOREGROUND;
			CCSprite powerUpBarBackground = new CCSprite(GameVars.powerUpBarBackgroundGraphic);
			powerUpBarBackground.Tag = (int)GameProperty.POWERUP_BAR_BACKGROUND;
			CCSprite tapperFastSprite = new CCSprite(GameVars.powerUpTapperFastImage);
			CCSprite tapperSlowSprite = new CCSprite(GameVars.powerUpTapperSlowImage);
			tapperFastSprite.Scale = 0.5f;
			tapperSlowSprite.Scale = 0.5f;
			base.AddChild(tapperFastSprite, 9502);
			base.AddChild(tapperSlowSprite, 9502);
			base.AddChild(powerUpBar, 9501);
			base.AddChild(powerUpBarBackground, 9500);
			powerUpBar.ScaleX = 3f;
			powerUpBar.ScaleY = 2f;
			powerUpBarBackground.ScaleX = 3f;
			powerUpBarBackground.ScaleY = 2f;
			// After the 90-degree turn the bar stands upright. Its scaled content width, three
			// times the texture width, becomes its vertical length.
			powerUpBar.Rotation = 90f;
			powerUpBarBackground.Rotation = 90f;
			powerUpBar.Position = new CCPoint(GameVars.gameBoardSize.Width - 20f, 255f);
			powerUpBarBackground.Position = new CCPoint(GameVars.gameBoardSize.Width - 20f, 255f);
			// The slow icon goes near the bar's lower end and the fast icon at its upper end. With
			// a texture width of 100, the scaled width is 300 and half of it 150, so on the bar at
			// y 255 the slow icon sits at y 130 and the fast icon at y 405.
			tapperSlowSprite.Position = new CCPoint(powerUpBar.Position.X - 5f, powerUpBar.Position.Y + 25f - powerUpBar.ScaledContentSize.Width / 2f);
			tapperFastSprite.Position = new CCPoint(powerUpBar.Position.X + 15f, powerUpBar.Position.Y + powerUpBar.ScaledContentSize.Width / 2f);
			CCSprite normalImage = new CCSprite(GameVars.buttonAutoUpgradeGraphic);
			CCSprite selectedImage = new CCSprite(GameVars.buttonAutoUpgradePressedGraphic);
			selectedImage.AnchorPoint = new CCPoint(0.5f, 0.5f);
			// The pressed image is 1.0625 times normal size; the anchor 0.5, 0.5 sets its pivot at
			// the centre.
			selectedImage.Scale = 1.0625f;
			CCMenuItem item = new CCMenuItemImage(normalImage, selectedImage, normalImage, this.menuCallbackAutoUpgrade);
			this.menuAutoUpgrade.AddChild(item);
			this.menuAutoUpgrade.Enabled = true;
			this.menuAutoUpgrade.AlignItemsHorizontally(20f);
			CCPoint position = new CCPoint(0f, 0f);
			base.AddChild(this.menuAutoUpgrade, 9500);
			// The auto-upgrade menu's origin is set at (0,0), the layer's bottom-left corner.
			this.menuAutoUpgrade.Position = position;
		}

		/// <summary>
		/// Builds the power-up tapper button like the auto-upgrade one, with an enlarged pressed
		/// image. Its menu origin is set at the board's bottom-right corner, (board width, 0).
		/// </summary>
		public void AddGamePowerUpTapperButton()
		{
			this.menuPowerUpTapper = new CCMenu();
			CCSprite normalImage = new CCSprite(GameVars.buttonPowerUpTapperGraphic);
			CCSprite selectedImage = new CCSprite(GameVars.buttonPowerUpTapperPressedGraphic);
			selectedImage.AnchorPoint = new CCPoint(0.5f, 0.5f);
			selectedImage.Scale = 1.0625f;
			CCMenuItem item = new CCMenuItemImage(normalImage, selectedImage, normalImage, this.menuCallbackPowerUpTapper);
			this.menuPowerUpTapper.AddChild(item);
			this.menuPowerUpTapper.Enabled = true;
			this.menuPowerUpTapper.AlignItemsHorizontally(20f);
			CCPoint position = new CCPoint(GameVars.gameBoardSize.Width, 0f);
			base.AddChild(this.menuPowerUpTapper, 9500);
			this.menuPowerUpTapper.Position = position;
		}
	}
}

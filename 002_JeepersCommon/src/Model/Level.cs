/*
 * Holds the configuration of one playable level: asset file names for the background, fillers,
 * roadblocks and tiles, the music, the waves of creatures, the tower upgrade chains, starting
 * money, hit allowance and fade colours. The constructor fills in defaults, including roadblock
 * strengths scaled by the roadblock cheat multiplier and the GameBoard it owns. Loaders then
 * append towers and waves through AddTower and AddWave, and InitializeLevel fills in the
 * stage-specific graphics and music. Each AddWave call raises a running difficulty factor, so the
 * order in which waves are added decides how strong each one is.
 */
using System.Collections.Generic;
using CocosSharp;
using Jeepers.Utils;

namespace Jeepers.Model
{
	public class Level
	{
		public List<CCPoint> initialTowerGlowSquarePositions;
		public string stageBackgroundGraphic;
        public string stageFillerOneGraphic;
        public string stageFillerTwoGraphic;
        public string stageFillerThreeGraphic;
        public string stageRoadBlockGraphic;
		public string levelSong;
		public string levelImageFileName;
		public int weaponsSetType;
		public float spawnFrequency;
        /// <summary>
        /// Running multiplier for creature strength; AddWave raises it by 0.35 before each use, so
        /// its starting value of 1.0 is never applied to a wave.
        /// </summary>
        private float waveDifficultyFactor = 1.0f;
		public List<Wave> waves;
        public List<JeeperPosition> jeeperPositions; 
		public int hitsAllowed;
		public int waveDelay;
		public CCPoint hitBoxLocation;
		public CCPoint homeBaseLocation;
		public float roadBlockStrength;
        public string stageHardRoadBlockGraphic;
        public string hardRoadBlockExplosionSprite;
        public string stageLargeRoadBlockGraphic;
        public string largeRoadBlockExplosionSprite;
        public string largeRoadBlockExplosionSound;
        public float hardRoadblockStrength;
        public float largeRoadblockStrength;
        public string stagePathwayTileGraphic;
        public string stageCornerStoneTileGraphic;
        public int keyCounter;
        public bool key;
        public bool chest;
        public bool isKeyChestBoard;
        public GameBoard gameBoard;
        public int m_iIntialTowerCost;
		/// <summary>
		/// One entry per tower type offered in the level; each inner list is that tower's upgrade
		/// chain, and Tower starts from index 0 as the base tower.
		/// </summary>
		public List<List<TowerUpgrade>> towersStack; 
        public int initialMoney;
        public int levelNumber;
		
		public Level()
		{
            // The board is created here so InitializeLevel can set its pathway rotation flag
            // without a null check.
            gameBoard              = new GameBoard();

            keyCounter             = 0;
            key                    = true;
            chest                  = true;
            isKeyChestBoard         = false;

            initialTowerGlowSquarePositions = new List<CCPoint>();
			waves       = new List<Wave>();
            jeeperPositions = new List<JeeperPosition>();
            levelImageFileName = "";

			spawnFrequency = 3;
			weaponsSetType = 0;
			hitsAllowed = 0;
            hitBoxLocation = new CCPoint(0, 0);
			waveDelay = 0;
			towersStack = new List<List<TowerUpgrade>> ();
			initialMoney = 0;
            // Roadblock strengths are base values times GameVars.cheatRoadblockStrength, read once
            // here; a multiplier of 2 gives 100 for normal and large roadblocks and 1000 for hard
            // ones. Changing the cheat after construction does not affect this level.
            roadBlockStrength = 50*GameVars.cheatRoadblockStrength;
            levelFaderStart = new LevelFadeInfo();
            levelFaderEnd = new LevelFadeInfo();
            stageIndex = 0;
            rotatableTiles = false;
            levelNameForScores = "";
            hardRoadblockStrength = 500*GameVars.cheatRoadblockStrength;
            largeRoadblockStrength = 50 * GameVars.cheatRoadblockStrength;

            // Explosion sprites and the sound come from GameVars defaults; only the large
            // roadblock has its own sound field.
            hardRoadBlockExplosionSprite = GameVars.blastCraterNormalGraphic;
            largeRoadBlockExplosionSprite = GameVars.blastCraterLargeGraphic;
            largeRoadBlockExplosionSound = GameVars.roadBlockExplosionNormalSound;
		}

		/// <summary>
		/// Appends one tower's upgrade chain by reference, so later changes to that list show up in
		/// towersStack.
		/// </summary>
		public void AddTower(List<TowerUpgrade> lstUpgrades)
		{
			towersStack.Add(lstUpgrades);
		}

		/// <summary>
		/// Raises the factor first and then scales creature strength by it: with a base strength of
		/// 10, the first wave gets 13.5, the second 17.0 and the third 20.5. Every other WaveInfo
		/// value is passed to the Wave constructor unchanged.
		/// </summary>
		public void AddWave(WaveInfo oInfo)
		{
            waveDifficultyFactor += 0.35f;
			waves.Add(new Wave(oInfo.creaturePList, oInfo.frameCount, oInfo.creatureCount, oInfo.creatureStrength * waveDifficultyFactor, oInfo.creatureKillSound, oInfo.creatureSpeed, oInfo.creatureSpawnFrequency, oInfo.animationFrameSpeed, oInfo.boss, oInfo.shooter, oInfo.shooterAmmo,oInfo.ammoSound,oInfo.strengthOfAmmo,oInfo.floater));
		}

        /// <summary>
        /// Maps the level number to a stage through GameUtils.GetStageIndex and fills in that
        /// stage's music, background, pathway and corner tiles, fillers and the three roadblock
        /// graphics. Every branch marks the board's pathway tiles as not rotatable.
        /// </summary>
        public void InitializeLevel(int levelIndex)
        {
            int iStageIndex = GameUtils.GetStageIndex(levelIndex);
            levelNumber = levelIndex;
			switch(iStageIndex)
            {
				case 1:
                    levelSong = GameVars.stageOneMusic;
                    stageBackgroundGraphic = GameVars.stageOneBackgroundGraphic;
                    stagePathwayTileGraphic = GameVars.stageOnePathwayTileGraphic;
                    stageCornerStoneTileGraphic = GameVars.stageOneCornerStoneTileGraphic;
                    gameBoard.m_bIsPathwayTileRotatable = false;
                    

                    stageFillerOneGraphic = GameVars.stageOneFillerOneGraphic;
                    stageFillerTwoGraphic = GameVars.stageOneFillerTwoGraphic;
                    stageFillerThreeGraphic = GameVars.stageOneFillerThreeGraphic;
                    stageRoadBlockGraphic = GameVars.stageOneRoadBlockGraphic;


                    stageHardRoadBlockGraphic = GameVars.stageOneHardRoadBlockGraphic;
                    stageLargeRoadBlockGraphic = GameVars.stageOneLargeRoadBlockGraphic;


                    break;
				case 2:
                    levelSong = GameVars.stageTwoMusic;
                    stageBackgroundGraphic = GameVars.stageTwoBackgroundGraphic;
					stagePathwayTileGraphic = GameVars.stageTwoPathwayTileGraphic;
					stageCornerStoneTileGraphic = GameVars.stageTwoCornerStoneTileGraphic;
                    gameBoard.m_bIsPathwayTileRotatable = false;

                    
					stageFillerOneGraphic = GameVars.stageTwoFillerOneGraphic;
					stageFillerTwoGraphic = GameVars.stageTwoFillerTwoGraphic;
					stageFillerThreeGraphic = GameVars.stageTwoFillerThreeGraphic;
					stageRoadBlockGraphic = GameVars.stageTwoRoadBlockGraphic;

                    stageHardRoadBlockGraphic = GameVars.stageTwoHardRoadBlockGraphic;
                    stageLargeRoadBlockGraphic = GameVars.stageTwoLargeRoadBlockGraphic;


                    break;
				case 3:
                    levelSong = GameVars.stageThreeMusic;
                    stageBackgroundGraphic = GameVars.stageThreeBackgroundGraphic;
					stagePathwayTileGraphic = GameVars.stageThreePathwayTileGraphic;
					stageCornerStoneTileGraphic = GameVars.stageThreeCornerStoneTileGraphic;
				    gameBoard.m_bIsPathwayTileRotatable = false;

					stageFillerOneGraphic = GameVars.stageThreeFillerOneGraphic;
					stageFillerTwoGraphic = GameVars.stageThreeFillerTwoGraphic;
					stageFillerThreeGraphic = GameVars.stageThreeFillerThreeGraphic;
					stageRoadBlockGraphic = GameVars.stageThreeRoadBlockGraphic;
                    stageHardRoadBlockGraphic = GameVars.stageThreeHardRoadBlockGraphic;
                    stageLargeRoadBlockGraphic = GameVars.stageThreeLargeRoadBlockGraphic;
                    break;
                case 4:
                    levelSong = GameVars.stageFourMusic;
                    stageBackgroundGraphic = GameVars.stageFourBackgroundGraphic;
                    stagePathwayTileGraphic = GameVars.stageFourPathwayTileGraphic;
                    stageCornerStoneTileGraphic = GameVars.stageFourCornerStoneTileGraphic;
                    gameBoard.m_bIsPathwayTileRotatable = false;

                    stageFillerOneGraphic = GameVars.stageFourFillerOneGraphic;
                    stageFillerTwoGraphic = GameVars.stageFourFillerTwoGraphic;
                    stageFillerThreeGraphic = GameVars.stageFourFillerThreeGraphic;
                    stageRoadBlockGraphic = GameVars.stageFourRoadBlockGraphic;
                    stageHardRoadBlockGraphic = GameVars.stageFourHardRoadBlockGraphic;
                    stageLargeRoadBlockGraphic = GameVars.stageFourLargeRoadBlockGraphic;
                    break;
                default:
                    //load as stage where nothing weird happens just in case
                    levelSong = GameVars.stageOneMusic;
                    stageBackgroundGraphic = GameVars.stageOneBackgroundGraphic;
                    stagePathwayTileGraphic = GameVars.stageOnePathwayTileGraphic;
                    stageCornerStoneTileGraphic = GameVars.stageOneCornerStoneTileGraphic;
                    gameBoard.m_bIsPathwayTileRotatable = false;


                    stageFillerOneGraphic = GameVars.stageOneFillerOneGraphic;
                    stageFillerTwoGraphic = GameVars.stageOneFillerTwoGraphic;
                    stageFillerThreeGraphic = GameVars.stageOneFillerThreeGraphic;
                    stageRoadBlockGraphic = GameVars.stageOneRoadBlockGraphic;
                    stageHardRoadBlockGraphic = GameVars.stageOneHardRoadBlockGraphic;
                    stageLargeRoadBlockGraphic = GameVars.stageOneLargeRoadBlockGraphic;
                    break;
			}
        }


        /// <summary>
        /// Fade settings for the start and end of the level; the constructor creates both with
        /// LevelFadeInfo defaults.
        /// </summary>
        public LevelFadeInfo levelFaderStart;
        public LevelFadeInfo levelFaderEnd;
        public int stageIndex;
        public bool rotatableTiles;
        public string levelNameForScores;

    }

    /// <summary>
    /// Duration and RGB colour for a level fade; each colour component is a byte, so it ranges from
    /// 0 to 255.
    /// </summary>
    public class LevelFadeInfo
    {
        public float m_fDuration;
        public byte m_red;
        public byte m_green;
        public byte m_blue;

        /// <summary>
        /// Defaults to a zero-length fade in white (255, 255, 255).
        /// </summary>
        public LevelFadeInfo()
        {
            m_fDuration = 0;
            m_red = 255;
            m_green = 255;
            m_blue = 255;
        }
    }
}

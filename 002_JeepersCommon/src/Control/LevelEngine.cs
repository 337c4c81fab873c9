/*
 * Builds a playable Level for one level number of the game pack named in GameVars.gamePack by
 * running a fixed recipe, picked first by pack name and then by number. Each recipe sets the
 * level's money, allowed hits, wave delay, board tile lists, towers on offer and ordered enemy
 * waves. It also writes shared GameVars fields, such as boss music, hint text and taunt assets,
 * that the rest of the game reads later. Cheat values in GameVars feed into the recipe and are all
 * reset before the method returns, so each cheat affects a single generation. When a recipe
 * matched, the home base is placed on the board and the start sound and level music begin.
 */
using CocosSharp;
using Jeepers.Model;
using Jeepers.Utils;

namespace Jeepers.Control
{
	/// <summary>
	/// Has no fields. GenerateLevel is its only member, so an instance is just a handle for calling
	/// it.
	/// </summary>
	class LevelEngine
	{
		/// <summary>
		/// Returns a Level for iLevelTag in the current pack. Tags 1 to 16 have a recipe in each of
		/// the three packs. Any other tag, or a pack name matching no case, still returns the Level
		/// as InitializeLevel left it, but bGenerated stays false. In that case no base position is
		/// set and no sound or music starts. The cheat reset near the end runs whichever way the
		/// switch goes.
		/// </summary>
		public Level GenerateLevel(int iLevelTag, int iCurrentMoney)
		{
			// The Level exists and is initialised before the switch, so even the default branches
			// return a non-null object prepared for this tag.
			Level level = new Level();
			level.InitializeLevel (iLevelTag);
			// Starts false and is set true only at the end of a matched recipe. It decides whether
			// the closing block reads the board path and starts audio.
			bool bGenerated = false;
			// This check ignores the pack, so it fires for tags 1 to 4 in all three packs, and
			// also for zero or negative tags, which later fall into a default branch. Either way
			// the values written below are set back to 1 before the method returns.
			if (iLevelTag < 5 && GameStateManager.gamePurchased == false) {
				// Lowers the jeeper health cheat from its reset value of 1 to 0.3. Only reads that
				// happen while this method is still running can see the lowered value.
				GameVars.cheatJeeperHealth = 0.3f;
				// 0.03125 is 1/32 of the reset value of 1, applied through the same cheat
				// mechanism as the health value above.
				GameVars.cheatRoadblockStrength = 0.03125f;
			}

			// Declared here but assigned only after the switch. Nothing inside the recipes can use
			// it.
			SoundControllerAdvanced soundControl;

			// A C# switch on a string compares exact, case-sensitive text. A null gamePack takes
			// the outer default branch rather than throwing, and returns an unconfigured Level.
			switch (GameVars.gamePack) {
			// Recipes in this pack set hint text and taunt assets, and place the extra board items
			// (hard roadblocks, keys, booms, power-ups). Wave strengths come from a shared formula
			// driven by the tag.
			case("JeepersWorlds"):
				// Tags map four to a stage. Stage = (tag-1)/4+1 and level-in-stage = (tag-1)%4+1,
				// so tag 10 gives stage three, level 2. The level names and boss music below
				// follow that mapping.
				switch (iLevelTag) {
				case 1:
					// Hint text lives in a shared GameVars field, not on the Level. Any case that
					// skips this assignment keeps the text from whichever generation last set it.
					GameVars.levelHintText = "Destroy all of the Jeepers! before they invade the castle.  Follow the instructions in the training.  You can reset the training on the main menu.  Jeepers! Is meant to be challenging.  So, don’t give up so easily.";
					GameVars.snowing = false;
					// The stage-one name field plus a level suffix becomes the key used to file
					// scores for this level.
					level.levelNameForScores = GameVars.levelSelectionStageOneName+" - Level 1";
					// Boss music is a GameVars value. Every Worlds case sets it from its own
					// stage's field, so it always matches the tag's stage.
					GameVars.defaultBossMusic = GameVars.stageOneBossMusic;
				// Any cheat money is added on top of the base amount. cheatMoney is cleared at the
				// end of the method, so the bonus applies to this one level: with cheatMoney 0 the
				// player starts with 1500.
				level.initialMoney = GameVars.cheatMoney+1500;
					// Allowed hits differ per case, from 1 on tag 12 to 16 on tag 8.
					level.hitsAllowed = 8;
					// Case 1 uses a delay of 5. The other Worlds cases use 4 or 3.
					level.waveDelay = 5;
					// In every path array in this file, each entry differs from the one before by
					// 1 or by 11. Here 1,2,3,4 steps by 1, then 4 to 15 by 11, and 53 to 42 to 31
					// by 11. New paths should keep that step pattern.
					level.gameBoard.md_InitializeCreatureAndPathwayTileIndices (
						new int[]{1,2,3,4,
							15,26,25,24,35,
							46,47,48,49,
							60,61,62,51,52,53,42,
							31
						});
					// Roadblock tiles are listed apart from the path. None of these numbers
					// appears in the path array above.
					level.gameBoard.md_InitializeRoadblockIndices (new int[]{
							5,6,7,
							16,
							17,
							37,38
						});
					// Tower slots are the tiles where guns may be placed. Tag 1 offers five.
					level.gameBoard.md_InitializeTowerIndices (new int[]{
							58,
							18,
							29,
							40,
							54
						});
					// The placement calls take empty arrays when a level has none of an item,
					// rather than being skipped. Every Worlds case calls this same group, and only
					// some cases add ice and glue power-ups.
					level.gameBoard.md_PutHardRoadblocks (new int[0]);
					// Takes the key tiles, one chest tile and the Level itself. With no keys, 0 is
					// passed as the chest tile.
					level.gameBoard.md_PutKeysAndChest (new int[0], 0, level);
					level.gameBoard.md_PutBooms (new int[0]);
					// A secret roadblock goes on tile 36, one of the tiles not listed in the
					// roadblock array.
					level.gameBoard.md_PutSecretRoadblocks (new int[]{36});
					level.gameBoard.md_PutMoneyUps (new int[]{39});
					level.gameBoard.md_PutHearts (new int[0]);
					level.gameBoard.md_PutTowerUps (new int[0]);
					level.gameBoard.md_PutGluePowerUps (new int[]{28});
					level.gameBoard.md_PutIcePowerUps (new int[]{50});
					// In every recipe in all three packs this call comes after the last tile-list
					// call, so any new placement call must go above it.
					level.gameBoard.ReInitializeGameObjects ();
					// The taunt graphic and sound are set as a pair in GameVars. Cases 1 to 4 use
					// set two, 5 to 8 set three, 9 to 12 set one, 13 to 15 set four, and case 16
					// the end-game boss pair.
					GameVars.flyoutJeepersTauntGraphic = GameVars.flyoutJeeperTauntTwoGraphic;
					GameVars.jeeperTauntSound = GameVars.jeeperTauntTwoSound;
					// Towers are added one per call. Tag 1 offers only AlleyCat.
					level.AddTower (TowerManager.AlleyCat);
					// The strength grows linearly with the tag: tag 1 gets levelHardnessStart plus
					// one increment, and tag 4 the start plus four increments. The sum is a float
					// because the int tag is multiplied by a float.
					float waveStrengthVal = GameVars.levelHardnessStart+(GameVars.levelHardnessIncrementor*iLevelTag);
					// WaveInfo takes a creature name, a count, three floats, a flag, an ammo name
					// and a further float. The level-4 locals below name the three floats
					// strength, speed and spawn frequency. Here all three get the same value.
					level.AddWave (new WaveInfo ("MR_B_ADV_YELLOW",3, waveStrengthVal,waveStrengthVal,waveStrengthVal,false,"", 0));
					level.AddWave (new WaveInfo ("MAD_LOLLY_YELLOW_IMPROVED",3, waveStrengthVal,waveStrengthVal,waveStrengthVal,false,"", 0));
					level.AddWave (new WaveInfo ("MR_CAT_ADV_PILLER",3, waveStrengthVal,waveStrengthVal,waveStrengthVal,false,"", 0));
				
					// Marks that the closing block may read the board path and start audio.
					bGenerated = true;
					
					break;				
				case 2:
					GameVars.levelHintText = "Don't fear the Jeeper!  Two guns will do it.  In fact, you can get achievement badges for this level only using two guns.  Seriously, why are you needing help this early?";
					GameVars.snowing = false;
					level.levelNameForScores = GameVars.levelSelectionStageOneName+" - Level 2";
					GameVars.defaultBossMusic = GameVars.stageOneBossMusic;
					// Only some Worlds cases (2, 3, 6, 9, 12) assign a song. The others leave
					// levelSong as the earlier steps set it, and that value is still what gets
					// copied to GameVars.currentSong and played at the end.
					level.levelSong = GameVars.additionalStageAMusic;

					level.initialMoney = GameVars.cheatMoney+1500;
					level.hitsAllowed = 8;
					// Tags 2 to 14 in this pack use a wave delay of 4. Tags 15 and 16 shorten it
					// to 3.
					level.waveDelay = 4;
					level.gameBoard.md_InitializeCreatureAndPathwayTileIndices (
						new int[]{2,3,4,5,6,7,
							18,
							29,28,27,26,
							37,
							48,49,50,51,52,53
						});
					level.gameBoard.md_InitializeRoadblockIndices (new int[]{
							15,
							41,
							61,62,63
						});
					level.gameBoard.md_InitializeTowerIndices (new int[]{
							17,
							36,40,
							58,60,16
						});
					level.gameBoard.md_PutHardRoadblocks (new int[0]);
					// One key on tile 38 and the chest on tile 47. Neither appears in the path,
					// roadblock or tower lists above.
					level.gameBoard.md_PutKeysAndChest (new int[]{38}, 47, level);
					level.gameBoard.md_PutBooms (new int[]{39});
					level.gameBoard.md_PutMoneyUps (new int[]{13});
					level.gameBoard.md_PutIcePowerUps (new int[]{22});
					level.gameBoard.md_PutHearts (new int[]{59});
					level.gameBoard.md_PutTowerUps (new int[0]);
					level.gameBoard.md_PutSecretRoadblocks (new int[]{14});
					level.gameBoard.ReInitializeGameObjects ();
					GameVars.flyoutJeepersTauntGraphic = GameVars.flyoutJeeperTauntTwoGraphic;
					GameVars.jeeperTauntSound = GameVars.jeeperTauntTwoSound;
					level.AddTower (TowerManager.AlleyCat);
					// Two towers are on offer from this level on. The hint text refers to the same
					// pair.
					level.AddTower (TowerManager.TheGriffin);
					// Every case shares the switch block's single declaration space, so each case
					// needs a new variable name (waveStrengthVal1, waveStrengthVal2, and so on).
					// Reusing a name from another case would not compile.
					float waveStrengthVal1 = GameVars.levelHardnessStart+(GameVars.levelHardnessIncrementor*iLevelTag);
					// From this case on, the eighth WaveInfo argument is 1f. Case 1 passed 0
					// there.
					level.AddWave (new WaveInfo ("MR_LADYBUG",5, waveStrengthVal1,waveStrengthVal1,waveStrengthVal1,false,"",1f));
					level.AddWave (new WaveInfo ("MR_CAT_ADV_PILLER",5, waveStrengthVal1,waveStrengthVal1,waveStrengthVal1,false,"",1f));
					level.AddWave (new WaveInfo ("MR_B_ADV_YELLOW",8, waveStrengthVal1,waveStrengthVal1,waveStrengthVal1,false,"",1f));
					level.AddWave (new WaveInfo ("MAD_LOLLY_BLUE_IMPROVED",12, waveStrengthVal1,waveStrengthVal1,waveStrengthVal1,false,"",1f));

					bGenerated = true;
						
					break;				
				case 3:
					GameVars.levelHintText = "Ummm...  Destroy the red question block and use the bomb Power-Up to buy some time.  See that blue block in the bottom left, blow that up for a pleasant surprise.";
					GameVars.snowing = false;
					level.levelNameForScores = GameVars.levelSelectionStageOneName+" - Level 3";
					GameVars.defaultBossMusic = GameVars.stageOneBossMusic;
					level.levelSong = GameVars.additionalStageAMusic;

					// Tag 3 starts with less money (1000) and fewer allowed hits (6) than tag 2.
					level.initialMoney = GameVars.cheatMoney+1000;
					level.hitsAllowed = 6;
					level.waveDelay = 4;
					level.gameBoard.md_InitializeCreatureAndPathwayTileIndices (
						new int[]{1,
							12,
							23,
							34,
							45,
							56,57,58,59,60,61,62,63,64,65,
							54,43,32,
							21,22
						});
					// Roadblocks fill most of the interior between the path's left edge and its
					// return leg. Tile 30 is listed out of numeric order with no effect on the
					// array's meaning.
					level.gameBoard.md_InitializeRoadblockIndices (new int[]{
							14,15,16,
							25,26,27,
							36,37,38,39,40,
							50,51,30,
							52,53
						});
					level.gameBoard.md_InitializeTowerIndices (new int[]{
							17,18,
							28,29
						});
					level.gameBoard.md_PutHardRoadblocks (new int[0]);
					// The key sits on tile 14, which is also in the roadblock array above.
					level.gameBoard.md_PutKeysAndChest (new int[]{14}, 53, level);
					level.gameBoard.md_PutBooms (new int[]{42});
					level.gameBoard.md_PutMoneyUps (new int[]{31,41});
					level.gameBoard.md_PutHearts (new int[0]);
					// A tower power-up sits on tile 36, which is also in the roadblock array.
					level.gameBoard.md_PutTowerUps (new int[]{36});
					level.gameBoard.md_PutSecretRoadblocks (new int[]{4});
					level.gameBoard.ReInitializeGameObjects ();
					GameVars.flyoutJeepersTauntGraphic = GameVars.flyoutJeeperTauntTwoGraphic;
					GameVars.jeeperTauntSound = GameVars.jeeperTauntTwoSound;
					level.AddTower (TowerManager.AlleyCat);
					level.AddTower (TowerManager.TheGriffin);
					level.AddTower (TowerManager.GlueGunBasic);
					// Tag 3 uses a fixed 0.75 instead of the tag formula, so changing
					// levelHardnessStart or levelHardnessIncrementor does not affect its waves.
					float waveStrengthVal2 = .75f;

					// All four waves of tag 3 share the fixed value for strength, speed and spawn
					// frequency.
					level.AddWave (new WaveInfo ("MR_B_ADV_BLUE",8, waveStrengthVal2,waveStrengthVal2,waveStrengthVal2,false,"",1f));
					level.AddWave (new WaveInfo ("MAD_LOLLY_RED_IMPROVED",5, waveStrengthVal2,waveStrengthVal2,waveStrengthVal2,false,"",1f));
					level.AddWave (new WaveInfo ("MR_B_ADV_YELLOW",8, waveStrengthVal2,waveStrengthVal2,waveStrengthVal2,false,"",1f));
					level.AddWave (new WaveInfo ("MR_CAT_ADV_PILLER",10, waveStrengthVal2,waveStrengthVal2,waveStrengthVal2,false,"",1f));

					bGenerated = true;
					
					break;									
				case 4:
					GameVars.levelHintText = "Don't fear the Jeeper!  Things are getting more difficult...  You should be getting the hang of it by now.  There are two bomb Power-Ups on this level.  Use them wisely.";
					GameVars.snowing = false;
					level.levelNameForScores = GameVars.levelSelectionStageOneName+" - Level 4";
					GameVars.defaultBossMusic = GameVars.stageOneBossMusic;
					// Tag 4 starts with 2500 plus cheat money and allows 10 hits.
					level.initialMoney = GameVars.cheatMoney+2500;
					level.hitsAllowed = 10;
					level.waveDelay = 4;
					level.gameBoard.md_InitializeCreatureAndPathwayTileIndices (
						new int[]{1,
							12,13,
							24,25,
							36,37,
							48,49,
							60,61,
							62,51,40,39,
							28,27,16,5,6,7,8,
							19,30,
							31,42,
							53,54,55
						});
					level.gameBoard.md_InitializeRoadblockIndices (new int[]{
							26,
							38,
							47,
							50
						});
					level.gameBoard.md_InitializeTowerIndices (new int[]{
							17,
							29,
							41,
							52
						});
					level.gameBoard.md_PutHardRoadblocks (new int[0]);
					level.gameBoard.md_PutKeysAndChest (new int[0], 0, level);
					// Two booms are placed, on tiles 57 and 64, matching the two bomb power-ups
					// the hint mentions.
					level.gameBoard.md_PutBooms (new int[]{57, 64});
					level.gameBoard.md_PutMoneyUps (new int[0]);
					level.gameBoard.md_PutHearts (new int[]{18});
					level.gameBoard.md_PutTowerUps (new int[0]);
					level.gameBoard.md_PutSecretRoadblocks (new int[]{21});
					level.gameBoard.ReInitializeGameObjects ();
					GameVars.flyoutJeepersTauntGraphic = GameVars.flyoutJeeperTauntTwoGraphic;
					GameVars.jeeperTauntSound = GameVars.jeeperTauntTwoSound;
					level.AddTower (TowerManager.AlleyCat);
					level.AddTower (TowerManager.TheGriffin);
					// Tag 4 is the first Worlds level offering five towers, adding HyperPhotonGun
					// and GammaGun to the earlier three.
					level.AddTower (TowerManager.HyperPhotonGun);
					level.AddTower (TowerManager.GammaGun);
					level.AddTower (TowerManager.GlueGunBasic);
					float waveStrengthVal3 = GameVars.levelHardnessStart+(GameVars.levelHardnessIncrementor*iLevelTag);
					// The three locals all alias the same formula value. They exist so the waves
					// below can scale one dimension separately.
					float strengthLevel4 = waveStrengthVal3;
					float speedLevel4 = waveStrengthVal3;
					float spawnFrequencyLevel4 = waveStrengthVal3;
					level.AddWave (new WaveInfo ("MR_B_ADV_RED",4, strengthLevel4,speedLevel4,spawnFrequencyLevel4,false,"",1f));
					level.AddWave (new WaveInfo ("MAD_LOLLY_RED_IMPROVED",5, strengthLevel4,speedLevel4,spawnFrequencyLevel4,false,"",1f));
					level.AddWave (new WaveInfo ("TOE_MATO",6, strengthLevel4,speedLevel4,spawnFrequencyLevel4,false,"",1f));
					level.AddWave (new WaveInfo ("MAD_LOLLY_RED_IMPROVED",7, strengthLevel4,speedLevel4,spawnFrequencyLevel4,false,"",1f));
					// Only the speed argument is doubled for this wave and the next. Strength and
					// spawn frequency stay at the shared value.
					level.AddWave (new WaveInfo ("MR_CAT_ADV_PILLER",4, strengthLevel4,speedLevel4*2f,spawnFrequencyLevel4,false,"",1f));
					level.AddWave (new WaveInfo ("MR_LADYBUG",8, strengthLevel4,speedLevel4*2f,spawnFrequencyLevel4,false,"",1f));

					// The boss wave of a single creature passes the unaliased value, which equals
					// the three locals above.
					level.AddWave (new WaveInfo ("BOSS_LADY_BUG", 1, waveStrengthVal3, waveStrengthVal3,waveStrengthVal3,false, "",1f));

					bGenerated = true;
					
					break;				
				case 5:
					GameVars.levelHintText = "Get to the bomb, but be patient.  There's a meaner Jeeper! on the way...";
					GameVars.snowing = false;
					// Tag 5 is the first level of stage two, so the name uses the stage-two field
					// and level number 1.
					level.levelNameForScores = GameVars.levelSelectionStageTwoName+" - Level 1";
					// Tags 5 to 8 take the stage-two boss music.
					GameVars.defaultBossMusic = GameVars.stageTwoBossMusic;
					level.initialMoney = GameVars.cheatMoney+1500;
					level.hitsAllowed = 8;
					level.waveDelay = 4;
					level.gameBoard.md_InitializeCreatureAndPathwayTileIndices (
						new int[]{5,16,15,14,
							3,2,1,
							12,23,
							34,35,36,37,48,59,
							60,61,50,51,52,
							41,30,29,18,7,
							8,9,10,
							21,32,
							43,44
						});
					level.gameBoard.md_InitializeRoadblockIndices (new int[]{
							17,
							63
						});
					level.gameBoard.md_InitializeTowerIndices (new int[]{
							20,
							31,42,
							40,62
						});
					// Tag 5 is the first Worlds level with hard roadblocks. They go on tiles 4,
					// 38, 46, 47 and 58, none of which is in the soft roadblock array.
					level.gameBoard.md_PutHardRoadblocks (new int[]{4,38,46,47,58});
					// One key on 57 and the chest on 6.
					level.gameBoard.md_PutKeysAndChest (new int[]{57}, 6, level);
					level.gameBoard.md_PutBooms (new int[]{49});
					level.gameBoard.md_PutMoneyUps (new int[]{13});
					level.gameBoard.md_PutHearts (new int[]{64});
					level.gameBoard.md_PutTowerUps (new int[0]);
					level.gameBoard.md_PutSecretRoadblocks (new int[]{22});
					level.gameBoard.md_PutIcePowerUps (new int[]{45});
					level.gameBoard.ReInitializeGameObjects ();
					// Stage two (tags 5 to 8) switches to the third taunt graphic and sound pair.
					GameVars.flyoutJeepersTauntGraphic = GameVars.flyoutJeeperTauntThreeGraphic;
					GameVars.jeeperTauntSound = GameVars.jeeperTauntThreeSound;
					level.AddTower (TowerManager.AlleyCat);
					level.AddTower (TowerManager.HyperPhotonGun);
					level.AddTower (TowerManager.GlueGunBasic);
					// With tag 5 this is the start value plus five increments.
					float waveStrengthVal4 = GameVars.levelHardnessStart+(GameVars.levelHardnessIncrementor*iLevelTag);

					level.AddWave (new WaveInfo ("SHARK_DUCK_RAFT",5, waveStrengthVal4,waveStrengthVal4,waveStrengthVal4,false,"",1f));
					level.AddWave (new WaveInfo ("MR_B_ADV_BLUE",10, waveStrengthVal4,waveStrengthVal4,waveStrengthVal4,false,"",1f));
					level.AddWave (new WaveInfo ("MR_FROG",5, waveStrengthVal4,waveStrengthVal4,waveStrengthVal4,false,"",1f));
					level.AddWave (new WaveInfo ("GREEN_SKEETO",5, waveStrengthVal4,waveStrengthVal4,waveStrengthVal4,false,"",1f));
					level.AddWave (new WaveInfo ("MR_B_ADV_RED",10, waveStrengthVal4,waveStrengthVal4,waveStrengthVal4,false,"",1f));
					level.AddWave (new WaveInfo ("BLUE_FISH",8, waveStrengthVal4,waveStrengthVal4,waveStrengthVal4,false,"",1f));
					level.AddWave (new WaveInfo ("MR_B_ADV_YELLOW",5, waveStrengthVal4,waveStrengthVal4,waveStrengthVal4,false,"",1f));

					// This is the first wave with the flag set to true. It also takes an ammo name
					// and a ninth sound argument. Every wave in this pack that sets the flag
					// passes an ammo name and a sound.
					level.AddWave (new WaveInfo ("MR_OCTOPUS",1, waveStrengthVal4,waveStrengthVal4,waveStrengthVal4,true,"fish_ammo",1f,GameVars.jeeperAmmoOneSound));
					level.AddWave (new WaveInfo ("MR_B_ADV_RED",10, waveStrengthVal4,waveStrengthVal4,waveStrengthVal4,false,"",1f));

					bGenerated = true;
						
					break;				
				case 6:
					// Tag 6 assigns no hint text, so GameVars.levelHintText keeps the value from
					// the last generation that set it.
					GameVars.snowing = false;
					level.levelNameForScores = GameVars.levelSelectionStageTwoName+" - Level 2";
					GameVars.defaultBossMusic = GameVars.stageTwoBossMusic;
					level.levelSong = GameVars.additionalStageAMusic;

					// Tag 6 starts with 3000 plus cheat money, the most in stage two.
					level.initialMoney = GameVars.cheatMoney+3000;
					level.hitsAllowed = 10;
					level.waveDelay = 4;
					level.gameBoard.md_InitializeCreatureAndPathwayTileIndices (
						new int[]{1,2,
							13,
							24,
							35,
							46,47,48,49,50,
							39,28,17,6,7,8,9,
							20,31,
							42,43,44
						});
					level.gameBoard.md_InitializeRoadblockIndices (new int[]{
							14,16,
							36,38
						});
					level.gameBoard.md_InitializeTowerIndices (new int[]{
							30,
							52,
							59,61
						});
					// Eight hard roadblocks go alongside the four soft ones above.
					level.gameBoard.md_PutHardRoadblocks (new int[]{15,25,27,37,18,29,40,51});
					level.gameBoard.md_PutKeysAndChest (new int[]{26}, 11, level);
					level.gameBoard.md_PutBooms (new int[]{23});
					level.gameBoard.md_PutMoneyUps (new int[]{34});
					level.gameBoard.md_PutHearts (new int[]{63});
					level.gameBoard.md_PutTowerUps (new int[0]);
					level.gameBoard.md_PutIcePowerUps (new int[]{12});
					level.gameBoard.md_PutSecretRoadblocks (new int[]{57});
					level.gameBoard.ReInitializeGameObjects ();
					GameVars.flyoutJeepersTauntGraphic = GameVars.flyoutJeeperTauntThreeGraphic;
					GameVars.jeeperTauntSound = GameVars.jeeperTauntThreeSound;
					level.AddTower (TowerManager.TheGriffin);
					level.AddTower (TowerManager.HyperPhotonGun);
					level.AddTower (TowerManager.GammaGun);
					// Tag 6 also bases strength on the tag formula.
					float waveStrengthVal5 = GameVars.levelHardnessStart+(GameVars.levelHardnessIncrementor*iLevelTag);
					// Speed and spawn frequency are raised by a quarter over strength, so each
					// wave's third argument is the formula value and its fourth and fifth are 1.25
					// times it.
					float speedLevel6 = waveStrengthVal5 * 1.25f;
					float spawnFrequencyLevel6 = waveStrengthVal5*1.25f;

					level.AddWave (new WaveInfo ("MR_FROG",5, waveStrengthVal5,speedLevel6,spawnFrequencyLevel6,false,"",1f));
					level.AddWave (new WaveInfo ("RED_FISH",5, waveStrengthVal5,speedLevel6,spawnFrequencyLevel6,false,"",1f));
					level.AddWave (new WaveInfo ("MR_PUFFER",5, waveStrengthVal5,speedLevel6,spawnFrequencyLevel6,false,"",1f));
					level.AddWave (new WaveInfo ("MR_FLYING_SQUID",10, waveStrengthVal5,speedLevel6,spawnFrequencyLevel6,false,"",1f));
					level.AddWave (new WaveInfo ("MO_SKEETO_BLUE",5, waveStrengthVal5,speedLevel6,spawnFrequencyLevel6,false,"",1f));
					// Two flagged creatures here, firing the same fish ammo and sound as on tag 5.
					level.AddWave (new WaveInfo ("MR_OCTOPUS",2, waveStrengthVal5,speedLevel6,spawnFrequencyLevel6,true,"fish_ammo",1f,GameVars.jeeperAmmoOneSound));
					level.AddWave (new WaveInfo ("MR_B_ADV_YELLOW",10, waveStrengthVal5,speedLevel6,spawnFrequencyLevel6,false,"",1f));
					level.AddWave (new WaveInfo ("GREEN_SKEETO",10, waveStrengthVal5,speedLevel6,spawnFrequencyLevel6,false,"",1f));

					bGenerated = true;
					
					break;				
				case 7:
					// Tag 7 sets no hint text either, keeping whatever an earlier generation left.
					GameVars.snowing = false;
					level.levelNameForScores = GameVars.levelSelectionStageTwoName+" - Level 3";
					GameVars.defaultBossMusic = GameVars.stageTwoBossMusic;
					level.initialMoney = GameVars.cheatMoney+2400;
					level.hitsAllowed = 8;
					level.waveDelay = 4;
					level.gameBoard.md_InitializeCreatureAndPathwayTileIndices (
						new int[]{12,13,14,15,16,
							27,38,39,40,
							29,18,19,20,31,42,53,
							54,55
						});
					level.gameBoard.md_InitializeRoadblockIndices (new int[]{
							2,
							24,25,
							17,30,41,50
						});
					level.gameBoard.md_InitializeTowerIndices (new int[]{
							26,
							61,
							62
						});
					level.gameBoard.md_PutHardRoadblocks (new int[]{58,47,48,49,60,35,36});
					// Three keys (28, 34, 51) and the chest on 46.
					level.gameBoard.md_PutKeysAndChest (new int[]{28,34,51}, 46, level);
					level.gameBoard.md_PutBooms (new int[]{11});
					level.gameBoard.md_PutMoneyUps (new int[]{});
					level.gameBoard.md_PutHearts (new int[]{5,7});
					// A glue power-up is placed on this level, which also offers the glue gun
					// tower.
					level.gameBoard.md_PutGluePowerUps (new int[]{63});
					level.gameBoard.md_PutTowerUps (new int[]{45});
					level.gameBoard.md_PutSecretRoadblocks (new int[]{6});
					level.gameBoard.md_PutIcePowerUps (new int[]{59});
					level.gameBoard.ReInitializeGameObjects ();
					GameVars.flyoutJeepersTauntGraphic = GameVars.flyoutJeeperTauntThreeGraphic;
					GameVars.jeeperTauntSound = GameVars.jeeperTauntThreeSound;
					level.AddTower (TowerManager.AlleyCat);
					level.AddTower (TowerManager.TheGriffin);
					level.AddTower (TowerManager.HyperPhotonGun);
					level.AddTower (TowerManager.GammaGun);
					level.AddTower (TowerManager.GlueGunBasic);
					// With tag 7 this is the start value plus seven increments, shared by all
					// eleven waves.
					float waveStrengthVal6 = GameVars.levelHardnessStart+(GameVars.levelHardnessIncrementor*iLevelTag);

					level.AddWave (new WaveInfo ("MR_DRAGONFLY_GREEN",8, waveStrengthVal6,waveStrengthVal6,waveStrengthVal6,false,"",1f));
					level.AddWave (new WaveInfo ("MO_SKEETO_BLUE",8, waveStrengthVal6,waveStrengthVal6,waveStrengthVal6,false,"",1f));
					level.AddWave (new WaveInfo ("BLUE_FISH",10, waveStrengthVal6,waveStrengthVal6,waveStrengthVal6,false,"",1f));
					level.AddWave (new WaveInfo ("SHARK_DUCK_RAFT",5, waveStrengthVal6,waveStrengthVal6,waveStrengthVal6,false,"",1f));
					level.AddWave (new WaveInfo ("MR_B_ADV_RED",10, waveStrengthVal6,waveStrengthVal6,waveStrengthVal6,false,"",1f));
					level.AddWave (new WaveInfo ("GREEN_SKEETO",15, waveStrengthVal6,waveStrengthVal6,waveStrengthVal6,false,"",1f));
					level.AddWave (new WaveInfo ("MR_SQUID_RAFT",5, waveStrengthVal6,waveStrengthVal6,waveStrengthVal6,false,"",1f));
					level.AddWave (new WaveInfo ("RED_FISH",10, waveStrengthVal6,waveStrengthVal6,waveStrengthVal6,false,"",1f));
					level.AddWave (new WaveInfo ("MR_PUFFER",5, waveStrengthVal6,waveStrengthVal6,waveStrengthVal6,false,"",1f));
					level.AddWave (new WaveInfo ("BLUE_FISH",10, waveStrengthVal6,waveStrengthVal6,waveStrengthVal6,false,"",1f));

					// The closing wave is three flagged creatures with fish ammo.
					level.AddWave (new WaveInfo ("MR_OCTOPUS",3, waveStrengthVal6,waveStrengthVal6,waveStrengthVal6,true,"fish_ammo",1f, GameVars.jeeperAmmoOneSound));

					bGenerated = true;
					break;				
				case 8:
					GameVars.levelHintText = "I've got to run to the store really fast.  If you're still having trouble, tell your friends to get the game and help. :)  Cheers!";
					GameVars.snowing = false;
					level.levelNameForScores = GameVars.levelSelectionStageTwoName+" - Level 4";
					GameVars.defaultBossMusic = GameVars.stageTwoBossMusic;
					level.initialMoney = GameVars.cheatMoney+2500;
					// Tag 8 allows 16 hits, the most of any recipe in this file.
					level.hitsAllowed = 16;
					level.waveDelay = 4;
					level.gameBoard.md_InitializeCreatureAndPathwayTileIndices (
						new int[]{34,
							23,24,25,
							36,47,
							58,59,60,
							49,38,27,16,5,6,7,18,29,40,51,62,63,64,
							53,42,
							43,44
						});
					// An empty array is still passed, so the soft roadblock list is explicitly
					// empty rather than left as before.
					level.gameBoard.md_InitializeRoadblockIndices (new int[]{
						});
					level.gameBoard.md_InitializeTowerIndices (new int[]{
							57,61
						});
					// All obstacles on tag 8 are hard roadblocks.
					level.gameBoard.md_PutHardRoadblocks (new int[]{
						4,
						14,12,13,
						15,17,21,22,
						45,
						46,47,48,50,52,54
						});
					// No keys, so 0 is passed as the chest tile.
					level.gameBoard.md_PutKeysAndChest (new int[]{}, 0, level);
					level.gameBoard.md_PutBooms (new int[]{3});
					level.gameBoard.md_PutMoneyUps (new int[]{19});
					level.gameBoard.md_PutHearts (new int[]{});
					level.gameBoard.md_PutTowerUps (new int[]{});
					level.gameBoard.md_PutSecretRoadblocks (new int[]{20});
					level.gameBoard.md_PutIcePowerUps (new int[]{1});
					level.gameBoard.ReInitializeGameObjects ();
					GameVars.flyoutJeepersTauntGraphic = GameVars.flyoutJeeperTauntThreeGraphic;
					GameVars.jeeperTauntSound = GameVars.jeeperTauntThreeSound;
					level.AddTower (TowerManager.AlleyCat);
					level.AddTower (TowerManager.TheGriffin);
					level.AddTower (TowerManager.GammaGun);
					level.AddTower (TowerManager.GlueGunBasic);
					float waveStrengthVal7 = GameVars.levelHardnessStart+(GameVars.levelHardnessIncrementor*iLevelTag);
					float strengthLevel8 = waveStrengthVal7;
					float speedLevel8 = waveStrengthVal7;
					float spawnFrequencyLevel8 = waveStrengthVal7;

					// The first wave passes 0f in the spawn-frequency slot instead of the shared
					// value.
					level.AddWave (new WaveInfo ("MR_DRAGONFLY_GREEN",5, strengthLevel8,speedLevel8,0f,false,"",1f));
					level.AddWave (new WaveInfo ("BLUE_FISH",5, strengthLevel8,speedLevel8,spawnFrequencyLevel8,false,"",1f));
					level.AddWave (new WaveInfo ("MR_B_ADV_BLUE",6, strengthLevel8,speedLevel8,spawnFrequencyLevel8,false,"",1f));

					// A single flagged creature with fish ammo, and 2f in the eighth slot where
					// the other waves of this case have 1f.
					level.AddWave (new WaveInfo ("MR_SQUID_RAFT",1, strengthLevel8,speedLevel8,spawnFrequencyLevel8,true,"fish_ammo",2f, GameVars.jeeperAmmoOneSound));
					level.AddWave (new WaveInfo ("MR_B_ADV_YELLOW",7, strengthLevel8,speedLevel8,spawnFrequencyLevel8,false,"",1f));
					level.AddWave (new WaveInfo ("MR_FLYING_SQUID",8, strengthLevel8,speedLevel8,spawnFrequencyLevel8,false,"",1f));
					level.AddWave (new WaveInfo ("GREEN_SKEETO",9, strengthLevel8,speedLevel8,spawnFrequencyLevel8,false,"",1f));

					// Strength is tripled and spawn frequency is 0f. The next wave also triples
					// speed, for 25 creatures.
					level.AddWave (new WaveInfo ("MR_PUFFER",5, strengthLevel8*3,speedLevel8,0f,false,"",1f));
					level.AddWave (new WaveInfo ("RED_FISH",25, strengthLevel8*3,speedLevel8*3f,0f,false,"",1f));

					// The boss wave returns to the plain formula value for all three floats and
					// adds fish ammo.
					level.AddWave (new WaveInfo ("BOSS_FISH",1, waveStrengthVal7,waveStrengthVal7,waveStrengthVal7,true,"fish_ammo",1f,GameVars.jeeperAmmoOneSound));

					bGenerated = true;
						
					break;		
				case 9:
					GameVars.levelHintText = "I'm tied up at the moment.  Check back in a few minutes...  Ok, I'll be honest, this doesn't look too difficult.";
					GameVars.snowing = false;
					// Tag 9 starts stage three, so the stage-three name, boss music and taunt set
					// follow.
					level.levelNameForScores = GameVars.levelSelectionStageThreeName+" - Level 1";
					GameVars.defaultBossMusic = GameVars.stageThreeBossMusic;
					// Tag 9 assigns the second additional music field rather than the first one
					// used by tags 2, 3 and 6.
					level.levelSong = GameVars.additionalStageBMusic;
					level.initialMoney = GameVars.cheatMoney+1000;
					level.hitsAllowed = 8;
					level.waveDelay = 4;
					level.gameBoard.md_InitializeCreatureAndPathwayTileIndices (
						new int[]{12,13,14,15,16,17,18,
							29,40,39,38,37,36,35,
							46,
							57,58,59,60,61,62,63,64,
							53,42,31,
							32,33
						});
					level.gameBoard.md_InitializeRoadblockIndices (new int[]{
							3,4,5,
							19,
							23,24,
							26,27,
							30,
							41,
							45,
							49,
							50,51
						});
					level.gameBoard.md_InitializeTowerIndices (new int[]{
							28,
							47
						});
					level.gameBoard.md_PutHardRoadblocks (new int[]{});
					// Five keys (1, 25, 48, 7, 2) and the chest on tile 8, the largest key count
					// in this pack alongside tags 15 and 16.
					level.gameBoard.md_PutKeysAndChest (new int[]{1,25,48,7,2}, 8, level);
					level.gameBoard.md_PutBooms (new int[]{6});
					level.gameBoard.md_PutMoneyUps (new int[]{65});
					level.gameBoard.md_PutHearts (new int[]{34});
					level.gameBoard.md_PutTowerUps (new int[]{52});
					// Tile 19 gets a secret roadblock and is also in the soft roadblock array.
					level.gameBoard.md_PutSecretRoadblocks (new int[]{19});
					level.gameBoard.ReInitializeGameObjects ();
					// Stage three uses the first taunt graphic and sound pair.
					GameVars.flyoutJeepersTauntGraphic = GameVars.flyoutJeeperTauntOneGraphic;
					GameVars.jeeperTauntSound = GameVars.jeeperTauntOneSound;
					level.AddTower (TowerManager.AlleyCat);
					level.AddTower (TowerManager.TheGriffin);
					level.AddTower (TowerManager.HyperPhotonGun);
					level.AddTower (TowerManager.GammaGun);
					float waveStrengthVal8 = GameVars.levelHardnessStart+(GameVars.levelHardnessIncrementor*iLevelTag);

					level.AddWave (new WaveInfo ("FIRE_BUG",5, waveStrengthVal8,waveStrengthVal8,waveStrengthVal8,false,"",1f));
					level.AddWave (new WaveInfo ("MR_PIG",5, waveStrengthVal8,waveStrengthVal8,waveStrengthVal8,false,"",1f));
					level.AddWave (new WaveInfo ("TOE_MATO",15, waveStrengthVal8,waveStrengthVal8,waveStrengthVal8,false,"",1f));
					level.AddWave (new WaveInfo ("MR_CAT_ADV_PILLER",5, waveStrengthVal8,waveStrengthVal8,waveStrengthVal8,false,"",1f));
					level.AddWave (new WaveInfo ("MR_B_ADV_YELLOW",15, waveStrengthVal8,waveStrengthVal8,waveStrengthVal8,false,"",1f));
					level.AddWave (new WaveInfo ("MR_LADYBUG",10, waveStrengthVal8,waveStrengthVal8,waveStrengthVal8,false,"",1f));
					level.AddWave (new WaveInfo ("MAD_LOLLY_BLUE_IMPROVED",15, waveStrengthVal8,waveStrengthVal8,waveStrengthVal8,false,"",1f));
					level.AddWave (new WaveInfo ("GREEN_SKEETO",10, waveStrengthVal8,waveStrengthVal8,waveStrengthVal8,false,"",1f));
						
					bGenerated = true;
					break;				
				case 10:
					GameVars.levelHintText = "Don't fear the Jeeper!  Getting to that bomb Power-Up is crucial.  But Beee careful, using The Griffin (the fire gun) will melt those frozen Jeepers!.";
					GameVars.snowing = false;
					level.levelNameForScores = GameVars.levelSelectionStageThreeName+" - Level 2";
					GameVars.defaultBossMusic = GameVars.stageThreeBossMusic;
					level.initialMoney = GameVars.cheatMoney+1200;
					level.hitsAllowed = 8;
					level.waveDelay = 4;
					level.gameBoard.md_InitializeCreatureAndPathwayTileIndices (
						new int[]{1,
							12,
							23,
							34,
							45,46,47,
							36,37,38,
							27,16,5,6,7,8,
							19,30,41,
							40,51,62,63,64,65,
							54,43,32,
							33
						});
					level.gameBoard.md_InitializeRoadblockIndices (new int[]{
							15,
							25,26,
							18,28,29,
							9,20,31,
							52
						});
					level.gameBoard.md_InitializeTowerIndices (new int[]{
							14,
							17,
							53
						});
					// The hard list repeats the soft roadblock tiles except 20. Tile 20 instead
					// receives the boom on the next line.
					level.gameBoard.md_PutHardRoadblocks (new int[]{15,25,26,18,28,29,9,31,52});
					level.gameBoard.md_PutKeysAndChest (new int[]{}, 0, level);
					level.gameBoard.md_PutBooms (new int[]{20});
					level.gameBoard.md_PutMoneyUps (new int[]{});
					level.gameBoard.md_PutHearts (new int[]{});
					level.gameBoard.md_PutTowerUps (new int[]{});
					level.gameBoard.md_PutSecretRoadblocks (new int[]{10});
					level.gameBoard.md_PutIcePowerUps (new int[]{13});
					level.gameBoard.ReInitializeGameObjects ();
					GameVars.flyoutJeepersTauntGraphic = GameVars.flyoutJeeperTauntOneGraphic;
					GameVars.jeeperTauntSound = GameVars.jeeperTauntOneSound;
					level.AddTower (TowerManager.AlleyCat);
					level.AddTower (TowerManager.TheGriffin);
					level.AddTower (TowerManager.HyperPhotonGun);
					level.AddTower (TowerManager.GammaGun);
					level.AddTower (TowerManager.GlueGunBasic);
					// With tag 10 this is the start value plus ten increments.
					float waveStrengthVal9 = GameVars.levelHardnessStart+(GameVars.levelHardnessIncrementor*iLevelTag);
					float strengthLevel10 = waveStrengthVal9;
					float speedLevel10 = waveStrengthVal9;
					float spawnFrequencyLevel10 = waveStrengthVal9;

					level.AddWave (new WaveInfo ("MR_LADYBUG",5, strengthLevel10,speedLevel10,spawnFrequencyLevel10,false,"",1f));
					level.AddWave (new WaveInfo ("MO_SKEETO",15, strengthLevel10,speedLevel10,spawnFrequencyLevel10,false,"",1f));
					level.AddWave (new WaveInfo ("MR_B_ADV_YELLOW",20, strengthLevel10,speedLevel10,spawnFrequencyLevel10,false,"",1f));
					level.AddWave (new WaveInfo ("FIRE_BUG",10, strengthLevel10,speedLevel10,spawnFrequencyLevel10,false,"",1f));
					level.AddWave (new WaveInfo ("MR_B_ADV_RED",15, strengthLevel10,speedLevel10,spawnFrequencyLevel10,false,"",1f));
					level.AddWave (new WaveInfo ("MAD_LOLLY_RED_IMPROVED",10, strengthLevel10,speedLevel10,spawnFrequencyLevel10,false,"",1f));
					// The last two waves scale up. FIRE_BUG gets double strength and triple speed,
					// then MR_B_ADV_RED triple strength and double speed.
					level.AddWave (new WaveInfo ("FIRE_BUG",15, strengthLevel10*2f,speedLevel10*3f,spawnFrequencyLevel10,false,"",1f));
					level.AddWave (new WaveInfo ("MR_B_ADV_RED",20, strengthLevel10*3f,speedLevel10*2f,spawnFrequencyLevel10,false,"",1f));

					bGenerated = true;						
					break;				
				case 11:
					GameVars.levelHintText = "Don't fear the Jeeper!  Seriously, you are getting the hang of it.  You might have noticed that AutoUpgrade is often useful.";
					GameVars.snowing = false;
					level.levelNameForScores = GameVars.levelSelectionStageThreeName+" - Level 3";
					GameVars.defaultBossMusic = GameVars.stageThreeBossMusic;
					// Tag 11 starts with 800 plus cheat money, the lowest base amount in this
					// pack.
					level.initialMoney = GameVars.cheatMoney+800;
					level.hitsAllowed = 8;
					level.waveDelay = 4;
					level.gameBoard.md_InitializeCreatureAndPathwayTileIndices (
						new int[]{21,
							10,
							9,8,7,6,5,
							4,3,2,1,12,23,24,
							35,46,47,48,49,38,
							27,28,29,40,51,52,53,54
						});
					// No soft roadblocks. The obstacles come from the hard roadblock array below.
					level.gameBoard.md_InitializeRoadblockIndices (new int[]{
						});
					level.gameBoard.md_InitializeTowerIndices (new int[]{
							58,
							60,
							62
						});
					level.gameBoard.md_PutHardRoadblocks (new int[]{
							25,
							36,
							13,14,15,16,17,18,19,20,
							31,
							32,
							33,
							22
						});
					level.gameBoard.md_PutKeysAndChest (new int[]{}, 0, level);
					level.gameBoard.md_PutBooms (new int[]{61});
					level.gameBoard.md_PutMoneyUps (new int[]{59,63});
					level.gameBoard.md_PutHearts (new int[]{39});
					level.gameBoard.md_PutTowerUps (new int[]{});
					// The ice power-up goes on tile 22, which is also the last entry of the hard
					// roadblock array.
					level.gameBoard.md_PutIcePowerUps (new int[]{22});
					level.gameBoard.md_PutSecretRoadblocks (new int[]{57});
					level.gameBoard.ReInitializeGameObjects ();
					GameVars.flyoutJeepersTauntGraphic = GameVars.flyoutJeeperTauntOneGraphic;
					GameVars.jeeperTauntSound = GameVars.jeeperTauntOneSound;
					level.AddTower (TowerManager.AlleyCat);
					level.AddTower (TowerManager.TheGriffin);
					level.AddTower (TowerManager.HyperPhotonGun);
					level.AddTower (TowerManager.GammaGun);
					level.AddTower (TowerManager.GlueGunBasic);
					float waveStrengthVal10 = GameVars.levelHardnessStart+(GameVars.levelHardnessIncrementor*iLevelTag);

					level.AddWave (new WaveInfo ("MO_SKEETO_BLUE",15, waveStrengthVal10,waveStrengthVal10,waveStrengthVal10,false,"",1f));
					level.AddWave (new WaveInfo ("MR_CAT_ADV_PILLER",10, waveStrengthVal10,waveStrengthVal10,waveStrengthVal10,false,"",1f));
					level.AddWave (new WaveInfo ("MR_B_ADV_YELLOW",20, waveStrengthVal10,waveStrengthVal10,waveStrengthVal10,false,"",1f));
					level.AddWave (new WaveInfo ("FIRE_BUG",10, waveStrengthVal10,waveStrengthVal10,waveStrengthVal10,false,"",1f));
					level.AddWave (new WaveInfo ("MR_LADYBUG",10, waveStrengthVal10,waveStrengthVal10,waveStrengthVal10,false,"",1f));
					level.AddWave (new WaveInfo ("GREEN_SKEETO",10, waveStrengthVal10,waveStrengthVal10,waveStrengthVal10,false,"",1f));
					level.AddWave (new WaveInfo ("MO_SKEETO",5, waveStrengthVal10,waveStrengthVal10,waveStrengthVal10,false,"",1f));
					level.AddWave (new WaveInfo ("MR_B_ADV_YELLOW",5, waveStrengthVal10,waveStrengthVal10,waveStrengthVal10,false,"",1f));
					level.AddWave (new WaveInfo ("MAD_LOLLY_RED_IMPROVED",10, waveStrengthVal10,waveStrengthVal10,waveStrengthVal10,false,"",1f));
					level.AddWave (new WaveInfo ("MAD_LOLLY_YELLOW_IMPROVED",25, waveStrengthVal10,waveStrengthVal10,waveStrengthVal10,false,"",1f));
					level.AddWave (new WaveInfo ("MR_B_ADV_RED",25, waveStrengthVal10,waveStrengthVal10,waveStrengthVal10,false,"",1f));

					bGenerated = true;
						
					break;				
				case 12:
					GameVars.levelHintText = "Don't fear the Jeeper!  This level is, uh, hard.  Use the Griffin (fire gun) first.  Upgrade it immediately.  Use a panther.  Don't fall asleep.  Place guns quickly.";
					GameVars.snowing = false;
					level.levelNameForScores = GameVars.levelSelectionStageThreeName+" - Level 4";
					GameVars.defaultBossMusic = GameVars.stageThreeBossMusic;
					level.levelSong = GameVars.additionalStageBMusic;
					// Tag 12 gives 3000 plus cheat money but allows only one hit.
					level.initialMoney = GameVars.cheatMoney+3000;
					level.hitsAllowed = 1;
					level.waveDelay = 4;
					// The path is one straight run of eleven consecutive tiles, 34 to 44.
					level.gameBoard.md_InitializeCreatureAndPathwayTileIndices (
						new int[]{34,35,36,37,38,39,40,41,42,43,44
						});
					level.gameBoard.md_InitializeRoadblockIndices (new int[]{
							6,
							16,
							17,
							23,24,
							25,
							26,27,28,29,30,31,
							47,48,49,50,51,52,53,
							58,59,60,
							62
						});
					level.gameBoard.md_InitializeTowerIndices (new int[]{
							14,
							32,33,
							54,
							55
						});
					// Tiles 47 and 58 are also in the soft roadblock array above.
					level.gameBoard.md_PutHardRoadblocks (new int[]{
							45,
							46,47,
							58
						});
					level.gameBoard.md_PutKeysAndChest (new int[]{}, 0, level);
					level.gameBoard.md_PutBooms (new int[]{57});
					level.gameBoard.md_PutMoneyUps (new int[]{});
					level.gameBoard.md_PutHearts (new int[]{});
					level.gameBoard.md_PutTowerUps (new int[]{});
					level.gameBoard.md_PutSecretRoadblocks (new int[]{63});
					level.gameBoard.ReInitializeGameObjects ();
					GameVars.flyoutJeepersTauntGraphic = GameVars.flyoutJeeperTauntOneGraphic;
					GameVars.jeeperTauntSound = GameVars.jeeperTauntOneSound;
					// Only three towers are offered on tag 12, without GammaGun or the glue gun.
					level.AddTower (TowerManager.AlleyCat);
					level.AddTower (TowerManager.TheGriffin);
					level.AddTower (TowerManager.HyperPhotonGun);
					float waveStrengthVal11 = GameVars.levelHardnessStart+(GameVars.levelHardnessIncrementor*iLevelTag);
					// The three aliases again let single waves scale one dimension. See the
					// multiplied waves below.
					float strengthLevel12 = waveStrengthVal11;
					float speedLevel12 = waveStrengthVal11;
					float spawnFrequencyLevel12 = waveStrengthVal11;

					level.AddWave (new WaveInfo ("MO_SKEETO",20, strengthLevel12,speedLevel12,spawnFrequencyLevel12,false,"",1f));
					level.AddWave (new WaveInfo ("MR_B_ADV_YELLOW",19, strengthLevel12,speedLevel12,spawnFrequencyLevel12,false,"",1f));
					level.AddWave (new WaveInfo ("MR_LADYBUG",18, strengthLevel12,speedLevel12,spawnFrequencyLevel12,false,"",1f));
					level.AddWave (new WaveInfo ("MAD_LOLLY_RED_IMPROVED",10, strengthLevel12,speedLevel12,spawnFrequencyLevel12,false,"",1f));
					level.AddWave (new WaveInfo ("MR_B_ADV_RED",17, strengthLevel12,speedLevel12,spawnFrequencyLevel12,false,"",1f));
					// From here strength is tripled for TOE_MATO, then strength and speed are both
					// doubled for the next two waves.
					level.AddWave (new WaveInfo ("TOE_MATO",15, strengthLevel12*3,speedLevel12,spawnFrequencyLevel12,false,"",1f));
					level.AddWave (new WaveInfo ("MR_CAT_ADV_PILLER",13, strengthLevel12*2,speedLevel12*2,spawnFrequencyLevel12,false,"",1f));
					level.AddWave (new WaveInfo ("FIRE_BUG",15, strengthLevel12*2,speedLevel12*2,spawnFrequencyLevel12,false,"",1f));

					// The boss wave uses the plain formula value.
					level.AddWave (new WaveInfo ("BOSS_GHOST",1, waveStrengthVal11,waveStrengthVal11,waveStrengthVal11,false,"",1f));

					bGenerated = true;
						
					break;				
				case 13:
					// From tag 13 on, the Worlds cases do not assign GameVars.snowing, so it keeps
					// its previous value.
					GameVars.levelHintText = "Don't fear the Jeeper!  I give up.  Are you using me?";
					// Tag 13 starts stage four.
					level.levelNameForScores = GameVars.levelSelectionStageFourName+" - Level 1";
					GameVars.defaultBossMusic = GameVars.stageFourBossMusic;
					level.initialMoney = GameVars.cheatMoney+2000;
					level.hitsAllowed = 6;
					level.waveDelay = 4;
					level.gameBoard.md_InitializeCreatureAndPathwayTileIndices (
						new int[]{27,
							16,
							5,4,3,2,1,
							12,23,34,
							45,56,57,58,59,60,61,62,63,
							52,41,30,19,
							8,9,10,
							21,32,
							43,44
						});
					level.gameBoard.md_InitializeRoadblockIndices (new int[]{
							48,49,50,
							53,54,
							
							64,65
						});
					level.gameBoard.md_InitializeTowerIndices (new int[]{
							35,
							42,
							31,
							20,
							
						});
					level.gameBoard.md_PutHardRoadblocks (new int[]{
							51,
							
							40,29,
							
							18
						});
					level.gameBoard.md_PutKeysAndChest (new int[]{}, 0, level);
					level.gameBoard.md_PutBooms (new int[]{36});
					level.gameBoard.md_PutMoneyUps (new int[]{25,47});
					level.gameBoard.md_PutHearts (new int[]{});
					level.gameBoard.md_PutTowerUps (new int[]{});
					level.gameBoard.md_PutSecretRoadblocks (new int[]{7});
					level.gameBoard.md_PutIcePowerUps (new int[]{14});
					level.gameBoard.ReInitializeGameObjects ();
					// Stage four (tags 13 to 15) uses the fourth taunt graphic and sound pair.
					GameVars.flyoutJeepersTauntGraphic = GameVars.flyoutJeeperTauntFourGraphic;
					GameVars.jeeperTauntSound = GameVars.jeeperTauntFourSound;
					level.AddTower (TowerManager.AlleyCat);
					level.AddTower (TowerManager.TheGriffin);
					level.AddTower (TowerManager.HyperPhotonGun);
					level.AddTower (TowerManager.GammaGun);
					level.AddTower (TowerManager.GlueGunBasic);
					// With tag 13 this is the start value plus thirteen increments.
					float waveStrengthVal12 = GameVars.levelHardnessStart+(GameVars.levelHardnessIncrementor*iLevelTag);

					level.AddWave (new WaveInfo ("WORMIE_ADV_YELLOW",5, waveStrengthVal12,waveStrengthVal12,waveStrengthVal12,false,"",1f));
					level.AddWave (new WaveInfo ("WORMIE_ADV_RED",5, waveStrengthVal12,waveStrengthVal12,waveStrengthVal12,false,"",1f));
					level.AddWave (new WaveInfo ("YELLOW_GHOST",10, waveStrengthVal12,waveStrengthVal12,waveStrengthVal12,false,"",1f));
					level.AddWave (new WaveInfo ("GRAY_SKULLY",5, waveStrengthVal12,waveStrengthVal12,waveStrengthVal12,false,"",1f));
					level.AddWave (new WaveInfo ("BLUE_GHOST",10, waveStrengthVal12,waveStrengthVal12,waveStrengthVal12,false,"",1f));
					level.AddWave (new WaveInfo ("MO_SKEETO",10, waveStrengthVal12,waveStrengthVal12,waveStrengthVal12,false,"",1f));
					level.AddWave (new WaveInfo ("YELLOW_GHOST",15, waveStrengthVal12,waveStrengthVal12,waveStrengthVal12,false,"",1f));
					level.AddWave (new WaveInfo ("WORMIE_ADV_BLUE",10, waveStrengthVal12,waveStrengthVal12,waveStrengthVal12,false,"",1f));

					bGenerated = true;
					
					break;				
				case 14:
					GameVars.levelHintText = "Don't fear the Jeeper!  Call 9jj.";
					level.levelNameForScores = GameVars.levelSelectionStageFourName+" - Level 2";
					GameVars.defaultBossMusic = GameVars.stageFourBossMusic;
					// Tag 14 starts with 5000 plus cheat money, the highest base amount here.
					level.initialMoney = GameVars.cheatMoney+5000;
					level.hitsAllowed = 6;
					level.waveDelay = 4;
					level.gameBoard.md_InitializeCreatureAndPathwayTileIndices (
						new int[]{1,
							12,
							23,
							34,
							45,
							56,57,58,
							47,
							36,
							25,
							14,3,4,5,6,7,8,9,
							20,31,
							42,43,44
						});
					// new int[0] and new int[]{} both give an empty int array, and this file uses
					// them interchangeably.
					level.gameBoard.md_InitializeRoadblockIndices (new int[0]);
					level.gameBoard.md_InitializeTowerIndices (new int[]{
							15,
							17
						});
					// Twenty hard roadblocks leave only the two tower slots and the items below as
					// open tiles.
					level.gameBoard.md_PutHardRoadblocks (new int[]{
							16,18,26,27,28,
							29,30,37,38,
							40,41,48,49,50,
							51,52,59,60,
							62,63
						});
					// One key on 11 and the chest on 39.
					level.gameBoard.md_PutKeysAndChest (new int[]{11}, 39, level);
					level.gameBoard.md_PutBooms (new int[]{61});
					level.gameBoard.md_PutMoneyUps (new int[]{35});
					level.gameBoard.md_PutHearts (new int[]{46});
					level.gameBoard.md_PutTowerUps (new int[]{});
					level.gameBoard.md_PutIcePowerUps (new int[]{19});
					level.gameBoard.md_PutSecretRoadblocks (new int[]{32});
					level.gameBoard.ReInitializeGameObjects ();
					GameVars.flyoutJeepersTauntGraphic = GameVars.flyoutJeeperTauntFourGraphic;
					GameVars.jeeperTauntSound = GameVars.jeeperTauntFourSound;
					level.AddTower (TowerManager.AlleyCat);
					level.AddTower (TowerManager.TheGriffin);
					level.AddTower (TowerManager.HyperPhotonGun);
					level.AddTower (TowerManager.GammaGun);
					level.AddTower (TowerManager.GlueGunBasic);
					float waveStrengthVal13 = GameVars.levelHardnessStart+(GameVars.levelHardnessIncrementor*iLevelTag);

					// GRAY_SKULLY and BLUE_GHOST appear in more than one wave. Each AddWave call
					// is a separate wave in call order, so repeats are intended entries, not
					// merges.
					level.AddWave (new WaveInfo ("BLACK_BAT",10, waveStrengthVal13,waveStrengthVal13,waveStrengthVal13,false,"",1f));
					level.AddWave (new WaveInfo ("RED_GHOST",5, waveStrengthVal13,waveStrengthVal13,waveStrengthVal13,false,"",1f));
					level.AddWave (new WaveInfo ("GRAY_SKULLY",5, waveStrengthVal13,waveStrengthVal13,waveStrengthVal13,false,"",1f));
					level.AddWave (new WaveInfo ("GRAY_SKULLY",5, waveStrengthVal13,waveStrengthVal13,waveStrengthVal13,false,"",1f));
					level.AddWave (new WaveInfo ("WORMIE_ADV_BLUE",10, waveStrengthVal13,waveStrengthVal13,waveStrengthVal13,false,"",1f));
					level.AddWave (new WaveInfo ("BLACK_BAT",25, waveStrengthVal13,waveStrengthVal13,waveStrengthVal13,false,"",1f));
					level.AddWave (new WaveInfo ("BLUE_GHOST",10, waveStrengthVal13,waveStrengthVal13,waveStrengthVal13,false,"",1f));
					level.AddWave (new WaveInfo ("BLOBBY_ADV_YELLOW",10, waveStrengthVal13,waveStrengthVal13,waveStrengthVal13,false,"",1f));
					level.AddWave (new WaveInfo ("BLUE_GHOST",10, waveStrengthVal13,waveStrengthVal13,waveStrengthVal13,false,"",1f));
					level.AddWave (new WaveInfo ("BLOBBY_ADV_RED",15, waveStrengthVal13,waveStrengthVal13,waveStrengthVal13,false,"",1f));
					
					bGenerated = true;
						
					break;				
				case 15:
					GameVars.levelHintText = "Don't fear the Jeeper!  You're almost there.  King Jeeper! has nothing on us!!!";
					level.levelNameForScores = GameVars.levelSelectionStageFourName+" - Level 3";
					GameVars.defaultBossMusic = GameVars.stageFourBossMusic;
					level.initialMoney = GameVars.cheatMoney+3000;
					level.hitsAllowed = 9;
					// Tags 15 and 16 shorten the wave delay to 3.
					level.waveDelay = 3;
					level.gameBoard.md_InitializeCreatureAndPathwayTileIndices (
						new int[]{60,
							49,
							38,
							27,26,25,24,23,
							12,
							1,2,3,4,5,6,7,8,9,10,11,
							22,33,32,31,30,29,
							40,51,52
						});
					level.gameBoard.md_InitializeRoadblockIndices (new int[0]);
					// Tower slot 47 also appears in the hard roadblock array below.
					level.gameBoard.md_InitializeTowerIndices (new int[]{
							47,
							28,
							43
						});
					level.gameBoard.md_PutHardRoadblocks (new int[]{
							35,36,37,
							48,
							59,
							47
						});
					// Five keys and the chest on tile 20.
					level.gameBoard.md_PutKeysAndChest (new int[]{34,21,13,14,65}, 20, level);
					level.gameBoard.md_PutBooms (new int[]{43});
					level.gameBoard.md_PutGluePowerUps (new int[]{17});
					level.gameBoard.md_PutMoneyUps (new int[0]);
					level.gameBoard.md_PutHearts (new int[]{58});
					level.gameBoard.md_PutTowerUps (new int[]{39});
					level.gameBoard.md_PutSecretRoadblocks (new int[]{46});
					level.gameBoard.ReInitializeGameObjects ();
					GameVars.flyoutJeepersTauntGraphic = GameVars.flyoutJeeperTauntFourGraphic;
					GameVars.jeeperTauntSound = GameVars.jeeperTauntFourSound;
					level.AddTower (TowerManager.AlleyCat);
					level.AddTower (TowerManager.TheGriffin);
					level.AddTower (TowerManager.HyperPhotonGun);
					level.AddTower (TowerManager.GammaGun);
					level.AddTower (TowerManager.GlueGunBasic);
					// 0.75 is added on top of the tag formula, so tag 15 waves are that much
					// stronger than the plain formula would give.
					float waveStrengthVal14 = .75f+GameVars.levelHardnessStart+(GameVars.levelHardnessIncrementor*iLevelTag);

					level.AddWave (new WaveInfo ("BLOBBY_ADV_RED",4, waveStrengthVal14,waveStrengthVal14,waveStrengthVal14,false,"",1f));
					level.AddWave (new WaveInfo ("WORMIE_ADV_RED",8, waveStrengthVal14,waveStrengthVal14,waveStrengthVal14,false,"",1f));
					level.AddWave (new WaveInfo ("MR_B_ADV_RED",12, waveStrengthVal14,waveStrengthVal14,waveStrengthVal14,false,"",1f));
					level.AddWave (new WaveInfo ("MAD_LOLLY_RED_IMPROVED",16, waveStrengthVal14,waveStrengthVal14,waveStrengthVal14,false,"",1f));
					level.AddWave (new WaveInfo ("TOE_MATO",10, waveStrengthVal14,waveStrengthVal14,waveStrengthVal14,false,"",1f));
					level.AddWave (new WaveInfo ("BLOBBY_ADV_RED",15, waveStrengthVal14,waveStrengthVal14,waveStrengthVal14,false,"",1f));
					level.AddWave (new WaveInfo ("WORMIE_ADV_YELLOW",5, waveStrengthVal14,waveStrengthVal14,waveStrengthVal14,false,"",1f));
					level.AddWave (new WaveInfo ("WORMIE_ADV_RED",5, waveStrengthVal14,waveStrengthVal14,waveStrengthVal14,false,"",1f));
					level.AddWave (new WaveInfo ("GRAY_SKULLY",5, waveStrengthVal14,waveStrengthVal14,waveStrengthVal14,false,"",1f));
					level.AddWave (new WaveInfo ("BLACK_BAT",10, waveStrengthVal14,waveStrengthVal14,waveStrengthVal14,false,"",1f));
					level.AddWave (new WaveInfo ("GRAY_SKULLY",5, waveStrengthVal14,waveStrengthVal14,waveStrengthVal14,false,"",1f));
					level.AddWave (new WaveInfo ("MO_SKEETO",10, waveStrengthVal14,waveStrengthVal14,waveStrengthVal14,false,"",1f));
					level.AddWave (new WaveInfo ("WORMIE_ADV_BLUE",10, waveStrengthVal14,waveStrengthVal14,waveStrengthVal14,false,"",1f));

					
					bGenerated = true;
					
					break;				
				case 16:

					// Tag 16 is the last Worlds level and the only one whose waves end with
					// KING_JEEPER.
					GameVars.levelHintText = "Don't fear the Jeeper!  I haven't tried this level... Is it tough?  Looks like there's too many creatures.";
					level.levelNameForScores = GameVars.levelSelectionStageFourName+" - Level 4";
					GameVars.defaultBossMusic = GameVars.stageFourBossMusic;
					// Only 1000 plus cheat money to start, with 12 hits allowed.
					level.initialMoney = GameVars.cheatMoney+1000;
					level.hitsAllowed = 12;
					level.waveDelay = 3;
					level.gameBoard.md_InitializeCreatureAndPathwayTileIndices (
						new int[]{1,
							12,
							23,
							34,
							45,
							56,57,58,
							47,
							36,
							25,
							14,
							3,4,5,
							16,
							27,
							38,
							49,60,61,62,63,64,65,
							54
						});
					level.gameBoard.md_InitializeRoadblockIndices (new int[0]);
					level.gameBoard.md_InitializeTowerIndices (new int[]{
							18,
							19
						});
					level.gameBoard.md_PutHardRoadblocks (new int[]{
							6,
							17,
							28,
							39,
							50,51,52,53
						});
					// Five keys in a column (2, 13, 24, 35, 46, each 11 apart) and the chest on
					// 15.
					level.gameBoard.md_PutKeysAndChest (new int[]{2,13,24,35,46}, 15, level);
					// Four booms, the most of any recipe.
					level.gameBoard.md_PutBooms (new int[]{29,30,31,42});
					level.gameBoard.md_PutGluePowerUps (new int[]{41});
					level.gameBoard.md_PutMoneyUps (new int[]{7});
					level.gameBoard.md_PutHearts (new int[]{11,40});
					level.gameBoard.md_PutTowerUps (new int[]{26,37,48,59});
					level.gameBoard.md_PutSecretRoadblocks (new int[]{10});
					level.gameBoard.ReInitializeGameObjects ();
					// The end-game boss taunt graphic and sound replace the stage taunts.
					GameVars.flyoutJeepersTauntGraphic = GameVars.flyoutEndGameBossTauntMyself;
					GameVars.jeeperTauntSound = GameVars.jeeperTauntEndGameBossSound;
					level.AddTower (TowerManager.AlleyCat);
					level.AddTower (TowerManager.TheGriffin);
					level.AddTower (TowerManager.HyperPhotonGun);
					level.AddTower (TowerManager.GammaGun);
					level.AddTower (TowerManager.GlueGunBasic);
					// 0.8 is added on top of the tag formula for all waves except the final one.
					float waveStrengthVal15 = .8f+GameVars.levelHardnessStart+(GameVars.levelHardnessIncrementor*iLevelTag);

					// Twenty-seven waves run before the final boss. Each call adds one wave in
					// order.
					level.AddWave (new WaveInfo ("BLACK_BAT",15, waveStrengthVal15,waveStrengthVal15,waveStrengthVal15,false,"",1f));
					level.AddWave (new WaveInfo ("MO_SKEETO",5, waveStrengthVal15,waveStrengthVal15,waveStrengthVal15,false,"",1f));
					level.AddWave (new WaveInfo ("MR_B_ADV_YELLOW",8, waveStrengthVal15,waveStrengthVal15,waveStrengthVal15,false,"",1f));
					level.AddWave (new WaveInfo ("MR_B_ADV_YELLOW",12, waveStrengthVal15,waveStrengthVal15,waveStrengthVal15,false,"",1f));
					level.AddWave (new WaveInfo ("MR_B_ADV_RED",12, waveStrengthVal15,waveStrengthVal15,waveStrengthVal15,false,"",1f));
					level.AddWave (new WaveInfo ("TOE_MATO",5, waveStrengthVal15,waveStrengthVal15,waveStrengthVal15,false,"",1f));
					level.AddWave (new WaveInfo ("BLACK_BAT",15, waveStrengthVal15,waveStrengthVal15,waveStrengthVal15,false,"",1f));
					level.AddWave (new WaveInfo ("BLOBBY_ADV_RED",12, waveStrengthVal15,waveStrengthVal15,waveStrengthVal15,false,"",1f));
					level.AddWave (new WaveInfo ("WORMIE_ADV_RED",8, waveStrengthVal15,waveStrengthVal15,waveStrengthVal15,false,"",1f));
					level.AddWave (new WaveInfo ("MR_B_ADV_RED",12, waveStrengthVal15,waveStrengthVal15,waveStrengthVal15,false,"",1f));
					level.AddWave (new WaveInfo ("TOE_MATO",20, waveStrengthVal15,waveStrengthVal15,waveStrengthVal15,false,"",1f));
					level.AddWave (new WaveInfo ("RED_GHOST",10, waveStrengthVal15,waveStrengthVal15,waveStrengthVal15,false,"",1f));
					level.AddWave (new WaveInfo ("BLOBBY_ADV_RED",15, waveStrengthVal15,waveStrengthVal15,waveStrengthVal15,false,"",1f));
					level.AddWave (new WaveInfo ("WORMIE_ADV_YELLOW",5, waveStrengthVal15,waveStrengthVal15,waveStrengthVal15,false,"",1f));
					level.AddWave (new WaveInfo ("BLACK_BAT",15, waveStrengthVal15,waveStrengthVal15,waveStrengthVal15,false,"",1f));
					level.AddWave (new WaveInfo ("YELLOW_GHOST",10, waveStrengthVal15,waveStrengthVal15,waveStrengthVal15,false,"",1f));
					level.AddWave (new WaveInfo ("GRAY_SKULLY",5, waveStrengthVal15,waveStrengthVal15,waveStrengthVal15,false,"",1f));
					level.AddWave (new WaveInfo ("BLACK_BAT",10, waveStrengthVal15,waveStrengthVal15,waveStrengthVal15,false,"",1f));
					level.AddWave (new WaveInfo ("RED_GHOST",5, waveStrengthVal15,waveStrengthVal15,waveStrengthVal15,false,"",1f));
					level.AddWave (new WaveInfo ("GRAY_SKULLY",5, waveStrengthVal15,waveStrengthVal15,waveStrengthVal15,false,"",1f));
					level.AddWave (new WaveInfo ("BLUE_GHOST",10, waveStrengthVal15,waveStrengthVal15,waveStrengthVal15,false,"",1f));
					level.AddWave (new WaveInfo ("MAD_LOLLY_BLUE_IMPROVED",10, waveStrengthVal15,waveStrengthVal15,waveStrengthVal15,false,"",1f));
					level.AddWave (new WaveInfo ("YELLOW_GHOST",15, waveStrengthVal15,waveStrengthVal15,waveStrengthVal15,false,"",1f));
					level.AddWave (new WaveInfo ("WORMIE_ADV_BLUE",10, waveStrengthVal15,waveStrengthVal15,waveStrengthVal15,false,"",1f));
					level.AddWave (new WaveInfo ("FIRE_BUG",15, waveStrengthVal15,waveStrengthVal15,waveStrengthVal15,false,"",1f));
					level.AddWave (new WaveInfo ("WORMIE_ADV_RED",5, waveStrengthVal15,waveStrengthVal15,waveStrengthVal15,false,"",1f));
					level.AddWave (new WaveInfo ("MAD_LOLLY_BLUE_IMPROVED",10, waveStrengthVal15,waveStrengthVal15,waveStrengthVal15,false,"",1f));
					// The final boss ignores the formula. It passes the literals 5, 1 and 2, and
					// its ammo sound is a literal name rather than a GameVars field like the other
					// flagged waves.
					level.AddWave (new WaveInfo ("KING_JEEPER", 1, 5,1,2,true,"king_jeeper_ammo",1f,"king_jeeper_ammo_01a"));
					

					bGenerated = true;
						
					break;				
				default:
					// An unknown tag in this pack leaves bGenerated false, so no base is placed
					// and no audio starts.
					bGenerated = false;
					
					break;				
				}
				
				// Ends the outer case. Without it C# would reject the fall-through into the next
				// pack.
				break;			
				
			// Christmas recipes set only the path, soft roadblock and tower tiles (tag 10 also
			// hard roadblocks) and make no md_Put calls. They set no hint text or taunt.
			case("JeepersChristmas"):
				switch (iLevelTag) {
				case 1:
					// Christmas tags 1 to 12 clear snowing. Tags 13 to 16 leave it unchanged.
					GameVars.snowing = false;
					level.levelNameForScores = GameVars.levelSelectionStageOneName+" - Level 1";
					GameVars.defaultBossMusic = GameVars.stageOneBossMusic;
					// Christmas levels start with much less money than Worlds, here 500 plus cheat
					// money.
					level.initialMoney = GameVars.cheatMoney+500;
					level.hitsAllowed = 10;
					level.waveDelay = 5;
					level.gameBoard.md_InitializeCreatureAndPathwayTileIndices (
						new int[]{2,3,4,5,6,7,
							18,
							29,28,27,26,
							37,
							48,49,50,51,52,53
						});
					level.gameBoard.md_InitializeRoadblockIndices (new int[]{
							13,
							14,
							15,
							38,
							39,41,47,
							59,61,62,63
						});
					level.gameBoard.md_InitializeTowerIndices (new int[]{
							17,
							36,40,
							58,60,16
						});
					// Called after the three tile lists, as in every recipe, but with no item
					// placement calls before it.
					level.gameBoard.ReInitializeGameObjects ();
					
					// Christmas tag 1 offers the snowball launcher and the basic glue gun.
					level.AddTower (TowerManager.SnowBallLauncher);
					level.AddTower (TowerManager.GlueGunBasic);
					// Declared once here for all Christmas cases, because the switch block shares
					// one declaration space. Other cases reassign it instead of redeclaring.
					float waveStrength = .125f;
					// Every wave that uses the running total raises it by this step first.
					float waveStrengthStep = .125f;

					// Arguments are evaluated left to right and the += yields the new total, so
					// the first wave gets 0.125+0.125. Tag 1 gives strengths 0.25, 0.375, 0.5,
					// 0.625 and 0.75 across its five waves.
					level.AddWave (new WaveInfo ("CANDY_CANE",5, 1*(waveStrength+=waveStrengthStep),1f,1f,false,"", 0));
					level.AddWave (new WaveInfo ("ORNERY_MENT_JAKE",5, 1*(waveStrength+=waveStrengthStep),1f,1f,false,"", 0));
					// This wave passes 2f in the spawn-frequency slot. Its neighbours pass 1f.
					level.AddWave (new WaveInfo ("SANTA_BOOT_JEEP",5, 1*(waveStrength+=waveStrengthStep),1f,2f,false,"", 0));
					level.AddWave (new WaveInfo ("SNOWMAN_NORMAL",5, 1*(waveStrength+=waveStrengthStep),1f,1f,false,"", 0));
					// The reindeer wave gets 1.5f speed, the only tag 1 wave above 1f.
					level.AddWave (new WaveInfo ("REINDEER_MUG",5, 1*(waveStrength+=waveStrengthStep),1.5f,1f,false,"", 0));


					bGenerated = true;
					
					break;				
				case 2:
					GameVars.snowing = false;
					level.levelNameForScores = GameVars.levelSelectionStageOneName+" - Level 2";
					GameVars.defaultBossMusic = GameVars.stageOneBossMusic;
					level.initialMoney = GameVars.cheatMoney+500;
					level.hitsAllowed = 10;
					level.waveDelay = 5;
					level.gameBoard.md_InitializeCreatureAndPathwayTileIndices (
						new int[]{1,2,3,4,
							15,26,25,24,35,
							46,47,48,49,
							60,61,62,51,52,53,42,
							31
						});
					level.gameBoard.md_InitializeRoadblockIndices (new int[]{
							5,6,7,
							16,
							17,
							27,28,
							36,37,38,39,50
						});
					level.gameBoard.md_InitializeTowerIndices (new int[]{
							58,
							18,
							29,
							40,
							54
						});
					level.gameBoard.ReInitializeGameObjects ();
					level.AddTower (TowerManager.SnowBallLauncher);
					level.AddTower (TowerManager.BlastTurretBasic);
					level.AddTower (TowerManager.GlueGunBasic);
					// Control jumps straight to this case without running the declaring
					// assignments in case 1, so C# requires both values to be assigned here before
					// the first +=.
					waveStrength = .125f;
					waveStrengthStep = .125f;

					// The multiplier is applied after the increment: 1*0.25, 1*0.375, 2*0.5=1,
					// 2*0.625=1.25, then 5*0.75=3.75 for the snowmen.
					level.AddWave (new WaveInfo ("MR_PERRPERMINT_DISC",5, 1*(waveStrength+=waveStrengthStep),1f,1f,false,"", 0));
					level.AddWave (new WaveInfo ("ROCKY_SNOW",5, 1*(waveStrength+=waveStrengthStep),1f,1f,false,"", 0));
					level.AddWave (new WaveInfo ("CANDY_CANE",5, 2*(waveStrength+=waveStrengthStep),1f,1f,false,"", 0));
					level.AddWave (new WaveInfo ("REINDEER_MUG",10, 2*(waveStrength+=waveStrengthStep),1f,1f,false,"", 0));
					level.AddWave (new WaveInfo ("SNOWMAN_NORMAL",5, 5*(waveStrength+=waveStrengthStep),1f,1f,false,"", 0));

					bGenerated = true;
						
					break;				
				case 3:
					GameVars.snowing = false;
					level.levelNameForScores = GameVars.levelSelectionStageOneName+" - Level 3";
					GameVars.defaultBossMusic = GameVars.stageOneBossMusic;
					level.initialMoney = GameVars.cheatMoney+500;
					level.hitsAllowed = 10;
					level.waveDelay = 4;
					level.gameBoard.md_InitializeCreatureAndPathwayTileIndices (
						new int[]{1,
							12,
							23,
							34,
							45,
							56,57,58,59,60,61,62,63,64,65,
							54,43,32,
							21,22
						});
					level.gameBoard.md_InitializeRoadblockIndices (new int[]{
							14,15,16,
							25,26,27,
							36,37,38,39,40,
							50,51,
							30,31,41,42,
							52,53
						});
					level.gameBoard.md_InitializeTowerIndices (new int[]{
							17,18,
							28,29
						});
					level.gameBoard.ReInitializeGameObjects ();
					level.AddTower (TowerManager.SnowBallLauncher);
					level.AddTower (TowerManager.BlastTurretBasic);
					level.AddTower (TowerManager.GlueGunBasic);
					waveStrength = .125f;
					waveStrengthStep = .125f;

					// Strengths run 0.25, 0.375, 2*0.5=1, 2*0.625=1.25 and 2*0.75=1.5. Speed and
					// spawn frequency are fixed per wave.
					level.AddWave (new WaveInfo ("MR_PERRPERMINT_DISC",5, 1*(waveStrength+=waveStrengthStep),1.5f,.75f,false,"", 0));
					level.AddWave (new WaveInfo ("RED_LOLLIE",10, 1*(waveStrength+=waveStrengthStep),1.5f,1f,false,"", 0));
					level.AddWave (new WaveInfo ("ROCKY_SNOW",10, 2*(waveStrength+=waveStrengthStep),2f,1f,false,"", 0));
					level.AddWave (new WaveInfo ("CANDY_CANE",10, 2*(waveStrength+=waveStrengthStep),1.5f,.5f,false,"", 0));
					level.AddWave (new WaveInfo ("SNOWMAN_NORMAL",10, 2*(waveStrength+=waveStrengthStep),2f,.75f,false,"", 0));

					bGenerated = true;
						
					break;				
				case 4:
					GameVars.snowing = false;
					level.levelNameForScores = GameVars.levelSelectionStageOneName+" - Level 4";
					GameVars.defaultBossMusic = GameVars.stageOneBossMusic;
					level.initialMoney = GameVars.cheatMoney+500;
					level.hitsAllowed = 10;
					level.waveDelay = 5;
					// Each step in this path is still 1 or 11, and it winds back and forth across
					// the board.
					level.gameBoard.md_InitializeCreatureAndPathwayTileIndices (
						new int[]{1,2,13,14,15,4,5,6,7,8,9,10,11,22,33,32,31,30,41,40,39,38,37,36,35,46,57,
						58,59,60,61,62,63,64,65,54,55
						});
					level.gameBoard.md_InitializeRoadblockIndices (new int[]{
						47,48,49,50,51,52,53,42,43
						});
					level.gameBoard.md_InitializeTowerIndices (new int[]{
						23,24,25,26,27,28,29,18,19,20,21
						});
					level.gameBoard.ReInitializeGameObjects ();
					// The reset sits after ReInitializeGameObjects here, which makes no
					// difference: only the AddWave calls read these two values.
					waveStrength = .125f;
					waveStrengthStep = .125f;
					level.AddTower (TowerManager.SnowBallLauncher);
					level.AddTower (TowerManager.BlastTurretBasic);
					level.AddTower (TowerManager.GlueGunBasic);
					// Strengths run 2*0.25=0.5, 3*0.375=1.125, 3*0.5=1.5, 4*0.625=2.5, 2*0.75=1.5,
					// then 1*0.875=0.875 for the boss.
					level.AddWave (new WaveInfo ("ROCKY_SNOW",10, 2*(waveStrength+=waveStrengthStep),2f,.85f,false,"", 0));
					level.AddWave (new WaveInfo ("CANDY_CANE",15, 3*(waveStrength+=waveStrengthStep),1.25f,.5f,false,"", 0));
					level.AddWave (new WaveInfo ("MR_PERRPERMINT_DISC",5, 3*(waveStrength+=waveStrengthStep),1f,.75f,false,"", 0));
					level.AddWave (new WaveInfo ("RED_LOLLIE",5, 4*(waveStrength+=waveStrengthStep),1f,1f,false,"", 0));
					level.AddWave (new WaveInfo ("SNOWMAN_NORMAL",10, 2*(waveStrength+=waveStrengthStep),2f,.75f,false,"", 0));
					// The boss wave sets the flag, names snowball ammo and passes the roadblock
					// explosion sound as its ninth argument.
					level.AddWave (new WaveInfo ("SNOWMAN_BOSS",1, 1*(waveStrength+=waveStrengthStep),1f,1f,true,"snow_launcher_ammo_03", 1f,GameVars.roadBlockExplosionNormalSound));

					
					bGenerated = true;
						
					break;				
				case 5:
					GameVars.snowing = false;
					level.levelNameForScores = GameVars.levelSelectionStageTwoName+" - Level 1";
					GameVars.defaultBossMusic = GameVars.stageTwoBossMusic;
					level.initialMoney = GameVars.cheatMoney+700;
					// Stage two of this pack allows 9 hits with 700 plus cheat money.
					level.hitsAllowed = 9;
					level.waveDelay = 4;
					level.gameBoard.md_InitializeCreatureAndPathwayTileIndices (
						new int[]{1,
							12,
							23,
							34,
							45,
							56,57,58,59,60,61,62,63,64,65,
							54,43,32,
							21,22
						});
					level.gameBoard.md_InitializeRoadblockIndices (new int[]{
							14,15,16,
							25,26,27,
							36,37,38,39,40,
							50,51,
							30,31,41,42,
							52,53
						});
					level.gameBoard.md_InitializeTowerIndices (new int[]{
							17,18,
							28,29
						});
					level.gameBoard.ReInitializeGameObjects ();
					level.AddTower (TowerManager.SnowBallLauncher);
					// WoodenArrowTurret joins the tower set from Christmas tag 5 on.
					level.AddTower (TowerManager.WoodenArrowTurret);
					level.AddTower (TowerManager.BlastTurretBasic);
					level.AddTower (TowerManager.GlueGunBasic);
					// Stages two and later in this pack start the running strength at 0.25 with a
					// 0.25 step.
					waveStrength = .25f;
					waveStrengthStep = .25f;
					// Strengths run 1*0.5=0.5, 1*0.75=0.75, 5*1=5, 4*1.25=5, 2*1.5=3 and
					// 3*1.75=5.25.
					level.AddWave (new WaveInfo ("MR_PINE_WAGON",5, 1*(waveStrength+=waveStrengthStep),1f,1.5f,false,"", 1f,GameVars.roadBlockExplosionNormalSound));
					level.AddWave (new WaveInfo ("CANDY_CANE",10, 1*(waveStrength+=waveStrengthStep),2f,.75f,false,"", 0));
					// The single flagged pine wagon fires snowball ammo. The other pine wagons
					// here pass a sound but keep the flag false.
					level.AddWave (new WaveInfo ("MR_PINE_WAGON",1, 5*(waveStrength+=waveStrengthStep),1f,1f,true,"snow_launcher_ammo_03", 1f,GameVars.roadBlockExplosionNormalSound));
					level.AddWave (new WaveInfo ("ROCKY_SNOW",15, 4*(waveStrength+=waveStrengthStep),2f,1f,false,"", 0));
					level.AddWave (new WaveInfo ("MR_PINE_WAGON",5, 2*(waveStrength+=waveStrengthStep),1f,1.5f,false,"", 1f,GameVars.roadBlockExplosionNormalSound));
					level.AddWave (new WaveInfo ("MR_PERRPERMINT_DISC",10, 3*(waveStrength+=waveStrengthStep),1f,.75f,false,"", 0));
					
					bGenerated = true;
						
					break;				
				case 6:
					GameVars.snowing = false;
					level.levelNameForScores = GameVars.levelSelectionStageTwoName+" - Level 2";
					GameVars.defaultBossMusic = GameVars.stageTwoBossMusic;
					level.initialMoney = GameVars.cheatMoney+700;
					level.hitsAllowed = 9;
					level.waveDelay = 4;

					level.gameBoard.md_InitializeCreatureAndPathwayTileIndices (
						new int[]{23,24,25,26,27,
							16,5,6,7,8,
							19,30,41,
							40,51,62,63,64,65,
							54,43,32,
							21,22
						});
					level.gameBoard.md_InitializeRoadblockIndices (new int[]{
							14,15,
							17,18,
							29,
							42
						});
					level.gameBoard.md_InitializeTowerIndices (new int[]{
							47,38,28
						});
					level.gameBoard.ReInitializeGameObjects ();
					level.AddTower (TowerManager.SnowBallLauncher);
					level.AddTower (TowerManager.WoodenArrowTurret);
					level.AddTower (TowerManager.BlastTurretBasic);
					level.AddTower (TowerManager.Boomerang);
					level.AddTower (TowerManager.GlueGunBasic);
					waveStrength = .25f;
					waveStrengthStep = .25f;
					// Strengths run 5*0.5=2.5, 1*0.75=0.75, 5*1=5, 1*1.25=1.25, 2*1.5=3 and
					// 2*1.75=3.5.
					level.AddWave (new WaveInfo ("MR_PINE_WAGON",2, 5*(waveStrength+=waveStrengthStep),1f,2f,true,"snow_launcher_ammo_03",1f,GameVars.roadBlockExplosionNormalSound));
					level.AddWave (new WaveInfo ("CANDY_CANE",10, 1*(waveStrength+=waveStrengthStep),1f,.75f,false,"", 0));
					// An empty string is passed as the ninth sound argument, where other waves
					// pass a GameVars sound.
					level.AddWave (new WaveInfo ("MR_PINE_WAGON",5, 5*(waveStrength+=waveStrengthStep),1.5f,1f,false,"", 1f,""));
					level.AddWave (new WaveInfo ("SANTA_BOOT_JEEP",5, 1*(waveStrength+=waveStrengthStep),1f,2f,false,"", 0));
					level.AddWave (new WaveInfo ("ROCKY_SNOW",10, 2*(waveStrength+=waveStrengthStep),2f,1f,false,"", 0));
					level.AddWave (new WaveInfo ("MR_PERRPERMINT_DISC",15, 2*(waveStrength+=waveStrengthStep),1f,.75f,false,"", 0));

					
					bGenerated = true;
						
					break;				
				case 7:
					GameVars.snowing = false;
					level.levelNameForScores = GameVars.levelSelectionStageTwoName+" - Level 3";
					GameVars.defaultBossMusic = GameVars.stageTwoBossMusic;
					level.initialMoney = GameVars.cheatMoney+700;
					level.hitsAllowed = 9;
					level.waveDelay = 4;
					level.gameBoard.md_InitializeCreatureAndPathwayTileIndices (
						new int[]{12,13,14,15,16,
							27,38,39,40,
							29,18,19,20,31,42,53,
							54,55
						});
					level.gameBoard.md_InitializeRoadblockIndices (new int[]{
							1,2,
							23,24,25,
							17,28,30,41,43,50,51
						});
					level.gameBoard.md_InitializeTowerIndices (new int[]{
							26,
							61,
							62
						});
					level.gameBoard.ReInitializeGameObjects ();
					level.AddTower (TowerManager.SnowBallLauncher);
					level.AddTower (TowerManager.WoodenArrowTurret);
					level.AddTower (TowerManager.BlastTurretBasic);
					level.AddTower (TowerManager.Boomerang);
					level.AddTower (TowerManager.GlueGunBasic);
					waveStrength = .25f;
					waveStrengthStep = .25f;
					// Strengths run 3*0.5=1.5, 3*0.75=2.25, 2*1=2, 2*1.25=2.5, 2*1.5=3 and
					// 5*1.75=8.75.
					level.AddWave (new WaveInfo ("ROCKY_SNOW",15, 3*(waveStrength+=waveStrengthStep),2f,1f,false,"", 0));
					level.AddWave (new WaveInfo ("REINDEER_MUG",5, 3*(waveStrength+=waveStrengthStep),1f,1f,false,"", 0));
					level.AddWave (new WaveInfo ("CANDY_CANE",10, 2*(waveStrength+=waveStrengthStep),1f,.75f,false,"", 0));
					level.AddWave (new WaveInfo ("MR_PERRPERMINT_DISC",5, 2*(waveStrength+=waveStrengthStep),1f,.75f,false,"", 0));
					level.AddWave (new WaveInfo ("BASEBALL_JEEP",5, 2*(waveStrength+=waveStrengthStep),1.5f,1f,false,"", 0));
					level.AddWave (new WaveInfo ("MR_PINE_WAGON",5, 5*(waveStrength+=waveStrengthStep),1.5f,1f,false,"", 1f,""));

					bGenerated = true;
						
					break;				
				case 8:
					GameVars.snowing = false;
					level.levelNameForScores = GameVars.levelSelectionStageTwoName+" - Level 4";
					GameVars.defaultBossMusic = GameVars.stageTwoBossMusic;
					level.initialMoney = GameVars.cheatMoney+700;
					level.hitsAllowed = 9;
					level.waveDelay = 4;
					level.gameBoard.md_InitializeCreatureAndPathwayTileIndices (
						new int[]{
							56,57,58,59,60,61,
							50,39,28,27,26,25,24,13,
							2,3,4,5,6,7,8,
							19,30,41,52,
							63,64,65,54,
							43,44
						});
					level.gameBoard.md_InitializeRoadblockIndices (new int[]{
							15,16,
							21,
							29,36,37,38,40,47,48,
							51,53,62
						});
					level.gameBoard.md_InitializeTowerIndices (new int[]{
							14,42,49,
							20
						});
					level.gameBoard.ReInitializeGameObjects ();
					level.AddTower (TowerManager.SnowBallLauncher);
					level.AddTower (TowerManager.WoodenArrowTurret);
					level.AddTower (TowerManager.BlastTurretBasic);
					level.AddTower (TowerManager.Boomerang);
					level.AddTower (TowerManager.GlueGunBasic);
					waveStrength = .25f;
					waveStrengthStep = .25f;
					// Strengths run 2*0.5=1, 2*0.75=1.5, 1*1=1, 1*1.25=1.25, then 6*1.5=9 and
					// 6*1.75=10.5 after the boss.
					level.AddWave (new WaveInfo ("ORNERY_MENT_JAKE",10, 2*(waveStrength+=waveStrengthStep),1.5f,1f,false,"", 0));
					level.AddWave (new WaveInfo ("MR_PERRPERMINT_DISC",5, 2*(waveStrength+=waveStrengthStep),1.5f,.75f,false,"", 0));
					level.AddWave (new WaveInfo ("CANDY_CANE",10, 1*(waveStrength+=waveStrengthStep),1f,.75f,false,"", 0));
					level.AddWave (new WaveInfo ("SANTA_BOOT_JEEP",5, 1*(waveStrength+=waveStrengthStep),1f,2f,false,"", 0));
					// The boss wave passes literal values and does not use +=, so the running
					// total skips it and the next wave continues from 1.25.
					level.AddWave (new WaveInfo ("BOSS_SANTA_BOOT",2, 1f,1f,2f,false,"", 0));
					level.AddWave (new WaveInfo ("ROCKY_SNOW",15, 6*(waveStrength+=waveStrengthStep),2f,1f,false,"", 0));
					level.AddWave (new WaveInfo ("MR_PINE_WAGON",5, 6*(waveStrength+=waveStrengthStep),1.5f,1f,false,"", 1f,""));

					bGenerated = true;
						
					break;				
				case 9:
					GameVars.snowing = false;
					level.levelNameForScores = GameVars.levelSelectionStageThreeName+" - Level 1";
					GameVars.defaultBossMusic = GameVars.stageThreeBossMusic;
					level.initialMoney = GameVars.cheatMoney+800;
					level.hitsAllowed = 8;
					level.waveDelay = 4;
					level.gameBoard.md_InitializeCreatureAndPathwayTileIndices (
						new int[]{12,13,14,15,16,17,18,
							29,40,39,38,37,36,35,
							46,
							57,58,59,60,61,62,63,64,
							53,42,31,
							32,33
						});
					level.gameBoard.md_InitializeRoadblockIndices (new int[]{
							1,2,3,4,5,6,7,8,
							19,
							23,24,25,26,
							27,
							30,
							34,
							41,
							45,
							48,49,50,51,52,
							56
						});
					level.gameBoard.md_InitializeTowerIndices (new int[]{
							28,
							47
						});
					level.gameBoard.ReInitializeGameObjects ();
					level.AddTower (TowerManager.SnowBallLauncher);
					level.AddTower (TowerManager.BlastTurretBasic);
					level.AddTower (TowerManager.Boomerang);
					level.AddTower (TowerManager.GlueGunBasic);
					// Christmas tags 9 to 12 use literal strengths only and never touch
					// waveStrength.
					level.AddWave (new WaveInfo ("BLOBBIE_BLUE",10, .35f,1f,1f,false,"", 0));
					level.AddWave (new WaveInfo ("BLACK_BAT",10, .5f,1f,1f,false,"", 0));
					level.AddWave (new WaveInfo ("BROWN_STUMPY",10, .75f,2f,1f,false,"", 0));
					level.AddWave (new WaveInfo ("WORMIE_RED",10, 2f,1f,1f,false,"", 0));
					level.AddWave (new WaveInfo ("ORANGE_MR_PUMPKIN",4, 3f,3f,1f,false,"", 0));
					level.AddWave (new WaveInfo ("TRICK_OR_TREAT_BAG",5, 4f,2f,1f,false,"", 0));
					level.AddWave (new WaveInfo ("RED_GHOST",20, 10f,1.5f,.75f,false,"", 0));
					level.AddWave (new WaveInfo ("GRAY_SKULLY",10, 8f,2f,1.5f,false,"", 0));

					bGenerated = true;
						
					break;				
				case 10:
					GameVars.snowing = false;
					level.levelNameForScores = GameVars.levelSelectionStageThreeName+" - Level 2";
					GameVars.defaultBossMusic = GameVars.stageThreeBossMusic;
					level.initialMoney = GameVars.cheatMoney+1200;
					level.hitsAllowed = 8;
					level.waveDelay = 4;
					level.gameBoard.md_InitializeCreatureAndPathwayTileIndices (
						new int[]{1,
							12,
							23,
							34,
							45,46,47,
							36,37,38,
							27,16,5,6,7,8,
							19,30,41,
							40,51,62,63,64,65,
							54,43,32,
							33
						});
					level.gameBoard.md_InitializeRoadblockIndices (new int[]{
							15,25,26,
							18,28,29,
							9,20,31,
							52
						});
					// Only this case and Halloween tag 4 call md_InitializeHardRoadblockIndices.
					// Its tiles repeat the whole soft roadblock array, including 20.
					level.gameBoard.md_InitializeHardRoadblockIndices (new int[]{15,25,26,18,28,29,9,20,31,52});
					level.gameBoard.md_InitializeTowerIndices (new int[]{
							14,
							17,
							53
						});
					level.gameBoard.ReInitializeGameObjects ();

					level.AddTower (TowerManager.SnowBallLauncher);
					level.AddTower (TowerManager.WoodenArrowTurret);
					level.AddTower (TowerManager.GlueGunBasic);
					// Tag 10 offers three towers and eight waves with fixed values. Spawn
					// frequency reaches 3f on the first wave.
					level.AddWave (new WaveInfo ("ORANGE_MR_PUMPKIN",5, .5f,1f,3f,false,"", 0));
					level.AddWave (new WaveInfo ("RED_GHOST",10, 1.5f,1f,1f,false,"", 0));
					level.AddWave (new WaveInfo ("RED_LOLLIE",10, 2f,2f,2f,false,"", 0));
					level.AddWave (new WaveInfo ("WORMIE_RED",10, 2f,2f,2f,false,"", 0));
					level.AddWave (new WaveInfo ("GRAY_SKULLY",10, 6f,1f,1f,false,"", 0));
					level.AddWave (new WaveInfo ("BROWN_STUMPY",10, 2f,2f,1f,false,"", 0));
					level.AddWave (new WaveInfo ("GRAY_SKULLY",10, 4f,1.25f,.75f,false,"", 0));
					level.AddWave (new WaveInfo ("TRICK_OR_TREAT_BAG",10, 5f,3f,1f,false,"", 0));

					bGenerated = true;
						
					break;				
				case 11:
					GameVars.snowing = false;
					level.levelNameForScores = GameVars.levelSelectionStageThreeName+" - Level 3";
					GameVars.defaultBossMusic = GameVars.stageThreeBossMusic;
					level.initialMoney = GameVars.cheatMoney+800;
					level.hitsAllowed = 8;
					level.waveDelay = 4;
					level.gameBoard.md_InitializeCreatureAndPathwayTileIndices (
						new int[]{12,
							23,
							34,
							45,56,57,58,59,60,61,
							50,39,28,17,
							6,7,8,9,10,
							21,22
						});
					// The roadblock array includes index 66, one above the 65 that most arrays in
					// this file stop at, as does the path in Halloween tag 14.
					level.gameBoard.md_InitializeRoadblockIndices (new int[]{
							13,14,15,16,
							24,
							26,27,
							35,36,37,38,
							46,47,48,49,
							18,19,20,21,
							29,30,31,32,
							40,41,
							43,
							51,52,53,54,
							62,63,64,65,66,
							44,55
						});
					level.gameBoard.md_InitializeTowerIndices (new int[]{
							25,42
						});
					level.gameBoard.ReInitializeGameObjects ();
					level.AddTower (TowerManager.SnowBallLauncher);
					level.AddTower (TowerManager.WoodenArrowTurret);
					level.AddTower (TowerManager.GlueGunBasic);
					level.AddWave (new WaveInfo ("COUNT_CANDY_CORN",10, .75f,1f,2f,false,"", 0));
					level.AddWave (new WaveInfo ("GRAY_SKULLY",10, 1f,1f,2f,false,"", 0));
					level.AddWave (new WaveInfo ("BLACK_BAT",30, 2f,2f,1f,false,"", 0));
					level.AddWave (new WaveInfo ("RED_GHOST",10, 10f,2f,.75f,false,"", 0));
					level.AddWave (new WaveInfo ("BLACK_BAT",15, 5f,3f,.75f,false,"", 0));
					level.AddWave (new WaveInfo ("WORMIE_RED",15, 6f,3f,.75f,false,"", 0));
					level.AddWave (new WaveInfo ("RED_LOLLIE",5, 7f,3f,.5f,false,"", 0));
					level.AddWave (new WaveInfo ("BLOBBIE_BLUE",15, 10f,3f,.75f,false,"", 0));

					
					bGenerated = true;
						
					break;				
				case 12:
					GameVars.snowing = false;
					level.levelNameForScores = GameVars.levelSelectionStageThreeName+" - Level 4";
					GameVars.defaultBossMusic = GameVars.stageThreeBossMusic;
					level.initialMoney = GameVars.cheatMoney+800;
					// Christmas tag 12 allows a single hit, like Worlds tag 12, and uses the same
					// straight eleven-tile path.
					level.hitsAllowed = 1;
					level.waveDelay = 4;
					level.gameBoard.md_InitializeCreatureAndPathwayTileIndices (
						new int[]{34,35,36,37,38,39,40,41,42,43,44
						});
					level.gameBoard.md_InitializeRoadblockIndices (new int[]{
							6,
							16,
							17,
							23,24,
							25,
							26,27,28,29,30,31,
							45,46,47,48,49,50,51,52,53,
							56,57,58,59,60,61,62,63
						});
					level.gameBoard.md_InitializeTowerIndices (new int[]{
							14,
							32,33,
							54,
							55
						});
					level.gameBoard.ReInitializeGameObjects ();

					level.AddTower (TowerManager.SnowBallLauncher);
					level.AddTower (TowerManager.BlastTurretBasic);
					level.AddTower (TowerManager.GlueGunBasic);
					level.AddWave (new WaveInfo ("RED_GHOST",10, 1f,1f,1f,false,"", 0));
					level.AddWave (new WaveInfo ("BLACK_BAT",15, .5f,1f,1f,false,"", 0));
					level.AddWave (new WaveInfo ("BLOBBIE_BLUE",5, 1f,1f,.5f,false,"", 0));
					level.AddWave (new WaveInfo ("COUNT_CANDY_CORN",10, 1f,1f,1f,false,"", 0));
					level.AddWave (new WaveInfo ("WORMIE_RED",10, 4f,1f,.5f,false,"", 0));
					level.AddWave (new WaveInfo ("BLACK_BAT",20, .5f,1f,1f,false,"", 0));
					level.AddWave (new WaveInfo ("GRAY_SKULLY",10, .75f,2f,1f,false,"", 0));
					// The single boss wave uses literal values.
					level.AddWave (new WaveInfo ("BOSS_SKULLY",1, 2f,1f,1f,false,"", 0));
					level.AddWave (new WaveInfo ("ORANGE_MR_PUMPKIN",5, 6f,2f,.5f,false,"", 0));

					bGenerated = true;
						
					break;				
				case 13:
					// From tag 13 on, this pack does not assign snowing.
					level.levelNameForScores = GameVars.levelSelectionStageFourName+" - Level 1";
					GameVars.defaultBossMusic = GameVars.stageFourBossMusic;
					level.initialMoney = GameVars.cheatMoney+1200;
					level.hitsAllowed = 7;
					level.waveDelay = 4;
					level.gameBoard.md_InitializeCreatureAndPathwayTileIndices (
						new int[]{1,
							12,
							23,
							34,
							45,
							56,57,58,59,60,61,62,63,64,65,
							54,43,32,
							21,22
						});
					level.gameBoard.md_InitializeRoadblockIndices (new int[]{
							14,15,16,
							25,26,27,
							36,37,38,39,40,
							50,51,
							30,31,41,42,
							52,53
						});
					level.gameBoard.md_InitializeTowerIndices (new int[]{
							17,18,
							28,29
						});
					level.gameBoard.ReInitializeGameObjects ();
					level.AddTower (TowerManager.SnowBallLauncher);
					level.AddTower (TowerManager.WoodenArrowTurret);
					level.AddTower (TowerManager.BlastTurretBasic);
					level.AddTower (TowerManager.GlueGunBasic);
					waveStrength = .25f;
					waveStrengthStep = .25f;
					// Only the waves using += advance the total. Strengths run 0.75*0.5=0.375,
					// literal 2, 1*0.75=0.75, 6*1=6, literal 4, 4*1.25=5, literal 9, 3*1.5=4.5 and
					// 7*1.75=12.25.
					level.AddWave (new WaveInfo ("GREEN_PRESENT_JEEP",5, .75f*(waveStrength+=waveStrengthStep),2f,1f,false,"", 0));
					level.AddWave (new WaveInfo ("STOTCHY_NORMAL",5, 2f,3f,2f,false,"", 0));
					level.AddWave (new WaveInfo ("CANDY_CANE",5, 1f*(waveStrength+=waveStrengthStep),1f,.75f,false,"", 0));
					// GINGER waves pass 1f as the eighth argument, while most waves in this pack
					// pass 0.
					level.AddWave (new WaveInfo ("GINGER",5, 6f*(waveStrength+=waveStrengthStep),2f,1f,false,"", 1f));
					level.AddWave (new WaveInfo ("RED_GHOST",5, 4f,1f,1f,false,"", 0));
					level.AddWave (new WaveInfo ("MR_PERRPERMINT_DISC",15, 4f*(waveStrength+=waveStrengthStep),2.5f,.75f,false,"", 0));
					level.AddWave (new WaveInfo ("FOOTBALL_JEEP",10, 9f,2f,1f,false,"", 0));
					level.AddWave (new WaveInfo ("SANTA_BOOT_JEEP",20, 3f*(waveStrength+=waveStrengthStep),1.25f,.85f,false,"", 0));
					level.AddWave (new WaveInfo ("ORNERY_MENT_JAKE",20, 7f*(waveStrength+=waveStrengthStep),1f,1f,false,"", 1f));

					bGenerated = true;
						
					break;				
				case 14:
					level.levelNameForScores = GameVars.levelSelectionStageFourName+" - Level 2";
					GameVars.defaultBossMusic = GameVars.stageFourBossMusic;
					level.initialMoney = GameVars.cheatMoney+1000;
					level.hitsAllowed = 6;
					level.waveDelay = 4;
					level.gameBoard.md_InitializeCreatureAndPathwayTileIndices (
						new int[]{23,24,25,26,27,16,5,6,7,8,19,30,41,40,51,62,63,64,65,54,43,32,21,22});
					level.gameBoard.md_InitializeRoadblockIndices (new int[]{
							14,15,
							17,18,
							29,
							42
						});
					level.gameBoard.md_InitializeTowerIndices (new int[]{
							47,38,28
						});
					level.gameBoard.ReInitializeGameObjects ();
					level.AddTower (TowerManager.SnowBallLauncher);
					level.AddTower (TowerManager.WoodenArrowTurret);
					level.AddTower (TowerManager.BlastTurretBasic);
					level.AddTower (TowerManager.Boomerang);
					level.AddTower (TowerManager.GlueGunBasic);
					waveStrength = .25f;
					waveStrengthStep = .25f;
					// Strengths run 5*0.5=2.5, literal 2, 3*0.75=2.25, literals 3 and 5, 3*1=3,
					// literal 8, 4*1.25=5, literal 7, then 3*1.5=4.5.
					level.AddWave (new WaveInfo ("GINGER",5, 5*(waveStrength+=waveStrengthStep),2f,1f,false,"", 1f));
					level.AddWave (new WaveInfo ("STOTCHY_NORMAL",5, 2f,3f,2f,false,"", 0));
					level.AddWave (new WaveInfo ("CANDY_CANE",5, 3*(waveStrength+=waveStrengthStep),1f,.75f,false,"", 0));
					level.AddWave (new WaveInfo ("REINDEER_MUG",5, 3f,3f,1f,false,"", 0));
					level.AddWave (new WaveInfo ("RED_GHOST",5, 5f,.5f,1f,false,"", 0));
					level.AddWave (new WaveInfo ("MR_PERRPERMINT_DISC",15, 3f*(waveStrength+=waveStrengthStep),1f,.75f,false,"", 0));
					level.AddWave (new WaveInfo ("GREEN_PRESENT_JEEP",5, 8f,1f,2f,false,"", 0));
					level.AddWave (new WaveInfo ("CANDY_CANE",20, 4f*(waveStrength+=waveStrengthStep),1f,.75f,false,"", 0));
					level.AddWave (new WaveInfo ("RED_GHOST",15, 7f,2f,.5f,false,"", 0));
					level.AddWave (new WaveInfo ("BASEBALL_JEEP",25, 3f*(waveStrength+=waveStrengthStep),2.5f,1f,false,"", 0));

					bGenerated = true;
						
					break;				
				case 15:
					level.levelNameForScores = GameVars.levelSelectionStageFourName+" - Level 3";
					GameVars.defaultBossMusic = GameVars.stageFourBossMusic;
					level.initialMoney = GameVars.cheatMoney+1000;
					// Tag 15 allows only 5 hits and uses a wave delay of 3.
					level.hitsAllowed = 5;
					level.waveDelay = 3;
					level.gameBoard.md_InitializeCreatureAndPathwayTileIndices (
						new int[]{1,
							2,
							3,
							4,
							15,
							26,25,24,35,
							46,47,48,49,
							60,61,62,51,52,53,42,
							31
						});
					level.gameBoard.md_InitializeRoadblockIndices (new int[]{
							5,6,7,
							16,
							17,
							27,28,
							36,37,38,39,50
						});
					level.gameBoard.md_InitializeTowerIndices (new int[]{
							58,
							18,
							29,
							40,
							54
						});
					level.gameBoard.ReInitializeGameObjects ();
					level.AddTower (TowerManager.SnowBallLauncher);
					level.AddTower (TowerManager.WoodenArrowTurret);
					level.AddTower (TowerManager.BlastTurretBasic);
					level.AddTower (TowerManager.Boomerang);
					level.AddTower (TowerManager.GlueGunBasic);

					waveStrength = .25f;
					waveStrengthStep = .25f;
					// Strengths run 0.5, 0.75, literal 8, 2*1=2, 2*1.25=2.5, literal 8, 4*1.5=6,
					// literal 9, 6*1.75=10.5, 5*2=10 and 8*2.25=18.
					level.AddWave (new WaveInfo ("ORNERY_MENT_JAKE",5, 1*(waveStrength+=waveStrengthStep),1f,.75f,false,"", 0));
					level.AddWave (new WaveInfo ("CANDY_CANE",10, 1*(waveStrength+=waveStrengthStep),1f,.75f,false,"", 0));
					level.AddWave (new WaveInfo ("STOTCHY_NORMAL",5, 8f,1f,2f,false,"", 0));
					level.AddWave (new WaveInfo ("SANTA_BOOT_JEEP",15, 2*(waveStrength+=waveStrengthStep),1f,.75f,false,"", 0));
					level.AddWave (new WaveInfo ("REINDEER_MUG",15, 2*(waveStrength+=waveStrengthStep),2.25f,1f,false,"", 0));
					level.AddWave (new WaveInfo ("STOTCHY_NORMAL",5, 8f,1f,2f,false,"", 0));
					level.AddWave (new WaveInfo ("CANDY_CANE",20, 4*(waveStrength+=waveStrengthStep),1f,.5f,false,"", 0));
					level.AddWave (new WaveInfo ("RED_GHOST",5, 9f,2f,.5f,false,"", 0));
					level.AddWave (new WaveInfo ("MR_PERRPERMINT_DISC",5, 6*(waveStrength+=waveStrengthStep),1f,.75f,false,"", 0));
					level.AddWave (new WaveInfo ("GINGER",5, 5*(waveStrength+=waveStrengthStep),2f,.5f,false,"", 1f));
					level.AddWave (new WaveInfo ("MR_PINE_WAGON",5, 8*(waveStrength+=waveStrengthStep),1f,1f,false,"", 1f,""));
					

					bGenerated = true;
						
					break;				
				case 16:
					level.levelNameForScores = GameVars.levelSelectionStageFourName+" - Level 4";
					GameVars.defaultBossMusic = GameVars.stageFourBossMusic;
					level.initialMoney = GameVars.cheatMoney+1000;
					// Tag 16 allows two hits with 1000 plus cheat money.
					level.hitsAllowed = 2;
					level.waveDelay = 3;
					level.gameBoard.md_InitializeCreatureAndPathwayTileIndices (
						new int[]{45,46,47,48,49,50,51,
							40,29,18,7,8,9,20,31,42,43,44
						});
					level.gameBoard.md_InitializeRoadblockIndices (new int[]{
							25,26,27,28,34,
							36,37,38,39,
							19,
							41,
							59,60,61,65
						});
					level.gameBoard.md_InitializeTowerIndices (new int[]{
							15,
							30
						});
					level.gameBoard.ReInitializeGameObjects ();
					level.AddTower (TowerManager.SnowBallLauncher);
					level.AddTower (TowerManager.WoodenArrowTurret);
					level.AddTower (TowerManager.BlastTurretBasic);
					level.AddTower (TowerManager.Boomerang);
					level.AddTower (TowerManager.GlueGunBasic);
					waveStrength = .25f;
					waveStrengthStep = .25f;

					// Running strengths are 0.5, 0.75, then 3*1=3, 4*1.25=5, 5*1.5=7.5, 4*1.75=7,
					// 1*2=2 for the snowman boss, 6*2.25=13.5, 6*2.5=15, 6*2.75=16.5 and 8*3=24.
					level.AddWave (new WaveInfo ("MR_PERRPERMINT_DISC",5, 1*(waveStrength+=waveStrengthStep),1f,.75f,false,"", 0));
					level.AddWave (new WaveInfo ("CANDY_CANE",10, 1*(waveStrength+=waveStrengthStep),1f,.75f,false,"", 0));
					level.AddWave (new WaveInfo ("STOTCHY_NORMAL",5, 3f,1f,2f,false,"", 0));
					level.AddWave (new WaveInfo ("GRAY_SKULLY",10, 1f,2f,1f,false,"", 0));
					level.AddWave (new WaveInfo ("BLOBBIE_BLUE",15, 3f,2f,1f,false,"", 0));
					level.AddWave (new WaveInfo ("SANTA_BOOT_JEEP",10, 3*(waveStrength+=waveStrengthStep),1f,.75f,false,"", 0));
					level.AddWave (new WaveInfo ("GREEN_PRESENT_JEEP",10, 4*(waveStrength+=waveStrengthStep),1f,1f,false,"", 0));
					// A boss with literal values sits in the middle of the wave list and does not
					// advance the running total.
					level.AddWave (new WaveInfo ("BOSS_PRESENT_JEEP",1, 2f,1f,1f,false,"", 0));
					level.AddWave (new WaveInfo ("BASEBALL_JEEP",5, 5*(waveStrength+=waveStrengthStep),1f,2f,false,"", 1f));
					level.AddWave (new WaveInfo ("BLACK_BAT",30, 2f,2f,1f,false,"", 0));
					level.AddWave (new WaveInfo ("REINDEER_MUG",10, 4*(waveStrength+=waveStrengthStep),3f,.75f,false,"", 0));
					level.AddWave (new WaveInfo ("SNOWMAN_BOSS",1, 1*(waveStrength+=waveStrengthStep),1f,1f,true,"snow_launcher_ammo_03", 1f,GameVars.roadBlockExplosionNormalSound));
					level.AddWave (new WaveInfo ("SNOWMAN_NORMAL",10, 6*(waveStrength+=waveStrengthStep),1f,.5f,false,"", 0));
					level.AddWave (new WaveInfo ("MR_PINE_WAGON",1, 6*(waveStrength+=waveStrengthStep),1f,1f,true,"snow_launcher_ammo_03", 1f,GameVars.roadBlockExplosionNormalSound));
					level.AddWave (new WaveInfo ("BASEBALL_JEEP",15, 6*(waveStrength+=waveStrengthStep),2f,.75f,false,"", 0));
					level.AddWave (new WaveInfo ("CANDY_CANE",30, 8*(waveStrength+=waveStrengthStep),1f,.75f,false,"", 0));

					bGenerated = true;

					break;				
				default:
					// Unknown tags in this pack also leave bGenerated false.
					bGenerated = false;
						
					break;				
				}
				break;			
				
			// Halloween recipes use literal wave values throughout and fixed level-name strings
			// instead of the GameVars stage-name fields.
			case("JeepersHalloween"):
				switch (iLevelTag) {
				case 1:
					// Each group of four tags shares one literal stage title here, the way the
					// GameVars name fields are used in the other packs.
					level.levelNameForScores = "Graveyard Grief - Level 1";
					GameVars.defaultBossMusic = GameVars.stageOneBossMusic;
					// Tag 1 starts with 200 plus cheat money, the lowest here, and allows 15 hits.
					level.initialMoney = GameVars.cheatMoney+200;
					level.hitsAllowed = 15;
					level.waveDelay = 5;
					level.gameBoard.md_InitializeCreatureAndPathwayTileIndices (
						new int[]{2,3,4,5,6,7,
							18,
							29,28,27,26,
							37,
							48,49,50,51,52,53
						});
					level.gameBoard.md_InitializeRoadblockIndices (new int[]{
							13,
							14,
							15,
							38,
							39,
							41,
							47,
							59,
							61,62,63
						});
					level.gameBoard.md_InitializeTowerIndices (new int[]{
							17,
							36,40,
							58,60,16
						});
					// Like Christmas, Halloween sets only the tile lists before this call.
					level.gameBoard.ReInitializeGameObjects ();
					level.AddTower (TowerManager.WoodenArrowTurret);
					level.AddTower (TowerManager.BlastTurretBasic);
					// All three floats are literals, so tuning these levels means editing each
					// call.
					level.AddWave (new WaveInfo ("RED_GHOST",5, 1f,1f,1f,false,"", 0));
					// A 0.35 spawn-frequency value is passed for the bats.
					level.AddWave (new WaveInfo ("BLACK_BAT",10, 1f,1f,.35f,false,"", 0));
					level.AddWave (new WaveInfo ("BROWN_STUMPY",5, 1f,2f,3f,false,"", 0));

					bGenerated = true;
						
					break;				
				case 2:
					level.levelNameForScores = "Graveyard Grief - Level 2";
					GameVars.defaultBossMusic = GameVars.stageOneBossMusic;
					level.initialMoney = GameVars.cheatMoney+250;
					level.hitsAllowed = 10;
					level.waveDelay = 4;
					level.gameBoard.md_InitializeCreatureAndPathwayTileIndices (
						new int[]{1,2,3,4,
							15,26,25,24,35,
							46,47,48,49,
							60,61,62,51,52,53,42,
							31
						});
					level.gameBoard.md_InitializeRoadblockIndices (new int[]{
							5,6,7,
							16,
							17,
							27,28,
							36,37,38,39,50
						});
					level.gameBoard.md_InitializeTowerIndices (new int[]{
							58,
							18,
							29,
							40,
							54
						});
					level.gameBoard.ReInitializeGameObjects ();
					level.AddTower (TowerManager.WoodenArrowTurret);
					level.AddTower (TowerManager.BlastTurretBasic);
					level.AddWave (new WaveInfo ("RED_LOLLIE",5, 1f,1f,3.5f,false,"", 0));
					level.AddWave (new WaveInfo ("BROWN_STUMPY",5, 1f,1f,3f,false,"", 0));
					level.AddWave (new WaveInfo ("RED_GHOST",10, 1f,1f,1f,false,"", 0));
					level.AddWave (new WaveInfo ("BLACK_BAT",10, 1f,1f,1f,false,"", 0));
					level.AddWave (new WaveInfo ("BROWN_STUMPY",10, 1f,2f,1f,false,"", 0));

					bGenerated = true;
						
					break;				
				case 3:
					level.levelNameForScores = "Graveyard Grief - Level 3";
					GameVars.defaultBossMusic = GameVars.stageOneBossMusic;
					level.initialMoney = GameVars.cheatMoney+500;
					// Tag 3 allows one hit on the straight eleven-tile path.
					level.hitsAllowed = 1;
					level.waveDelay = 5;
					level.gameBoard.md_InitializeCreatureAndPathwayTileIndices (
						new int[]{34,35,36,37,38,39,40,41,42,43,44
						});
					level.gameBoard.md_InitializeRoadblockIndices (new int[]{
							6,
							16,
							17,
							23,24,
							25,
							26,27,28,29,30,31,
							45,46,47,48,49,50,51,52,53,
							56,57,58,59,60,61,62,63
						});
					level.gameBoard.md_InitializeTowerIndices (new int[]{
							14,
							32,33,
							54,
							55
						});
					level.gameBoard.ReInitializeGameObjects ();
					level.AddTower (TowerManager.WoodenArrowTurret);
					level.AddTower (TowerManager.BlastTurretBasic);
					level.AddWave (new WaveInfo ("RED_GHOST",5, 1f,1f,1f,false,"", 0));
					level.AddWave (new WaveInfo ("BLACK_BAT",20, 1f,1f,1f,false,"", 0));
					level.AddWave (new WaveInfo ("GRAY_SKULLY",5, .5f,1f,1f,false,"", 0));
					level.AddWave (new WaveInfo ("RED_GHOST",10, 1f,2f,1f,false,"", 0));
					level.AddWave (new WaveInfo ("BROWN_STUMPY",5, 2f,4f,3f,false,"", 0));

					bGenerated = true;
						
					break;				
				case 4:
					level.levelNameForScores = "Graveyard Grief - Level 4";
					GameVars.defaultBossMusic = GameVars.stageOneBossMusic;
					level.initialMoney = GameVars.cheatMoney+1000;
					level.hitsAllowed = 15;
					level.waveDelay = 3;
					// The only recipe that sets level.roadBlockStrength, to 250.
					level.roadBlockStrength = 250f;
					level.gameBoard.md_InitializeCreatureAndPathwayTileIndices (
						new int[]{1,
							12,
							23,
							34,
							45,46,47,
							36,37,38,
							27,16,5,6,7,8,
							19,30,41,
							40,51,62,63,64,65,
							54,43,32,
							33
						});
					level.gameBoard.md_InitializeRoadblockIndices (new int[]{
							15,25,26,
							18,28,29,
							9,20,31,
							52
						});
					// Every soft roadblock tile is also listed as a hard roadblock.
					level.gameBoard.md_InitializeHardRoadblockIndices (new int[]{15,25,26,18,28,29,9,20,31,52});
					level.gameBoard.md_InitializeTowerIndices (new int[]{
							14,
							17,
							53
						});
					level.gameBoard.ReInitializeGameObjects ();

					level.AddTower (TowerManager.WoodenArrowTurret);
					level.AddTower (TowerManager.BlastTurretBasic);
					// Fifty bats at 0.25 strength open the wave list.
					level.AddWave (new WaveInfo ("BLACK_BAT",50, .25f,1f,1f,false,"", 0));
					level.AddWave (new WaveInfo ("RED_GHOST",20, 1f,1f,1f,false,"", 0));
					level.AddWave (new WaveInfo ("GRAY_SKULLY",5, 1f,1f,1f,false,"", 0));
					level.AddWave (new WaveInfo ("BROWN_STUMPY",5, 2f,2f,3f,false,"", 0));
					// Stage one of this pack ends with a single boss wave.
					level.AddWave (new WaveInfo ("BOSS_ZOMBIE_BOY",1, 2f,1f,1f,false,"", 0));

					bGenerated = true;
						
					break;				
				case 5:
					level.levelNameForScores = "Skull-Drop Point - Level 1";
					GameVars.defaultBossMusic = GameVars.stageTwoBossMusic;
					level.initialMoney = GameVars.cheatMoney+500;
					level.hitsAllowed = 10;
					// Tag 5 uses a wave delay of 10, much longer than the 3 to 5 of most recipes.
					level.waveDelay = 10;
					level.gameBoard.md_InitializeCreatureAndPathwayTileIndices (
						new int[]{1,
							12,
							23,
							34,
							45,
							56,57,58,59,60,61,62,63,64,65,
							54,43,32,
							21,22
						});
					level.gameBoard.md_InitializeRoadblockIndices (new int[]{
							14,15,16,
							25,26,27,
							36,37,38,39,40,
							50,51,
							30,31,41,42,
							52,53
						});
					level.gameBoard.md_InitializeTowerIndices (new int[]{
							17,18,
							28,29
						});
					level.gameBoard.ReInitializeGameObjects ();
					level.AddTower (TowerManager.WoodenArrowTurret);
					level.AddTower (TowerManager.BlastTurretBasic);
					level.AddTower (TowerManager.GlueGunBasic);
					// Most waves here reuse GRAY_SKULLY, raising the speed argument from 1 to 4
					// across the later waves.
					level.AddWave (new WaveInfo ("GRAY_SKULLY",5, .25f,1f,1f,false,"", 0));
					level.AddWave (new WaveInfo ("BLACK_BAT",25, 1f,1f,1f,false,"", 0));
					level.AddWave (new WaveInfo ("GRAY_SKULLY",10, 1f,2f,1f,false,"", 0));
					level.AddWave (new WaveInfo ("GRAY_SKULLY",15, 1f,3f,1f,false,"", 0));
					level.AddWave (new WaveInfo ("GRAY_SKULLY",10, 1f,4f,1f,false,"", 0));

					bGenerated = true;
						
					break;				
				case 6:
					level.levelNameForScores = "Skull-Drop Point - Level 2";
					GameVars.defaultBossMusic = GameVars.stageTwoBossMusic;
					level.initialMoney = GameVars.cheatMoney+500;
					level.hitsAllowed = 10;
					level.waveDelay = 8;
					level.gameBoard.md_InitializeCreatureAndPathwayTileIndices (
						new int[]{23,24,25,26,27,
							16,5,6,7,8,
							19,30,41,
							40,51,62,63,64,65,
							54,43,32,
							21,22
						});
					level.gameBoard.md_InitializeRoadblockIndices (new int[]{
							14,15,
							17,18,
							29,
							42
						});
					level.gameBoard.md_InitializeTowerIndices (new int[]{
							47,38,28
						});
					level.gameBoard.ReInitializeGameObjects ();
					level.AddTower (TowerManager.WoodenArrowTurret);
					level.AddTower (TowerManager.BlastTurretBasic);
					level.AddTower (TowerManager.GlueGunBasic);
					level.AddWave (new WaveInfo ("GRAY_SKULLY",5, .5f,1f,1f,false,"", 0));
					level.AddWave (new WaveInfo ("BLACK_BAT",5, 1f,1f,1f,false,"", 0));
					level.AddWave (new WaveInfo ("GRAY_SKULLY",10, .5f,2f,1f,false,"", 0));
					level.AddWave (new WaveInfo ("GRAY_SKULLY",15, .5f,3f,1f,false,"", 0));
					// The closing wave raises strength to 2, speed to 5 and spawn frequency to 2.
					level.AddWave (new WaveInfo ("GRAY_SKULLY",10, 2f,5f,2f,false,"", 0));

					bGenerated = true;
						
					break;				
				case 7:
					level.levelNameForScores = "Skull-Drop Point - Level 3";

					GameVars.defaultBossMusic = GameVars.stageTwoBossMusic;
					level.initialMoney = GameVars.cheatMoney+1000;
					level.hitsAllowed = 10;
					level.waveDelay = 7;
					level.gameBoard.md_InitializeCreatureAndPathwayTileIndices (
						new int[]{12,13,14,15,16,
							27,38,39,40,
							29,18,19,20,31,42,53,
							54,55
						});
					level.gameBoard.md_InitializeRoadblockIndices (new int[]{
							1,2,
							23,24,25,
							17,28,30,41,43,50,51
						});
					level.gameBoard.md_InitializeTowerIndices (new int[]{
							26,
							61,
							62
						});
					level.gameBoard.ReInitializeGameObjects ();
					level.AddTower (TowerManager.WoodenArrowTurret);
					level.AddTower (TowerManager.BlastTurretBasic);
					level.AddTower (TowerManager.GlueGunBasic);
					level.AddWave (new WaveInfo ("GRAY_SKULLY",5, .5f,1f,1f,false,"", 0));
					level.AddWave (new WaveInfo ("GRAY_SKULLY",5, .5f,1f,1f,false,"", 0));
					level.AddWave (new WaveInfo ("BLACK_BAT",5, 1f,1f,1f,false,"", 0));
					level.AddWave (new WaveInfo ("GRAY_SKULLY",10, 1f,2f,1f,false,"", 0));
					level.AddWave (new WaveInfo ("GRAY_SKULLY",15, 1f,3f,2f,false,"", 0));
					// The last wave sets strength 3, speed 5 and spawn frequency 3.
					level.AddWave (new WaveInfo ("GRAY_SKULLY",10, 3f,5f,3f,false,"", 0));

					bGenerated = true;
						
					break;				
				case 8:
					level.levelNameForScores = "Skull-Drop Point - Level 4";
					GameVars.defaultBossMusic = GameVars.stageTwoBossMusic;
					level.initialMoney = GameVars.cheatMoney+2000;
					level.hitsAllowed = 15;
					level.waveDelay = 5;
					level.gameBoard.md_InitializeCreatureAndPathwayTileIndices (
						new int[]{
							56,57,58,59,60,61,
							50,39,28,27,26,25,24,13,
							2,3,4,5,6,7,8,
							19,30,41,52,
							63,64,65,54,
							43,44
						});
					level.gameBoard.md_InitializeRoadblockIndices (new int[]{
							15,16,
							21,
							29,36,37,38,40,47,48,
							51,53,62
						});
					level.gameBoard.md_InitializeTowerIndices (new int[]{
							14,42,49,
							20
						});
					level.gameBoard.ReInitializeGameObjects ();
					level.AddTower (TowerManager.WoodenArrowTurret);
					level.AddTower (TowerManager.BlastTurretBasic);
					level.AddTower (TowerManager.GlueGunBasic);
					level.AddWave (new WaveInfo ("GRAY_SKULLY",5, .5f,1f,1f,false,"", 0));
					level.AddWave (new WaveInfo ("GRAY_SKULLY",5, .5f,1f,1f,false,"", 0));
					level.AddWave (new WaveInfo ("GRAY_SKULLY",10, 4f,1f,1f,false,"", 0));
					// The boss wave passes 0.5 speed, half the value of the waves around it.
					level.AddWave (new WaveInfo ("BOSS_SKULLY",1, 4f,.5f,1f,false,"", 0));
					level.AddWave (new WaveInfo ("BLACK_BAT",30, 1f,1f,1f,false,"", 0));
					level.AddWave (new WaveInfo ("GRAY_SKULLY",15, 4f,3f,2f,false,"", 0));

					bGenerated = true;
						
					break;				
				case 9:
					level.levelNameForScores = "Spooky Hollows - Level 1";
					GameVars.defaultBossMusic = GameVars.stageThreeBossMusic;
					level.initialMoney = GameVars.cheatMoney+500;
					level.hitsAllowed = 10;
					level.waveDelay = 4;
					level.gameBoard.md_InitializeCreatureAndPathwayTileIndices (
						new int[]{1,
							2,
							13,
							14,
							25,
							26,
							37,
							38,
							49,
							50,51,
							62,63,64,
							53,54,
							43,44
						});
					level.gameBoard.md_InitializeRoadblockIndices (new int[]{
							18,
							
							29,30,31,
							
							40
						});
					level.gameBoard.md_InitializeTowerIndices (new int[]{
							20,
							46,48,
							52
						});
					level.gameBoard.ReInitializeGameObjects ();
					level.AddTower (TowerManager.WoodenArrowTurret);
					level.AddTower (TowerManager.BlastTurretBasic);
					level.AddTower (TowerManager.GlueGunBasic);
					level.AddTower (TowerManager.Boomerang);
					// Boomerang is offered from Halloween tag 9 on.
					level.AddWave (new WaveInfo ("BLACK_BAT",30, .5f,1f,1f,false,"", 0));
					level.AddWave (new WaveInfo ("BROWN_STUMPY",10, 2f,2f,3f,false,"", 0));
					level.AddWave (new WaveInfo ("ORANGE_MR_PUMPKIN",5, 2f,2f,3f,false,"", 0));
					level.AddWave (new WaveInfo ("TRICK_OR_TREAT_BAG",10, 3f,3f,2f,false,"", 0));
					level.AddWave (new WaveInfo ("BLACK_BAT",20, 1f,2f,1f,false,"", 0));
					level.AddWave (new WaveInfo ("RED_GHOST",20, 4f,1f,.5f,false,"", 0));

					bGenerated = true;
						
					break;				
				case 10:
					level.levelNameForScores = "Spooky Hollows - Level 2";
					GameVars.defaultBossMusic = GameVars.stageThreeBossMusic;
					level.initialMoney = GameVars.cheatMoney+500;
					level.hitsAllowed = 10;
					level.waveDelay = 5;
					level.gameBoard.md_InitializeCreatureAndPathwayTileIndices (
						new int[]{34,35,36,
							25,26,27,28,
							17,6,7,8,
							19,30,41,
							52,53,54,55
						});
					level.gameBoard.md_InitializeRoadblockIndices (new int[]{
							23,24,
							14,15,
							45,46,47,
							37,
							
							18,29,40,
							
							20,31,42,43
						});
					level.gameBoard.md_InitializeTowerIndices (new int[]{
							38,39,49,50,
							21,22,32,33
						});
					level.gameBoard.ReInitializeGameObjects ();
					level.AddTower (TowerManager.WoodenArrowTurret);
					level.AddTower (TowerManager.BlastTurretBasic);
					level.AddTower (TowerManager.GlueGunBasic);
					level.AddTower (TowerManager.Boomerang);
					level.AddWave (new WaveInfo ("RED_GHOST",10, 1f,1f,1f,false,"", 0));
					level.AddWave (new WaveInfo ("RED_LOLLIE",5, 1f,2f,1f,false,"", 0));
					level.AddWave (new WaveInfo ("BLACK_BAT",30, .5f,1f,1f,false,"", 0));
					level.AddWave (new WaveInfo ("BROWN_STUMPY",10, 2f,2f,1f,false,"", 0));
					level.AddWave (new WaveInfo ("ORANGE_MR_PUMPKIN",5, 4f,2f,.5f,false,"", 0));
					level.AddWave (new WaveInfo ("TRICK_OR_TREAT_BAG",10, 3f,3f,.5f,false,"", 0));

					bGenerated = true;
						
					break;				
				case 11:
					level.levelNameForScores = "Spooky Hollows - Level 3";

					GameVars.defaultBossMusic = GameVars.stageThreeBossMusic;
					level.initialMoney = GameVars.cheatMoney+500;
					level.hitsAllowed = 10;
					level.waveDelay = 5;
					level.gameBoard.md_InitializeCreatureAndPathwayTileIndices (
						new int[]{1,2,3,4,5,
							16,
							17,
							28,
							39,
							40,
							51,
							52,53,54,55
						});
					level.gameBoard.md_InitializeRoadblockIndices (new int[]{
							18,20,
							
							38,
							
							49
						});
					level.gameBoard.md_InitializeTowerIndices (new int[]{
							10,
							27,29,31
						});
					level.gameBoard.ReInitializeGameObjects ();
					level.AddTower (TowerManager.WoodenArrowTurret);
					level.AddTower (TowerManager.BlastTurretBasic);
					level.AddTower (TowerManager.GlueGunBasic);
					level.AddTower (TowerManager.Boomerang);
					level.AddWave (new WaveInfo ("BLACK_BAT",30, .5f,1f,1f,false,"", 0));
					level.AddWave (new WaveInfo ("RED_GHOST",10, 1f,1f,1f,false,"", 0));
					level.AddWave (new WaveInfo ("COUNT_CANDY_CORN",10, 1f,1f,2f,false,"", 0));
					level.AddWave (new WaveInfo ("GRAY_SKULLY",10, 1f,1f,2f,false,"", 0));
					level.AddWave (new WaveInfo ("RED_LOLLIE",5, 1f,2f,1f,false,"", 0));
					level.AddWave (new WaveInfo ("TRICK_OR_TREAT_BAG",10, 3f,2f,.5f,false,"", 0));

					bGenerated = true;
						
					break;				
				case 12:
					level.levelNameForScores = "Spooky Hollows - Level 4";
					GameVars.defaultBossMusic = GameVars.stageThreeBossMusic;
					level.initialMoney = GameVars.cheatMoney+300;
					level.hitsAllowed = 10;
					level.waveDelay = 5;
					level.gameBoard.md_InitializeCreatureAndPathwayTileIndices (
						new int[]{45,46,47,48,49,50,51,
							40,29,18,7,8,9,20,31,42,43,44
						});
					level.gameBoard.md_InitializeRoadblockIndices (new int[]{
							25,26,27,28,34,
							36,37,38,39,
							19,
							41,
							59,60,61,65
						});
					level.gameBoard.md_InitializeTowerIndices (new int[]{
							15,
							30
						});
					level.gameBoard.ReInitializeGameObjects ();
					level.AddTower (TowerManager.WoodenArrowTurret);
					level.AddTower (TowerManager.BlastTurretBasic);
					level.AddTower (TowerManager.GlueGunBasic);
					level.AddTower (TowerManager.Boomerang);
					level.AddWave (new WaveInfo ("RED_GHOST",10, 1f,1f,1f,false,"", 0));
					level.AddWave (new WaveInfo ("BLACK_BAT",30, .5f,1f,1f,false,"", 0));
					level.AddWave (new WaveInfo ("GRAY_SKULLY",10, 1f,2f,1f,false,"", 0));
					level.AddWave (new WaveInfo ("COUNT_CANDY_CORN",10, 1f,1f,1f,false,"", 0));
					// One boss creature comes before the final pumpkin wave.
					level.AddWave (new WaveInfo ("BOSS_COUNT_CANDY_CORN",1, 1f,1f,1f,false,"", 0));
					level.AddWave (new WaveInfo ("ORANGE_MR_PUMPKIN",5, 4f,2f,.5f,false,"", 0));

					bGenerated = true;
						
					break;				
				case 13:
					level.levelNameForScores = "UFO Failure - Level 1";
					GameVars.defaultBossMusic = GameVars.stageFourBossMusic;
					level.initialMoney = GameVars.cheatMoney+1000;
					level.hitsAllowed = 10;
					// Tag 13 also uses a wave delay of 10.
					level.waveDelay = 10;
					level.gameBoard.md_InitializeCreatureAndPathwayTileIndices (
						new int[]{23,24,25,26,27,28,
							39,40,41,30,31,32,43,44
						});
					level.gameBoard.md_InitializeRoadblockIndices (new int[]{
							15,16,
							18,
							10,
							35,
							37,
							46,47,48,49,
							51
						});
					level.gameBoard.md_InitializeTowerIndices (new int[]{
							29,42
						});
					level.gameBoard.ReInitializeGameObjects ();
					level.AddTower (TowerManager.BlastTurretBasic);
					level.AddTower (TowerManager.GlueGunBasic);
					level.AddTower (TowerManager.Boomerang);
					// The last four Halloween levels drop the arrow turret and offer JeeperCannon.
					level.AddTower (TowerManager.JeeperCannon);
					level.AddWave (new WaveInfo ("BLOBBIE_BLUE",5, .5f,1f,1f,false,"", 0));
					level.AddWave (new WaveInfo ("WORMIE_RED",10, .5f,2f,1f,false,"", 0));
					level.AddWave (new WaveInfo ("BLACK_BAT",25, .5f,3f,1f,false,"", 0));
					level.AddWave (new WaveInfo ("GRAY_SKULLY",10, 1f,2f,1f,false,"", 0));
					level.AddWave (new WaveInfo ("BLOBBIE_BLUE",15, 1f,2f,1f,false,"", 0));
						
					bGenerated = true;
						
					break;				
				case 14:
					level.levelNameForScores = "UFO Failure - Level 2";
					GameVars.defaultBossMusic = GameVars.stageFourBossMusic;
					level.initialMoney = GameVars.cheatMoney+500;
					level.hitsAllowed = 10;
					level.waveDelay = 3;
					level.gameBoard.md_InitializeCreatureAndPathwayTileIndices (
						new int[]{1,
							2,
							3,
							4,
							15,
							26,
							37,
							48,49,50,
							39,
							28,
							17,
							18,19,20,
							31,
							42,
							53,
							64,65,66
						});
					level.gameBoard.md_InitializeRoadblockIndices (new int[]{
							12,13,14,
							23,24,25,
							35,36,
							47,
							5,6,16,
							27,38,
							29
						});
					level.gameBoard.md_InitializeTowerIndices (new int[]{
							34,
							46,
							7,
							43
						});
					level.gameBoard.ReInitializeGameObjects ();
					level.AddTower (TowerManager.BlastTurretBasic);
					level.AddTower (TowerManager.GlueGunBasic);
					level.AddTower (TowerManager.Boomerang);
					level.AddTower (TowerManager.JeeperCannon);
					level.AddWave (new WaveInfo ("WORMIE_RED",10, .5f,2f,1f,false,"", 0));
					level.AddWave (new WaveInfo ("BLOBBIE_BLUE",5, .5f,1f,1f,false,"", 0));
					level.AddWave (new WaveInfo ("BLACK_BAT",25, .5f,3f,1f,false,"", 0));
					level.AddWave (new WaveInfo ("GRAY_SKULLY",10, 1f,2f,1f,false,"", 0));
					level.AddWave (new WaveInfo ("BLOBBIE_BLUE",15, 1f,2f,1f,false,"", 0));
						
					bGenerated = true;
						
					break;				
				case 15:
					level.levelNameForScores = "UFO Failure - Level 3";
					GameVars.defaultBossMusic = GameVars.stageFourBossMusic;
					level.initialMoney = GameVars.cheatMoney+500;
					level.hitsAllowed = 10;
					// Tags 15 and 16 of this pack use the shortest wave delay in the file, 2.
					level.waveDelay = 2;
					level.gameBoard.md_InitializeCreatureAndPathwayTileIndices (
						new int[]{1,
							2,
							13,
							14,
							15,
							4,5,6,7,8,9,10,11,
							22,33,32,31,30,41,40,39,38,37,36,35,
							46,
							57,58,59,60,61,62,63,64,65,54,55
						});
					level.gameBoard.md_InitializeRoadblockIndices (new int[]{
							47,48,49,50,51,52,53,
							42,
							43
						});
					level.gameBoard.md_InitializeTowerIndices (new int[]{
							23,24,25,26,27,28,29,
							18,19,20,21
						});
					level.gameBoard.ReInitializeGameObjects ();
					level.AddTower (TowerManager.BlastTurretBasic);
					level.AddTower (TowerManager.GlueGunBasic);
					level.AddTower (TowerManager.Boomerang);
					level.AddTower (TowerManager.JeeperCannon);
					level.AddWave (new WaveInfo ("BLOBBIE_BLUE",5, .5f,1f,1f,false,"", 0));
					level.AddWave (new WaveInfo ("WORMIE_RED",10, .5f,2f,1f,false,"", 0));
					level.AddWave (new WaveInfo ("BLACK_BAT",25, .5f,3f,1f,false,"", 0));
					level.AddWave (new WaveInfo ("GRAY_SKULLY",10, 1f,2f,1f,false,"", 0));
					// The same BLOBBIE_BLUE wave is added twice in a row, giving two separate
					// waves.
					level.AddWave (new WaveInfo ("BLOBBIE_BLUE",15, 1f,2f,1f,false,"", 0));
					level.AddWave (new WaveInfo ("BLOBBIE_BLUE",15, 1f,2f,1f,false,"", 0));
					level.AddWave (new WaveInfo ("ORANGE_MR_PUMPKIN",20, 1f,3f,1f,false,"", 0));

					bGenerated = true;
						
					break;				
				case 16:
					level.levelNameForScores = "UFO Failure - Level 4";
					GameVars.defaultBossMusic = GameVars.stageFourBossMusic;
					level.initialMoney = GameVars.cheatMoney+1000;
					level.hitsAllowed = 10;
					level.waveDelay = 2;
					level.gameBoard.md_InitializeCreatureAndPathwayTileIndices (
						new int[]{12,23,34,45,56,57,58,59,60,61,50,39,28,17,6,7,8,9,10,21,22
						});
					level.gameBoard.md_InitializeRoadblockIndices (new int[]{
							13,14,15,16,24,26,27,35,36,37,38,46,47,48,49,
							18,19,20,21,29,30,31,32,40,41,43,
							51,52,53,54,
							62,63,64,65,66,44,55
						});
					level.gameBoard.md_InitializeTowerIndices (new int[]{
							25,42
						});
					level.gameBoard.ReInitializeGameObjects ();
					level.AddTower (TowerManager.BlastTurretBasic);
					level.AddTower (TowerManager.GlueGunBasic);
					level.AddTower (TowerManager.Boomerang);
					level.AddTower (TowerManager.JeeperCannon);
					level.AddWave (new WaveInfo ("WORMIE_RED",25, 1f,1f,1f,false,"", 0));
					level.AddWave (new WaveInfo ("BLOBBIE_BLUE",15, 1f,1f,1f,false,"", 0));
					level.AddWave (new WaveInfo ("RED_GHOST",25, 1f,1f,1f,false,"", 0));
					level.AddWave (new WaveInfo ("BROWN_STUMPY",10, 1f,1f,1f,false,"", 0));
					level.AddWave (new WaveInfo ("TRICK_OR_TREAT_BAG",5, 1f,2f,1f,false,"", 0));
					level.AddWave (new WaveInfo ("BLACK_BAT",50, 1f,3f,1f,false,"", 0));
					level.AddWave (new WaveInfo ("GRAY_SKULLY",10, 1f,2f,1f,false,"", 0));
					level.AddWave (new WaveInfo ("BLOBBIE_BLUE",15, 1f,2f,1f,false,"", 0));
					level.AddWave (new WaveInfo ("ORANGE_MR_PUMPKIN",20, 1f,3f,1f,false,"", 0));
					level.AddWave (new WaveInfo ("WORMIE_RED",25, 1f,1f,1f,false,"", 0));
					// The final Halloween level ends with a single boss wave.
					level.AddWave (new WaveInfo ("BOSS_DR_GRAPENSTEIN",1, 2f,1f,1f,false,"", 0));

					bGenerated = true;
						
					break;				
				default:
					// Unknown tags in this pack return the Level unconfigured.
					bGenerated = false;
						
					break;				
				}
				
				break;		
			default:
					// Any pack name not matched above, including null, ends here with nothing
					// configured.
					bGenerated = false;
						
					break;				
			}	
			
			
		// These resets run for every outcome, matched or not, so a cheat set before this call
		// affects only one generated level. cheatMoney has already been added into initialMoney.
		GameVars.cheatMoney = 0;
		// Puts back the health value that tags 1 to 4 may have lowered at the start of the method.
		GameVars.cheatJeeperHealth = 1f;
		// Puts back the roadblock value from the same start block.
		GameVars.cheatRoadblockStrength = 1f;
		GameVars.cheatTowerUP = false;
		GameVars.cheatCode = "";
		GameVars.cheatFastJeepers = 1f;
		GameVars.cheatSingleJeeper = false;
		// Copied whether or not a recipe matched, so an unmatched tag still sets currentSong from
		// the level.
		GameVars.currentSong = level.levelSong;
			
		// A new controller is made on each call and used only in the block below.
		soundControl = new SoundControllerAdvanced();
		// Skipped when bGenerated is false, so the board is never read for a level that had no
		// recipe.
		if (bGenerated) {
			CCSprite homeBase = new CCSprite(SpriteUtils.GetSpriteSheet(GameVars.homeBasePlist).Frames[0]);
			// Takes the last entry of creaturePathIndices and uses it as an index into
			// gameBoardObjects. That list must be non-empty here, or Count-1 becomes -1.
			CCPoint positionData = level.gameBoard.gameBoardObjects[level.gameBoard.creaturePathIndices[level.gameBoard.creaturePathIndices.Count-1]].pos;
			// A new CCPoint is built from the tile's X and Y for the hit box.
			level.hitBoxLocation = new CCPoint(positionData.X,positionData.Y);
			// The home base takes the same location as the hit box.
			level.homeBaseLocation = level.hitBoxLocation;

			// The start sound plays before the level music begins.
			soundControl.PlaySoundEffect(GameVars.startGameMenuSound);
			// Plays the song chosen by the recipe at the in-game music volume.
			soundControl.PlayMusic(level.levelSong,GameVars.inGameMusicVolume,true);
		}
			
		// Returns the same Level whether or not a recipe matched. Callers can't tell the cases
		// apart from the return value alone.
		return level;	
			
			
		}
	}
}

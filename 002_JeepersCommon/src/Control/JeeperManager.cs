/*
 * Turns a creature key string into one object holding that creature's animation name, frame count,
 * kill sound, strength, movement speed, spawn frequency, frame speed and two flags. Callers
 * normally get an instance through one of the static properties, each of which passes its fixed
 * key to the constructor. Inside the constructor a switch picks the case for that key. Most tiered
 * cases take a strength from the private category constants, map it to a base speed with
 * md_GetSpeed, scale that speed, and then turn the result into a frequency with GetSpawnFrequency.
 * The remaining cases assign literal strength and speed values and, except for BLACK_BAT, leave
 * frequency at its default.
 */
using System;
using Microsoft.Xna.Framework;
using Jeepers.Model;

namespace Jeepers.Control
{
    /// <summary>
    /// The class keeps no registry of the instances it creates. Each construction is independent,
    /// and its result depends only on the key string and the GameVars sound values. Because every
    /// field is public and writable, outside code can change a record after construction without
    /// affecting any other instance.
    /// </summary>
    public class JeeperManager
    {
        /// <summary>
        /// Holds the animation name string copied from the matched case. Some keys share one name:
        /// FAST_YELLOW_JACKETS reuses the MR_B_ADV_YELLOW value, and FAST_WORMIE_YELLOW reuses the
        /// WORMIE_ADV_YELLOW value. The name alone therefore does not identify the key, and it
        /// stays null when no case matched.
        /// </summary>
        public string pList;
        /// <summary>
        /// Number of frames in that animation. Each case sets it, from 1 for MR_DRAGONFLY_FLOATER
        /// up to 13 for both snowman keys. It stays 0 when no case matched.
        /// </summary>
        public int frameCount;
        /// <summary>
        /// Kill sound identifier. Every case except ORNERY_MENT_JAKE reads one of the GameVars
        /// kill-sound values. ORNERY_MENT_JAKE assigns a literal name, so changes to the GameVars
        /// values do not reach that key.
        /// </summary>
        public string jeeperSound;
        /// <summary>
        /// In tiered cases this comes from a category constant (or 95 for MR_B) and is passed to
        /// md_GetSpeed, so changing it also changes that creature's speed and frequency. Fixed
        /// cases assign a literal, up to 10000 for KING_JEEPER, and there it has no effect on
        /// speed.
        /// </summary>
        public float strength;
        /// <summary>
        /// In tiered cases this is md_GetSpeed's band value times a per-case factor between 1.0 and
        /// 3.0. It ranges from 30 (e.g. FIRE_BUG) to 240 (FAST_WORMIE_YELLOW: 80 × 3). Fixed cases
        /// set literals between 10 and 100.
        /// </summary>
        public float speed;
        /// <summary>
        /// GetSpawnFrequency produces this from the final speed, so it falls as speed rises. Only
        /// the tiered cases and BLACK_BAT (fixed at 0.35) assign it, and RED_FISH halves its
        /// computed value. Every other case leaves it at the float default of 0.
        /// </summary>
        public float frequency;
        /// <summary>
        /// Per-case animation frame timing, from 0.0625 for GREEN_SKEETO up to 2.0 for
        /// MR_DRAGONFLY_GREEN, SNOWMAN_BOSS and the two GINGER keys. It is set separately from
        /// speed, so a faster creature gets a different frame speed only if its case assigns one.
        /// </summary>
        public float animationFrameSpeed;
        /// <summary>
        /// Only MR_DRAGONFLY_FLOATER sets this to true. Every other key keeps the false assigned at
        /// the start of the constructor.
        /// </summary>
        public bool floater;
        /// <summary>
        /// SNOWMAN_BOSS and the nine BOSS_ keys set this to true. KING_JEEPER has the largest
        /// strength of any key but does not set it, so it reads false.
        /// </summary>
        public bool boss;

        /// <summary>
        /// Static, settable slot for one shared instance. Nothing in this class reads or assigns
        /// it. It holds whatever outside code last stored, and it is null until something is
        /// stored.
        /// </summary>
        public static JeeperManager Value { get; set; }

        /// <summary>
        /// Strength categories for the tiered cases, rising from 10 to 190. They are instance field
        /// initializers, which C# runs before the constructor body, so the switch can read them.
        /// Against md_GetSpeed, 10 and 20 fall in the 80 band and 40 in the 50 band. The five
        /// values from 70 to 190 all map to 30, so those categories differ in strength but share
        /// one base speed.
        /// </summary>
        private float fCatOne = 10.0f;
        private float fCatTwo = 20.0f;
        private float fCatThree = 40.0f;
        /// <summary>
        /// At exactly 70 this value meets md_GetSpeed's &gt;= 70 test. It therefore gets base speed
        /// 30, not the 50 of the band just below.
        /// </summary>
        private float fCatFour = 70.0f;
        private float fCatFive = 90.0f;
        private float fCatSix = 110.0f;
        private float fCatSeven = 150.0f;
        private float fCatEight = 190.0f;

        /// <summary>
        /// Each accessor builds a new object on every read, so two reads of one property give
        /// separate instances, and edits to one never reach the next. The key must match a
        /// constructor case label exactly, or the result has default fields.
        /// </summary>
        public static JeeperManager MrPig { get { return new JeeperManager("MR_PIG"); } }
        public static JeeperManager FireBug { get { return new JeeperManager("FIRE_BUG"); } }
        public static JeeperManager BlueFish { get { return new JeeperManager("BLUE_FISH"); } }
        public static JeeperManager MrOctopus { get { return new JeeperManager("MR_OCTOPUS"); } }
        public static JeeperManager MrSquidRaft { get { return new JeeperManager("MR_SQUID_RAFT"); } }
        public static JeeperManager MrCatAdvPiller { get { return new JeeperManager("MR_CAT_ADV_PILLER"); } }
        public static JeeperManager MrCatAPiller { get { return new JeeperManager("MR_CAT_A_PILLER"); } }
        public static JeeperManager MrPuffer { get { return new JeeperManager("MR_PUFFER"); } }
        public static JeeperManager MrFlyingSquid { get { return new JeeperManager("MR_FLYING_SQUID"); } }
        public static JeeperManager GreenSkeeto { get { return new JeeperManager("GREEN_SKEETO"); } }
        public static JeeperManager MrDragonFlyGreen { get { return new JeeperManager("MR_DRAGONFLY_GREEN"); } }
        public static JeeperManager MrLadyBug { get { return new JeeperManager("MR_LADYBUG"); } }
        public static JeeperManager RedFish { get { return new JeeperManager("RED_FISH"); } }
        public static JeeperManager MrDragonFlyFloater { get { return new JeeperManager("MR_DRAGONFLY_FLOATER"); } }
        public static JeeperManager YellowGhost { get { return new JeeperManager("YELLOW_GHOST"); } }
        public static JeeperManager BlueGhost { get { return new JeeperManager("BLUE_GHOST"); } }
        public static JeeperManager BlobbyAdvYellow { get { return new JeeperManager("BLOBBY_ADV_YELLOW"); } }
        public static JeeperManager BlobbyAdvBlue { get { return new JeeperManager("BLOBBY_ADV_BLUE"); } }
        public static JeeperManager BlobbyAdvRed { get { return new JeeperManager("BLOBBY_ADV_RED"); } }
        public static JeeperManager MrBeeAdvYellow { get { return new JeeperManager("MR_B_ADV_YELLOW"); } }
        public static JeeperManager FastYellowJackets { get { return new JeeperManager("FAST_YELLOW_JACKETS"); } }
        public static JeeperManager MrBeeAdvBlue { get { return new JeeperManager("MR_B_ADV_BLUE"); } }
        public static JeeperManager MrBeeAdvRed { get { return new JeeperManager("MR_B_ADV_RED"); } }
        public static JeeperManager MrFrog { get { return new JeeperManager("MR_FROG"); } }
        public static JeeperManager FastWormieYellow { get { return new JeeperManager("FAST_WORMIE_YELLOW"); } }
        public static JeeperManager WormieAdvYellow { get { return new JeeperManager("WORMIE_ADV_YELLOW"); } }
        public static JeeperManager WormieAdvBlue { get { return new JeeperManager("WORMIE_ADV_BLUE"); } }
        public static JeeperManager WormieAdvRed { get { return new JeeperManager("WORMIE_ADV_RED"); } }
        public static JeeperManager MrBee { get { return new JeeperManager("MR_B"); } }
        public static JeeperManager MadLollyRed { get { return new JeeperManager("MAD_LOLLY_RED"); } }
        public static JeeperManager MadLollyRedImproved { get { return new JeeperManager("MAD_LOLLY_RED_IMPROVED"); } }
        public static JeeperManager MadLollyBlue { get { return new JeeperManager("MAD_LOLLY_BLUE"); } }
        public static JeeperManager MadLollyBlueImproved { get { return new JeeperManager("MAD_LOLLY_BLUE_IMPROVED"); } }
        public static JeeperManager MadLollyYellow { get { return new JeeperManager("MAD_LOLLY_YELLOW"); } }
        public static JeeperManager MadLollyYellowImproved { get { return new JeeperManager("MAD_LOLLY_YELLOW_IMPROVED"); } }
        public static JeeperManager MoSkeetoBlue { get { return new JeeperManager("MO_SKEETO_BLUE"); } }
        public static JeeperManager MoSkeeto { get { return new JeeperManager("MO_SKEETO"); } }
        public static JeeperManager ToeMato { get { return new JeeperManager("TOE_MATO"); } }
        public static JeeperManager MrTurtle { get { return new JeeperManager("MR_TURTLE"); } }
        public static JeeperManager SharkDuckRaft { get { return new JeeperManager("SHARK_DUCK_RAFT"); } }
        public static JeeperManager ReindeerMug { get { return new JeeperManager("REINDEER_MUG"); } }
        public static JeeperManager GreenPresentJeep { get { return new JeeperManager("GREEN_PRESENT_JEEP"); } }
        public static JeeperManager FootballJeep { get { return new JeeperManager("FOOTBALL_JEEP"); } }
        public static JeeperManager BaseballJeep { get { return new JeeperManager("BASEBALL_JEEP"); } }
        public static JeeperManager SantaBootJeep { get { return new JeeperManager("SANTA_BOOT_JEEP"); } }
        public static JeeperManager SnowmanBoss { get { return new JeeperManager("SNOWMAN_BOSS"); } }
        public static JeeperManager SnowmanNormal { get { return new JeeperManager("SNOWMAN_NORMAL"); } }
        public static JeeperManager OrneryMentJake { get { return new JeeperManager("ORNERY_MENT_JAKE"); } }
        public static JeeperManager StotchyNormal { get { return new JeeperManager("STOTCHY_NORMAL"); } }
        /// <summary>
        /// The key string here is spelled exactly like the constructor's case label. Both must
        /// change together, because a mismatch falls through the switch without any error.
        /// </summary>
        public static JeeperManager MrPeppermintDisc { get { return new JeeperManager("MR_PERRPERMINT_DISC"); } }
        public static JeeperManager GummyBlue { get { return new JeeperManager("GUMMY_BLUE"); } }
        public static JeeperManager Ginger { get { return new JeeperManager("GINGER"); } }
        public static JeeperManager GingerSideToSide { get { return new JeeperManager("GINGER_SIDE_TO_SIDE"); } }
        public static JeeperManager RockySnow { get { return new JeeperManager("ROCKY_SNOW"); } }
        public static JeeperManager MrPineWagon { get { return new JeeperManager("MR_PINE_WAGON"); } }
        public static JeeperManager CandyCane { get { return new JeeperManager("CANDY_CANE"); } }
        public static JeeperManager MrPine { get { return new JeeperManager("MR_PINE"); } }
        public static JeeperManager RedGhost { get { return new JeeperManager("RED_GHOST"); } }
        public static JeeperManager GraySkully { get { return new JeeperManager("GRAY_SKULLY"); } }
        public static JeeperManager BrownStumpy { get { return new JeeperManager("BROWN_STUMPY"); } }
        public static JeeperManager BlackBat { get { return new JeeperManager("BLACK_BAT"); } }
        public static JeeperManager RedLollie { get { return new JeeperManager("RED_LOLLIE"); } }
        public static JeeperManager CountCandyCorn { get { return new JeeperManager("COUNT_CANDY_CORN"); } }
        public static JeeperManager TrickOrTreatBag { get { return new JeeperManager("TRICK_OR_TREAT_BAG"); } }
        public static JeeperManager OrangeMrPumpkin { get { return new JeeperManager("ORANGE_MR_PUMPKIN"); } }
        public static JeeperManager WormieRed { get { return new JeeperManager("WORMIE_RED"); } }
        public static JeeperManager BlobbieBlue { get { return new JeeperManager("BLOBBIE_BLUE"); } }
        public static JeeperManager BossSkully { get { return new JeeperManager("BOSS_SKULLY"); } }
        public static JeeperManager BossGhost { get { return new JeeperManager("BOSS_GHOST"); } }
        public static JeeperManager BossLadyBug { get { return new JeeperManager("BOSS_LADY_BUG"); } }
        public static JeeperManager BossFish { get { return new JeeperManager("BOSS_FISH"); } }
        public static JeeperManager KingJeeper { get { return new JeeperManager("KING_JEEPER"); } }
        public static JeeperManager BossSantaBoot { get { return new JeeperManager("BOSS_SANTA_BOOT"); } }
        public static JeeperManager BossPresentJeep { get { return new JeeperManager("BOSS_PRESENT_JEEP"); } }
        public static JeeperManager BossCountCandyCorn { get { return new JeeperManager("BOSS_COUNT_CANDY_CORN"); } }
        public static JeeperManager BossDrGrapenstein { get { return new JeeperManager("BOSS_DR_GRAPENSTEIN"); } }
        public static JeeperManager BossZombieBoy { get { return new JeeperManager("BOSS_ZOMBIE_BOY"); } }

        /// <summary>
        /// The switch on a string compares by ordinal, case-sensitive equality, and a null key
        /// matches no case. Order matters in each tiered case. Strength must be set before
        /// md_GetSpeed reads it, and speed must include its multiplier before GetSpawnFrequency
        /// reads it; otherwise the frequency would come from a stale or zero value.
        /// </summary>
        public JeeperManager(string jeeper)
        {
            // Both flags start false. Only the cases that need them set one to true, and no case
            // sets either back.
            floater = false;
            boss = false;

            // With no default branch, an unmatched key leaves pList null and every numeric field
            // at 0. The two flags keep the false set just above.
            switch (jeeper)
            {
                // Strength 90 maps to base speed 30, which is doubled to 60. The frequency is then
                // 100 / (1.5 × 60) ≈ 1.11.
                case "MR_PIG":
                    pList = "mr_pig_anim";
                    frameCount = 6;
                    jeeperSound = GameVars.jeeperKillSoundOne;
                    strength = fCatFive;
                    speed = md_GetSpeed(strength) * 2.0f;
                    frequency = GetSpawnFrequency(speed);
                    animationFrameSpeed = 0.25f;
                    break;
                // Strength 110 maps to 30 with no multiplier, giving frequency 100 / 45 ≈ 2.22.
                // That is twice MR_PIG's frequency, because MR_PIG's speed is doubled and this
                // one's is not.
                case "FIRE_BUG":
                    pList = "firebug_anim";
                    frameCount = 12;
                    strength = fCatSix;
                    jeeperSound = GameVars.jeeperKillSoundOne;
                    speed = md_GetSpeed(strength);
                    frequency = GetSpawnFrequency(speed);
                    animationFrameSpeed = .125f;
                    break;
                // Strength 40 sits exactly on md_GetSpeed's >= 40 boundary, so speed is 50, not
                // 80. The frequency is 100 / 75 ≈ 1.33.
                case "BLUE_FISH":
                    pList = "blue_fish_anim";
                    frameCount = 2;
                    strength = fCatThree;
                    jeeperSound = GameVars.jeeperKillSoundOne;
                    speed = md_GetSpeed(strength);
                    frequency = GetSpawnFrequency(speed);
                    animationFrameSpeed = .125f;
                    break;
                // Strengths 150 here and 190 in the next case both map to 30 before doubling. Both
                // keys end with speed 60 and frequency ≈ 1.11, and differ only in strength and
                // animation name.
                case "MR_OCTOPUS":
                    pList = "mr_octopus_raft_anim";
                    frameCount = 7;
                    strength = fCatSeven;
                    jeeperSound = GameVars.jeeperKillSoundOne;
                    speed = md_GetSpeed(strength) * 2.0f;
                    frequency = GetSpawnFrequency(speed);
                    animationFrameSpeed = .125f;
                    break;
                case "MR_SQUID_RAFT":
                    pList = "mr_squid_raft_anim";
                    frameCount = 7;
                    strength = fCatEight;
                    jeeperSound = GameVars.jeeperKillSoundOne;
                    speed = md_GetSpeed(strength) * 2.0f;
                    frequency = GetSpawnFrequency(speed);
                    animationFrameSpeed = .125f;
                    break;
                // Strength 20 maps to 80 with no multiplier, giving frequency 100 / 120 ≈ 0.83.
                case "MR_CAT_ADV_PILLER":
                    pList = "mr_piller_adv_anim";
                    frameCount = 3;
                    strength = fCatTwo;
                    jeeperSound = GameVars.jeeperKillSoundOne;
                    speed = md_GetSpeed(strength);
                    frequency = GetSpawnFrequency(speed);
                    animationFrameSpeed = .125f;
                    break;
                // Strength 40 maps to 50, doubled to 100, giving frequency 100 / 150 ≈ 0.67. This
                // key therefore moves faster than MR_CAT_ADV_PILLER, at 100 against 80, despite
                // twice the strength.
                case "MR_CAT_A_PILLER":
                    pList = "mr_piller_anim";
                    frameCount = 5;
                    strength = fCatThree;
                    jeeperSound = GameVars.jeeperKillSoundOne;
                    speed = md_GetSpeed(strength) * 2.0f;
                    frequency = GetSpawnFrequency(speed);
                    animationFrameSpeed = .125f;
                    break;
                // Strength 10 meets the >= 10 test, so it gets 80 rather than the 100 band, which
                // needs a strength below 10. The frequency is 100 / 120 ≈ 0.83.
                case "MR_PUFFER":
                    pList = "mr_puffer_anim";
                    frameCount = 4;
                    strength = fCatOne;
                    jeeperSound = GameVars.jeeperKillSoundOne;
                    speed = md_GetSpeed(strength);
                    frequency = GetSpawnFrequency(speed);
                    animationFrameSpeed = .125f;
                    break;
                // Strength 20 maps to 80, times 1.1 gives 88, and the frequency is 100 / 132 ≈
                // 0.76.
                case "MR_FLYING_SQUID":
                    pList = "mr_squid_blue_anim";
                    frameCount = 5;
                    strength = fCatTwo;
                    jeeperSound = GameVars.jeeperKillSoundOne;
                    speed = md_GetSpeed(strength) * 1.1f;
                    frequency = GetSpawnFrequency(speed);
                    animationFrameSpeed = .125f;
                    break;
                // Strength 70 maps to 30, doubled to 60, giving frequency ≈ 1.11. Its 0.0625 frame
                // speed is the smallest of any case.
                case "GREEN_SKEETO":
                    pList = "mr_skeeto_anim";
                    frameCount = 6;
                    strength = fCatFour;
                    jeeperSound = GameVars.jeeperKillSoundOne;
                    speed = md_GetSpeed(strength) * 2.0f;
                    frequency = GetSpawnFrequency(speed);
                    animationFrameSpeed = .0625f;
                    break;
                // Strength 70 maps to 30, times 2.2 gives 66, and the frequency is 100 / 99 ≈
                // 1.01.
                case "MR_DRAGONFLY_GREEN":
                    pList = "mr_dragonfly_anim";
                    frameCount = 7;
                    strength = fCatFour;
                    jeeperSound = GameVars.jeeperKillSoundOne;
                    speed = md_GetSpeed(strength) * 2.2f;
                    frequency = GetSpawnFrequency(speed);
                    animationFrameSpeed = 2.0f;
                    break;
                case "MR_LADYBUG":
                    pList = "mr_ladybug_anim";
                    frameCount = 2;
                    strength = fCatFour;
                    jeeperSound = GameVars.jeeperKillSoundOne;
                    speed = md_GetSpeed(strength) * 2.0f;
                    frequency = GetSpawnFrequency(speed);
                    animationFrameSpeed = .25f;
                    break;
                // This is the only case that changes the computed frequency. Strength 70 maps to
                // 30, tripled to 90, giving 100 / 135 ≈ 0.74, which is then halved to ≈ 0.37. The
                // frame speed expression evaluates to 1.0.
                case "RED_FISH":
                    pList = "red_fish_anim";
                    frameCount = 7;
                    strength = fCatFour;
                    jeeperSound = GameVars.jeeperKillSoundOne;
                    speed = md_GetSpeed(strength) * 3.0f;
                    frequency = GetSpawnFrequency(speed) / 2;
                    animationFrameSpeed = .5f * 2.0f;
                    break;
                // This is the only case that sets floater. It also has a single animation frame.
                case "MR_DRAGONFLY_FLOATER":
                    pList = "mr_dragonfly_anim_01";
                    frameCount = 1;
                    strength = fCatOne;
                    jeeperSound = GameVars.jeeperKillSoundFour;
                    speed = md_GetSpeed(strength);
                    frequency = GetSpawnFrequency(speed);
                    animationFrameSpeed = .125f;
                    floater = true;
                    break;
                case "YELLOW_GHOST":
                    pList = "ghost_yellow_adv_anim";
                    frameCount = 4;
                    strength = fCatOne;
                    jeeperSound = GameVars.jeeperKillSoundFour;
                    speed = md_GetSpeed(strength);
                    frequency = GetSpawnFrequency(speed);
                    animationFrameSpeed = .125f;
                    break;
                case "BLUE_GHOST":
                    pList = "blue_ghost_adv_anim";
                    frameCount = 4;
                    strength = fCatTwo;
                    jeeperSound = GameVars.jeeperKillSoundFour;
                    speed = md_GetSpeed(strength);
                    frequency = GetSpawnFrequency(speed);
                    animationFrameSpeed = .125f;
                    break;
                // The three BLOBBY_ADV keys have strengths 20, 70 and 90. Those give speeds 80, 30
                // and 30 and frequencies ≈ 0.83, 2.22 and 2.22, so blue and red move alike.
                case "BLOBBY_ADV_YELLOW":
                    pList = "blobby_advanced_yellow_anim";
                    frameCount = 4;
                    strength = fCatTwo;
                    jeeperSound = GameVars.jeeperKillSoundOne;
                    speed = md_GetSpeed(strength);
                    frequency = GetSpawnFrequency(speed);
                    animationFrameSpeed = .125f;
                    break;
                case "BLOBBY_ADV_BLUE":
                    pList = "blobby_advanced_blue_anim";
                    frameCount = 4;
                    strength = fCatFour;
                    jeeperSound = GameVars.jeeperKillSoundEight;
                    speed = md_GetSpeed(strength);
                    frequency = GetSpawnFrequency(speed);
                    animationFrameSpeed = .125f;
                    break;
                case "BLOBBY_ADV_RED":
                    pList = "blobby_advanced_red_anim";
                    frameCount = 4;
                    strength = fCatFive;
                    jeeperSound = GameVars.jeeperKillSoundFive;
                    speed = md_GetSpeed(strength);
                    frequency = GetSpawnFrequency(speed);
                    animationFrameSpeed = .125f;
                    break;
                case "MR_B_ADV_YELLOW":
                    pList = "mr_b_yellow_anim";
                    frameCount = 8;
                    strength = fCatOne;
                    jeeperSound = GameVars.jeeperKillSoundOne;
                    speed = md_GetSpeed(strength);
                    frequency = GetSpawnFrequency(speed);
                    animationFrameSpeed = .125f;
                    break;
                // Animation name and frame count match MR_B_ADV_YELLOW. The differences are the
                // doubled speed (80 × 2 = 160, frequency 100 / 240 ≈ 0.42) and a 0.3 frame speed.
                case "FAST_YELLOW_JACKETS":
                    pList = "mr_b_yellow_anim";
                    frameCount = 8;
                    strength = fCatOne;
                    jeeperSound = GameVars.jeeperKillSoundOne;
                    speed = md_GetSpeed(strength) * 2.0f;
                    frequency = GetSpawnFrequency(speed);
                    animationFrameSpeed = .3f;
                    break;
                case "MR_B_ADV_BLUE":
                    pList = "mr_b_blue_anim";
                    frameCount = 8;
                    strength = fCatTwo;
                    jeeperSound = GameVars.jeeperKillSoundOne;
                    speed = md_GetSpeed(strength);
                    frequency = GetSpawnFrequency(speed);
                    animationFrameSpeed = .125f;
                    break;
                case "MR_B_ADV_RED":
                    pList = "mr_b_red_anim";
                    frameCount = 8;
                    strength = fCatOne;
                    jeeperSound = GameVars.jeeperKillSoundOne;
                    speed = md_GetSpeed(strength);
                    frequency = GetSpawnFrequency(speed);
                    animationFrameSpeed = .125f;
                    break;
                case "MR_FROG":
                    pList = "angry_frog_anim";
                    frameCount = 10;
                    strength = fCatTwo;
                    jeeperSound = GameVars.jeeperKillSoundOne;
                    speed = md_GetSpeed(strength);
                    frequency = GetSpawnFrequency(speed);
                    animationFrameSpeed = .125f;
                    break;
                // Strength 20 maps to 80, tripled to 240, which is the highest speed any case
                // produces. The frequency is 100 / 360 ≈ 0.28.
                case "FAST_WORMIE_YELLOW":
                    pList = "wormie_yellow_anim";
                    frameCount = 4;
                    strength = fCatTwo;
                    jeeperSound = GameVars.jeeperKillSoundTwo;
                    speed = md_GetSpeed(strength) * 3.0f;
                    frequency = GetSpawnFrequency(speed);
                    animationFrameSpeed = .125f;
                    break;
                // Same animation as FAST_WORMIE_YELLOW, but the speed is doubled instead of
                // tripled: 160, with frequency ≈ 0.42.
                case "WORMIE_ADV_YELLOW":
                    pList = "wormie_yellow_anim";
                    frameCount = 4;
                    strength = fCatTwo;
                    jeeperSound = GameVars.jeeperKillSoundTwo;
                    speed = md_GetSpeed(strength) * 2.0f;
                    frequency = GetSpawnFrequency(speed);
                    animationFrameSpeed = .125f;
                    break;
                case "WORMIE_ADV_BLUE":
                    pList = "wormie_blue_anim";
                    frameCount = 4;
                    strength = fCatThree;
                    jeeperSound = GameVars.jeeperKillSoundTwo;
                    speed = md_GetSpeed(strength);
                    frequency = GetSpawnFrequency(speed);
                    animationFrameSpeed = .125f;
                    break;
                case "WORMIE_ADV_RED":
                    pList = "wormie_red_anim";
                    frameCount = 4;
                    strength = fCatFour;
                    jeeperSound = GameVars.jeeperKillSoundTwo;
                    speed = md_GetSpeed(strength);
                    frequency = GetSpawnFrequency(speed);
                    animationFrameSpeed = .125f;
                    break;
                // Uses a literal strength of 95 rather than a category constant. That still lands
                // in the >= 70 band, so speed is 30 and frequency is ≈ 2.22.
                case "MR_B":
                    pList = "mr_b_anim";
                    frameCount = 6;
                    strength = 95.0f;
                    jeeperSound = GameVars.jeeperKillSoundSeven;
                    speed = md_GetSpeed(strength);
                    frequency = GetSpawnFrequency(speed);
                    animationFrameSpeed = .125f;
                    break;
                case "MAD_LOLLY_RED":
                    pList = "mad_lolly_red_anim";
                    frameCount = 4;
                    strength = fCatFour;
                    jeeperSound = GameVars.jeeperKillSoundFour;
                    speed = md_GetSpeed(strength);
                    frequency = GetSpawnFrequency(speed);
                    animationFrameSpeed = .125f;
                    break;
                // The improved variant has strength 110 against the plain red's 70. Both map to
                // 30, so only the doubling here makes it faster, 60 against 30.
                case "MAD_LOLLY_RED_IMPROVED":
                    pList = "mad_lolly_red_improved_anim";
                    frameCount = 10;
                    strength = fCatSix;
                    jeeperSound = GameVars.jeeperKillSoundFour;
                    speed = md_GetSpeed(strength) * 2.0f;
                    frequency = GetSpawnFrequency(speed);
                    animationFrameSpeed = .125f;
                    break;
                case "MAD_LOLLY_BLUE":
                    pList = "mad_lolly_blue_anim";
                    frameCount = 4;
                    strength = fCatThree;
                    jeeperSound = GameVars.jeeperKillSoundFour;
                    speed = md_GetSpeed(strength) * 2.0f;
                    frequency = GetSpawnFrequency(speed);
                    animationFrameSpeed = .125f;
                    break;
                case "MAD_LOLLY_BLUE_IMPROVED":
                    pList = "mad_lolly_blue_improved_anim";
                    frameCount = 10;
                    strength = fCatFour;
                    jeeperSound = GameVars.jeeperKillSoundFour;
                    speed = md_GetSpeed(strength) * 2.0f;
                    frequency = GetSpawnFrequency(speed);
                    animationFrameSpeed = .125f;
                    break;
                case "MAD_LOLLY_YELLOW":
                    pList = "mad_lolly_yellow_anim";
                    frameCount = 4;
                    strength = fCatTwo;
                    jeeperSound = GameVars.jeeperKillSoundTwo;
                    speed = md_GetSpeed(strength);
                    frequency = GetSpawnFrequency(speed);
                    animationFrameSpeed = .125f;
                    break;
                case "MAD_LOLLY_YELLOW_IMPROVED":
                    pList = "mad_lolly_yellow_improved_anim";
                    frameCount = 8;
                    strength = fCatTwo;
                    jeeperSound = GameVars.jeeperKillSoundTwo;
                    speed = md_GetSpeed(strength);
                    frequency = GetSpawnFrequency(speed);
                    animationFrameSpeed = .125f;
                    break;
                case "MO_SKEETO_BLUE":
                    pList = "mo_sketo_blue_anim";
                    frameCount = 5;
                    strength = fCatThree;
                    jeeperSound = GameVars.jeeperKillSoundTwo;
                    speed = md_GetSpeed(strength);
                    frequency = GetSpawnFrequency(speed);
                    animationFrameSpeed = .125f;
                    break;
                case "MO_SKEETO":
                    pList = "mosquito_anim";
                    frameCount = 5;
                    strength = fCatFour;
                    jeeperSound = GameVars.jeeperKillSoundFour;
                    speed = md_GetSpeed(strength);
                    frequency = GetSpawnFrequency(speed);
                    animationFrameSpeed = .125f;
                    break;
                case "TOE_MATO":
                    pList = "tomato_amin";
                    frameCount = 4;
                    strength = fCatFive;
                    jeeperSound = GameVars.jeeperKillSoundOne;
                    speed = md_GetSpeed(strength) * 2.0f;
                    frequency = GetSpawnFrequency(speed);
                    animationFrameSpeed = .125f;
                    break;
                case "MR_TURTLE":
                    pList = "turtle_anim";
                    frameCount = 6;
                    strength = fCatSix;
                    jeeperSound = GameVars.jeeperKillSoundOne;
                    speed = md_GetSpeed(strength);
                    frequency = GetSpawnFrequency(speed);
                    animationFrameSpeed = .125f;
                    break;
                // Strength 110 maps to 30, doubled to 60, giving frequency ≈ 1.11, the same values
                // as MR_OCTOPUS and MR_SQUID_RAFT.
                case "SHARK_DUCK_RAFT":
                    pList = "shark_duck_raft_anim";
                    frameCount = 4;
                    strength = fCatSix;
                    jeeperSound = GameVars.jeeperKillSoundSeven;
                    speed = md_GetSpeed(strength) * 2.0f;
                    frequency = GetSpawnFrequency(speed);
                    animationFrameSpeed = .25f;
                    break;
                // First of the fixed cases. Strength and speed are literals, and neither
                // md_GetSpeed nor GetSpawnFrequency runs, so frequency stays 0.
                case "REINDEER_MUG":
                    pList = "reindeer_mug_jeep_anim";
                    frameCount = 4;
                    strength = 25.0f;
                    jeeperSound = GameVars.jeeperKillSoundFour;
                    speed = 25.0f;
                    animationFrameSpeed = .125f;
                    break;
                // Fixed strengths skip md_GetSpeed, so strength 85 sits beside speed 50 even
                // though the band table would give 30 for that strength.
                case "GREEN_PRESENT_JEEP":
                    pList = "present_jeep_anim";
                    frameCount = 4;
                    strength = 85.0f;
                    jeeperSound = GameVars.jeeperKillSoundThree;
                    speed = 50.0f;
                    animationFrameSpeed = .125f;
                    break;
                case "FOOTBALL_JEEP":
                    pList = "football_jeep_anim";
                    frameCount = 4;
                    strength = 25.0f;
                    jeeperSound = GameVars.jeeperKillSoundFour;
                    speed = 50.0f;
                    animationFrameSpeed = .125f;
                    break;
                case "BASEBALL_JEEP":
                    pList = "baseball_jeep_anim";
                    frameCount = 8;
                    strength = 75.0f;
                    jeeperSound = GameVars.jeeperKillSoundThree;
                    speed = 50.0f;
                    animationFrameSpeed = .125f;
                    break;
                case "SANTA_BOOT_JEEP":
                    pList = "santa_boot_jeep_anim";
                    frameCount = 4;
                    strength = 100.0f;
                    jeeperSound = GameVars.jeeperKillSoundThree;
                    speed = 50.0f;
                    animationFrameSpeed = .125f;
                    break;
                // Boss-flagged cases use literal strengths from 500 to 3500, well above the tiered
                // range, with fixed speeds from 15 to 75.
                case "SNOWMAN_BOSS":
                    pList = "snowman_anim_large";
                    frameCount = 13;
                    jeeperSound = GameVars.jeeperKillSoundFour;
                    strength = 800.0f;
                    speed = 75.0f;
                    animationFrameSpeed = 2.0f;
                    boss = true;
                    break;
                case "SNOWMAN_NORMAL":
                    pList = "snowman_small_anim";
                    frameCount = 13;
                    jeeperSound = GameVars.jeeperKillSoundThree;
                    strength = 25.0f;
                    speed = 75.0f;
                    animationFrameSpeed = 1.5f;
                    break;
                // The sound is a literal string rather than a GameVars value. Any renaming of that
                // sound has to be repeated here.
                case "ORNERY_MENT_JAKE":
                    pList = "ornery_ment_anim";
                    frameCount = 8;
                    jeeperSound = "bulb_bust_01";
                    strength = 25.0f;
                    speed = 75.0f;
                    animationFrameSpeed = 1.5f;
                    break;
                case "STOTCHY_NORMAL":
                    pList = "stotch_anim";
                    frameCount = 4;
                    jeeperSound = GameVars.jeeperKillSoundThree;
                    strength = 25.0f;
                    speed = 25.0f;
                    animationFrameSpeed = 1.5f;
                    break;
                case "MR_PERRPERMINT_DISC":
                    pList = "mr_peppermint_disc_anim";
                    frameCount = 6;
                    jeeperSound = GameVars.jeeperKillSoundThree;
                    strength = 15.0f;
                    speed = 75.0f;
                    animationFrameSpeed = 1f;
                    break;
                case "GUMMY_BLUE":
                    pList = "gummy_blue_anim";
                    frameCount = 10;
                    jeeperSound = GameVars.jeeperKillSoundThree;
                    strength = 15.0f;
                    speed = 25.0f;
                    animationFrameSpeed = .25f;
                    break;
                case "GINGER":
                    pList = "gingerA_anim";
                    frameCount = 4;
                    jeeperSound = GameVars.jeeperKillSoundThree;
                    strength = 15.0f;
                    speed = 25.0f;
                    animationFrameSpeed = 2f;
                    break;
                case "GINGER_SIDE_TO_SIDE":
                    pList = "ginger2_anim";
                    frameCount = 8;
                    jeeperSound = GameVars.jeeperKillSoundThree;
                    strength = 15.0f;
                    speed = 25.0f;
                    animationFrameSpeed = 2f;
                    break;
                case "ROCKY_SNOW":
                    pList = "rocky_anim";
                    frameCount = 10;
                    jeeperSound = GameVars.jeeperKillSoundThree;
                    strength = 15.0f;
                    speed = 20.0f;
                    animationFrameSpeed = .5f;
                    break;
                case "MR_PINE_WAGON":
                    pList = "mr_pine_in_wagon_anim";
                    frameCount = 5;
                    jeeperSound = GameVars.jeeperKillSoundThree;
                    strength = 15.0f;
                    speed = 50.0f;
                    animationFrameSpeed = 1f;
                    break;
                case "CANDY_CANE":
                    pList = "candy_cane_anim";
                    frameCount = 4;
                    jeeperSound = GameVars.jeeperKillSoundThree;
                    strength = 15.0f;
                    speed = 75.0f;
                    animationFrameSpeed = 1f;
                    break;
                case "MR_PINE":
                    pList = "mr_pine_anim";
                    frameCount = 10;
                    jeeperSound = GameVars.jeeperKillSoundThree;
                    strength = 30.0f;
                    speed = 10.0f;
                    animationFrameSpeed = .125f;
                    break;
                // A tiered case among the fixed ones. Strength 110 maps to 30, times 1.5 gives 45,
                // and the frequency is 100 / 67.5 ≈ 1.48.
                case "RED_GHOST":
                    pList = "red_ghost_anim";
                    frameCount = 10;
                    jeeperSound = GameVars.jeeperKillSoundFour;
                    strength = fCatSix;
                    speed = md_GetSpeed(strength) * 1.5f;
                    frequency = GetSpawnFrequency(speed);
                    animationFrameSpeed = .125f;
                    break;
                case "GRAY_SKULLY":
                    pList = "real_skull_anim";
                    frameCount = 5;
                    strength = fCatFour;
                    jeeperSound = GameVars.jeeperKillSoundThree;
                    speed = md_GetSpeed(strength);
                    frequency = GetSpawnFrequency(speed);
                    animationFrameSpeed = .125f;
                    break;
                case "BROWN_STUMPY":
                    pList = "stumpy_anim";
                    frameCount = 3;
                    strength = 75.0f;
                    jeeperSound = GameVars.jeeperKillSoundFour;
                    speed = 25.0f;
                    animationFrameSpeed = .125f;
                    break;
                // The only fixed case that sets frequency, at 0.35. GetSpawnFrequency would give
                // about 0.67 for speed 100, so this value does not follow that formula.
                case "BLACK_BAT":
                    pList = "bat_b_anim";
                    frameCount = 4;
                    strength = 8.0f;
                    jeeperSound = GameVars.jeeperKillSoundSix;
                    speed = 100.0f;
                    frequency = .35f;
                    animationFrameSpeed = .125f;
                    break;
                case "RED_LOLLIE":
                    pList = "lollie_anim_red";
                    frameCount = 4;
                    strength = 100.0f;
                    jeeperSound = GameVars.jeeperKillSoundThree;
                    speed = 30.0f;
                    animationFrameSpeed = .125f;
                    break;
                case "COUNT_CANDY_CORN":
                    pList = "count_candy_corn_anim";
                    frameCount = 3;
                    strength = 95.0f;
                    jeeperSound = GameVars.jeeperKillSoundFour;
                    speed = 50.0f;
                    animationFrameSpeed = .125f;
                    break;
                case "TRICK_OR_TREAT_BAG":
                    pList = "trick_or_treat_bag_anim";
                    frameCount = 3;
                    strength = 50.0f;
                    jeeperSound = GameVars.jeeperKillSoundThree;
                    speed = 50.0f;
                    animationFrameSpeed = .125f;
                    break;
                case "ORANGE_MR_PUMPKIN":
                    pList = "mr_pumpkin_anim";
                    frameCount = 4;
                    strength = 125.0f;
                    jeeperSound = GameVars.jeeperKillSoundFour;
                    speed = 25.0f;
                    animationFrameSpeed = .125f;
                    break;
                case "WORMIE_RED":
                    pList = "wormie_anim_red";
                    frameCount = 3;
                    strength = 30.0f;
                    jeeperSound = GameVars.jeeperKillSoundEight;
                    speed = 50.0f;
                    animationFrameSpeed = .125f;
                    break;
                case "BLOBBIE_BLUE":
                    pList = "blobby_anim_blue";
                    frameCount = 3;
                    strength = 50.0f;
                    jeeperSound = GameVars.jeeperKillSoundFive;
                    speed = 50.0f;
                    animationFrameSpeed = .125f;
                    break;
                case "BOSS_SKULLY":
                    pList = "real_skull_anim_large";
                    frameCount = 5;
                    strength = 900.0f;
                    jeeperSound = GameVars.jeeperKillSoundFour;
                    speed = 50.0f;
                    animationFrameSpeed = .125f;
                    boss = true;
                    break;
                case "BOSS_GHOST":
                    pList = "mean_ghost_anim";
                    frameCount = 4;
                    strength = 3500.0f;
                    jeeperSound = GameVars.jeeperKillSoundFour;
                    speed = 20.0f;
                    animationFrameSpeed = .125f;
                    boss = true;
                    break;
                case "BOSS_LADY_BUG":
                    pList = "boss_lady_bug_anim";
                    frameCount = 4;
                    strength = 1500.0f;
                    jeeperSound = GameVars.jeeperKillSoundFive;
                    speed = 40.0f;
                    animationFrameSpeed = .125f;
                    boss = true;
                    break;
                case "BOSS_FISH":
                    pList = "mean_red_fish_anim";
                    frameCount = 7;
                    strength = 2000.0f;
                    jeeperSound = GameVars.jeeperKillSoundEight;
                    speed = 40.0f;
                    animationFrameSpeed = .125f;
                    boss = true;
                    break;
                // Strength 10000 is the largest of any key, yet this case leaves boss false, so
                // anything testing that flag sees an ordinary creature.
                case "KING_JEEPER":
                    pList = "king_jeeper_anim";
                    frameCount = 8;
                    strength = 10000.0f;
                    jeeperSound = GameVars.jeeperKillSoundNine;
                    speed = 30.0f;
                    animationFrameSpeed = .125f;
                    break;
                case "BOSS_SANTA_BOOT":
                    pList = "santa_boot_boss_anim";
                    frameCount = 4;
                    strength = 1200.0f;
                    jeeperSound = GameVars.jeeperKillSoundFour;
                    speed = 50.0f;
                    animationFrameSpeed = .125f;
                    boss = true;
                    break;
                case "BOSS_PRESENT_JEEP":
                    pList = "present_jeep_boss_anim";
                    frameCount = 4;
                    strength = 1500.0f;
                    jeeperSound = GameVars.jeeperKillSoundFour;
                    speed = 50.0f;
                    animationFrameSpeed = .125f;
                    boss = true;
                    break;
                case "BOSS_COUNT_CANDY_CORN":
                    pList = "count_candy_corn_large_anim";
                    frameCount = 3;
                    strength = 500.0f;
                    jeeperSound = GameVars.jeeperKillSoundFour;
                    speed = 15.0f;
                    animationFrameSpeed = .125f;
                    boss = true;
                    break;
                case "BOSS_DR_GRAPENSTEIN":
                    pList = "dr_grapenstein_anim";
                    frameCount = 4;
                    strength = 500.0f;
                    jeeperSound = GameVars.jeeperKillSoundFour;
                    speed = 15.0f;
                    animationFrameSpeed = .125f;
                    boss = true;
                    break;
                case "BOSS_ZOMBIE_BOY":
                    pList = "zombie_boy_1_anim";
                    frameCount = 3;
                    strength = 800.0f;
                    jeeperSound = GameVars.jeeperKillSoundFour;
                    speed = 15.0f;
                    animationFrameSpeed = .125f;
                    boss = true;
                    break;
            }
        }
        /// <summary>
        /// Maps strength to a base speed in four bands, with stronger meaning slower. The bands are
        /// 70 and up → 30, 40 to below 70 → 50, 10 to below 40 → 80, and above 0 to below 10 → 100.
        /// Each lower bound is inclusive and the tests run top-down, so a boundary value belongs to
        /// the stronger band. Zero, negatives and NaN fail every comparison and reach the final
        /// return.
        /// </summary>
        public float md_GetSpeed(float fStrength)
        {
            // For example, 69.9 fails this test and lands in the 50 band, while 70 itself returns
            // 30.
            if (fStrength >= 70.0f) // tier 1
                return 30.0f;
            else if (fStrength >= 40.0f && fStrength < 70.0f) // tier 2
                return 50.0f;
            else if (fStrength >= 10.0f && fStrength < 40.0f) // tier 3
                return 80.0f;
            else if (fStrength > 0.0f && fStrength < 10.0f) // tier 4
                return 100.0f;
            // Returned for strength at or below 0, or NaN. Every call in the constructor passes a
            // strength of at least 10, so the constructor never gets this value.
            return 45.0f; // error speed
        }
        /// <summary>
        /// Converts a speed into a frequency inversely as 100 / (1.5 × speed), so doubling the
        /// speed halves the result. Speed 30 gives ≈ 2.22, 50 gives ≈ 1.33, 60 gives ≈ 1.11 and 80
        /// gives ≈ 0.83.
        /// </summary>
        public float GetSpawnFrequency(float fCreatureSpeed)
        {
            try
            {
                // Speeds at or below 0.01, including zero and negatives, are replaced by 100
                // before the division, which keeps the divisor positive. Such input returns 100 /
                // 150 ≈ 0.67. NaN fails this test, passes through, and yields NaN.
                if (fCreatureSpeed <= 0.01f)
                    fCreatureSpeed = 100.0f;

                // The replacement above only changes the local parameter. A caller holding speed 0
                // keeps 0 while its frequency is computed as if the speed were 100.
                return 100.0f / (1.5f * fCreatureSpeed);
            }
            catch (Exception e)
            {
                // On any exception, the method name and the exception message go to
                // GameVars.LogError, and 1 is returned as the frequency.
                GameVars.LogError("GetSpawnFrequency", e.Message);
                return 1;
            }
        }
    }
}

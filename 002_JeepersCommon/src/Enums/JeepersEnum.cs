using CocosSharp;

namespace Jeepers.Enums
{
    public static class JeepersEnum
    {


        public enum GameProperty
        {
            //GameProperty Enumerations for HUD LAYER
            HEALTH_BAR_BACKGROUND = 99,    ///<- DO NOT CHANGE				 
            HEALTH_BAR_FOREGROUND = 100,   ///<- DO NOT CHANGE
            POWERUP_BAR_BACKGROUND = 109,  ///<- DO NOT CHANGE
            POWERUP_BAR_FOREGROUND = 110,   ///<- DO NOT CHANGE


            //GameProperty Enumerations for LOADSCREEN LAYER
            TRAINING_MENU = 596,			///<- DO NOT CHANGE
            /// <summary>
            /// Shares value 1 with JEEPERS_HALLOWEEN, so one switch cannot have a case for both,
            /// and ToString on 1 may return either name.
            /// </summary>
            POOF_DURATION_NORMAL = 1, ///<- DO NOT CHANGE


            BANNER_MENU_BACKGROUND_ZORDER = 6000,
            BANNER_MENU_ZORDER = 6001,

            ACHIEVEMENT_BADGE_HIGH_SCORE = 9050,
            ACHIEVEMENT_BADGE_PERFECT_SCORE = 9060,
            ACHIEVEMENT_BADGE_ALL_SECRETS_UNLOCKED = 9070,
            /// <summary>
            /// Fits int, the enum's underlying type; compare scores against
            /// (int)HIGH_SCORE_THRESHOLD, which is 180000.
            /// </summary>
            HIGH_SCORE_THRESHOLD = 180000,

            ///<summary>
            /// Christmas game pack name
            ///</summary>
            JEEPERS_CHRISTMAS = 0,

            ///<summary>
            /// Halloween game pack name
            ///</summary>
            JEEPERS_HALLOWEEN = 1,

            ///<summary>
            /// Worlds game pack name
            ///</summary>
            JEEPERS_WORLDS = 2,

            ///<summary>
            /// Hillbillies game pack name
            ///</summary>
            JEEPERS_HILLBILLIES = 3,

            ///<summary>
            /// Nazis game pack name
            ///</summary>
            JEEPERS_NAZIS = 4,

            ///<summary>
            /// Towns game pack name
            ///</summary>
            JEEPERS_TOWNS = 5,

            ///<summary>
            /// Clan game pack name
            ///</summary>
            JEEPERS_CLAN = 6
        }

        /// <summary>
        /// The YES and NO values repeat across properties, so RECOIL_YES equals FIRE_YES. A stored
        /// value cannot tell which property it came from, and ToString may return any matching
        /// name.
        /// </summary>
        public enum TowerProperty
        {
            RECOIL_YES = 1,
            RECOIL_NO = 0,
            FIRE_YES = 1,
            FIRE_NO = 0,
            LIGHTNING_YES = 1,
            LIGHTNING_NO = 0,
            GLUE_YES = 1,
            GLUE_NO = 0
        }
    }
}

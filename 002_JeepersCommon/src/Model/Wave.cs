/*
 * Describes one wave of creatures, set once by its single constructor: sprite list, sounds, count,
 * strength, speed, spawn and animation timing, and optional boss, shooter and floater settings.
 */
using Jeepers.Utils;

namespace Jeepers.Model
{
	public class Wave
	{
        public string m_sCreaturePList;
		public string m_sCreatureSound;
        public string m_sCreatureSpawnSound;
		public int creatureCount;
        public int m_iStaticScoreNumberOfCreatures;
		public float m_fCreatureStrength;
		public float m_fSpeed;
		public int m_iFrames;
		public float m_fSpawnFrequencyForWave;
		public float m_fAnimationFrameSpeed;
		public bool m_bIsBoss;
		public string m_sBossMusic;
		public bool m_bIsShooter;
        public bool m_bIsFloater;
		public string m_sBulletToShoot;
		public string m_sBulletSound;
		public float m_fStrengthOfBullet;

		/// <summary>
		/// The floater flag comes last, after the bullet arguments, so the argument order does not
		/// follow the field order.
		/// </summary>
		public Wave(string sCreaturePListFileName, int iFrames, int iNumberOfCreatures, float fCreatureStrength, string sCreatureSound, float fSpeed, float fSpawnFrequencyForWave, float fAnimationFrameSpeed, bool bIsBoss ,bool bIShooter,string sBullet ,string sBulletSound ,float fBulletStrength, bool bIsFloater)
		{
			m_fCreatureStrength = fCreatureStrength;
			m_sCreaturePList = sCreaturePListFileName;
			creatureCount = iNumberOfCreatures;
            // Both count fields start at iNumberOfCreatures, so this copy keeps the starting
            // number if creatureCount is changed later.
            m_iStaticScoreNumberOfCreatures = iNumberOfCreatures;
			m_fSpeed = fSpeed;
			m_iFrames = iFrames;
			m_sCreatureSound = sCreatureSound;
			m_fSpawnFrequencyForWave = fSpawnFrequencyForWave;
			m_fAnimationFrameSpeed = fAnimationFrameSpeed;
            // Spawn sound and boss music are not parameters; they always start from the GameVars
            // defaults and can only be changed through the public fields.
            m_sCreatureSpawnSound = GameVars.jeeperSpawnSoundOne;
			m_bIsBoss = bIsBoss;
            m_bIsFloater = bIsFloater;
			m_bIsShooter = bIShooter;
			m_sBulletToShoot = sBullet;
			m_sBulletSound = sBulletSound;
			m_fStrengthOfBullet = fBulletStrength;
			m_sBossMusic = GameVars.defaultBossMusic;
		}

	}
}

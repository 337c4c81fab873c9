/*
 * Gathers one wave's creature settings: base stats from a JeeperManager for the creature type,
 * scaled by the given multipliers and the game's cheat multipliers, plus shooter options passed in
 * directly.
 */
using System;
using Jeepers.Control;
using Jeepers.Enums;

namespace Jeepers.Model
{
	public class WaveInfo
	{
		public string creaturePList;
		public int frameCount;
		public int creatureCount;
	    public int m_iStaticScoreNumberOfCreatures;
		public float creatureStrength;
		public string creatureKillSound;
		public float creatureSpeed;
		public float creatureSpawnFrequency;
		public float animationFrameSpeed;
		public bool boss;
		public bool shooter;
        public bool floater;
		public string shooterAmmo;
		public string ammoSound;
		public float strengthOfAmmo;

	    /// <summary>
	    /// Maps strength to a speed: 70 and up gives 30, 40 to under 70 gives 50, 10 to under 40
	    /// gives 80, above 0 to under 10 gives 100, and zero or negative gives 45.
	    /// </summary>
	    public float GetSpeed(float fStrength)
	    {
	        if (fStrength >= 70)
	        {
	            return 30f;
	        }

	        if(fStrength >= 40f && fStrength < 70f)
	        {
	            return 50f;
	        }

	        if (fStrength >= 10f && fStrength < 40f)
	        {
	            return 80f;
	        }

	        if (fStrength > 0f && fStrength < 10f)
	        {
	            return 100f;
	        }

	        return 45f;
	    }

		public float GetSpawnFrequency(float fCreatureSpeed)
		{
			try
			{
			    // Speeds of 0.01 or less are treated as 100; a speed of 50 gives 100 / 75, about
			    // 1.33.
			    if (fCreatureSpeed <= 0.01f)
			    {
	                fCreatureSpeed = 100f;
			    }

				return 100f/(1.5f * fCreatureSpeed);
			}
			catch (Exception ex)
			{
				GameVars.LogError("GetSpawnFrequency", ex.Message);
				return 1f;
			}
		}	

		public WaveInfo(string sCreatureType, int iNumberOfCreatures, float fStrengthMultiplier, float fSpeedMultiplier, float fSpawnFrequencyMultiplier, bool bIsShooter, string sBulletSpriteFileName,float fStrengthOfBullet,string sBulletSound = "")
		{
			// The spawn multiplier is inverted, so 2 becomes 0.5; zero or negative becomes 1.
			if (fSpawnFrequencyMultiplier > 0)
			{
				fSpawnFrequencyMultiplier = 1/fSpawnFrequencyMultiplier;
			}
			else
			{
				fSpawnFrequencyMultiplier = 1;
			}

			if (fStrengthMultiplier  <= 0)
			{
				fStrengthMultiplier = 1;
			}

			if (fSpeedMultiplier  <= 0)
			{
			    fSpeedMultiplier = 1;
			} 

			// m_iStaticScoreNumberOfCreatures keeps the requested count even when the
			// single-jeeper cheat cuts creatureCount to 1; when no creatures are requested, the
			// wave gets 10 and that field stays 0.
			if (iNumberOfCreatures  > 0)
			{
				creatureCount = iNumberOfCreatures; 
                m_iStaticScoreNumberOfCreatures = iNumberOfCreatures; 
				if (GameVars.cheatSingleJeeper) creatureCount = 1;
            }
			else
			{
				creatureCount = 10;
			}

			JeeperManager oHelper = new JeeperManager(sCreatureType); //initialize the object to get its stats

            // The cheat multipliers are applied after the guards against non-positive multipliers.
            fStrengthMultiplier = fStrengthMultiplier * GameVars.cheatJeeperHealth;
		    fSpeedMultiplier = fSpeedMultiplier * GameVars.cheatFastJeepers;

            floater = oHelper.floater;
			boss = oHelper.boss;
			shooter = bIsShooter;
            strengthOfAmmo = fStrengthOfBullet;
            ammoSound = sBulletSound;
            shooterAmmo = sBulletSpriteFileName;

			animationFrameSpeed = oHelper.animationFrameSpeed;
			creaturePList = oHelper.pList;
			frameCount = oHelper.frameCount;
			creatureKillSound = oHelper.jeeperSound;
		    creatureStrength = oHelper.strength*fStrengthMultiplier;
		    creatureSpeed = oHelper.speed * fSpeedMultiplier;
		    creatureSpawnFrequency = oHelper.frequency * fSpawnFrequencyMultiplier;
		}
	}
}

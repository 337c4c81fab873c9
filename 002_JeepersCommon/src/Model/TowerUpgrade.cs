/*
 * Describes one level of a tower's upgrade chain: sprite, ammo and sound file names, bullet
 * strength, price, firing rate, and the glue, lightning, fire and recoil effects. One constructor
 * builds it from a game pack path and tower type, another from explicit file names, and a third
 * copies an existing upgrade. CanShoot keeps the firing countdown, which each call advances.
 */
using System;
using Jeepers.Enums;

namespace Jeepers.Model
{
	public class TowerUpgrade
	{
		public string towerFileName;
		public string bulletFileName;
        public string turretBaseFileName;
		public string bulletSound;
		public string towerPlacementSound;
        public string towerPlacementGraphic;
		public float bulletStrength;
		public int price;

		public int fireDelay;
		public float fireCounter;

		public bool isGlue;
		public float glueStrength;
		public bool isLightning;
		public bool isFire;
		public bool doRecoil;
        public bool playingEffect;
		/// <summary>
		/// Each instance, copies included, gets its own new Guid from this initializer.
		/// </summary>
		public Guid guid = Guid.NewGuid( );

		/// <summary>
		/// Counts down by decrementor until the counter reaches zero or below, then fires and
		/// reloads fireDelay. With fireDelay 3 and decrementor 1, the counter goes 3, 2, 1, 0 and
		/// the fourth call returns true.
		/// </summary>
		public bool CanShoot(int iTower, float decrementor)
		{
			if (fireCounter <= 0)
			{
				fireCounter = fireDelay;
				return true;
			}

			fireCounter -= decrementor;
			return false;
		}
        
        public TowerUpgrade(string gamePackPath, string sTowerType, int upgradeNumber, float bulletStrength, int price, int fireDelay, JeepersEnum.TowerProperty isGlue, JeepersEnum.TowerProperty isLightning, JeepersEnum.TowerProperty isFire, JeepersEnum.TowerProperty recoil)
        {
            // Builds every name from one folder per tower type; for type Gun at upgrade 2, the
            // tower sprite is towers/Gun/Gun_02.png under gamePackPath and the ammo is
            // GunAmmo_02.png.
            var towerFilePath = gamePackPath + "towers/" + sTowerType + "/" + sTowerType;

            towerPlacementSound = towerFilePath + "PowerUp.wav";
            towerPlacementGraphic = towerFilePath + "PowerUp.png";
            bulletSound = towerFilePath + "_0" + upgradeNumber + ".wav";
            towerFileName = towerFilePath + "_0" + upgradeNumber + ".png";
            bulletFileName = towerFilePath + "Ammo_0" + upgradeNumber + ".png";
            turretBaseFileName = towerFilePath + "TurretBase.png";

            this.bulletStrength = bulletStrength;
            this.fireDelay = fireDelay;
            this.fireCounter = fireDelay;
            this.glueStrength = this.bulletStrength;
            this.isFire = isFire == JeepersEnum.TowerProperty.FIRE_YES ? true : false;
            this.doRecoil = recoil == JeepersEnum.TowerProperty.RECOIL_YES ? true : false;
            this.isLightning = isLightning == JeepersEnum.TowerProperty.LIGHTNING_YES ? true : false;
            this.isGlue = isGlue == JeepersEnum.TowerProperty.GLUE_YES ? true : false;
            // Only glue towers keep the price passed in; the others cost bulletStrength / 0.05
            // times the upgrade number, so strength 2 at upgrade 3 costs 40 × 3 = 120.
            if (isGlue == JeepersEnum.TowerProperty.GLUE_YES)
            {
                this.price = price;
            }
            else
            {
                this.price = (int)((this.bulletStrength / 0.05) * upgradeNumber);
            }
        }

		/// <summary>
		/// Uses the same pricing rule as the path-based constructor; this constructor leaves
		/// towerPlacementGraphic unset.
		/// </summary>
		public TowerUpgrade(int iUpgradeNumber, string sTowerFileName, string sTurretBaseFileName, string sBulletFileName, float fBulletStrength, int iPrice, string sSoudFile, string sTowerPlacementSound, int iFireDelay, bool bIsGlue, bool bIsLightning, bool bIsFire, bool bRecoil)
		{
            towerPlacementSound = sTowerPlacementSound;
			isFire = bIsFire;
			doRecoil = bRecoil;
			isLightning = bIsLightning;
			towerFileName = sTowerFileName;
			bulletFileName = sBulletFileName;
			bulletStrength = fBulletStrength;
            turretBaseFileName = sTurretBaseFileName;
			bulletSound = sSoudFile;
			if (!bIsGlue)
			{
				price = (int)((fBulletStrength/0.05)*iUpgradeNumber);
			}
			else
			{
				price = iPrice;
			}

			fireDelay = iFireDelay;
			fireCounter = iFireDelay;
			isGlue = bIsGlue;
			glueStrength = bulletStrength; //single value if its not used anyway
		}

        /// <summary>
        /// Copies the listed fields, takes glueStrength from bulletStrength, and leaves
        /// playingEffect false.
        /// </summary>
        public TowerUpgrade(TowerUpgrade upgrade)
        {
            towerPlacementSound = upgrade.towerPlacementSound;
            towerPlacementGraphic = upgrade.towerPlacementGraphic;
            doRecoil = upgrade.doRecoil;
            isFire = upgrade.isFire;
            isLightning = upgrade.isLightning;
            towerFileName = upgrade.towerFileName;
            bulletFileName = upgrade.bulletFileName;
            bulletStrength = upgrade.bulletStrength;
            turretBaseFileName = upgrade.turretBaseFileName;
            bulletSound = upgrade.bulletSound;
            price = upgrade.price;
            fireDelay = upgrade.fireDelay;
            fireCounter = upgrade.fireCounter;
            isGlue = upgrade.isGlue;
            glueStrength = upgrade.bulletStrength;
        }
         
	}
}

using static Jeepers.Enums.JeepersEnum;
using Jeepers.Model;
 
using System.Collections.Generic;
using CocosSharp;

namespace Jeepers.Control
{
	/// <summary>
	/// Tower upgrade tables. Each static property builds a new list on every read, so callers can
	/// change what they get.
	/// </summary>
	public class TowerManager
	{
		private TowerManager(List<TowerUpgrade> value)
		{
			Value = value;
		}

		public List<TowerUpgrade> Value { get; set; }

		public static List<TowerUpgrade> AlleyCat
		{
			get { return GetTowerWithUpgrades("AlleyCat"); }
		}

		public static List<TowerUpgrade> BlastTurretBasic
		{
			get { return GetTowerWithUpgrades("BlastTurretBasic"); }
		}

		public static List<TowerUpgrade> Boomerang
		{
			get { return GetTowerWithUpgrades("Boomerang"); }
		}

		public static List<TowerUpgrade> GammaGun
		{
			get { return GetTowerWithUpgrades("GammaGun"); }
		}

		public static List<TowerUpgrade> GlueGunBasic
		{
			get { return GetTowerWithUpgrades("GlueGunBasic"); }
		}

		public static List<TowerUpgrade> HyperPhotonGun
		{
			get { return GetTowerWithUpgrades("HyperPhotonGun"); }
		}

		public static List<TowerUpgrade> JeeperCannon
		{
			get { return GetTowerWithUpgrades("JeeperCannon"); }
		}

		public static List<TowerUpgrade> SnowBallLauncher
		{
			get { return GetTowerWithUpgrades("SnowBallLauncher"); }
		}

		public static List<TowerUpgrade> TheGriffin
		{
			get { return GetTowerWithUpgrades("TheGriffin"); }
		}

		public static List<TowerUpgrade> WoodenArrowTurret
		{
			get { return GetTowerWithUpgrades("WoodenArrowTurret"); }
		}

		/// <summary>
		/// Returns levels 1 to 3 in order. An unknown type returns an empty list.
		/// </summary>
		public static List<TowerUpgrade> GetTowerWithUpgrades(string type)
		{
			var upgrades = new List<TowerUpgrade>();

			string gamePackPath = GameVars.gamePackPath;

			switch (type)
			{
				//////////////////////////////////////////////////////////////////
				// Name of tower: Alley Cat
				// High fire rate and moderate strength early on ... difficulty level gets significantly harder 
				// with stronger mobs during upgraded level 3 - but the fire rate does improve.
				//////////////////////////////////////////////////////////////////
				case "AlleyCat":
					// Towers using this constructor get their assets from the game pack path and
					// the type name. The towers further down name each sprite, ammo and sound
					// outright.
					upgrades.Add(new TowerUpgrade(gamePackPath, type, 1, Strength(25), Price(500), ShootDelay(10), TowerProperty.GLUE_NO, TowerProperty.LIGHTNING_NO, TowerProperty.FIRE_NO, TowerProperty.RECOIL_YES));
					upgrades.Add(new TowerUpgrade(gamePackPath, type, 2, Strength(38), Price(1000), ShootDelay(8), TowerProperty.GLUE_NO, TowerProperty.LIGHTNING_NO, TowerProperty.FIRE_NO, TowerProperty.RECOIL_YES));
					upgrades.Add(new TowerUpgrade(gamePackPath, type, 3, Strength(35), Price(3000), ShootDelay(7), TowerProperty.GLUE_NO, TowerProperty.LIGHTNING_NO, TowerProperty.FIRE_NO, TowerProperty.RECOIL_YES));
					break;


				//////////////////////////////////////////////////////////////////
				// Name of tower: THE GRIFFIN
				// Extremely high firerate and high strength - exerts maximum punch on all levels for 
				// an extended tower life.
				//////////////////////////////////////////////////////////////////
				case "TheGriffin":
					upgrades.Add(new TowerUpgrade(gamePackPath, type, 1, Strength(40), Price(700), ShootDelay(9), TowerProperty.GLUE_NO, TowerProperty.LIGHTNING_NO, TowerProperty.FIRE_YES, TowerProperty.RECOIL_YES));
					upgrades.Add(new TowerUpgrade(gamePackPath, type, 2, Strength(65), Price(1200), ShootDelay(8), TowerProperty.GLUE_NO, TowerProperty.LIGHTNING_NO, TowerProperty.FIRE_YES, TowerProperty.RECOIL_YES));
					upgrades.Add(new TowerUpgrade(gamePackPath, type, 3, Strength(85), Price(3500), ShootDelay(7), TowerProperty.GLUE_NO, TowerProperty.LIGHTNING_NO, TowerProperty.FIRE_YES, TowerProperty.RECOIL_YES));
					break;


				//////////////////////////////////////////////////////////////////
				// Name of tower: GAMMA GUN
				// Extremely high strength with a high fire rate - dangerous towards the Jeepers.
				//////////////////////////////////////////////////////////////////
				case "GammaGun":
					upgrades.Add(new TowerUpgrade(gamePackPath, type, 1, Strength(100), Price(1000), ShootDelay(20), TowerProperty.GLUE_NO, TowerProperty.LIGHTNING_YES, TowerProperty.FIRE_NO, TowerProperty.RECOIL_NO));
					upgrades.Add(new TowerUpgrade(gamePackPath, type, 2, Strength(200), Price(2000), ShootDelay(15), TowerProperty.GLUE_NO, TowerProperty.LIGHTNING_YES, TowerProperty.FIRE_NO, TowerProperty.RECOIL_NO));
					upgrades.Add(new TowerUpgrade(gamePackPath, type, 3, Strength(400), Price(10000), ShootDelay(10), TowerProperty.GLUE_NO, TowerProperty.LIGHTNING_YES, TowerProperty.FIRE_NO, TowerProperty.RECOIL_NO));
					break;


				//////////////////////////////////////////////////////////////////
				// Name of tower: Glue Gun Basic...
				// Low strength, low fire rate, 
				// BUT will glue mobs to the track ... buying time for higher level turrets to attack the mobs.
				//
				// VERY VERY Effective at slowing down or stopping the enemies.
				//////////////////////////////////////////////////////////////////
				case "GlueGunBasic":
					// For the glue gun, Strength is passed the same way as for damaging towers,
					// and it falls at each level: 0.5, 0.25, 0.125.
					upgrades.Add(new TowerUpgrade(gamePackPath, type, 1, Strength(.50f), Price(300), ShootDelay(20), TowerProperty.GLUE_YES, TowerProperty.LIGHTNING_NO, TowerProperty.FIRE_NO, TowerProperty.RECOIL_NO));
					upgrades.Add(new TowerUpgrade(gamePackPath, type, 2, Strength(.25f), Price(400), ShootDelay(15), TowerProperty.GLUE_YES, TowerProperty.LIGHTNING_NO, TowerProperty.FIRE_NO, TowerProperty.RECOIL_NO));
					upgrades.Add(new TowerUpgrade(gamePackPath, type, 3, Strength(.125f), Price(600), ShootDelay(10), TowerProperty.GLUE_YES, TowerProperty.LIGHTNING_NO, TowerProperty.FIRE_NO, TowerProperty.RECOIL_NO));
					break;


				//////////////////////////////////////////////////////////////////
				// Name of tower: HYPER PHOTON GUN
				// Same strength on every level, the fire rate improves with each upgrade.
				//////////////////////////////////////////////////////////////////
				case "HyperPhotonGun":
					upgrades.Add(new TowerUpgrade(gamePackPath, type, 1, Strength(60), Price(250), ShootDelay(30), TowerProperty.GLUE_NO, TowerProperty.LIGHTNING_NO, TowerProperty.FIRE_NO, TowerProperty.RECOIL_NO));
					upgrades.Add(new TowerUpgrade(gamePackPath, type, 2, Strength(60), Price(500), ShootDelay(20), TowerProperty.GLUE_NO, TowerProperty.LIGHTNING_NO, TowerProperty.FIRE_NO, TowerProperty.RECOIL_NO));
					upgrades.Add(new TowerUpgrade(gamePackPath, type, 3, Strength(60), Price(1000), ShootDelay(10), TowerProperty.GLUE_NO, TowerProperty.LIGHTNING_NO, TowerProperty.FIRE_NO, TowerProperty.RECOIL_NO));
					break;


				//////////////////////////////////////////////////////////////////
				// Name of tower: Wooden Arrow Turret
				// Firing arrows ... This is one of the quietest towers 
				// in the game with lower fire rates, lower strength tower (good for beginners)
				//////////////////////////////////////////////////////////////////
				case "WoodenArrowTurret":
					// Explicit-asset form: level, tower sprite, base sprite, ammo sprite,
					// strength, price, then sound names, delay and four flags.
					upgrades.Add(new TowerUpgrade(1, "arrow_tower_upgrade_1", "wooden_turret_base", "arrow ammo", Strength(15), Price(200), "Archery-arrow release", "", ShootDelay(5), false, false, false, false));
					upgrades.Add(new TowerUpgrade(2, "arrow_tower_upgrade_2", "wooden_turret_base", "arrow ammo", Strength(25), Price(400), "Archery-arrow release", "", ShootDelay(3), false, false, false, false));
					upgrades.Add(new TowerUpgrade(3, "arrow_tower_upgrade_3", "wooden_turret_base", "arrow ammo", Strength(35), Price(800), "Archery-arrow release", "", ShootDelay(1), false, false, false, false));
					break;

				//////////////////////////////////////////////////////////////////
				// Name of tower: Blast Turret Basic
				// Firing a glow bullet energy ball, ideal for beginners
				//  ... deal a lot of damage over a area space (grade A boom and earthquake FX)
				//info: This tower is effective against mobs as well as the helicopters.
					//This is one of the towers that looks better with higher upgrades
				//////////////////////////////////////////////////////////////////  
				case "BlastTurretBasic":
					upgrades.Add(new TowerUpgrade(1, "wooden_turret_1", "wooden_turret_base", "glow_bullet_1", Strength(15), Price(200), "allie_cat_shot_02", "", ShootDelay(12), false, false, false, true));
					upgrades.Add(new TowerUpgrade(2, "wooden_turret_2", "wooden_turret_base", "glow_bullet_2", Strength(15), Price(400), "allie_cat_shot_02", "", ShootDelay(7), false, false, false, true));
					upgrades.Add(new TowerUpgrade(3, "wooden_turret_3", "wooden_turret_base", "glow_bullet_3", Strength(15), Price(1200), "allie_cat_shot_03", "", ShootDelay(2), false, false, false, false));
					break;


				//////////////////////////////////////////////////////////////////
				// Name of tower: SnowBallLauncher
				// Throwing snowballs ... 
				// Looks cool, there is a lot of options in targeting these hard to hit gas balloons, 
				// and go behind your attackers lines.
				//////////////////////////////////////////////////////////////////
				case "SnowBallLauncher":
					upgrades.Add(new TowerUpgrade(1, "snow_launcher_01", "wooden_turret_base", "snow_launcher_ammo_01", Strength(30), Price(100), "snowball", "", ShootDelay(20), false, false, false, true));
					upgrades.Add(new TowerUpgrade(2, "snow_launcher_02", "wooden_turret_base", "snow_launcher_ammo_02", Strength(30), Price(500), "snowball_launch_02", "", ShootDelay(10), false, false, false, true));
					upgrades.Add(new TowerUpgrade(3, "snow_launcher_03", "wooden_turret_base", "snow_launcher_ammo_03", Strength(30), Price(1000), "snowball_launch_02", "", ShootDelay(1), false, false, false, true));
					break;


				//////////////////////////////////////////////////////////////////
				// Name of tower: Boomerang
				// High strength but very low fire rate ... extended tower life
				// impaler will help destroy armored mobs.
				//////////////////////////////////////////////////////////////////
				case "Boomerang":
					upgrades.Add(new TowerUpgrade(1, "boomerang_turret_01", "wooden_turret_base", "boomerang_ammo_01", Strength(50), Price(9000), "Archery-arrow release", "", ShootDelay(30), false, false, false, false));
					upgrades.Add(new TowerUpgrade(2, "boomerang_turret_01", "wooden_turret_base", "boomerang_ammo_01", Strength(300), Price(15000), "Archery-arrow release", "", ShootDelay(10), false, false, false, false));
					upgrades.Add(new TowerUpgrade(3, "boomerang_turret_01", "wooden_turret_base", "boomerang_ammo_01", Strength(500), Price(20000), "Archery-arrow release", "", ShootDelay(4), false, false, false, false));
					break;


				//////////////////////////////////////////////////////////////////
				// Name of tower: Jeeper Cannon
				// Firing a energy bullet using laser sounds, big boom, cool FX
				//////////////////////////////////////////////////////////////////
				case "JeeperCannon":
					upgrades.Add(new TowerUpgrade(1, "jeeper_cannon_03", "turret_base_adv_black", "jeeper_cannon_bullet_03", Strength(10), Price(5000), "Laser beam 02", "", ShootDelay(8), false, false, false, false));
					upgrades.Add(new TowerUpgrade(2, "jeeper_cannon_03", "turret_base_adv_blue", "jeeper_cannon_bullet_03", Strength(10), Price(10000), "Laser beam 02", "", ShootDelay(6), false, false, false, false));
					upgrades.Add(new TowerUpgrade(3, "jeeper_cannon_03", "turret_base_adv_white", "jeeper_cannon_bullet_03", Strength(10), Price(1500), "Laser beam 02", "", ShootDelay(4), false, false, false, false));
					break;
			}

			return upgrades;
		}

		/// <summary>
		/// Every listed delay gets 3 added, so ShootDelay(10) is 13 and ShootDelay(1) is 4.
		/// </summary>
		static int ShootDelay(int delay)
		{

			return delay + 3;
		}

		/// <summary>
		/// Returns the price unchanged, the same as Strength below. The wrappers only label the
		/// arguments in the tables.
		/// </summary>
		static int Price(int price)
		{
			return price;
		}

		static float Strength(float strength)
		{
			return strength;
		}
	}
}

/*
 * Represents a placed tower: its sprites, its position in an upgrade chain, and the bullet values
 * taken from the current upgrade. The upgrade queries compare the next entry's price with the
 * money available, and UpgradeTower moves to that entry and refreshes the sprite and bullet data.
 * Lightning towers also build a pool of bolt sprites in InitializeLightning, which doLightning
 * lays out along a randomly bent path and endLightning hides. InitializeLightning must run first
 * because it creates the random generator, the generation count and the sprites.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CocosSharp;
using Jeepers.Utils;
using Microsoft.Xna.Framework;

namespace Jeepers.Model
{
	public class Tower
	{
		public Random m_random;
		public List<CCSprite> lightningBolt;
		
		public int m_iGen;
		public CCFiniteTimeAction currentAction;
		public CCSprite towerSprite;
		public CCSprite turretBaseSprite;
		public int initialPrice;
		public bool isTowerSold;
		public int upgradeIndex;
		public List<TowerUpgrade> upgrades;
		public string bulletFileName;
		public float bulletStrength;
		public int towerTypeIndex;
		public int typeTag;
		public CCPoint homePoint;
		public bool isLightning;
		public int gameBoardIndex;
		public bool isTowerUp;
        public int allowableBulletsToFire;



		/// <summary>
		/// Replaces towerSprite with one built from the first frame of a sprite sheet, placed at
		/// the board's top-right corner, and runs the sheet's animation either forever or once.
		/// </summary>
		public void ConfigureAnimation(string plist, int iFrameCount, float fDuration, bool bForever)
		{
            CCSize size = GameVars.gameBoardSize;
			CCSpriteSheet spriteSheet = SpriteUtils.GetSpriteSheet(plist);
			towerSprite = new CCSprite(spriteSheet.Frames[0]);
			towerSprite.Position = new CCPoint(size.Width, size.Height);
			CCAnimation animation = new CCAnimation(spriteSheet, fDuration);
			towerSprite.RunAction(bForever ? new CCRepeatForever(new CCAnimate(animation)) : new CCSequence(new CCAnimate(animation)));
		}

		/// <summary>
		/// Starts at upgrade 0 and copies its sprites and bullet data; with an empty list, only the
		/// upgrades, home point and board index are set.
		/// </summary>
		public Tower(int tagType, CCPoint ptHomePoint, List<TowerUpgrade> lstUpgrades, int iGameboardIndex, bool bTowerUp, int iNumberAvailableBullets)
		{
			upgrades = lstUpgrades;//upgrades that this tower provides
			upgradeIndex = 0;
		    homePoint = ptHomePoint;
			gameBoardIndex = iGameboardIndex;
			if (upgrades.Count > 0)
			{
				isLightning = upgrades[0].isLightning;
				typeTag = tagType;
				towerSprite = new CCSprite(upgrades[upgradeIndex].towerFileName);
                turretBaseSprite = new CCSprite(upgrades[upgradeIndex].turretBaseFileName);
				bulletStrength = upgrades[upgradeIndex].bulletStrength;
				bulletFileName = upgrades[upgradeIndex].bulletFileName;
				isTowerSold = false;
            }
		}

        public void ResetPlaySoundFlags()
		{
			for(int i = 0; i < upgrades.Count; i++)
			{
				upgrades [i].playingEffect = false;
			}
		}

		public void InitializeLightning()
		{
			if(isLightning)
			{
				m_iGen = 5;
				m_random = new Random();

				// With m_iGen at 5 this makes 2^5 = 32 bolt sprites, one for each segment
				// doLightning produces. The tags run 0, 100, 101 and so on, because each new tag
				// is assigned after the sprite that uses the previous one.
				lightningBolt  = new List<CCSprite>((int) Math.Pow(2,m_iGen));
				int index = 100;
				int zOrder = 0;
				int tag = 0;
				for(int i = 0; i < Math.Pow(2,m_iGen); i++)
				{
					lightningBolt.Add(new CCSprite(bulletFileName));
					lightningBolt [i].Visible = false;
					lightningBolt [i].Tag = tag;
					towerSprite.AddChild(lightningBolt[i],zOrder);
					tag = index++;
				}
			}
		}

		/// <summary>
		/// True only when another upgrade exists and its price does not exceed iMoney; at the last
		/// upgrade the result is false whatever the money.
		/// </summary>
		public bool CanUpgrade(int iMoney)
		{
			if(upgradeIndex + 1 < upgrades.Count)
			{		
				if(upgrades [upgradeIndex + 1].price <= iMoney)
				{
					return true;
				}
				else
				{
					return false;
				}
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// Returns 0 when the tower is already at its last upgrade.
		/// </summary>
		public int GetNextUpgradeCost()
		{
			if(upgradeIndex + 1 < upgrades.Count)
			{
				return (upgrades [upgradeIndex + 1].price);
			}
			else
			{
				return 0;
			}
		}

		/// <summary>
		/// Returns the price of the current upgrade level, not the next one.
		/// </summary>
		public int GetNextSaleValue()
		{
			return (upgrades [upgradeIndex].price);
		}

		/// <summary>
		/// There is no bounds check, so callers need CanUpgrade to return true first or the list
		/// indexer throws. The turret base sprite is left unchanged.
		/// </summary>
		public void UpgradeTower()
		{
			upgradeIndex++;
			bulletStrength = upgrades [upgradeIndex].bulletStrength;
			bulletFileName = upgrades [upgradeIndex].bulletFileName;
            towerSprite = new CCSprite(upgrades[upgradeIndex].towerFileName);
			isLightning = upgrades [upgradeIndex].isLightning;
		}

		/// <summary>
		/// Returns a uniform value in [fMin, fMax) from the generator that InitializeLightning
		/// creates.
		/// </summary>
		public double GetRandomNumber(float fMin, float fMax)
		{
            return m_random.NextDouble() * (fMax - fMin) + fMin;
		}

		/// <summary>
		/// Rotates the vector 90 degrees counterclockwise: (3, 1) becomes (-1, 3).
		/// </summary>
		public static Vector2 Perpendicular(Vector2 original)
		{
			return new Vector2 (-original.Y,original.X);
		}

		public void endLightning()
		{
			// The count of 32 matches the pool that InitializeLightning builds when m_iGen is 5.
			for (int i = 0; i < 32; i++) 
            {
				lightningBolt[i].Visible = false;
			}
		}

		/// <summary>
		/// Uses midpoint displacement: each generation splits every segment at its midpoint, pushed
		/// sideways by a random amount within plus or minus offsetAmount, and then halves the
		/// offset. Five generations turn 1 segment into 32, and an offset of 40 shrinks to 20, 10,
		/// 5 and 2.5.
		/// </summary>
		public void doLightning(Vector2 startPoint, Vector2 endPoint, float offsetAmount) 
        {
			List<Segment> segList_Prev = new List<Segment>(), segList_Next = new List<Segment>();
			Vector2 splitPoint = new Vector2 (0, 0);

			segList_Prev.Add (new Segment (startPoint, endPoint));

			for (int i = 0; i < m_iGen; i ++) 
            {
				while (segList_Prev.Count > 0) 
                {
					startPoint = segList_Prev [0].startPoint;
					endPoint   = segList_Prev [0].endPoint;
					float perturb = (float)GetRandomNumber (-offsetAmount, offsetAmount);
					segList_Prev.RemoveAt (0);
					splitPoint = (startPoint + endPoint) / 2; //Point of attachment for new lightning segments
                    splitPoint = splitPoint + Perpendicular(Vector2.Normalize(endPoint - startPoint)) * perturb; //Calculate perturbed point
					segList_Next.Add (new Segment (startPoint, splitPoint));
					segList_Next.Add (new Segment (splitPoint, endPoint));
				}
				segList_Prev = segList_Next.ToList ();
				segList_Next.Clear ();
                offsetAmount = offsetAmount / 2;//Stays closer to main arc
			}

			// Set each newly pushed back Segment to its respective bolt sprite
			for (int i = 0; i < Math.Pow(2,m_iGen); i++) 
            {
				lightningBolt[i].Visible = true;
			}
			int j = 0;
            foreach (Segment seg in segList_Prev)
            {
				Vector2 midPoint = new Vector2 (0, 0);
				Vector2 startPt = new Vector2 (seg.startPoint.X, seg.startPoint.Y);
				Vector2 endPt   = new Vector2 (seg.endPoint.X, seg.endPoint.Y);

				//Stretch the sprite to reach the end of the Segment
                Vector2 newDiff = endPt - startPt;
                midPoint = (startPt + endPt) / 2;                
                // The sprite is centred on the segment and its X scale is set to the segment's
                // length.
                lightningBolt[j].ScaleX = Vector2.Distance(startPt,endPt);
                lightningBolt[j].Position = new CCPoint(midPoint.X, midPoint.Y);//Draw between points

				//Angle it towards its endpoint
				float angle = 90 + (float)(Math.Atan2(newDiff.X,newDiff.Y) * 57.29577951);//180/PI
                lightningBolt[j].Rotation = angle;

				j ++;
			}
		}
	}
}

using CocosSharp;

namespace Jeepers.Model
{
	/// <summary>
	/// A projectile fired by a tower: moved from ptFrom to ptTo, spent when it hits.
	/// </summary>
	public class Bullet
	{
		public CCSprite sprite;
		public int tag;
		public int zOrder;
		public string ammoName;
		public CCPoint ptFrom;
		public CCPoint ptTo;
		public bool isLightning;
		public bool isFire;
		public bool isGlue;
		public bool isSpent;
		public float strength;
		public CCLayer parentLayer;
	}
}

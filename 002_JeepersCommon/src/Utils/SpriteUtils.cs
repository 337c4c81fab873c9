/*
 * Keeps one CCSpriteSheet per name in a static dictionary: the first request builds it from the
 * name plus ".plist", and every later request returns that same object.
 */
using System.Collections.Generic;
using CocosSharp;

namespace Jeepers.Utils
{
	public static class SpriteUtils
	{
		private static readonly Dictionary<string, CCSpriteSheet> m_spriteSheets = new Dictionary<string, CCSpriteSheet>();

		/// <summary>
		/// The sprite sheet name + ".plist", loaded once and kept.
		/// </summary>
		public static CCSpriteSheet GetSpriteSheet(string name)
		{
			CCSpriteSheet spriteSheet;
			if (!m_spriteSheets.TryGetValue(name, out spriteSheet))
			{
				spriteSheet = new CCSpriteSheet(name + ".plist");
				m_spriteSheets[name] = spriteSheet;
			}
			return spriteSheet;
		}
	}
}

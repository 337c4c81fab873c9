using System;
using System.Collections.Generic;
using CocosSharp;
using Jeepers.Model;

namespace Jeepers.Utils
{
	public static class SpriteUtils
	{
		private static readonly Dictionary<string, CCSpriteSheet> m_spriteSheets = new Dictionary<string, CCSpriteSheet>();
		private static readonly object m_lock = new object();

		/// <summary>
		/// The sprite sheet name + ".plist", loaded once and kept.
		/// </summary>
		public static CCSpriteSheet GetSpriteSheet(string name)
		{
			lock (m_lock)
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
}

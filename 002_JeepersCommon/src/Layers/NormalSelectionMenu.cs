/*
 * Shows one menu from a list at a time and steps through them with forward and back, both of which
 * stop at either end.
 */
using System.Collections.Generic;
using CocosSharp;

namespace Jeepers.Layers
{
	public class NormalSelectionMenu : CCLayer
	{
		private List<CCMenu> menus;
		int menuIndex;

		public NormalSelectionMenu(List <CCMenu> items, int cols, int rows, CCPoint padding)
		{
			menus = items;

			if (menus.Count > 0) {
				menuIndex = 0;
				this.AddChild(menus[0],10);
			}

		}

		public void forward()
		{
			if (menuIndex < menus.Count - 1) {
				menuIndex++;
				// The current menu is removed before the next one is added, so only one menu is a
				// child at a time.
				this.RemoveAllChildren(true);
				this.AddChild(menus[menuIndex],10);
			}
		}

		public void back()
		{
			if ((menuIndex - 1) >= 0) {
				menuIndex--;
				this.RemoveAllChildren(true);
				this.AddChild(menus[menuIndex],10);
			}
		}
	}
}

/*
 * Shows a titled message screen with tower flags and an OK button. One constructor lays out plain
 * centred text at size 23; the other uses size 25 and passes a power icon and an activator icon
 * through to AddCenteredMessageWithIcons.
 */
using CocosSharp;
using Jeepers.Model;
using Jeepers.Control;

namespace Jeepers.Classes
{
	class InGameMessageLayer : StandardMenuLayer
	{
        public InGameMessageLayer (string title, string message): base(true)
		{
			int titleFontSize = 40;

            AddBackground(false);
		    ShowMenuTitle(title, titleFontSize);
            ShowTowerFlags();
            DecorateForChristmas();
            AddCenteredMessage(message, 23, 350, 250);

            ShowOKButton();
        }
        public InGameMessageLayer(string title, string message, string powerIcon, string activatorIcon) : base(true)
        {
            int titleFontSize = 40;

            AddBackground(false);
            ShowMenuTitle(title, titleFontSize);
            ShowTowerFlags();
            DecorateForChristmas();
            AddCenteredMessageWithIcons(message, 25, 350, 250, powerIcon, activatorIcon);

            ShowOKButton();
        }
    }
}

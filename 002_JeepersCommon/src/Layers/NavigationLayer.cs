/*
 * Builds an overlay layer with a home button in the top-right corner and back and forward arrows
 * near the bottom. Each button is wired to a callback the caller supplies. The constructor
 * registers a touch listener first and then builds the buttons. The arrows share one menu and the
 * home button sits in another, so the two can be positioned separately. The color string picks the
 * arrow artwork, and both arrows pulse by tinting between grey and full colour.
 */
using System;
using CocosSharp;
using Microsoft.Xna.Framework;
using Jeepers.Model;

namespace Jeepers.Layers
{
	class NavigationLayer:CCLayer
	{
		public NavigationLayer (Action<Object> actionMainMenu, Action<Object> actionBack,Action<Object> actionForward,string color)
		{
			CreateTouchListener ();
			ShowNavigationButtons (actionMainMenu,actionBack,actionForward,color);
		}

		public void ShowNavigationButtons (Action<Object> actionMainMenu, Action<Object> actionBack, Action<Object> actionForward,string color )
		{
			
			var spriteNormalHomeMenu = new CCSprite(GameVars.homeMenuIcon);
			var spriteSelectedHomeMenu = new CCSprite(GameVars.homeMenuIcon);
			CCSprite spriteNormalLeftArrow;
			CCSprite spriteSelectedLeftArrow;
			CCSprite spriteNormalRightArrow1;
			CCSprite spriteSelectedRightArrow1;

			// Matching is exact and case-sensitive. "YELLOW" picks the special arrow set, while
			// "BLUE" and any other value, null included, use the main set.
			switch (color)
			{
			case "BLUE":
				spriteNormalLeftArrow = new CCSprite(GameVars.buttonMainLeftNavigationArrow);
				spriteSelectedLeftArrow = new CCSprite(GameVars.buttonMainLeftNavigationArrowPressed);
 				spriteNormalRightArrow1 = new CCSprite(GameVars.buttonMainRightNavigationArrow);
				spriteSelectedRightArrow1 = new CCSprite(GameVars.buttonMainRightNavigationArrowPressed);
				break;
				
			case "YELLOW":
				spriteNormalLeftArrow = new CCSprite(GameVars.buttonSpecialLeftNavigationArrow);
				spriteSelectedLeftArrow = new CCSprite(GameVars.buttonSpecialLeftNavigationArrowPressed);
 				spriteNormalRightArrow1 = new CCSprite(GameVars.buttonSpecialRightNavigationArrow);
				spriteSelectedRightArrow1 = new CCSprite(GameVars.buttonSpecialRightNavigationArrowPressed);
				break;
				
			default:
				spriteNormalLeftArrow = new CCSprite(GameVars.buttonMainLeftNavigationArrow);
				spriteSelectedLeftArrow = new CCSprite(GameVars.buttonMainLeftNavigationArrowPressed);
 				spriteNormalRightArrow1 = new CCSprite(GameVars.buttonMainRightNavigationArrow);
				spriteSelectedRightArrow1 = new CCSprite(GameVars.buttonMainRightNavigationArrowPressed);
				break;

			}

			// The selected sprite is passed twice, so it serves as both the selected and the
			// disabled image.
			CCMenuItem menuHome = new CCMenuItemImage (spriteNormalHomeMenu,spriteSelectedHomeMenu, spriteSelectedHomeMenu, actionMainMenu);
			CCMenuItem menuBack = new CCMenuItemImage (spriteNormalLeftArrow,spriteSelectedLeftArrow, spriteSelectedLeftArrow, actionBack);
			CCMenuItem menuForward = new CCMenuItemImage (spriteNormalRightArrow1,spriteSelectedRightArrow1, spriteSelectedRightArrow1, actionForward);

			menuBack.Tag = 201;
			menuForward.Tag = 202;

			float fadeIn_time = 1f;
			// Each tint lasts one second, so a full grey-and-back pulse takes two seconds. Each
			// arrow gets its own action objects because one action instance drives one target.
			CCFiniteTimeAction fadeOut = new CCTintTo(fadeIn_time, 128,128, 128);
			CCFiniteTimeAction fadeIn = new CCTintTo(fadeIn_time, 255,255, 255);

			CCFiniteTimeAction fadeOut1 = new CCTintTo(fadeIn_time, 128,128, 128);
			CCFiniteTimeAction fadeIn1 = new CCTintTo(fadeIn_time, 255,255, 255);

			CCAction animButton = new CCRepeatForever(new CCSequence(fadeOut, fadeIn));
			CCAction animButton1 = new CCRepeatForever(new CCSequence(fadeOut1, fadeIn1));
			spriteNormalLeftArrow.RunAction(animButton);
			spriteNormalRightArrow1.RunAction(animButton1);

			CCMenu navigationMenuFull = new CCMenu();
			CCMenu menuHomeOnly = new CCMenu();
			menuHomeOnly.AddChild(menuHome,10,0);
			// This replaces the tag 201 set above, so the back arrow ends up with tag 110 and the
			// forward arrow with tag 120.
			menuBack.Tag = 110;
			navigationMenuFull.AddChild(menuBack,10,0);
			menuForward.Tag = 120;
			navigationMenuFull.AddChild(menuForward,10,0);
			// The two arrows are spaced 520 apart, and the pair is then centred on (400,80).
			navigationMenuFull.AlignItemsHorizontally(520f);
			navigationMenuFull.Position = new CCPoint(400,80);
			// Keeps the home button 44 units in from the top and right edges of the board.
			menuHomeOnly.Position = new CCPoint(GameVars.gameBoardSize.Width-44,GameVars.gameBoardSize.Height-44);

			navigationMenuFull.Tag = 210;
			AddChild (navigationMenuFull,1000);
			
			menuHomeOnly.Tag = 310;
			AddChild (menuHomeOnly,1000);
		}

		private void CreateTouchListener()
		{
			var touchListener= new CCEventListenerTouchOneByOne();
			touchListener.IsSwallowTouches = true;	
			
			// Returning false means this listener never claims a touch, so swallowing does not
			// apply and touches pass on to other listeners.
			touchListener.OnTouchBegan = (touch, touchEvent) =>
			{
				return false;
			};
			AddEventListener(touchListener);
		}
		
	}
}

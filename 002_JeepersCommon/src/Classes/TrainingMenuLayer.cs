using System;
using CocosSharp;
using Jeepers.Model;
namespace Jeepers.Classes
{
	internal class TrainingMenuLayer : CCLayer
	{
		public CCMenu menu;

		public TrainingMenuLayer()
		{
			menu = new CCMenu();
		}

		public void md_AddMenuItem(string sButtonName, Action<object> callbackFunction, int iIndex)
		{
			var cCLabel = new CCLabel(sButtonName, GameVars.standardLabelFontC, 10f, CCLabelFormat.SystemFont);
			CCMenuItem cCMenuItem = new CCMenuItemLabel(cCLabel, callbackFunction);
			cCLabel.RunAction(new CCTintTo(1f, byte.MaxValue, byte.MaxValue, 0));
			cCMenuItem.Tag = iIndex;
			menu.AddChild(cCMenuItem, 100);
		}

		public override void OnEnter()
		{
			base.OnEnter();
			Schedule(schedUpdate, 2f);
		}

		public void schedUpdate(float dt)
		{
		}
	}
}

/*
 * Holds a CCMenu that md_AddMenuItem fills with small text items, each tinting to yellow over one
 * second and tagged by index; once the layer enters, schedUpdate is scheduled every two seconds.
 */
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
			var buttonLabel = new CCLabel(sButtonName, GameVars.standardLabelFontC, 10f, CCLabelFormat.SystemFont);
			CCMenuItem menuItem = new CCMenuItemLabel(buttonLabel, callbackFunction);
			buttonLabel.RunAction(new CCTintTo(1f, 255, 255, 0));
			menuItem.Tag = iIndex;
			menu.AddChild(menuItem, 100);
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

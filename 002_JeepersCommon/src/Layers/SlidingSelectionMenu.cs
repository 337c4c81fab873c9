/*
 * Lays a list of menus out as a paged grid and lets the user swipe between pages horizontally or
 * vertically. initSlidingMenu adds the menus as children and calls one of the grid builders. The
 * builder positions each menu and counts pages into iPageCount. The touch handlers drag the whole
 * layer with the finger, then on release snap to the current page or a neighbouring one. A touch
 * that never moves activates the menu item under it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CocosSharp;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Jeepers.Model;

namespace Jeepers.Layers
{
	public class SlidingSelectionMenu : CCLayer
	{
		private CCMenuItemImage selectedItem;
		private CCPoint padding;
		private CCPoint menuOrigin;
		private CCPoint touchOrigin;
		private CCPoint touchStop;
		/// <summary>
		/// Zero-based index of the last page, not the number of pages.
		/// </summary>
		public int iPageCount;
		public int iCurrentPage;
		private bool bMoving;
		private bool bSwipeOnlyOnMenu;
		private bool bVerticalPaging;
		private float fMoveDelta;
		private float fMoveDeadZone;
		private float fAnimSpeed;

		private List<CCMenu> menus;

		public SlidingSelectionMenu()
		{
			CreateTouchListener();
		}

		public void initSlidingMenu(List <CCMenu> items, int cols, int rows, CCPoint pos, CCPoint pad, bool vertical, int iPage)
		{
			this.menus = items;

			for (int i = 0; i < items.Count(); i++)
			{
				// Z-order and tag both equal the list index. The grid builders walk Children and
				// treat each child menu as one grid cell.
				this.AddChild(items[i],i,i);
			}
			
			this.padding = pad;
			this.iCurrentPage = iPage;
			this.bMoving = false;
			this.bSwipeOnlyOnMenu = false;
			this.menuOrigin = pos;
			// A swipe must travel more than 10 units before it can change the page.
			this.fMoveDeadZone = 10;
			this.bVerticalPaging = vertical;
			this.fAnimSpeed = 1.0f;

			if (bVerticalPaging)
			{
				buildGridVertical(cols,rows,this.padding);
			}
			else{
				buildGrid(cols,rows,this.padding);
			}
		}

		private void buildGrid(int cols, int rows, CCPoint padding)
		{
			var itemsNode = this.Children;
			CCSize pageSize = GameVars.gameBoardSize;
			int iCol = 0;
			int iRow = 0;

			foreach (CCMenu node in itemsNode)
			{
				// Cells start at the board centre and step right by padding.X per column and down
				// by padding.Y per row. Each page is shifted one board width to the right. With
				// cols 2, rows 1 and four menus, the cells land on pages 0,0,1,1 and iPageCount
				// ends at 1 after the correction below.
				node.Position = new CCPoint(this.Position.X + pageSize.Width / 2 + iCol * padding.X + iPageCount*pageSize.Width, this.Position.Y + pageSize.Height / 2 - iRow * padding.Y);
				iCol++;
				if (iCol == cols)
				{
					iCol = 0;
					iRow++;
					
					if (iRow == rows)
					{
						iPageCount++;
						iCol = 0;
						iRow = 0;
					}
				}
			}
			if (iPageCount > 0 && iCol == 0 && iRow == 0) // the last page is full: no empty page after it
				iPageCount--;
			
			// just incase we want to set the pages position while its empty use this.
			if (iCurrentPage != 0)
			{
				// remember the last animation speed
				float tmpAniSpeed = this.fAnimSpeed;
				// A zero speed gives the move a zero duration, so the layer jumps straight to the
				// starting page.
				this.fAnimSpeed = 0.0f;
				moveToCurrentPage();
				this.fAnimSpeed = tmpAniSpeed;
			}
		}

		private void buildGridVertical(int cols, int rows, CCPoint padding)
		{
			var itemsNode = this.Children;
			CCSize szPage = GameVars.gameBoardSize;
			int iCol = 0;
			int iRow = 0;
			
			foreach (CCMenu node in itemsNode)
			{
				// Vertical pages stack upward, one board height apart, with no centring offset.
				node.Position = new CCPoint(this.Position.X + iCol * padding.X, this.Position.Y - iRow * padding.Y + iPageCount * szPage.Height);
				iCol++;
				if (iCol == cols) // new line
				{
					iCol = 0;
					iRow++;
					
					if (iRow == rows) // new page
					{
						iPageCount++;
						iCol = 0;
						iRow = 0;
					}
				}
			}
			if (iPageCount > 0 && iCol == 0 && iRow == 0) // the last page is full: no empty page after it
				iPageCount--;
			
			// just incase we want to set the pages position while its empty use this.
			if (iCurrentPage != 0)
			{
				// remember the last animation speed
				float tmpAniSpeed = this.fAnimSpeed;
				this.fAnimSpeed = 0.0f;
				moveToCurrentPage();
				this.fAnimSpeed = tmpAniSpeed;
			}
		}

		private void CreateTouchListener()
		{
			var touchListener= new CCEventListenerTouchAllAtOnce();
			touchListener.OnTouchesMoved = HandleTouchesMoved;
			touchListener.OnTouchesBegan = HandleTouchesBegan;
			touchListener.OnTouchesEnded = HandleTouchesEnded;
			touchListener.OnTouchesCancelled = HandleTouchesCancelled;
			AddEventListener(touchListener);
		}

		private CCMenuItemImage GetItemWithinTouch(CCTouch touch)
		{
			CCPoint location = touch.Location;
			foreach (CCMenu node in this.Children)
			{
				
				var pos = location;
				foreach (var selectedNode in node.Children)
				{
					// The item's box is converted to world coordinates before it is tested against
					// the touch location; the first hit in child order wins.
					var box = selectedNode.BoundingBoxTransformedToWorld;
					if (CCRect.ContainsPoint(ref box, ref pos))
					{
						return (CCMenuItemImage)selectedNode;
					}
				}
				
				
			}
			
			return null;
		}


		private void HandleTouchesBegan(List<CCTouch> arg1, CCEvent arg2)
		{
			// Only the first touch is tracked, and its start point is the origin for measuring
			// drag distance.
			this.touchOrigin = arg1[0].Location;
			selectedItem = GetItemWithinTouch(arg1[0]);
			if (selectedItem != null)
			{
				selectedItem.Selected = true;
			}

		}



		void HandleTouchesMoved (List<CCTouch> touches, CCEvent touchEvent)
		{
			this.touchStop = touches[0].Location;
			this.fMoveDelta = this.bVerticalPaging ? this.touchStop.Y - this.touchOrigin.Y : this.touchStop.X - this.touchOrigin.X;
			// The layer follows the finger from the current page's resting position. Any move
			// event marks the touch as a drag, so it will not activate an item on release.
			Position = GetPositionOfCurrentPageWithOffset(fMoveDelta);
			bMoving = true;
		}

		void HandleTouchesEnded (List<CCTouch> arg1, CCEvent arg2)
		{
			if (selectedItem != null)
			{
				selectedItem.Selected = false;
			}
			if (this.bMoving)
			{
				this.bMoving = false;
				
				// just return back to position of the page if we have a one or zero page menu
				if (iPageCount > 0 && (fMoveDeadZone < Math.Abs(fMoveDelta)))
				{
					// Dragging left (or down) goes to the next page, and iCurrentPage stays within
					// 0..iPageCount. For example, at page 0 with iPageCount 1, a drag of -40 moves
					// to page 1, while a drag of -8 snaps back.
					bool isMovingForward = fMoveDelta < 0;
					if (isMovingForward && iPageCount > iCurrentPage)
					{
						iCurrentPage++;
					}
					else if (!isMovingForward && iCurrentPage > 0)
					{
						iCurrentPage--;
					}
				}
				
				moveToCurrentPage();
			}
			else
			{
				if (selectedItem != null)
				{
					selectedItem.Selected = false;
					selectedItem.Activate();
				}
			}
		}

		public void moveToCurrentPage()
		{
			// At speed 1.0 the move lasts a quarter of a second.
			CCAction action = new CCMoveTo((float)(fAnimSpeed * 0.25), GetPositionOfCurrentPage());
			RunAction(action);
		}
		
		public void HandleTouchesCancelled (List<CCTouch> arg1, CCEvent arg2)
		{
			if (this.selectedItem != null)
			{
				this.selectedItem.Selected = false;
			}
		}

		public CCPoint GetPositionOfCurrentPage()
		{
			if (bVerticalPaging)
			{
				return new CCPoint(menuOrigin.X, menuOrigin.Y - iCurrentPage * GameVars.gameBoardSize.Height);
			}
			else{
				// Shifts the layer left by half a board plus one board per page, which cancels the
				// half-board offset used when placing cells. With menuOrigin (W/2,H/2), page 1
				// puts the layer at (-W,0).
				return new CCPoint(menuOrigin.X - (GameVars.gameBoardSize.Width / 2) - iCurrentPage*GameVars.gameBoardSize.Width,menuOrigin.Y - GameVars.gameBoardSize.Height/2);
			}
			
		}
		
		public CCPoint GetPositionOfCurrentPageWithOffset(float offset)
		{
			if (bVerticalPaging)
			{
				return new CCPoint(menuOrigin.X, menuOrigin.Y- iCurrentPage * GameVars.gameBoardSize.Height + offset);
			}
			else{
				return new CCPoint(menuOrigin.X - (GameVars.gameBoardSize.Width / 2) - iCurrentPage*GameVars.gameBoardSize.Width + offset,menuOrigin.Y - GameVars.gameBoardSize.Height/2);
			}
		}
		
		public bool IsSwipingOnMenuOnlyEnabled()
		{
			return bSwipeOnlyOnMenu;
		}
		
		public void SetSwipingOnMenuOnly(bool bValue)
		{
			bSwipeOnlyOnMenu = bValue;
		}
		
		public float GetSwipeDeadZone()
		{
			return fMoveDeadZone;
		}
		
		public void SetSwipeDeadZone(float fValue)
		{
			// Takes effect on the next release, because HandleTouchesEnded reads the value then.
			fMoveDeadZone = fValue;
		}
		
		public bool IsVerticallyPaged()
		{
			return bVerticalPaging;
		}
		
		public void SetVerticalPaging(bool bValue)
		{
			// Changes only how dragging and snapping behave; the grid already laid out is not
			// rebuilt.
			bVerticalPaging = bValue;
		}
	}
}

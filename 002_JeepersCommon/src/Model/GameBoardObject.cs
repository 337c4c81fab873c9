/*
 * Holds the state of one game-board square: its screen centre, its index in the board, and flags
 * for whether a tower may be placed or already stands there and whether the square is a roadblock
 * or pathway tile.
 */
using System.Collections.Generic;
using CocosSharp;
using CocosDenshion;
using Microsoft.Xna.Framework;

namespace Jeepers.Model
{
    public class GameBoardOjbect
    
    {
        
            public List<int> m_lstTowerIndices;
            public List<int> m_lstPathwayTileIndices;
            public List<int> m_lstCreaturePathIndices;
            public CCPoint pos;
            public int indexToParent;
            public bool towerAllowed;
            public bool m_bIsRoadBlock;
            public bool m_bIsPathwayTile;
            public int m_iIndexToGameBoard;
            public bool m_bIsUpgradable;
            public bool towerExists;
            public bool m_bIsCornerStone;
            public bool hasGlowSquare;


            /// <summary>
            /// m_bIsUpgradable starts true and the other flags start false; the three index lists
            /// stay null.
            /// </summary>
            public GameBoardOjbect()
            {
                m_iIndexToGameBoard = 0;
                pos = new CCPoint(0, 0);
                indexToParent = 0;
                towerAllowed = false;
                m_bIsRoadBlock = false;
                m_bIsPathwayTile = false;
                towerExists = false;
                m_bIsUpgradable = true;
                hasGlowSquare = false;
            }
    }
}

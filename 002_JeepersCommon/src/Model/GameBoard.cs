/*
 * Models a level's 6-row by 11-column tile grid and the lists of tile indices that say what sits
 * where. The constructor lays out tiles 1 to 66 row by row after a blank entry at position 0, so
 * each tile's number equals its list index. Level setup fills the index lists through the
 * md_Initialize and md_Put methods, and the Put methods also add each index to roadblockIndices.
 * ReInitializeGameObjects then clears each tile's tower, roadblock and pathway flags and sets them
 * again from the lists, so it has to run after the lists are filled. The lists are only appended
 * to, so repeating a call duplicates entries.
 */
using System;
using System.Collections.Generic;
using CocosSharp;
using CocosDenshion;
using Microsoft.Xna.Framework;
using Jeepers.Model;

namespace Jeepers.Model
{
    public class GameBoard
    {
        /// <summary>
        /// Index 0 is a blank placeholder and tiles 1 to 66 follow, so gameBoardObjects[n] is tile
        /// n.
        /// </summary>
        public List<GameBoardOjbect> gameBoardObjects;
        public List<int> m_lstTowerIndices;
        /// <summary>
        /// Holds one Pathway per tile in the order the indices were given; that order is what
        /// ReInitializeGameObjects compares when it sets rotation.
        /// </summary>
        public List<Pathway> pathwayTileIndices;
        public List<int> creaturePathIndices;
        /// <summary>
        /// Collects every index passed to md_InitializeRoadblockIndices or any md_Put method, plus
        /// the chest index; ReInitializeGameObjects flags each of these tiles as a roadblock.
        /// </summary>
        public List<int> roadblockIndices;
        public List<int> m_lstHardRoadblockIndices;
        public List<int> m_lstSpecialIceBlueRoadblockIndices;
        public List<int> m_lstSpecialWhiteRoadblockIndices;
        public List<int> m_lstSpecialYellowRoadblockIndices;
        public List<int> m_lstSpecialRedRoadblockIndices;
        public List<int> m_lstSpecialSecretRoadblockIndices;
        public List<int> m_lstSpecialHeartLifeUpRoadblockIndices;
        public List<int> m_lstSpecialBlueRoadblockIndices;
        public List<int> m_lstSpecialKeyRoadblockIndices;
        public List<int> m_lstSpecialChestRoadblockIndices;
        public List<int> m_lstLargeRoadblockIndices;
        public int m_iGameBoardTileWidth;
        public int m_iGameBoardTileHeight;
        /// <summary>
        /// When true, ReInitializeGameObjects sets each Pathway's m_bRotate from the step between
        /// consecutive path tiles.
        /// </summary>
        public bool m_bIsPathwayTileRotatable;

        /// <summary>
        /// Each element is read with GetValue and unboxed with (int), so the array must hold ints.
        /// Any other element type throws InvalidCastException, and a multidimensional array makes
        /// GetValue(int) throw. Every md_ method below reads its array the same way.
        /// </summary>
        public void md_InitializeTowerIndices( Array arrrayIndicies)
        {
            for ( int i = 0; i < arrrayIndicies.Length; i++)
            {
                m_lstTowerIndices.Add((int)arrrayIndicies.GetValue(i));
            }
        }
        /// <summary>
        /// Wraps each index in a new Pathway and also appends it to creaturePathIndices, so the two
        /// lists grow in step and in the same order.
        /// </summary>
        public void md_InitializeCreatureAndPathwayTileIndices(Array arrrayIndicies)
        {
            int iPwGB_Index;
            Pathway pw;
            for (int i = 0; i < arrrayIndicies.Length; i++ )
            {
                pw = new Pathway();
                iPwGB_Index = (int)arrrayIndicies.GetValue(i);
                pw.m_iPwGB_Index = iPwGB_Index;
                pathwayTileIndices.Add( pw );
                creaturePathIndices.Add(iPwGB_Index);               
            }
        }
        /// <summary>
        /// Fills only the pathway list; creature path indices come separately from
        /// md_InitializeCreaturePathIndices.
        /// </summary>
        public void md_InitializePathwayTileIndices(Array arrrayIndicies)
        {
            int iPwGB_Index = 0;
            Pathway pw;
            for (int i = 0; i < arrrayIndicies.Length; i++)
            {
                pw = new Pathway();
                iPwGB_Index = (int)arrrayIndicies.GetValue(i);
                pw.m_iPwGB_Index = iPwGB_Index;
                pathwayTileIndices.Add( pw );
            }
        }
        public void md_InitializeCreaturePathIndices(Array arrrayIndicies)
        {
            for (int i = 0; i < arrrayIndicies.Length; i++)
            {
                creaturePathIndices.Add((int)arrrayIndicies.GetValue(i));
            }
        }
        /// <summary>
        /// Adds indices to roadblockIndices alone, without a special-type list.
        /// </summary>
        public void md_InitializeRoadblockIndices(Array arrrayIndicies)
        {
            for (int i = 0; i < arrrayIndicies.Length; i++)
            {
                roadblockIndices.Add((int)arrrayIndicies.GetValue(i));
            }
        }
        /// <summary>
        /// Records hard roadblocks only. Unlike md_PutHardRoadblocks, it leaves roadblockIndices
        /// untouched, so ReInitializeGameObjects will not flag these tiles.
        /// </summary>
        public void md_InitializeHardRoadblockIndices(Array arrrayIndicies)
        {
            for (int i = 0; i < arrrayIndicies.Length; i++)
            {
                m_lstHardRoadblockIndices.Add((int)arrrayIndicies.GetValue(i));
            }
        }
        /// <summary>
        /// Adds each index to both the hard list and roadblockIndices. The early return on an empty
        /// array changes nothing, since the loop would not run anyway; the same holds for the other
        /// Put methods.
        /// </summary>
        public void md_PutHardRoadblocks( Array arrrayIndicies)
        {
            if (arrrayIndicies.Length <= 0) return;

            for (int i = 0; i < arrrayIndicies.Length; i++)
            {
                m_lstHardRoadblockIndices.Add((int)arrrayIndicies.GetValue(i));
                roadblockIndices.Add((int)arrrayIndicies.GetValue(i));
            }
        }
        public void md_InitializeSpecialYellowRoadblockIndices(Array arrrayIndicies)
        {
            for (int i = 0; i < arrrayIndicies.Length; i++)
            {
                m_lstSpecialYellowRoadblockIndices.Add((int)arrrayIndicies.GetValue(i));
            }
        }
        /// <summary>
        /// Yellow counterpart of md_PutHardRoadblocks: the yellow list plus roadblockIndices.
        /// </summary>
        public void md_PutMoneyUps(Array arrrayIndicies)
        {
            if (arrrayIndicies.Length <= 0) return;

            for (int i = 0; i < arrrayIndicies.Length; i++)
            {
                m_lstSpecialYellowRoadblockIndices.Add((int)arrrayIndicies.GetValue(i));
                roadblockIndices.Add((int)arrrayIndicies.GetValue(i));
            }
        }


        public void md_InitializeSpecialBlueRoadblockIndices(Array arrrayIndicies)
        {
            for (int i = 0; i < arrrayIndicies.Length; i++)
            {
                m_lstSpecialBlueRoadblockIndices.Add((int)arrrayIndicies.GetValue(i));
            }
        }
        /// <summary>
        /// Blue counterpart: the blue list plus roadblockIndices.
        /// </summary>
        public void md_PutTowerUps(Array arrrayIndicies)
        {
            if (arrrayIndicies.Length <= 0) return;

            for (int i = 0; i < arrrayIndicies.Length; i++)
            {
                m_lstSpecialBlueRoadblockIndices.Add((int)arrrayIndicies.GetValue(i));
                roadblockIndices.Add((int)arrrayIndicies.GetValue(i));
            }
        }
        public void md_InitializeSpecialKeyRoadblockIndices(Array arrrayIndicies)
        {
            for (int i = 0; i < arrrayIndicies.Length; i++)
            {
                m_lstSpecialKeyRoadblockIndices.Add((int)arrrayIndicies.GetValue(i));
            }
        }
        /// <summary>
        /// Marks oLevel as a key-and-chest board and clears its key and chest flags. It adds one to
        /// keyCounter per key, so three keys raise it by 3 from whatever it held. Each key index
        /// and then iChestIndex are recorded as roadblocks. An empty key array returns before any
        /// of this, so the chest is not added and the level is untouched.
        /// </summary>
        public void md_PutKeysAndChest(Array arrrayIndicies, int iChestIndex, Level oLevel)
        {
            if (arrrayIndicies.Length <= 0) return;

            oLevel.key = false;
            oLevel.chest = false;
            oLevel.isKeyChestBoard = true;

            for (int i = 0; i < arrrayIndicies.Length; i++)
            {
                oLevel.keyCounter++;
                m_lstSpecialKeyRoadblockIndices.Add((int)arrrayIndicies.GetValue(i));
                roadblockIndices.Add((int)arrrayIndicies.GetValue(i));
            }
            roadblockIndices.Add(iChestIndex);
            m_lstSpecialChestRoadblockIndices.Add(iChestIndex);
        }
        /// <summary>
        /// Records chest indices without adding them to roadblockIndices; md_PutKeysAndChest is the
        /// method that does both.
        /// </summary>
        public void md_InitializeSpecialChestRoadblockIndices(Array arrrayIndicies)
        {
            if (arrrayIndicies.Length <= 0) return;

            for (int i = 0; i < arrrayIndicies.Length; i++)
            {
                m_lstSpecialChestRoadblockIndices.Add((int)arrrayIndicies.GetValue(i));
            }
        }
        /// <summary>
        /// Red list only, not roadblockIndices.
        /// </summary>
        public void md_InitializeSpecialRedRoadblockIndices(Array arrrayIndicies)
        {            
            if (arrrayIndicies.Length <= 0) return;

            for (int i = 0; i < arrrayIndicies.Length; i++)
            {
                m_lstSpecialRedRoadblockIndices.Add((int)arrrayIndicies.GetValue(i));
            }
        }
        /// <summary>
        /// Red list plus roadblockIndices.
        /// </summary>
        public void md_PutBooms(Array arrrayIndicies)
        {
            if (arrrayIndicies.Length <= 0) return;

            for (int i = 0; i < arrrayIndicies.Length; i++)
            {
                m_lstSpecialRedRoadblockIndices.Add((int)arrrayIndicies.GetValue(i));
                roadblockIndices.Add((int)arrrayIndicies.GetValue(i));
            }
        }

        /// <summary>
        /// Secret list only, not roadblockIndices.
        /// </summary>
        public void md_InitializeSpecialSecretRoadblockIndices(Array arrrayIndicies)
        {
            if (arrrayIndicies.Length <= 0) return;

            for (int i = 0; i < arrrayIndicies.Length; i++)
            {
                m_lstSpecialSecretRoadblockIndices.Add((int)arrrayIndicies.GetValue(i));
            }
        }

        /// <summary>
        /// Secret list plus roadblockIndices.
        /// </summary>
        public void md_PutSecretRoadblocks(Array arrrayIndicies)
        {
            if (arrrayIndicies.Length <= 0) return;

            for (int i = 0; i < arrrayIndicies.Length; i++)
            {
                m_lstSpecialSecretRoadblockIndices.Add((int)arrrayIndicies.GetValue(i));
                roadblockIndices.Add((int)arrrayIndicies.GetValue(i));
            }
        }
        public void md_InitializeSpecialHeartLifeUpRoadblockIndices(Array arrrayIndicies)
        {
            for (int i = 0; i < arrrayIndicies.Length; i++)
            {
                m_lstSpecialHeartLifeUpRoadblockIndices.Add((int)arrrayIndicies.GetValue(i));
            }
        }
        /// <summary>
        /// Heart list plus roadblockIndices; md_InitializeSpecialHeartLifeUpRoadblockIndices fills
        /// the heart list alone.
        /// </summary>
        public void md_PutHearts(Array arrrayIndicies)
        {
            if (arrrayIndicies.Length <= 0) return;

            for (int i = 0; i < arrrayIndicies.Length; i++)
            {
                m_lstSpecialHeartLifeUpRoadblockIndices.Add((int)arrrayIndicies.GetValue(i));
                roadblockIndices.Add((int)arrrayIndicies.GetValue(i));
            }
        }
        /// <summary>
        /// The ice list is filled only here, so its indices always become roadblocks too.
        /// </summary>
        public void md_PutIcePowerUps(Array arrrayIndicies)
        {
            if (arrrayIndicies.Length <= 0) return;

            for (int i = 0; i < arrrayIndicies.Length; i++)
            {
                m_lstSpecialIceBlueRoadblockIndices.Add((int)arrrayIndicies.GetValue(i));
                roadblockIndices.Add((int)arrrayIndicies.GetValue(i));
            }
        }
        /// <summary>
        /// The white list is filled only here, so glue indices always become roadblocks too.
        /// </summary>
        public void md_PutGluePowerUps(Array arrrayIndicies)
        {
            if (arrrayIndicies.Length <= 0) return;

            for (int i = 0; i < arrrayIndicies.Length; i++)
            {
                m_lstSpecialWhiteRoadblockIndices.Add((int)arrrayIndicies.GetValue(i));
                roadblockIndices.Add((int)arrrayIndicies.GetValue(i));
            }
        }
        /// <summary>
        /// The large list is never added to roadblockIndices.
        /// </summary>
        public void md_InitializeLargeRoadblockIndices(Array arrrayIndicies)
        {
            for (int i = 0; i < arrrayIndicies.Length; i++)
            {
                m_lstLargeRoadblockIndices.Add((int)arrrayIndicies.GetValue(i));
            }
        }
        /// <summary>
        /// Rebuilds each tile's flags from the index lists. It first clears the tower, roadblock
        /// and pathway flags on every entry, including placeholder 0, then marks the pathway tiles,
        /// then the tiles that allow towers, then the roadblocks.
        /// </summary>
        public void ReInitializeGameObjects()
        {
            foreach( GameBoardOjbect o in gameBoardObjects )
            {
                o.towerAllowed = false;
                o.m_bIsRoadBlock = false;
                o.m_bIsPathwayTile = false;
            }
            // The loop compares each pathway with the one before it. The -1 check skips that
            // comparison whenever the previous entry's index is -1.
            Pathway pwOld = new Pathway(), pw = new Pathway();

            foreach (Pathway path in pathwayTileIndices)
            {
                pw = path;

                if (m_bIsPathwayTileRotatable && pwOld.m_iPwGB_Index != -1)
                {
                    // In an 11-wide grid, indices 11 apart are in the same column one row apart,
                    // such as 14 then 25, so the tile rotates. Indices 1 apart are side by side,
                    // such as 14 then 15, so it does not. Any other gap leaves m_bRotate as it
                    // was.
                    if (Math.Abs(pw.m_iPwGB_Index - pwOld.m_iPwGB_Index) == 11)
                        pw.m_bRotate = true;

                    if (Math.Abs(pw.m_iPwGB_Index - pwOld.m_iPwGB_Index) == 1)
                        pw.m_bRotate = false;

                }

                // The index is used directly into gameBoardObjects, so anything outside 0 to 66
                // throws ArgumentOutOfRangeException, as it does in the two loops below.
                gameBoardObjects[path.m_iPwGB_Index].m_bIsPathwayTile = true;
                pwOld = path;

            }
            foreach (int i in m_lstTowerIndices)
            {
                gameBoardObjects[i].towerAllowed = true;
            }
            // A duplicate index just sets the flag again.
            foreach( int i in roadblockIndices )
            {
                gameBoardObjects[i].m_bIsRoadBlock = true;
            }
        }
        /// <summary>
        /// Creates the empty index lists, sets 68×68 tiles with rotation off, and builds the 66
        /// tile objects with their centres and indices.
        /// </summary>
        public GameBoard()
        {

            // Offsets added before the tile layout: iX from the left and iY from the top of the
            // board.
            int iX = 26;
            int iY = 56;
            int iGameBoardIndex = 1;

            gameBoardObjects = new List<GameBoardOjbect>();
            // The placeholder at position 0 lets tile numbers start at 1 and still match list
            // indices.
            gameBoardObjects.Add(new GameBoardOjbect());

            m_lstTowerIndices = new List<int>();
            pathwayTileIndices = new List<Pathway>();
            creaturePathIndices = new List<int>();
            roadblockIndices = new List<int>();
            m_lstHardRoadblockIndices = new List<int>();
            m_lstLargeRoadblockIndices = new List<int>();

            m_lstSpecialYellowRoadblockIndices = new List<int>();
            m_lstSpecialRedRoadblockIndices = new List<int>();
            m_lstSpecialSecretRoadblockIndices = new List<int>();
            m_lstSpecialHeartLifeUpRoadblockIndices = new List<int>();
            m_lstSpecialBlueRoadblockIndices = new List<int>();
            m_lstSpecialKeyRoadblockIndices = new List<int>();
            m_lstSpecialChestRoadblockIndices = new List<int>();
            m_lstSpecialIceBlueRoadblockIndices = new List<int>();
            m_lstSpecialWhiteRoadblockIndices = new List<int>();

            m_iGameBoardTileWidth = 68;
            m_iGameBoardTileHeight = 68;

            m_bIsPathwayTileRotatable = false;

            // i runs over rows 1 to 6 and j over columns 1 to 11, so the tile number is (i − 1) ×
            // 11 + j; row 2, column 1 is tile 12.
            for (int i = 1; i < 7; i++ )
            {
                for( int j = 1; j < 12; j++ )
                {
                    gameBoardObjects.Add(new GameBoardOjbect());
                    
                    // Tile centre: x = 26 + 68j − 34, and y counts 56 + 68i − 34 down from the
                    // board's top edge. Tile 1 sits at (60, height − 90) and tile 66 at (740,
                    // height − 430).
                    gameBoardObjects[iGameBoardIndex].pos = new CCPoint(iX + ( j * m_iGameBoardTileWidth - (m_iGameBoardTileWidth / 2)), GameVars.gameBoardSize.Height - ( iY + ( i * m_iGameBoardTileHeight - ( m_iGameBoardTileHeight /2)) ) );
                    
                    gameBoardObjects[iGameBoardIndex].m_iIndexToGameBoard = iGameBoardIndex;
                    
                    iGameBoardIndex++;
                }
            }
        }
    }
}

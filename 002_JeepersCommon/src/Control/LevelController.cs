/*
 * Generates a level from the given level number and money, wraps it with the game pack in a
 * GameLayer, and hands that layer to GameController.GoToSceneUsingLayer.
 */
using CocosSharp;

using Jeepers.Classes;
using Jeepers.Model;
using Microsoft.Xna.Framework;

namespace Jeepers.Control
{
	class LevelController :  CCLayer {        

        public void levelJump(int iLevelJump, int iMoney, string sGamePack) {

            var gameLayer = new GameLayer(new LevelEngine().GenerateLevel(iLevelJump, iMoney), sGamePack);
            GameController.GoToSceneUsingLayer(gameLayer);
        }
    }
}

using CocosSharp;

using Jeepers.Classes;
using Jeepers.Model;
using Microsoft.Xna.Framework;

namespace Jeepers.Control
{
	class LevelController :  CCLayer {        

        public void levelJump(int iLevelJump, int iMoney, string sGamePack) {

            new GameLayer(new LevelEngine().GenerateLevel(iLevelJump, GameVars.moneyDefault), sGamePack);
            GameController.GoToScene(new CCScene(this.GameView));
        }
    }
}

/*
 * Computes screen positions for a score board label and its value, either given directly or laid
 * out in rows by index.
 */
using CocosSharp;

namespace Jeepers.Model.ScoreBoard
{
    class ScoreBoardItemPosition
    {
        public CCPoint labelPosition;
        public CCPoint valuePosition;

        public enum ScoreBoardItemTypes { ITEM_1 = 1, ITEM_2, ITEM_3, ITEM_4, ITEM_5, ITEM_6 }

        public ScoreBoardItemPosition(ScoreBoardItemTypes type) : this((int)type)
        {
        }

        public ScoreBoardItemPosition(CCPoint labelPos, CCPoint valuePos)
        {
            labelPosition = labelPos;
            valuePosition = valuePos;
        }

        /// <summary>
        /// Rows fall 32 points apart below an anchor 40 left of and 80 above the board centre, with
        /// the label 75 to the left and the value 75 to the right. ITEM_1 is index 1, so the first
        /// row sits 48 above the centre.
        /// </summary>
        public ScoreBoardItemPosition(int index)
        {
            int rowSpacing = 32;
            CCPoint gameBoardCenter = new CCPoint(GameVars.gameBoardSize.Width/2 - 40, GameVars.gameBoardSize.Height / 2 + 80);

            this.labelPosition = new CCPoint(gameBoardCenter.X - 75, gameBoardCenter.Y - rowSpacing*index);
            this.valuePosition = new CCPoint(gameBoardCenter.X + 75, gameBoardCenter.Y - rowSpacing* index);
        }
    }
}

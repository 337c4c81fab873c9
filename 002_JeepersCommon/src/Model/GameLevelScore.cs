/*
 * Holds one level's name and index together with its list of score records. The parameterless
 * constructor gives index 0 and an empty name.
 */
using System.Collections.Generic;

namespace Jeepers.Model
{
    public class GameLevelScore
    {
        public GameLevelScore()
        {
            m_iLevelIndex = 0;
            levelName = "";
        }

        public GameLevelScore(string sLevelName, int iLevelIndex)
        {
            m_iLevelIndex = iLevelIndex;
            levelName = sLevelName;
        }

        public string levelName;
        public int m_iLevelIndex;
        public List<ScoreData> scoreData = new List <ScoreData>();
    }
}

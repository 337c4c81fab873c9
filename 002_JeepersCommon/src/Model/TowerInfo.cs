using CocosSharp;

namespace Jeepers.Model
{
	class TowerInfo
	{
		public CCPoint m_ptLocation;
		public int m_iTowerType;
		public int indexToGameBoard;
		public int m_iIndexInParentTowerList; // is where it should be found within the tower spawn list, a global

		public TowerInfo()
		{

		}
	}
}

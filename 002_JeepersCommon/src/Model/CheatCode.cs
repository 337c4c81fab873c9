namespace Jeepers.Model
{
	/// <summary>
	/// A cheat the player can earn (on a perfect level from m_iLevelRestrictor on) and enter on the cheat code menu.
	/// </summary>
	public class CheatCode
	{
		public string cheatCode;
		public string cheatCodeName;
		public string congratulationsMessageTitle;
		public string congratulationsMessage;
		public int m_iLevelRestrictor;
		public bool m_bIssued;

		public CheatCode(string code, string name, string messageTitle, string message, int levelRestrictor)
		{
			cheatCode = code;
			cheatCodeName = name;
			congratulationsMessageTitle = messageTitle;
			congratulationsMessage = message;
			m_iLevelRestrictor = levelRestrictor;
			m_bIssued = false;
		}
	}
}

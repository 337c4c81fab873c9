using CocosSharp;

namespace Jeepers.Utils
{
	/// <summary>
	/// Drawing helper bound to a node.
	/// </summary>
	public class JDrawUtil
	{
		private CCNode m_owner;

		public JDrawUtil(CCNode owner)
		{
			m_owner = owner;
		}
	}
}

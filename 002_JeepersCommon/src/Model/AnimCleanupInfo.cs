namespace Jeepers.Model
{
	/// <summary>
	/// Which child (m_iChildTag) to remove from which node (m_iParentTag) when an animation ends.
	/// </summary>
	public class AnimCleanupInfo
	{
		public int m_iParentTag;
		public int m_iChildTag;
	}
}

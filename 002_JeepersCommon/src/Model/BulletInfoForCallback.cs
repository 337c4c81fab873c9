namespace Jeepers.Model
{
	/// <summary>
	/// What ShootBullet needs once the turret has turned: the tower, its target and the angle.
	/// </summary>
	public class BulletInfoForCallback
	{
		public int gameTowerIndex;
		public int m_iCreatureIndex;
		public float m_fRotationAngle;

		public BulletInfoForCallback(int gameTowerIndex, int creatureIndex, float rotationAngle)
		{
			this.gameTowerIndex = gameTowerIndex;
			m_iCreatureIndex = creatureIndex;
			m_fRotationAngle = rotationAngle;
		}
	}
}

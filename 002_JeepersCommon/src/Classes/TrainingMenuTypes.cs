namespace Jeepers.Classes
{
	/// <summary>
	/// The training menus GameLayer.ShowTrainingMenu shows.
	/// </summary>
	public enum TrainingMenuTypes
	{
		/// <summary>
		/// Explicit values keep each type's number fixed if the members are reordered.
		/// </summary>
		BasicTower = 0,
		Roadblock = 1
	}
}

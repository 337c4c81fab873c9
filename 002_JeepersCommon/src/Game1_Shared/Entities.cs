namespace Jeepers.Entities
{
	/// <summary>
	/// Holds the namespace Jeepers.Entities, which the creature code imports.
	/// </summary>
	internal static class EntitiesNamespace
	{
	}
}

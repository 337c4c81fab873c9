namespace Jeepers.Processes
{
	/// <summary>
	/// Holds the namespace Jeepers.Processes, which the creature code imports.
	/// </summary>
	internal static class ProcessesNamespace
	{
	}
}

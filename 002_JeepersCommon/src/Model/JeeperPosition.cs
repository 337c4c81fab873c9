/*
 * Declares a class with no fields, properties or methods.
 */
namespace Jeepers.Model
{
	public class JeeperPosition
	{
	}
}

/*
 * Connection lifecycle states; Establish is 0, the default of an unset field.
 */
namespace GlobalSharedDataLib.GalmeTo.Models.Enums
{
	public enum ConnectionState
	{
		Establish,
		Active,
		Closed,
		Closing
	}
}

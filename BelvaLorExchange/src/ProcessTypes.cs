/*
 * Two processing modes, Once and Always, valued zero and one.
 */
namespace BelvaLor.Exchange
{
	public enum ProcessTypes
	{
		Once,
		Always
	}
}

/*
 * Integer record status codes; Update and Updated are aliases of Changed, value 2.
 */
namespace BelvaLor.Exchange
{
	public static class RecordStatus
	{
		public const int Nothing = 0;
		public const int New = 1;
		public const int Changed = 2;
		public const int Deleted = 3;
		public const int Update = Changed, Updated = Changed;
	}
}

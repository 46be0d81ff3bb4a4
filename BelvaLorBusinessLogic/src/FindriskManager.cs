/*
 * Saves a FindriskInfo via a new FindriskDataProvider and returns the number Create gives.
 */
using BelvaLor.DataAccess;
using BelvaLor.Info;

namespace BelvaLor.BusinessLogic
{
	public class FindriskManager
	{
		public uint Create(FindriskInfo findrisk)
		{
			return new FindriskDataProvider().Create(findrisk);
		}
	}
}

/*
 * Saves an anamnese via a new AnamneseDataProvider and returns the number Create gives.
 */
using BelvaLor.DataAccess;
using BelvaLor.Info;

namespace BelvaLor.BusinessLogic
{
	public class AnamneseManager
	{
		public uint Create(AnamneseInfo anamnese)
		{
			return new AnamneseDataProvider().Create(anamnese);
		}
	}
}

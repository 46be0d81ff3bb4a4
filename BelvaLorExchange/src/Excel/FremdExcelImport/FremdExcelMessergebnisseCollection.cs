using System.Collections.Generic;

namespace BelvaLor.Exchange.Excel.FremdExcelImport
{
	/// <summary>
	/// List of FremdExcelMessergebnisseInfo with nothing added.
	/// </summary>
	public class FremdExcelMessergebnisseCollection : List<FremdExcelMessergebnisseInfo>
	{
	}
}

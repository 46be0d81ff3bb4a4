namespace BelvaLor.Importer
{
	public partial class DialysisXlsImportForm
	{
		/// <summary>
		/// The dialysis import is one of the spreadsheet importers, of their own base class.
		/// </summary>
		private new Exchange.Excel.Importer Importer { get; set; }
	}
}

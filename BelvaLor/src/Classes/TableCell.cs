using System.Windows.Forms;

namespace BelvaLor.Classes
{
	/// <summary>
	/// The header of one column of a measurement list: caption (the field name until one is given), width and alignment.
	/// </summary>
	public class TableCell
	{
		public string DisplayName { get; set; }
		public int Width { get; set; }
		public HorizontalAlignment Alignment { get; set; } = HorizontalAlignment.Left;

		public TableCell(string name, int width)
		{
			DisplayName = name;
			Width = width;
		}
	}
}

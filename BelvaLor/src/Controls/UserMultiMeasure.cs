/*
 * Fills a details list with one row per frequency, each holding Rz, Xc and Pa for each of the six
 * channels. The constructor builds its 1 + 6 × 3 = 19 columns in the same nested order in which
 * LoadMeasure adds the cells.
 */
using System.Windows.Forms;
using BelvaLor.DataAccess;
using BelvaLor.Info;
using TALManager;

namespace BelvaLor.Controls
{
	/// <summary>
	/// The multi-frequency page: Rz, Xc and phase angle of each channel at 2, 5, 50, 80 and
	/// 100 kHz, read from the measurement's multi-frequency row.
	/// </summary>
	public class UserMultiMeasure : BaseControl
	{
		private static readonly string[] sm_channels = { "Rarb", "Rala", "Lalb", "Larb", "Lbrb", "Ralb" };
		private static readonly int[] sm_frequencies = { 2, 5, 50, 80, 100 };
		private readonly ListView _list = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true };

		public UserMultiMeasure(CTALManager talm)
		{
			_talm = talm;
			_list.Columns.Add("kHz", 50);
			foreach (string channel in sm_channels)
				foreach (string value in new[] { "Rz", "Xc", "Pa" })
					_list.Columns.Add(value + " " + channel.ToUpper(), 60, HorizontalAlignment.Right);
			Controls.Add(_list);
		}

		public void LoadMeasure(MeasureInfo measure)
		{
			_list.Items.Clear();
			// Uses the multi-frequency row already on the measure, otherwise loads the measure
			// again by Messung_ID. A null measure or a missing row leaves the list empty.
			MultiDataInfo data = measure == null ? null : measure.MultiData ?? new MeasurementDataProvider().GetMeasureById(measure.Messung_ID)?.MultiData;
			if (data == null)
				return;
			foreach (int frequency in sm_frequencies)
			{
				ListViewItem item = _list.Items.Add(frequency.ToString());
				// Each cell reads a double property named channel + value + frequency, such as
				// RarbRz2 for Rz of Rarb at 2 kHz, and shows it with at most one decimal.
				foreach (string channel in sm_channels)
					foreach (string value in new[] { "Rz", "Xc", "Pa" })
						item.SubItems.Add(((double)typeof(MultiDataInfo).GetProperty(channel + value + frequency).GetValue(data)).ToString("0.#"));
			}
		}
	}
}

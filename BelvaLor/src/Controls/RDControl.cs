using System.Drawing;
using System.Windows.Forms;
using BelvaLor.Info;
using ControlLibrary;
using TALManager;

namespace BelvaLor.Controls
{
	/// <summary>
	/// The RXc graph of a patient's measurements: the hand-foot vector of each (the foot-foot
	/// vector in the foot detail), with the dialysis status shown, measurements before a dialysis
	/// in red and after it in blue. The patient's name stands above it, a zoom beside it.
	/// </summary>
	public class RDControl : BaseControl
	{
		private readonly bool _showDialysisStatus;
		private readonly bool _footToFoot;
		private readonly Label _header = new Label { Dock = DockStyle.Top, Height = 20, TextAlign = ContentAlignment.MiddleCenter };
		private readonly TrackBar _zoom = new TrackBar { Dock = DockStyle.Right, Orientation = Orientation.Vertical, Minimum = 20, Maximum = 120, Value = 70, TickFrequency = 10 };
		private readonly Nomogram _nomogram = new Nomogram { Dock = DockStyle.Fill, DrawQuantiles = false, DrawPiccolliInBackground = false };

		public RDControl(CTALManager talm) : this(talm, false, false)
		{
		}

		public RDControl(CTALManager talm, bool showDialysisStatus, bool footToFoot)
		{
			_talm = talm;
			_showDialysisStatus = showDialysisStatus;
			_footToFoot = footToFoot;
			_zoom.Scroll += (sender, e) => { _nomogram.RangeWidth = _zoom.Value; _nomogram.Invalidate(); };
			Controls.Add(_nomogram);
			Controls.Add(_zoom);
			Controls.Add(_header);
		}

		public bool ShowHeader
		{
			get { return _header.Visible; }
			set { _header.Visible = value; }
		}

		public bool ShowZoom
		{
			get { return _zoom.Visible; }
			set { _zoom.Visible = value; }
		}

		public void LoadPatient(PatientInfo patient)
		{
			_header.Text = patient == null ? string.Empty : string.Format("{0}, {1}", patient.NAME, patient.VORNAME);
		}

		public void AddMeasure(MeasureInfo measure)
		{
			double rzH = _footToFoot ? measure.RzHRflf : measure.RzHRarf;
			double xcH = _footToFoot ? measure.XcHRflf : measure.XcHRarf;
			if (_showDialysisStatus && DialysisTypeEnum.Before == measure.Dialysis_status)
				_nomogram.AddLastPointsBefore(rzH, xcH);
			else if (_showDialysisStatus && DialysisTypeEnum.After == measure.Dialysis_status)
				_nomogram.AddLastPointsAfter(rzH, xcH);
			else
				_nomogram.SetPoint(rzH, xcH);
		}

		/// <summary>
		/// The tolerance ellipses of a group (50, 75 and 95 %); none for null.
		/// </summary>
		public void ShowZone(INomogramInfo zone)
		{
			_nomogram.ClearOwnZone();
			_nomogram.DrawQuantiles = zone != null;
			if (zone == null)
				return;
			_nomogram.SetZone(zone);
		}

		public void ClearPoints()
		{
			_nomogram.ClearPoints();
		}
	}
}

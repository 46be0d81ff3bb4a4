using System.Windows.Forms;
using BelvaLor.Framework;
using BelvaLor.Info;
using BelvaLor.Kernel;
using ControlLibrary;

namespace BelvaLor.Controls
{
	partial class UserCalc
	{
		private void uxTbCrdSave_Click(object sender, System.EventArgs e)
		{
			SubNomogram sn = _crdSubNomogram;
			if(sn == null) sn = getSubNomogram();

			if(sn == null) return;

			NomogramInfo crde = sn.ToNomogramInfo();

            AnalysisMeasureCollection measures = _crdAnalysisMeasures;
            if (measures == null || measures.Count == 0)
            {
                return;
            }

            string filename = getNomogramFilename(NomogramTypeEnum.CRD, true);

			using(SaveFileDialog sfd = new SaveFileDialog())
			{
				sfd.Filter = "CRD (*.crd)|*.crd";
				sfd.OverwritePrompt = true;
				sfd.Title = "Nomogramm speichern";
				sfd.FileName = filename;

				if(DialogResult.OK == sfd.ShowDialog())
				{
					filename = sfd.FileName;
				}
				else
				{
					filename = string.Empty;
				}
			}

			if(!string.IsNullOrEmpty(filename))
			{
				BinaryFileIO.IBinaryFileIO bf = new BinaryFileIO.CryptedBinaryFileIO(filename);
                AnalysisMeasureFilterInfo analysisMeasureFilterInfo = getAnalysisMeasureFilterInfo();
                if (!saveNomogram(bf, NomogramTypeEnum.CRD, crde, measures, analysisMeasureFilterInfo, measures[0].Sex))
				{
                    Helpers.FormHelper.ShowError("Die CRDE konnte nicht gespeichert werden.");
				}
			}
		}

		private void resetGrde()
		{
			uxGRDEllipses.ClearPoints();
			uxGRDEllipses.LoadPatient(_patientInfo);
			uxGRDEllipses.Invalidate();
		}

		private void resetCrde()
		{
			uxCRDMeasureCount.Text = "";
			uxCRDMeanStdDev.Text = "";
			_crdLoadedNomogram = null;
			_crdAnalysisMeasures = null;
			_crdSubNomogram = null;

			uxCRD.ClearPoints();
			uxCRD.ClearOwnZone();
			uxCRD.Clear();
			uxCRD.LoadedNomograms.Clear();
			uxCRD.Invalidate();
		}
		
		private void uxTbCrdReset_Click(object sender, System.EventArgs e)
		{
			resetCrde();
		}

        private void uxTbCrdPreview_Click(object sender, System.EventArgs e)
        {
            LockControls(true);

            try
            {
                if (OnPreviewCrdEvent != null)
                {
                    AnalysisMeasureCollection measures = listAnalysisMeasures();
                    PrintCRDEventArgs pcrdea = new PrintCRDEventArgs(getAnalysisMeasureFilterInfo());
                    pcrdea.ShowPatientData = uxTbCrdShowMeasure.Checked;
                    OnPreviewCrdEvent(measures, pcrdea);
                }
            }
            finally
            {
                LockControls(false);
            }
        }

        private void uxTbCrdShowMeasure_Click(object sender, System.EventArgs e)
        {
            refreshCrdeLight();
        }

        private void trackBar1_Scroll(object sender, System.EventArgs e)
        {
            setQrSize(trackBar1.Value);
            Kernel.Settings.SettingsControler.Instance.Settings.QrSize = trackBar1.Value;
        }

        private void setQrSize(int sizeInPx)
        {
            uxQrCode.Width = sizeInPx;
            uxQrCode.Height = sizeInPx;
            label1.Text = string.Format("{0} px", sizeInPx);
        }

    }

    public class MeasureEventArgs : System.EventArgs
    {
        public MeasureInfo Measure;

        public MeasureEventArgs(MeasureInfo measureInfo)
        {
            this.Measure = measureInfo;
        }
    }
}

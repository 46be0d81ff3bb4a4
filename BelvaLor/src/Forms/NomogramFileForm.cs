/*
 * Lets the user pick a nomogram file, loads it through CryptedBinaryFileIO, and fills the form's
 * text fields with its name, note, summary values and point list. Load errors are logged and
 * reported in a message box.
 */
using System;
using System.Windows.Forms;
using BelvaLor.BinaryFileIO;
using BelvaLor.Core.Logging;
using System.Text;
using BelvaLor.Helpers;
using BelvaLor.Info;
using BelvaLor.Info.Classes;

namespace BelvaLor.Forms
{
  public partial class NomogramFileForm : Form
  {
    public NomogramFileForm()
    {
      InitializeComponent();
    }

    private void UxLoadNomogramClick(object sender, EventArgs e)
    {
      string filename = string.Empty;
      // A cancelled dialog leaves the name empty, so nothing is loaded.
      if (DialogResult.OK == openFileDialog1.ShowDialog())
      {
        filename = openFileDialog1.FileName;
      }
      if (!string.IsNullOrEmpty(filename))
      {
        if (!loadNomogram(filename))
        {
          FormHelper.ShowError("Fehler beim Laden des Nomograms.");
        }
      }
    }

    private bool loadNomogram(string filename)
    {
      // Returns true once Load finishes without an exception, even when the content is not a
      // NomogramFileInfo and only a warning is shown. False makes the caller show its error
      // message.
      bool retVal = false;

      IBinaryFileIO io = new CryptedBinaryFileIO(filename);
      try
      {
        NomogramFileInfo nomoFileInfo = io.Load() as NomogramFileInfo;
        if (null == nomoFileInfo)
        {
          FormHelper.ShowWarning("Keine Daten zur Verarbeitung vorhanden.");
        }
        else
        {
          uxName.Text = nomoFileInfo.Name;
          uxNote.Text = nomoFileInfo.Note;

          var sb = new StringBuilder();
          sb.AppendFormat("Datum:   {0}", nomoFileInfo.CreatedAt);
          sb.AppendLine();
          // Argument 7 (N) is printed first, {0} is the line break between entries, and Alpha is
          // shown with two decimals and a degree sign.
          sb.AppendFormat("         N:    {7}{0}   Center:  {1}{0}   R 95:    {2}{0}   R 75:    {3}{0}   R 50:    {4}{0}   Alpha:   {5:N2}°{0}   Std-Dev: {6}{0}",
            Environment.NewLine,
            nomoFileInfo.Nomogram.Center,
            nomoFileInfo.Nomogram.Radius95,
            nomoFileInfo.Nomogram.Radius75,
            nomoFileInfo.Nomogram.Radius50,
            nomoFileInfo.Nomogram.Alpha,
            nomoFileInfo.Nomogram.StdDev,
            nomoFileInfo.N);
          for (int i = 0; i < nomoFileInfo.Points.Count; i++)
          {
            Vector v = nomoFileInfo.Points[i] as Vector;
            if (null != v)
            {
              // Entries that are not a Vector are skipped but still use up an index, so the
              // numbers can jump. d3 pads to three digits, so i = 7 gives p007.
              sb.AppendFormat("p{0:d3}: {1}", i, v);
              sb.AppendLine();
            }
          }

          uxText.Text = sb.ToString();
        }

        retVal = true;
      }
      catch (Exception ex)
      {
        Logger.Instance.Write("Fehler beim Laden des Nomograms.", ex);
      }
      return retVal;
    }
  }
}

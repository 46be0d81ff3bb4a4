/*
 * Lets the user load up to five encrypted nomogram files of three kinds (PRD, GRD, CRD) and
 * overlay them on one Nomogram control, with one filter row per file. A toolbar click calls
 * openXrdFileDialog, which picks the file filter, and then openXrdFile, which loads the file and
 * appends it to _loadedNomograms; showNomograms then rebuilds the filter rows in uxPanelItems and
 * the nomogram's LoadedNomograms from that list in the same order. A row's XrdNumber is its index
 * in both lists, and applyFilter relies on this to find the entry to change.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BelvaLor.BaseForms;
using BelvaLor.BinaryFileIO;
using BelvaLor.Core.Logging;
using BelvaLor.Helpers;
using BelvaLor.Info;
using BelvaLor.Info.Classes;
using BelvaLor.Kernel.Settings;
using ControlLibrary;
using TALManager;

namespace BelvaLor.Controls.Xrd
{
    
    public partial class XrdComparsion : BaseControl
    {
        #region Fields

        /// <summary>
        /// When this many files are held, openXrdFile removes index 0 before adding. For example, a
        /// sixth file drops the first, and the next showNomograms numbers the remaining five 1 to
        /// 5.
        /// </summary>
        private const int MAX_NOMOGRAMS = 5;

        readonly List<NomogramFileInfo> _loadedNomograms = new List<NomogramFileInfo>();

        #endregion Fields

        #region Properties

        /// <summary>
        /// Scales by ten, so 6 gives RangeWidth 60, the designer value. initNomogramDimension
        /// overwrites RangeWidth from the settings each time showNomograms runs.
        /// </summary>
        public int NomogramDimension
        {
            set { uxNomogram.RangeWidth = value * 10; }
        }

        public List<NomogramFileInfo> LoadedNomograms
        {
            get { return _loadedNomograms; }
        }

        /// <summary>
        /// Builds a new list on each call, with one entry per child of uxPanelItems; a child that
        /// is not an XrdFilterItemControl adds a null entry.
        /// </summary>
        public List<XrdFilterItemControl> FilterControls
        {
            get 
            {
                List<XrdFilterItemControl> list = new List<XrdFilterItemControl>();
                foreach (var control in uxPanelItems.Controls)
                {
                    XrdFilterItemControl filterControl = control as XrdFilterItemControl;
                    list.Add(filterControl);
                }
                return list;
            }
        }

        #endregion Properties

        #region Ctors

        public XrdComparsion(CTALManager talm)
        {
            // Must be set before InitializeComponent, which passes _talm to the
            // XrdFilterHeaderItemControl constructor.
            _talm = talm;
            InitializeComponent();
        }

        // Should not be used
        public XrdComparsion()
        {
            // The header control is then built with a null _talm.
            _talm = null;
            InitializeComponent();
        }

        #endregion Ctors

        #region BaseControl Members

        /// <summary>
        /// Replaces the German designer texts of the toolbar buttons with localized strings looked
        /// up by key.
        /// </summary>
        protected override void translate()
        {
            base.translate();
            uxPrdLoad.Text = getText("PrdeOeffnen");
            uxGrdLoad.Text = getText("GrdeOeffnen");
            uxCrdLoad.Text = getText("CrdeOeffnen");
            uxXrdReset.Text = getText("NomogrammLeeren");
        }

        #endregion BaseControl Members

        #region Member

        private void initNomogramDimension()
        {
            // Uses the same times-ten scale as the NomogramDimension setter, read fresh from the
            // settings on each call.
            int dimWidth = SettingsControler.Instance.Settings.NomogramDimension * 10;
            uxNomogram.RangeWidth = dimWidth;
            uxNomogram.AutoSize = false;
        }

        private void openXrdFileDialog(NomogramTypeEnum nomogramType)
        {
            string filter = string.Empty;

            // An enum value other than these three leaves the filter empty, so the method returns
            // without showing a dialog.
            switch (nomogramType)
            {
                case NomogramTypeEnum.PRD:
                    filter = "PRD (*.prd)|*.prd";
                    break;
                case NomogramTypeEnum.GRD:
                    filter = "GRD (*.grd)|*.grd";
                    break;
                case NomogramTypeEnum.CRD:
                    filter = "CRD (*.crd)|*.crd";
                    break;
            }

            if (string.IsNullOrEmpty(filter))
                return;

            // Cleared so the dialog does not preselect the previous file name.
            openFileDialog1.FileName = string.Empty;
            openFileDialog1.Filter = filter;

            if (System.Windows.Forms.DialogResult.OK == openFileDialog1.ShowDialog())
            {
                if (openXrdFile(openFileDialog1.FileName))
                    showNomograms();
            }
        }

        /// <summary>
        /// Returns true whenever Load does not throw, even when the result is not a
        /// NomogramFileInfo; in that case a warning is shown, nothing is added, and the caller
        /// redraws the unchanged list. Exceptions are only logged, and the method returns false.
        /// </summary>
        private bool openXrdFile(string filename)
        {
            bool retValue = false;

            // open file
            IBinaryFileIO fileIO = new CryptedBinaryFileIO(filename);
            try
            {
                var res = fileIO.Load();
                NomogramFileInfo info = res as NomogramFileInfo;
                if (info == null)
                    FormHelper.ShowWarning("Keine Daten zur Verarbeitung vorhanden.");
                else
                {
                    if (MAX_NOMOGRAMS <= _loadedNomograms.Count)
                        _loadedNomograms.RemoveAt(0);

                    _loadedNomograms.Add(info);
                }
                retValue = true;
            }
            catch (Exception ex)
            {
                Logger.Instance.Write("Fehler beim Laden des Nomogramms.", ex);
            }
            return retValue;
        }

        private void showNomograms()
        {
            // Runs before the empty check, so the range width is refreshed even when there is
            // nothing to draw.
            initNomogramDimension();

            if (_loadedNomograms == null || 0 == _loadedNomograms.Count)
                return;

            // Both lists are cleared and rebuilt as a whole so that row order and nomogram order
            // stay matched.
            uxNomogram.LoadedNomograms.Clear();
            uxPanelItems.Controls.Clear();

            int index = 0;

            foreach (NomogramFileInfo nomInfo in _loadedNomograms)
            {
                // create data to show on the nomogram
                XrdFilterItemControl item = new XrdFilterItemControl()
                {
                    XrdNumber = index,
                    XrdName = string.Format("{0}: {1}", (index + 1), nomInfo.Name),
                    Dock = DockStyle.Top
                };

                item.FilterChangedEvent += filterItemFilterChangedEvent;

                uxPanelItems.Controls.Add(item);

                // draw the nomogram
                NomogramInfo info = nomInfo.Nomogram.Clone() as NomogramInfo;
                var loadedNomograms = new LoadedNomogramInfo()
                {
                    Nomogram = info,
                    NomogamPoints = nomInfo.Points,
                    ShowNomogramsPoints = true,
                    Number = index + 1
                };
                uxNomogram.LoadedNomograms.Add(loadedNomograms);

                index++;
            }

            uxNomogram.Invalidate();
        }

        /// <summary>
        /// Edits the drawn NomogramInfo in place. Each hidden radius (95, 75, 50) is set to 0,0,
        /// and each shown radius is copied back from the file data at the same index. The point and
        /// vector flags are then copied, and the control redraws.
        /// </summary>
        private void applyFilter(XrdFilterItemControl filterItem)
        {
            // Throws when the row index is past the stored file count.
            if (filterItem.XrdNumber >= _loadedNomograms.Count)
                throw new Exception("XrdNumber > Count");

            var loadedNomogramInfo = uxNomogram.LoadedNomograms[filterItem.XrdNumber];

            NomogramInfo info = loadedNomogramInfo.Nomogram;

            // try to get rid of all the nomogramoffset in the filter                
            if (!filterItem.Show95)
            {
                info.Radius95.X = 0;
                info.Radius95.Y = 0;
            }
            else
            {
                info.Radius95.X = _loadedNomograms[filterItem.XrdNumber].Nomogram.Radius95.X;
                info.Radius95.Y = _loadedNomograms[filterItem.XrdNumber].Nomogram.Radius95.Y;
            }

            if (!filterItem.Show75)
            {
                info.Radius75.X = 0;
                info.Radius75.Y = 0;
            }
            else
            {
                info.Radius75.X = _loadedNomograms[filterItem.XrdNumber].Nomogram.Radius75.X;
                info.Radius75.Y = _loadedNomograms[filterItem.XrdNumber].Nomogram.Radius75.Y;
            }

            if (!filterItem.Show50)
            {
                info.Radius50.X = 0;
                info.Radius50.Y = 0;
            }
            else
            {
                info.Radius50.X = _loadedNomograms[filterItem.XrdNumber].Nomogram.Radius50.X;
                info.Radius50.Y = _loadedNomograms[filterItem.XrdNumber].Nomogram.Radius50.Y;
            }

            loadedNomogramInfo.ShowNomogramsPoints = filterItem.ShowPoints;
            loadedNomogramInfo.ShowVectors = filterItem.ShowVector;

            uxNomogram.Invalidate();
        }

        #endregion Member

        #region Eventhandling

        private void uxPrdLoadClick(object sender, EventArgs e)
        {
            openXrdFileDialog(NomogramTypeEnum.PRD);
        }

        private void uxGrdLoadClick(object sender, EventArgs e)
        {
            openXrdFileDialog(NomogramTypeEnum.GRD);
        }

        private void uxCrdLoadClick(object sender, EventArgs e)
        {
            openXrdFileDialog(NomogramTypeEnum.CRD);
        }

        /// <summary>
        /// Clears all three lists together so that the indices used by applyFilter stay aligned.
        /// </summary>
        private void uxXrdResetClick(object sender, EventArgs e)
        {
            _loadedNomograms.Clear();
            uxNomogram.LoadedNomograms.Clear();
            uxPanelItems.Controls.Clear();
            uxNomogram.Invalidate();
        }

        private void filterItemFilterChangedEvent(object sender, EventArgs e)
        {
            // Events from senders that are not filter rows are ignored.
            XrdFilterItemControl item = sender as XrdFilterItemControl;
            if (item == null)
                return;

            applyFilter(item);
        }

        #endregion Eventhandling
    }
}

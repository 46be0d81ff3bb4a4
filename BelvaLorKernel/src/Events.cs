/*
 * Event argument types that carry extra data alongside standard WinForms mouse data or plain
 * events. The two mouse variants pass buttons, clicks, position and wheel delta to MouseEventArgs
 * and add their own values. The patient and print variants wrap info objects from BelvaLor.Info
 * that are handed over in the constructor and exposed read-only, apart from one settable flag.
 */
using System;
using System.Windows.Forms;
using BelvaLor.Info;

namespace BelvaLor.Kernel
{
    #region BiaMouseEventArgs

    /// <summary>
    /// Standard mouse data plus two doubles and an integer coordinate pair, all held as public
    /// mutable fields.
    /// </summary>
    public class BiaMouseEventArgs : MouseEventArgs
    {
        #region Members

        public double Rz;
        public double Xc;
        public int CoordX;
        public int CoordY;
        #endregion
        #region cTor
        /// <summary>
        /// The first five arguments go unchanged to the MouseEventArgs base; the remaining four are
        /// stored as given, with no conversion or check.
        /// </summary>
        public BiaMouseEventArgs ( MouseButtons buttons, int clicks, int x, int y, int delta, double rz, double xc, int coordX, int coordY ) 
            : base ( buttons, clicks, x, y, delta )
        {
            this.Rz = rz;
            this.Xc = xc;
            this.CoordX = coordX;
            this.CoordY = coordY;
        }
        #endregion
    }
    #endregion

    /// <summary>
    /// Read-only carrier of a category and a patient count, both fixed at construction.
    /// </summary>
    public class PatientEventArgs : EventArgs
    {
        #region Fields
        private CategoryInfo _categoryInfo;
        /// <summary>
        /// Unsigned 64-bit, so the count can never be negative.
        /// </summary>
        private UInt64 _lastPatientCount;
        #endregion

        #region Properties
        public CategoryInfo Category
        {
            get
            {
                return _categoryInfo;
            }
        }
        public UInt64 LastPatientCount
        {
            get
            {
                return _lastPatientCount;
            }
        }
        #endregion

        #region C'Tor
        public PatientEventArgs(CategoryInfo categoryInfo, UInt64 patientCount)
        {
            _categoryInfo = categoryInfo;
            _lastPatientCount = patientCount;
        }
        #endregion
    }

    /// <summary>
    /// Carries the filter info for a print request; the reference is stored as passed, so later
    /// changes to that object are visible to handlers.
    /// </summary>
    public class PrintCRDEventArgs : EventArgs
    {
        #region Fields
        private AnalysisMeasureFilterInfo _analysisMeasureFilterInfo;
        #endregion

        #region Properties
        public AnalysisMeasureFilterInfo FilterInfo
        {
            get
            {
                return _analysisMeasureFilterInfo;
            }
        }
        /// <summary>
        /// Not set by the constructor, so it starts false until a caller assigns it.
        /// </summary>
        public bool ShowPatientData { get; set; }
        #endregion

        #region C'Tor
        public PrintCRDEventArgs(AnalysisMeasureFilterInfo analysisMeasureFilterInfo)
        {
            _analysisMeasureFilterInfo = analysisMeasureFilterInfo;
        }
        #endregion
    }

    #region StatusBarMouseEventArgs

    /// <summary>
    /// Mouse data with one extra double position; unlike the base values it can still be changed
    /// after construction.
    /// </summary>
    public class StatusBarMouseEventArgs : MouseEventArgs
    {
        #region Members

        private double _position;
        public double Position
        {
            get { return _position; }
            set { _position = value; }
        }
        #endregion
        #region cTor
        /// <summary>
        /// Mouse values go to the base unchanged; position is stored as given.
        /// </summary>
        public StatusBarMouseEventArgs(MouseButtons buttons, int clicks, int x, int y, int delta, double position)
            : base(buttons, clicks, x, y, delta)
        {
            this._position = position;
        }
        #endregion
    }
    #endregion
}

/*
 * Holds the inputs for one RD display: the TAL manager, the details flag and a first and optional
 * second measurement chosen from the given one, and builds a new RDControl on request. The
 * constructor picks the pair at once and throws for a null measurement; when dialysis status is
 * honoured, a Before measurement is paired with the one DialysisControler returns for it, and an
 * After measurement becomes the second of its pair.
 */
namespace BelvaLor.Controler
{
    using BelvaLor.Controls;
    using BelvaLor.Core.Logging;
    using BelvaLor.Helpers;
    using BelvaLor.Info;
    using BelvaLor.Kernel.Settings;
    using BelvaLor.Utils;
    using System;
    using TALManager;

    public class RdeControler
    {
        #region Data

        private bool _showDetails;
        private MeasureInfo _firstMeasure;
        private MeasureInfo _secondMeasure;

        private bool _ignoreDialysisStatus;

        private CTALManager _talm;

        #endregion Data

        #region c'tor

        /// <summary>
        /// Defaults to ignoring dialysis status, so the given measurement is shown alone.
        /// </summary>
        public RdeControler(CTALManager talm, PatientInfo patientInfo, MeasureInfo measureInfo, bool showDetails)
            : this(talm, patientInfo, measureInfo, showDetails, true)
        { }

        public RdeControler(CTALManager talm, PatientInfo patientInfo, MeasureInfo measureInfo, bool showDetails, bool ignoreDialysisStatus)
        {
            _talm = talm;
            _showDetails = showDetails;
            // Must be set before get1and2Measure runs, since that method reads it to choose the
            // pairing.
            _ignoreDialysisStatus = ignoreDialysisStatus;

            if (!get1and2Measure(measureInfo, ref _firstMeasure, ref _secondMeasure))
            {
                throw new ArgumentException("Valid measure expected", "MeasureInfo");
            }
        }

        private RDControl createRdControl()
        {
            RDControl rde = new RDControl(_talm);

            return rde;
        }

        private bool get1and2Measure(MeasureInfo lastMeasure, ref MeasureInfo firstMeasure, ref MeasureInfo secondMeasure)
        {
            if (null == lastMeasure)
            {
                return false;
            }

            DialysisControler dc = new DialysisControler();

            if (_ignoreDialysisStatus)
            {
                // The constructor passes these same fields by ref, so writing them directly has
                // the same effect as writing the parameters.
                _firstMeasure = lastMeasure;
                _secondMeasure = null;
            }
            else
            {
                // (1) DialysisTypeEnum.Before || (2) DialysisTypeEnum.After
                if (DialysisTypeEnum.Before == lastMeasure.Dialysis_status)
                {
                    firstMeasure = lastMeasure;
                    // The partner may be null; then only the first measure is set and logged.
                    secondMeasure = dc.GetSecondMeasure(lastMeasure);
                }
                else if (DialysisTypeEnum.After == lastMeasure.Dialysis_status)
                {
                    // A post measure is the second; its partner becomes the first. When the call
                    // returns null, the post measure is shown alone.
                    MeasureInfo partner = dc.GetSecondMeasure(lastMeasure);
                    firstMeasure = partner ?? lastMeasure;
                    secondMeasure = null == partner ? null : lastMeasure;
                }
                else
                {
                    firstMeasure = lastMeasure;
                    secondMeasure = null;
                }
            }

            // firstMeasure is non-null on every branch, since each falls back to lastMeasure.
            Logger.Instance.Write("1. measure: " + firstMeasure.Messung_ID);

            if (null != secondMeasure)
            {
                Logger.Instance.Write("2. measure: " + secondMeasure.Messung_ID);
            }

            return true;
        }

        #endregion c'tor

        #region Public members

        public RDControl GetRdControl()
        {
            // Each call builds a fresh control from the stored TAL manager.
            RDControl rd = createRdControl();

            if (null == rd)
            {
                return null;
            }

            return rd;
        }

        #endregion Public members
    }
}

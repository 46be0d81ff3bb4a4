/*
 * Shows a segmental body view for one measurement. LoadPatient checks license, data and age,
 * computes segmental values, arm, leg and body steps and a water type, and passes images and
 * values to the picture control. When the check fails, Clear shows a sample image instead.
 * clearMemory disposes the control's images before each load and on Dispose. Resizing keeps the
 * picture in a fixed proportion to the control's height.
 */
using System;
using System.Windows.Forms;

using BelvaLor.BusinessLogic;
using BelvaLor.BusinessLogic.Segmental;
using BelvaLor.BusinessLogic.Controller;
using BelvaLor.Info;
using BelvaLor.Kernel;
using BelvaLor.Licensing;
using TALManager;

namespace BelvaLor.MVC.Usecases.Segmental
{
    /// <summary>
    /// sampleview for segmental usecase
    /// </summary>
    public partial class ucSegmental : BaseControl
    {
        #region fields
        /// <summary>
        /// Supplies the sample, background and segmental images; created with the control and
        /// disposed in Dispose.
        /// </summary>
        private SegmentalImageController _segmentalImageController = new SegmentalImageController();
        #endregion //fields

        #region constructor
        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="talm">manager for translation</param>
        public ucSegmental(CTALManager talm)
        {
            // _talm must be set before InitializeComponent, because the designer code passes it
            // into the PictureControl constructor; with the empty constructor it is null.
            this._talm = talm;

            InitializeComponent();
        }

        /// <summary>
        /// empty constructor
        /// </summary>
        public ucSegmental()
            : this(null)
        {
        }
        #endregion //constructor

        #region destructor
        /// <summary>
        /// releases the resources of the control
        /// </summary>
        /// <param name="disposing">true to release managed resources</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Images and values held by the picture control are released first, then the image
                // controller, then the designer components.
                clearMemory();
                _segmentalImageController.Dispose();

                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }
        #endregion //destructor

        #region methods
        /// <summary>
        /// translates the screen
        /// </summary>
        protected override void Translate()
        {
            base.Translate();
            this.uxHint.Text = GetText("Segmental.Hint");
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Translate runs after base.OnLoad, so the hint label gets its text for key
            // Segmental.Hint once the control loads.
            Translate();
        }

        /// <summary>
        ///  possible to show segmental?
        /// </summary>
        /// <param name="patientInfo"></param>
        /// <param name="measureInfo"></param>
        /// <returns></returns>
        private bool showSegmental(PatientInfo patientInfo, MeasureInfo measureInfo)
        {
            bool showSegmental = true;

            // All of these must hold: the segmental license, both infos present, the four listed
            // Rz values above zero, and age at least 18. Example: a 17-year-old, or any of those
            // Rz values at 0, gives false.
            if (!LicenseController.Licenser.IsSegmental || patientInfo == null || measureInfo == null ||
                measureInfo.RzRARB <= 0 || measureInfo.RzRBLB <= 0 || measureInfo.RzLALB <= 0 || measureInfo.RzRALA <= 0 || 18 > measureInfo.Age)
                showSegmental = false;

            return showSegmental;
        }



        /// <summary>
        /// clear content
        /// </summary>
        public void Clear()
        {
            // show sample segmental
            try
            {
                clearMemory();
                // clearMemory disposes the old images before the sample image is set; an exception
                // is only traced with category FATAL and not rethrown.
                this.pictureControl1.BackgroundImage = _segmentalImageController.GetSampleImage();
            }
            catch (Exception exc)
            {
                System.Diagnostics.Trace.WriteLine(exc.Message, "FATAL");
            }
        }

        /// <summary>
        /// loads given patient into the view
        /// </summary>
        /// <param name="patientInfo">the patient</param>
        /// <param name="measureInfo">one measure</param>
        /// <param name="bodyFmLimitLowPercent">measurelimit - low</param>
        /// <param name="bodyFmLimitHighPercent">measurelimit - high</param>
        /// <param name="showCrossMeasure">show the cross measures</param>
        public void LoadPatient(PatientInfo patientInfo, MeasureInfo measureInfo, double bodyFmLimitLowPercent, double bodyFmLimitHighPercent, bool showCrossMeasure)
        {
            // possible to show segmental?
            if (!showSegmental(patientInfo, measureInfo))
            {
                // Falls back to the sample view and skips every calculation when the data are not
                // usable.
                Clear();
                return;
            }

            // calc segmental values
            SegmentalValues segmentalValues = null;
            // CalcSegments fills segmentalValues through ref; its result decides whether steps are
            // computed and whether values are shown at the end.
            bool validSegmentalValues = SegmentalController.CalcSegments(patientInfo, measureInfo, ref segmentalValues);

            // With invalid segmental values all three steps stay at One, so an image is still
            // chosen.
            SegmentalStep stepArm = SegmentalStep.One;
            SegmentalStep stepLeg = SegmentalStep.One;
            SegmentalStep stepBody = SegmentalStep.One;

            // The step calls also get segmentalValues by ref and run before the measured values
            // are copied into it below.
            if (validSegmentalValues)
            {
                // get different HX different zr values
                stepArm = SegmentalController.GetStepArm(patientInfo, measureInfo, ref segmentalValues);
                stepLeg = SegmentalController.GetStepLeg(patientInfo, measureInfo, ref segmentalValues);
                stepBody = SegmentalController.GetStepBody(patientInfo, measureInfo, ref segmentalValues);

                // Copies the measured values into segmentalValues; the (int) casts truncate toward
                // zero, e.g. 512.7 becomes 512.
                segmentalValues.RzRARF = measureInfo.RzRARB; // XY XX => Y M
                segmentalValues.XcRARF = measureInfo.XcRARB;
                segmentalValues.PaRARF = measureInfo.PaRARB;
                segmentalValues.RzRALA = (int)measureInfo.RzRALA; // YY
                segmentalValues.XcRALA = (int)measureInfo.XcRALA;
                segmentalValues.PaRALA = measureInfo.PaRALA;

                segmentalValues.RzRFLF = measureInfo.RzRBLB; // XX XY => M Y
                segmentalValues.XcRFLF = measureInfo.XcRBLB;
                segmentalValues.PaRFLF = measureInfo.PaRBLB;
                segmentalValues.RzLALF = (int)measureInfo.RzLALB; // YY
                segmentalValues.XcLALF = (int)measureInfo.XcLALB;
                segmentalValues.PaLALF = measureInfo.PaLALB;

                segmentalValues.RzRALF = (int)measureInfo.RzRALB; // XX
                segmentalValues.XcRALF = (int)measureInfo.XcRALB;
                segmentalValues.PaRALF = measureInfo.PaRALB;
                segmentalValues.RzRFLA = (int)measureInfo.RzRBLA; // YY
                segmentalValues.XcRFLA = (int)measureInfo.XcRBLA;
                segmentalValues.PaRFLA = measureInfo.PaRBLA;
            }

            double hydrationRelation = 0.0;
            double weight = measureInfo.Ffm_hydration;

            HydrationsController2 hydController = new HydrationsController2(patientInfo.GESCHLECHT);
            WaterTypes waterType = WaterTypes.Normal;

            if (hydController.Calculate(measureInfo.Bcm, weight, ref hydrationRelation))
            {
                // Only a successful Calculate changes the water type: below -50 gives Trocken,
                // above +50 gives Wasser, -50 to +50 inclusive stays Normal. Example: -60 gives
                // Trocken, 50 stays Normal.
                if (hydrationRelation < -50)
                    waterType = WaterTypes.Trocken;
                else if (hydrationRelation > +50)
                    waterType = WaterTypes.Wasser;
            }

            try
            {
                clearMemory();

                // SetOedemImage is called with the measurement before the background and segmental
                // images are requested from the same controller.
                this._segmentalImageController.SetOedemImage(measureInfo);
                // set Background emtpy image
                pictureControl1.BackgroundImage = _segmentalImageController.GetBackgroundImage();

                // set segmental image
                pictureControl1.ForegroundImage = _segmentalImageController.GetImage(patientInfo.GESCHLECHT, stepArm, stepLeg, stepBody, waterType);

                pictureControl1.BodyFmLimitLowPercent = bodyFmLimitLowPercent;
                pictureControl1.BodyFmLimitHighPercent = bodyFmLimitHighPercent;
                pictureControl1.ShowCrossMeasure = showCrossMeasure;

                // Without valid segmental values the images are still shown, but SegmentalValue is
                // null.
                if (validSegmentalValues) // show segmental data
                {
                    pictureControl1.SegmentalValue = segmentalValues;
                }
                else
                {
                    pictureControl1.SegmentalValue = null;
                }
            }
            catch (Exception exc)
            {
                // Exceptions are traced with category FATAL and swallowed, leaving whatever was
                // assigned before the failure.
                System.Diagnostics.Trace.WriteLine(exc.Message, "FATAL");
            }
        }

        /// <summary>
        /// remove memory occupation of the sub-instances
        /// </summary>
        private void clearMemory()
        {
            // Each step tests pictureControl1 for null, so this method does nothing when the
            // control was never created.
            if (this.pictureControl1 != null)
            {
                this.pictureControl1.SegmentalValue = null;
            }
            if (this.pictureControl1 != null && this.pictureControl1.ForegroundImage != null)
            {
                // Each image is disposed before its property is cleared; images handed to the
                // picture control are released here.
                this.pictureControl1.ForegroundImage.Dispose();
                this.pictureControl1.ForegroundImage = null;
            }
            if (this.pictureControl1 != null && this.pictureControl1.BackgroundImage != null)
            {
                this.pictureControl1.BackgroundImage.Dispose();
                this.pictureControl1.BackgroundImage = null;
            }
        }

        void ucSegmental_Resize(object sender, EventArgs e)
        {
            // The initial 450 and 800 are overwritten at once. Example: Height 296 gives
            // 296*450/800 = 166 by integer division, tripled to 498; picture height is 296-8-25 =
            // 263 with Top at 8.
            int pictureWidth = 450;
            int pictureHeight = 800;

            pictureHeight = this.Height;
            pictureWidth = (pictureHeight * 450) / 800;

            pictureWidth *= 3;

            this.pictureControl1.Width = pictureWidth;
            this.pictureControl1.Height = pictureHeight - this.pictureControl1.Top - 25;
            uxHint.Width = this.pictureControl1.Width;
            // The hint sits at the bottom edge with the picture's width, so the centring gives
            // (Left+Width-Width)/2, e.g. (8+498-498)/2 = 4.
            uxHint.Top = this.Height - uxHint.Height;
            uxHint.Left = (this.pictureControl1.Left + this.pictureControl1.Width - uxHint.Width) / 2;
        }
        #endregion //methods
    }
}

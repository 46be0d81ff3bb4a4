/*
 * A plain container for segment results. It holds FmPercent, FfmKg, Bcm and FmKg for the groups
 * LA, LB, RA, RB and Body, plus Rz, Xc and Pa triples for six named electrode pairs. Rz and Xc are
 * integers while Pa is a double.
 */
namespace BelvaLor.Info
{
    public class SegmentalValues
    {
        public double FmPercentLA { get; set; }
        public double FfmKgLA { get; set; }
        public double BcmLA { get; set; }
        public double FmKgLA { get; set; }

        public double FmPercentLB { get; set; }
        public double FfmKgLB { get; set; }
        public double BcmLB { get; set; }
        public double FmKgLB { get; set; }

        public double FmPercentRA { get; set; }
        public double FfmKgRA { get; set; }
        public double BcmRA { get; set; }
        public double FmKgRA { get; set; }

        public double FmPercentRB { get; set; }
        public double FfmKgRB { get; set; }
        public double BcmRB { get; set; }
        public double FmKgRB { get; set; }

        public double FmPercentBody { get; set; }
        public double FfmKgBody { get; set; }
        public double BcmBody { get; set; }
        public double FmKgBody { get; set; }

        /// <summary>
        /// None of the Rz, Xc and Pa properties are set in the constructor, so they start at their
        /// type default of 0.
        /// </summary>
        public int RzRARF { get; set; }
        public int XcRARF { get; set; }
        public double PaRARF { get; set; }

        public int RzRALA { get; set; }
        public int XcRALA { get; set; }
        public double PaRALA { get; set; }

        public int RzRFLF { get; set; }
        public int XcRFLF { get; set; }
        public double PaRFLF { get; set; }

        public int RzLALF { get; set; }
        public int XcLALF { get; set; }
        public double PaLALF { get; set; }

        public int RzRALF { get; set; }
        public int XcRALF { get; set; }
        public double PaRALF { get; set; }

        public int RzRFLA { get; set; }
        public int XcRFLA { get; set; }
        public double PaRFLA { get; set; }

        /// <summary>
        /// Sets the FmKg, Bcm, FfmKg and FmPercent values of RA, LB, LA and Body to 0, which equals
        /// their default. The RB group is left out but also starts at 0.
        /// </summary>
        public SegmentalValues()
        {
            FmKgRA = 0;
            BcmRA = 0;
            FfmKgRA = 0;
            FmPercentRA = 0;

            FmKgLB = 0;
            BcmLB = 0;
            FfmKgLB = 0;
            FmPercentLB = 0;

            FmKgLA = 0;
            BcmLA = 0;
            FfmKgLA = 0;
            FmPercentLA = 0;

            FmKgBody = 0;
            BcmBody = 0;
            FfmKgBody = 0;
            FmPercentBody = 0;

        }
    }
}

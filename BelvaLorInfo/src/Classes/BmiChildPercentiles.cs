/*
 * Holds one row of child BMI percentiles for an integer Age, with seven settable doubles from P3
 * through P97.
 */
namespace BelvaLor.Info.Classes
{
    public class BmiChildPercentiles
    {
        public int Age { get; set; }

        public double P3 { get; set; }

        public double P10 { get; set; }

        public double P25 { get; set; }

        public double P50 { get; set; }

        public double P75 { get; set; }

        public double P90 { get; set; }

        public double P97 { get; set; }
    }
}

/*
 * Holds one age's row of BMI reference values as settable properties: an integer Age and the
 * doubles L, S, P3, P10, M, P90 and P97.
 */
namespace BelvaLor.Info.Classes
{
    public class BmiPercentiles
    {
        public int Age { get; set; }

        public double L { get; set; }

        public double S { get; set; }

        public double P3 { get; set; }

        public double P10 { get; set; }

        public double M { get; set; }

        public double P90 { get; set; }

        public double P97 { get; set; }
    }
}

/*
 * Selects the kind of measurement: single, multiple or spectral.
 */
namespace BelvaLor.Galleria.Definitions
{
    public enum MeasureMode
    {
        BiaMeasure = 0,
        MultiMeasure = 1,
        SpectralMeasure = 2
    }
}

namespace BelvaLor.Galleria.Definitions
{
    /// <summary>
    /// Undefined means the one-shot bioimpedance answer; the other two modes mean spectral data.
    /// </summary>
    public enum MeasureMode
    {
        Undefined = 0,
        SpectralMeasure = 1,
        MultiMeasure = 2,
        // The names the measurement screen uses: the one-shot measurement, the multi-frequency
        // and the spectral one.
        Bia = Undefined,
        BcBioz308 = MultiMeasure,
        BcBodySpec = SpectralMeasure
    }
}

/*
 * Delegate for spectral events, passing the analysed measure list and SpectralEventArgs.
 */
using BelvaLor.Controls;

namespace BelvaLor.Definitions
{
    public delegate void SpectralEvent(BelvaLor.Info.SMeasureInfo analysisMeasureList, SpectralEventArgs e);
}

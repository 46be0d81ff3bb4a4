/*
 * Lists the five spectral view types FPa, FRz, FXc, RzPa and RzXc.
 */
namespace BelvaLor.Controls.Spectral
{
    public enum SpectralTypeEnum
    {
        FPa,
        FRz,
        FXc,
        RzPa,
        RzXc
    }
}

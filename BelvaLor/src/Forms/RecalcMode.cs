/*
 * Recalculation scope: all, only new items, or a single patient.
 */
namespace BelvaLor.Forms
{
    public enum RecalcMode
    {
        All = 0,
        OnlyNew = 1,
        Patient = 2
    }
}

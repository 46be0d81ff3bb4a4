/*
 * Carries a progress value and maximum with measurement events; only the constructor sets them.
 */
namespace BelvaLor.Galleria.Definitions
{
    public struct MeasureEventArgs
    {
        public MeasureEventArgs(int progressValue, int progressMaximum) : this()
        {
            ProgressValue = progressValue;
            ProgressMaximum = progressMaximum;
        }

        public int ProgressMaximum { get; private set; }

        public int ProgressValue { get; private set; }
    }
}

/*
 * Conflict outcomes built from bits: Both is 3 (Local|Remote); MeasuresFromLocalToServer's 5
 * equals Local|MeasuresFromServerToLocal.
 */
namespace BelvaLor.Definitions
{
    public enum SyncConflictResolveStatusEnum : uint
    {
        UnResolved = 0,
        Local = 1 << 0,  // = 1
        Remote = 1 << 1, // = 2
        Both = Local + Remote,    // = 3
        MeasuresFromServerToLocal = 1 << 2,    // = 4
        MeasuresFromLocalToServer = 5
    }
}

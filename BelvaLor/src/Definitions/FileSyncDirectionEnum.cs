/*
 * Direction of a file sync: send, receive, or both ways.
 */
namespace BelvaLor.Definitions
{
    public enum FileSyncDirectionEnum
    {
        Send,
        Receive,
        Bidirectional
    }
}

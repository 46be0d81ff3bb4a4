/*
 * Result codes for a device read, from success to unparseable received data.
 */
namespace BelvaLor.Galleria.Definitions
{
    public enum DeviceResult
    {
        Ok = 0,
        NoDataReceived = 1,
        CantOpenCommPort = 2,
        CantAnalyzeReceivedData = 3
    }
}

/*
 * Export formats, unsigned: 0 means not set, 1 to 9 are XML, CSV and XLS variants, 10 an Access
 * file.
 */
namespace BelvaLor.Definitions
{
    public enum ExportModeEnum : uint
    {
        NotSet = 0,
        Xml = 1,
        Csv = 2,
        Xls = 3,
        XlsDialysis = 4,
        XlsAddresses = 5,
        XlsAddressesGroup = 6,
        XlsGroup = 7,
        XlsPatient = 8,
        XlsPatients = 9,
        AccessFile = 10
    }
}

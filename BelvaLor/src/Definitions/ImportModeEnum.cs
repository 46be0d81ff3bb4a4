/*
 * Import source: a single file (0) or a whole directory (1).
 */
namespace BelvaLor.Definitions
{
    public enum ImportModeEnum : uint
    {
        ImportFromFile = 0,
        ImportFromDirectory = 1
    }
}

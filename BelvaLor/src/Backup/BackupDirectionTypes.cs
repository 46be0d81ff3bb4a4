/*
 * Names the two directions of a backup: creating one or restoring it.
 */
namespace BelvaLor.Backup
    {
        public enum BackupDirectionTypes
        {
            Create = 0,
            Restore = 1
        }
    }

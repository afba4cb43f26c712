/*
 * Selects which path of a backup entry is meant: source or destination.
 */
namespace SimpleBackup.Core.ViewModels
{
    public enum BackupInfoPathType
    {
        Source,
        Destination,
    }
}

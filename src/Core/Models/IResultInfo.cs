/*
 * Pairs a BackupState category with description text; BackupState spans pending, running and
 * finished outcomes.
 */
namespace SimpleBackup.Core.Models
{
    public interface IResultInfo
    {
        BackupState Category { get; }

        string Description { get; }
    }

    public enum BackupState
    {
        Todo,
        InProgress,
        Success,
        Failed,
        Cancelled,
        Skipped
    }
}

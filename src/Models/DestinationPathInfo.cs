/*
 * Holds a path together with whether it names a file or a folder; both are set only in the
 * constructor, and the backup helpers use it to report where their output went.
 */
namespace SimpleBackup.Models
{
    public class DestinationPathInfo
    {
        #region Constructors

        public DestinationPathInfo(BackupSourceType backupSourceType, string path)
        {
            this.BackupSourceType = backupSourceType;
            this.Path = path;
        }

        #endregion Constructors





        #region Properties

        public BackupSourceType BackupSourceType { get; private set; }

        public string Path { get; private set; }

        #endregion Properties
    }
}

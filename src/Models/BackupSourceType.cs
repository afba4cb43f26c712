namespace SimpleBackup.Models
{
    /// <summary>
    /// 説明: バックアップ元のファイルの種類を表す列挙型
    /// </summary>
    public enum BackupSourceType
    {
        /// <summary>
        /// A single file is backed up.
        /// </summary>
        File,
        Folder,
    }
}

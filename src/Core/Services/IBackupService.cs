using System;
using System.Threading;
using SimpleBackup.Models;

namespace SimpleBackup.Core.Services
{
    /// <summary>
    /// 説明: バックアップサービスのインターフェース
    /// </summary>
    public interface IBackupService
    {
        /// <summary>
        /// Raised while files are copied so callers can report progress per file.
        /// </summary>
        event EventHandler<FileBackupProgressEventArgs> NofityFileBackupProgress;

        /// <summary>
        /// Whether a backup can start now.
        /// </summary>
        bool IsReadyForBackup { get; }

        bool IsExecutingBackup { get; }

        /// <summary>
        /// 説明: 複数のファイルのバックアップを実行する
        /// </summary>
        /// <param name="cancellationToken"></param>
        void BackupMultipulFiles(CancellationToken cancellationToken, out ResultInfo[] resultInfos);

        /// <summary>
        /// 説明: 指定したファイルのバックアップを実行する
        /// </summary>
        /// <param name="backupInfoId">バックアップ情報ID</param>
        ResultInfo BackupSingleFile(Guid backupInfoId);
    }
}

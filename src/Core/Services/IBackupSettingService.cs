/*
 * Declares the service that holds the current backup setting and runs its lifecycle (create, open,
 * open default, save, save as new file, close), with one event per stage carrying
 * SettingFileEventArgs, plus creating, copying, inserting and removing backup entries.
 */
using System;
using SimpleBackup.Core.Models;

namespace SimpleBackup.Core.Services
{
    public interface IBackupSettingService
    {
        event EventHandler<SettingFileEventArgs> BackupSettingCreated;

        event EventHandler<SettingFileEventArgs> BackupSettingOpened;

        event EventHandler<SettingFileEventArgs> BackupSettingModified;

        event EventHandler<SettingFileEventArgs> BackupSettingSaved;

        event EventHandler<SettingFileEventArgs> BackupSettingClosed;

        IBackupSetting CurrentSetting { get; }

        bool CreateBackupSetting();

        bool OpenBackupSetting(out string resultMessage);

        bool OpenDefaultBackupSetting(out string resultMessage);

        void CloseBackupSetting();

        bool OverWriteCurrntBackupSetting();

        bool SaveCurrentBackupSettingAsNewFile();

        IBackupInfo CreateBackupInfo(int index);

        IBackupInfo CopyBackupInfo(IBackupInfo sourceBackupInfo);

        void InsertBackupInfo(int index, IBackupInfo backupInfo);

        /// <summary>
        /// Removal goes by the entry's Guid, unlike insertion, which takes the entry object and a
        /// position.
        /// </summary>
        void RemoveBackupInfo(Guid backupInfoId);
    }
}

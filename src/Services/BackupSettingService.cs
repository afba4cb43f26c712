/*
 * Keeps the single open backup setting behind a lazily created singleton and drives its lifecycle:
 * create, open from XML, save, save as and close. Replacing or closing a modified setting first
 * asks Yes/No/Cancel. Yes saves through OverWriteCurrntBackupSetting, and a cancelled save aborts
 * the action. Each step raises its own event with a file or setting name. The row methods
 * (CreateBackupInfo, InsertBackupInfo, RemoveBackupInfo) work on CurrentSetting, so they need a
 * setting to be open.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Xml;
using System.Xml.Linq;
using Microsoft.Win32;
using SimpleBackup.Core.Models;
using SimpleBackup.Core.Services;
using SimpleBackup.Core.Utilities;
using SimpleBackup.Models;
using SimpleBackup.Properties;
using SimpleBackup.Resources;

namespace SimpleBackup.Services
{
    /// <summary>
    /// 設定へのバックアップ対象追加時に処理に時間がかかるためUIにフィードバックする必要がある。
    /// その為、System.Windows.Input.Mouseをimportしている
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "各処理は特定目的のための処理であり、高度に機能が凝縮されていると考えるべきであるため。")]
    public class BackupSettingService : IBackupSettingService
    {
        /// <summary>
        /// Files whose major version is above 1 are refused, and files whose minor version is above
        /// 0 open with a warning; for example "2.0" is refused and "1.3" opens with a warning.
        /// </summary>
        private const int SupportedMajorVersion = 1;
        private const int SupportedMinorVersion = 0;

        private static readonly object SyncRoot = new object(); // lock用の参照型インスタンス
        /// <summary>
        /// Volatile so that the unlocked first check in Instance sees a fully assigned object
        /// written by another thread.
        /// </summary>
        private static volatile BackupSettingService instance;

        private BackupSettingService()
        {
        }

        public event EventHandler<SettingFileEventArgs> BackupSettingCreated;

        public event EventHandler<SettingFileEventArgs> BackupSettingOpened;

        public event EventHandler<SettingFileEventArgs> BackupSettingModified;

        public event EventHandler<SettingFileEventArgs> BackupSettingSaved;

        public event EventHandler<SettingFileEventArgs> BackupSettingClosed;

        /// <summary>
        /// Double-checked locking: the lock is taken only while no instance exists, and the second
        /// check inside it keeps two racing threads from each creating one.
        /// </summary>
        public static IBackupSettingService Instance
        {
            get
            {
                if (instance == null) // first check
                {
                    lock (SyncRoot) // lock for thread safe
                    {
                        if (instance == null) // second check
                        {
                            instance = new BackupSettingService();
                        }
                    }
                }

                return instance;
            }
        }

        /// <summary>
        /// Null while no setting is open; only create, open and close change it.
        /// </summary>
        public IBackupSetting CurrentSetting { get; private set; }

        /// <summary>
        /// Returns false only when the prompt is cancelled or the save dialog after Yes is
        /// cancelled; otherwise the old setting is closed and a new one replaces it.
        /// </summary>
        public bool CreateBackupSetting()
        {
            if (this.CurrentSetting != null && this.CurrentSetting.Modified)
            {
                var result = MessageBox.Show(Application.Current.MainWindow, Resources.Resources.Views_SaveConfirmationMessage, Resources.Resources.Views_ConfirmationDialogTitle, MessageBoxButton.YesNoCancel);
                // Yes saves the way closing the window does, asking for a file name when there is
                // none; a cancelled save keeps the current setting open, as Cancel does.
                if (result == MessageBoxResult.Cancel || (result == MessageBoxResult.Yes && !this.OverWriteCurrntBackupSetting()))
                {
                    return false;
                }
            }

            if (this.CurrentSetting != null)
            {
                this.CloseCurrentBackupSetting();
            }

            // Marked modified from the start, so replacing or closing even an empty new setting
            // prompts and, on Yes, asks for a file name.
            this.CurrentSetting = new BackupSetting() { Modified = true };
            this.CurrentSetting.SettingModified += this.OnCurrentSettingModified;

            // イベントを通知
            if (this.BackupSettingCreated != null)
            {
                this.BackupSettingCreated(this, new SettingFileEventArgs(this.CurrentSetting.SettingName));
            }

            return true;
        }

        /// <summary>
        /// An empty resultMessage with false means the user cancelled; a non-empty one explains a
        /// failed open.
        /// </summary>
        public bool OpenBackupSetting(out string resultMessage)
        {
            if (this.CurrentSetting != null && this.CurrentSetting.Modified)
            {
                var result = MessageBox.Show(Application.Current.MainWindow, Resources.Resources.Views_SaveConfirmationMessage, Resources.Resources.Views_ConfirmationDialogTitle, MessageBoxButton.YesNoCancel);
                // Yes saves the way closing the window does, asking for a file name when there is
                // none; a cancelled save keeps the current setting open, as Cancel does.
                if (result == MessageBoxResult.Cancel || (result == MessageBoxResult.Yes && !this.OverWriteCurrntBackupSetting()))
                {
                    resultMessage = string.Empty;
                    return false;
                }
            }

            // The folder is taken before the close below, because closing sets CurrentSetting to
            // null and loses the file name.
            var initialDirectory = AppDomain.CurrentDomain.BaseDirectory;
            if (this.CurrentSetting != null && this.CurrentSetting.SettingFileName.IsValidFilePath())
            {
                initialDirectory = Path.GetDirectoryName(this.CurrentSetting.SettingFileName);
            }

            // The current setting is closed whether or not it was ever saved, without a second
            // prompt, so the opened file's rows do not join the old ones.
            if (this.CurrentSetting != null)
            {
                this.CloseCurrentBackupSetting();
            }

            var openFileDialog = new OpenFileDialog()
            {
                Title = Resources.Resources.Views_OpenFileDialogTitle,
                DefaultExt = ".xml",
                Filter = @"Backup Setting File|*.xml",
                InitialDirectory = initialDirectory,
                Multiselect = false
            };

            // ShowDialog returns bool?, so both false and null count as a cancel; by this point
            // the previous setting is already closed.
            if (openFileDialog.ShowDialog(Application.Current.MainWindow) != true)
            {
                resultMessage = string.Empty;
                return false;
            }

            var fileName = openFileDialog.FileName;

            try
            {
                // The wait cursor covers the file read and parse, and the finally block restores
                // it even when opening throws.
                Mouse.OverrideCursor = Cursors.Wait;
                return this.OpenBackupSetting(fileName, out resultMessage);
            }
            finally
            {
                Mouse.OverrideCursor = null;
            }
        }

        /// <summary>
        /// Does nothing when no setting is open; otherwise it prompts if needed and keeps the
        /// setting open on Cancel.
        /// </summary>
        public void CloseBackupSetting()
        {
            if (this.CurrentSetting == null)
            {
                return;
            }

            if (this.CurrentSetting.Modified)
            {
                var result = MessageBox.Show(Application.Current.MainWindow, Resources.Resources.Views_SaveConfirmationMessage, Resources.Resources.Views_ConfirmationDialogTitle, MessageBoxButton.YesNoCancel);
                // Yes saves the way closing the window does, asking for a file name when there is
                // none; a cancelled save keeps the current setting open, as Cancel does.
                if (result == MessageBoxResult.Cancel || (result == MessageBoxResult.Yes && !this.OverWriteCurrntBackupSetting()))
                {
                    return;
                }
            }

            this.CloseCurrentBackupSetting();
        }

        /// <summary>
        /// Returns false when nothing is open or the save dialog is cancelled; true means the file
        /// was written and Modified cleared.
        /// </summary>
        public bool OverWriteCurrntBackupSetting()
        {
            if (this.CurrentSetting == null)
            {
                return false;
            }

            // ファイル名が存在しない場合は新規ファイルとし、ダイアログを開く。
            if (string.IsNullOrEmpty(this.CurrentSetting.SettingFileName) || !File.Exists(this.CurrentSetting.SettingFileName))
            {
                var saveFileDialog = new SaveFileDialog()
                {
                    Title = Resources.Resources.Views_SaveFileDialogTitle,
                    DefaultExt = ".xml",
                    Filter = @"Backup Setting File|*.xml",
                };

                if (saveFileDialog.ShowDialog(Application.Current.MainWindow) != true)
                {
                    return false;
                }

                // The name is set before saving, because SaveBackupSetting writes to the setting's
                // own file name.
                this.CurrentSetting.SettingFileName = saveFileDialog.FileName;
            }

            this.SaveCurrentBackupSetting();

            return true;
        }

        /// <summary>
        /// Always asks for a name, even when the setting already has a file, and the chosen path
        /// then becomes the setting's file for later overwrites.
        /// </summary>
        public bool SaveCurrentBackupSettingAsNewFile()
        {
            if (this.CurrentSetting == null)
            {
                return false;
            }

            var saveFileDialog = new SaveFileDialog()
            {
                Title = Resources.Resources.Views_SaveFileDialogTitle,
                DefaultExt = ".xml",
                Filter = @"Backup Setting File|*.xml",
            };

            if (saveFileDialog.ShowDialog(Application.Current.MainWindow) != true)
            {
                return false;
            }

            this.CurrentSetting.SettingFileName = saveFileDialog.FileName;
            this.SaveCurrentBackupSetting();

            return true;
        }

        public bool OpenDefaultBackupSetting(out string resultMessage)
        {
            // Opens the name App.OnExit stored at the last exit; if that file is missing or
            // malformed, this returns false with a message.
            return this.OpenBackupSetting(Settings.Default.DefaultSettingFileName, out resultMessage);
        }

        /// <summary>
        /// Only negative indexes are checked here; the new empty row is inserted into the open
        /// setting and returned so the caller can fill it.
        /// </summary>
        public IBackupInfo CreateBackupInfo(int index)
        {
            if (index < 0)
            {
                throw new ArgumentOutOfRangeException("index");
            }

            var newBackupInfo = new BackupInfo();
            this.CurrentSetting.Insert(index, newBackupInfo);
            return newBackupInfo;
        }

        /// <summary>
        /// Returns a new BackupInfo built from the source without adding it to the setting;
        /// InsertBackupInfo places it.
        /// </summary>
        public IBackupInfo CopyBackupInfo(IBackupInfo sourceBackupInfo)
        {
            sourceBackupInfo.ThrowsArgumentNullException("sourceBackupInfo");

            return new BackupInfo(sourceBackupInfo);
        }

        /// <summary>
        /// An index equal to Count appends at the end; a larger one throws before the null check on
        /// backupInfo.
        /// </summary>
        public void InsertBackupInfo(int index, IBackupInfo backupInfo)
        {
            if (index > this.CurrentSetting.Count)
            {
                throw new ArgumentOutOfRangeException("index");
            }

            backupInfo.ThrowsArgumentNullException("backupInfo");

            this.CurrentSetting.Insert(index, backupInfo);
        }

        /// <summary>
        /// The row is looked up by id, and an unknown id is ignored.
        /// </summary>
        public void RemoveBackupInfo(Guid backupInfoId)
        {
            var backupInfo = this.CurrentSetting.FirstOrDefault(backupInfoId);
            if (backupInfo == null)
            {
                return;
            }

            this.CurrentSetting.Remove(backupInfo);
        }

        /// <summary>
        /// Writes an XML 1.0 UTF-8 declaration marked standalone, then the setting's ToXml element,
        /// replacing any existing file at SettingFileName.
        /// </summary>
        private static void SaveBackupSetting(IBackupSetting backupSetting)
        {
            var xdoc = new XDocument();
            xdoc.Declaration = new XDeclaration("1.0", "utf-8", "yes");
            xdoc.Add(backupSetting.ToXml());
            xdoc.Save(backupSetting.SettingFileName, SaveOptions.None);
        }

        /// <summary>
        /// バックアップ設定ファイルを開く。
        /// </summary>
        /// <param name="fileName">ファイル名。</param>
        /// <param name="resultMessage">開いた結果のメッセージ。</param>
        /// <returns>開けたかどうか。</returns>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "全てバックアップ設定ファイルを開く処理であり妥当なメソッドの大きさだと判断する。")]
        [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "全てバックアップ設定ファイルを開く処理であり妥当なクラスの複雑さだと判断する。")]
        private bool OpenBackupSetting(string fileName, out string resultMessage)
        {
            // Starts empty so a minor-version warning set below can be followed by the opened
            // message appended at the end.
            resultMessage = string.Empty;
            if (string.IsNullOrEmpty(fileName))
            {
                resultMessage = string.Format(Resources.Resources.BackupSetting_FailedToOpenSetting_EmptyFileNameFormat, fileName);
                return false;
            }

            XDocument xdoc;
            // DTDs are ignored and no resolver is set, so the reader fetches no external resources
            // while loading.
            var readerSettings = new XmlReaderSettings() { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null };
            // A missing, unreadable or malformed file gives a message and false, so a remembered
            // file that was deleted does not stop the start.
            try
            {
                using (var reader = XmlReader.Create(fileName, readerSettings))
                {
                    xdoc = XDocument.Load(reader, LoadOptions.None);
                }
            }
            catch (Exception exception) when (exception is IOException || exception is UnauthorizedAccessException || exception is XmlException)
            {
                resultMessage = string.Format(Resources.Resources.FileAccess_FailedToOpenFormat, fileName) + "\r\n" + exception.Message;
                return false;
            }

            // The document root must be named BackupSetting; any other root fails the open without
            // changing CurrentSetting.
            var element = xdoc.Elements("BackupSetting").FirstOrDefault();
            if (element == null)
            {
                resultMessage = string.Format(Resources.Resources.BackupSetting_FailedToOpenSetting_NoBackupSettingElementFormat, fileName);
                return false;
            }

            var versionAttribute = element.Attributes().FirstOrDefault(p => p.Name == "Version");
            if (versionAttribute == null)
            {
                resultMessage = string.Format(Resources.Resources.BackupSetting_FailedToOpenSetting_NoVersionElementFormat, fileName);
                return false;
            }

            // The version must be exactly two dot-separated integers: "1.0" passes, while "1",
            // "1.0.2" and "1.x" are each rejected with their own message.
            var versionItems = versionAttribute.Value.Split('.');
            if (versionItems.Length != 2)
            {
                resultMessage = string.Format(Resources.Resources.BackupSetting_FailedToOpenSetting_InvalidVersionFormat, fileName);
                return false;
            }

            int backupSettingMajorVersion;
            if (!int.TryParse(versionItems[0], out backupSettingMajorVersion))
            {
                resultMessage = string.Format(Resources.Resources.BackupSetting_FailedToOpenSetting_InvalidMajorVersionFormat, fileName);
                return false;
            }

            int backupSettingMinorVersion;
            if (!int.TryParse(versionItems[1], out backupSettingMinorVersion))
            {
                resultMessage = string.Format(Resources.Resources.BackupSetting_FailedToOpenSetting_InvalidMinorVersionFormat, fileName);
                return false;
            }

            // RequiredToolVersion is only used in the incompatibility messages, but a file without
            // it fails even when its version is supported.
            var requiredToolVersionAttribute = element.Attributes().FirstOrDefault(p => p.Name == "RequiredToolVersion");
            if (requiredToolVersionAttribute == null)
            {
                resultMessage = string.Format(Resources.Resources.BackupSetting_FailedToOpenSetting_InvalidRequiredToolVersionFormat, fileName);
                return false;
            }

            // Major and minor are compared separately: "2.0" shows an error box and fails, and
            // "0.9" passes the major check but shows the minor warning because 9 > 0.
            if (backupSettingMajorVersion > SupportedMajorVersion)
            {
                var errorMessage = string.Format(Resources.Resources.BackupSetting_IncompatibleMajorVersionFormat, requiredToolVersionAttribute.Value);
                MessageBox.Show(Application.Current.MainWindow, errorMessage, Resources.Resources.Views_DefaultWindowTitle, MessageBoxButton.OK, MessageBoxImage.Error);
                resultMessage = errorMessage;
                return false;
            }

            if (backupSettingMinorVersion > SupportedMinorVersion)
            {
                var infoMessage = string.Format(Resources.Resources.BackupSetting_IncompatibleMinorVersionFormat, requiredToolVersionAttribute.Value);
                MessageBox.Show(Application.Current.MainWindow, infoMessage, Resources.Resources.Views_DefaultWindowTitle, MessageBoxButton.OK, MessageBoxImage.Warning);
                // The warning stays in resultMessage with a line break, and the opening continues.
                resultMessage = infoMessage + "\r\n";
            }

            // The restored setting keeps fileName as its file name, which the Opened event and
            // later overwrites use.
            var backupSetting = ModelHelper.RestoreBackupSettingFromXml(element, fileName);

            this.CurrentSetting = backupSetting;
            this.CurrentSetting.SettingModified += this.OnCurrentSettingModified;

            // イベントを通知
            if (this.BackupSettingOpened != null)
            {
                this.BackupSettingOpened(this, new SettingFileEventArgs(backupSetting.SettingFileName));
            }

            resultMessage += string.Format(Resources.Resources.BackupSetting_SettingOpenedFormat, fileName);

            return true;
        }

        /// <summary>
        /// Modified is cleared only after the write returns. If SaveBackupSetting throws, the flag
        /// stays set, no Saved event is raised and the exception reaches the caller.
        /// </summary>
        private void SaveCurrentBackupSetting()
        {
            try
            {
                Mouse.OverrideCursor = Cursors.Wait;
                SaveBackupSetting(this.CurrentSetting);

                this.CurrentSetting.Modified = false;
            }
            finally
            {
                Mouse.OverrideCursor = null;
            }

            // イベントを通知
            if (this.BackupSettingSaved != null)
            {
                this.BackupSettingSaved(this, new SettingFileEventArgs(this.CurrentSetting.SettingFileName));
            }
        }

        /// <summary>
        /// Clears UndoRedoService's buffer, unhooks the modified handler so the old setting no
        /// longer raises BackupSettingModified, and sets CurrentSetting to null. The file name is
        /// kept in a local so the Closed event can still report it.
        /// </summary>
        private void CloseCurrentBackupSetting()
        {
            UndoRedoService.Instance.ClearUndoRedoBuffer();
            var tempFileName = this.CurrentSetting.SettingFileName;
            this.CurrentSetting.SettingModified -= this.OnCurrentSettingModified;
            this.CurrentSetting = null;

            // イベントを通知
            if (this.BackupSettingClosed != null)
            {
                this.BackupSettingClosed(this, new SettingFileEventArgs(tempFileName));
            }
        }

        /// <summary>
        /// Forwards the setting's SettingModified as BackupSettingModified, carrying the setting
        /// name rather than the file name.
        /// </summary>
        private void OnCurrentSettingModified(object sender, EventArgs eventArgs)
        {
            // イベントを通知
            if (this.BackupSettingModified != null)
            {
                this.BackupSettingModified(this, new SettingFileEventArgs(this.CurrentSetting.SettingName));
            }
        }
    }
}

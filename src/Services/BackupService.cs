/*
 * Copies configured backup items from their sources to new timestamped files, folders or zip
 * archives in their destination folders, and reports each outcome as a ResultInfo.
 * BackupMultipulFiles walks the current setting's items and raises NofityFileBackupProgress after
 * each one, while BackupSingleFile runs one item chosen by id. Both check the source and
 * destination, dispatch on IsZipArchive and BackupSourceType to a static helper, and then let
 * CheckExistence confirm the output. Helpers return their destination paths through an out array
 * assigned in a finally block, so callers can name the target even after a throw. IsReadyForBackup
 * follows the setting service's created, opened and closed events.
 */
using SimpleBackup.Core.Models;
using SimpleBackup.Core.Services;
using SimpleBackup.Core.Utilities;
using SimpleBackup.Models;
using SimpleBackup.Properties;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;


namespace SimpleBackup.Services
{
    using Resources = SimpleBackup.Resources.Resources;

    public class BackupService : IBackupService
    {

        #region Fields

        /// <summary>
        /// Lock object used only for the first creation of the singleton in Instance.
        /// </summary>
        private static readonly object SyncRoot = new object();

        /// <summary>
        /// Volatile, so a thread that sees a non-null instance outside the lock also sees a fully
        /// built object.
        /// </summary>
        private static volatile BackupService instance;
        #endregion Fields




        #region Constructors

        /// <summary>
        /// Private, so Instance is the only way to obtain the service. The subscriptions are made
        /// here, so IsReadyForBackup reacts only to setting events raised after the first Instance
        /// access. Until then it stays false and BackupMultipulFiles refuses to run.
        /// </summary>
        private BackupService()
        {
            BackupSettingService.Instance.BackupSettingCreated += OnBackupSettingCreated;
            BackupSettingService.Instance.BackupSettingOpened += OnBackupSettingOpened;
            BackupSettingService.Instance.BackupSettingClosed += OnBackupSettingClosed;
        }

        #endregion Constructors




        #region Events

        /// <summary>
        /// Carries a percentage and the latest ResultInfo. The result is null for the 0
        /// notification at the start and for the 100 notification at a normal finish.
        /// </summary>
        public event EventHandler<FileBackupProgressEventArgs> NofityFileBackupProgress;

        #endregion Events




        #region Properties

        /// <summary>
        /// Double-checked locking: the outer test skips the lock once the instance exists, and the
        /// inner test stops two threads that both saw null from each building a service.
        /// </summary>
        public static IBackupService Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (SyncRoot)
                    {
                        if (instance == null)
                        {
                            instance = new BackupService();
                        }
                    }
                }

                return instance;
            }
        }

        /// <summary>
        /// Set true by the created or opened events of BackupSettingService and false by its closed
        /// event; BackupMultipulFiles checks it before touching CurrentSetting.
        /// </summary>
        public bool IsReadyForBackup { get; private set; }

        /// <summary>
        /// True only while BackupMultipulFiles runs. It is cleared both on the early return and in
        /// the finally block, so an exception cannot leave it set. BackupSingleFile never changes
        /// it.
        /// </summary>
        public bool IsExecutingBackup { get; private set; }

        #endregion Properties




        #region Methods

        /// <summary>
        /// Backs up the current setting's items in order, updating each item's BackupState and
        /// collecting ResultInfo values into resultInfos. Cancellation is polled only at the start
        /// of each item, so an item already being copied finishes first. The cancellation then adds
        /// a Cancelled result, and the results gathered so far are still returned.
        /// </summary>
        public void BackupMultipulFiles(
            CancellationToken cancellationToken,
            out ResultInfo[] resultInfos)
        {
            this.IsExecutingBackup = true;

            List<ResultInfo> resultInfoList = new List<ResultInfo>();

            // Without a created or opened setting, this returns a single Failed result and raises
            // no progress events.
            if (!this.IsReadyForBackup)
            {
                resultInfoList.Add(
                    new ResultInfo(BackupState.Failed, Resources.Backup_Failed_BackupInfomationNotPrepared));

                resultInfos = resultInfoList.ToArray();
                this.IsExecutingBackup = false;
                return;
            }

            try
            {
                // Signals the start of the run with 0 percent and no result.
                this.NotifyBackupProgress(0, null);
                var currentCount = 0;

                foreach (var item in BackupSettingService.Instance.CurrentSetting.BackupInfos)
                {
                    // Throws OperationCanceledException, which the outer catch handles; this ends
                    // the loop before the current item is touched.
                    cancellationToken.ThrowIfCancellationRequested();

                    item.BackupState = BackupState.InProgress;

                    // Pauses 100 ms before every item, so a run over 20 items takes at least 2
                    // seconds.
                    Thread.Sleep(TimeSpan.FromMilliseconds(100));

                    ResultInfo resultInfo = null;
                    double progresValue = 0;

                    // Disabled items are marked Skipped and counted toward progress without any
                    // file-system access.
                    if (!item.IsEnabled)
                    {
                        var resultMessage = $"{Resources.Backup_Skipped}\r\n\t{Resources.Backup_From}: {item.SourcePath}";
                        resultInfo = new ResultInfo(BackupState.Skipped, resultMessage);

                        currentCount++;
                        // Progress is the share of items done so far: with a Count of 4, the third
                        // finished item reports 3 * 100 / 4 = 75. The 100D keeps the division in
                        // floating point, so 1 of 3 gives 33.33 rather than 0.
                        progresValue = (currentCount * 100D) / BackupSettingService.Instance.CurrentSetting.Count;
                        this.NotifyBackupProgress(progresValue, resultInfo);

                        item.BackupState = BackupState.Skipped;
                        continue;
                    }

                    // The source must exist as the kind its BackupSourceType declares, so a folder
                    // path on a File item also fails here.
                    if ((item.BackupSourceType == BackupSourceType.File && !File.Exists(item.SourcePath))
                        || (item.BackupSourceType == BackupSourceType.Folder && !Directory.Exists(item.SourcePath)))
                    {
                        var resultMessage =
                            $"{Resources.Backup_Failed_SourceNotExist}\r\n\t{Resources.Backup_From}: {item.SourcePath}\r\n\t{Resources.Backup_To}: {item.DestinationFolderPath}";

                        resultInfo = new ResultInfo(BackupState.Failed, resultMessage);
                        resultInfoList.Add(resultInfo);

                        currentCount++;
                        progresValue = (currentCount * 100D) / BackupSettingService.Instance.CurrentSetting.Count;
                        this.NotifyBackupProgress(progresValue, resultInfo);

                        item.BackupState = BackupState.Failed;
                        continue;
                    }

                    // A destination of a lone backslash is rejected even though Directory.Exists
                    // would resolve it to the root of the current drive.
                    if (item.DestinationFolderPath == @"\" || !Directory.Exists(item.DestinationFolderPath))
                    {
                        var resultMessage =
                            $"{Resources.Backup_Failed_DestinationNotExist}\r\n\t{Resources.Backup_From}: {item.SourcePath}\r\n\t{Resources.Backup_To}: {item.DestinationFolderPath}";

                        resultInfo = new ResultInfo(BackupState.Failed, resultMessage);
                        resultInfoList.Add(resultInfo);

                        currentCount++;
                        progresValue = (currentCount * 100D) / BackupSettingService.Instance.CurrentSetting.Count;
                        this.NotifyBackupProgress(progresValue, resultInfo);

                        item.BackupState = BackupState.Failed;
                        continue;
                    }

                    // Starts empty because no helper runs when BackupSourceType is neither File
                    // nor Folder. In that case CheckExistence returns false for the empty array
                    // and the item fails.
                    DestinationPathInfo[] destinationPathInfoArray = new DestinationPathInfo[0];

                    try
                    {
                        // Four-way dispatch: IsZipArchive picks archive or plain copy, and
                        // BackupSourceType picks file or folder.
                        if (item.IsZipArchive)
                        {
                            if (item.BackupSourceType == BackupSourceType.File)
                            {
                                BackupFileToZip(item, out destinationPathInfoArray);
                            }
                            else if (item.BackupSourceType == BackupSourceType.Folder)
                            {
                                BackupFolerToZip(item, out destinationPathInfoArray);
                            }
                        }
                        else
                        {
                            if (item.BackupSourceType == BackupSourceType.File)
                            {
                                BackupFile(item, out destinationPathInfoArray);
                            }
                            else if (item.BackupSourceType == BackupSourceType.Folder)
                            {
                                BackupFolder(item, out destinationPathInfoArray);
                            }
                        }
                    }
                    catch (Exception exception)
                    {
                        // When the array is still empty, for instance after BackupFileToZip fails
                        // before recording its zip path, FirstOrDefault gives null and the To
                        // field prints blank. The helper's exception message follows on its own
                        // line.
                        var resultMessage =
                            $"{Resources.Backup_Failed_FailedToCopy}\r\n\t{Resources.Backup_From}: {item.SourcePath}\r\n\t{Resources.Backup_To}: {destinationPathInfoArray.FirstOrDefault()?.Path}\r\n{exception.Message}";

                        resultInfo = new ResultInfo(BackupState.Failed, resultMessage);
                        resultInfoList.Add(resultInfo);

                        currentCount++;
                        progresValue = (currentCount * 100D) / BackupSettingService.Instance.CurrentSetting.Count;
                        this.NotifyBackupProgress(progresValue, resultInfo);

                        item.BackupState = BackupState.Failed;
                        continue;
                    }

                    // Success needs every reported destination to exist on disk. If it doesn't, the
                    // item fails as in BackupSingleFile.
                    if (BackupService.CheckExistence(destinationPathInfoArray))
                    {
                        // Only the first destination is shown and stored as
                        // LatestSuccessfulBackupTargetName; each helper here records at most one.
                        var resultMessage =
                            $"{Resources.Backup_Succeeded}\r\n\t{Resources.Backup_From}: {item.SourcePath}\r\n\t{Resources.Backup_To}: {destinationPathInfoArray.First().Path}";

                        resultInfo = new ResultInfo(BackupState.Success, resultMessage);
                        resultInfoList.Add(resultInfo);

                        item.BackupState = BackupState.Success;
                        item.LatestSuccessfulBackupTargetName = destinationPathInfoArray.First().Path;
                    }
                    else
                    {
                        var resultMessage =
                            $"{Resources.Backup_Failed_FailedToCopy}\r\n\t{Resources.Backup_From}: {item.SourcePath}\r\n\t{Resources.Backup_To}: {destinationPathInfoArray.FirstOrDefault()?.Path}";

                        resultInfo = new ResultInfo(BackupState.Failed, resultMessage);
                        resultInfoList.Add(resultInfo);

                        item.BackupState = BackupState.Failed;
                    }

                    // Successful and verification-failed items share this progress step, while the
                    // earlier branches advance it themselves before continue.
                    currentCount++;
                    progresValue = (currentCount * 100D) / BackupSettingService.Instance.CurrentSetting.Count;
                    this.NotifyBackupProgress(progresValue, resultInfo);
                }

                // The final notification, with 100 percent and no result, marks normal completion.
                this.NotifyBackupProgress(100, null);
            }
            catch (OperationCanceledException)
            {
                // Cancellation also ends with a 100 percent notification, but it carries the
                // Cancelled result instead of null. Items not yet reached keep their previous
                // BackupState.
                var latestResultInfo = new ResultInfo(BackupState.Cancelled, Resources.BackupState_Cancelled);
                resultInfoList.Add(latestResultInfo);
                this.NotifyBackupProgress(100, latestResultInfo);
            }
            finally
            {
                // Runs on every exit from the try, so IsExecutingBackup is cleared after
                // completion, after cancellation, or when an exception escapes.
                resultInfos = resultInfoList.ToArray();
                this.IsExecutingBackup = false;
            }
        }

        /// <summary>
        /// Backs up the one item with the given id and returns its result directly. It uses the
        /// same checks and dispatch as BackupMultipulFiles. It does not consult IsReadyForBackup or
        /// IsEnabled, raises no progress events, and leaves IsExecutingBackup alone.
        /// </summary>
        public ResultInfo BackupSingleFile(Guid backupInfoId)
        {
            IBackupInfo backupInfo = BackupSettingService.Instance.CurrentSetting.FirstOrDefault(backupInfoId);


            // When the lookup yields null, a Failed result is returned and no item state changes.
            if (backupInfo == null)
            {
                return new ResultInfo(BackupState.Failed, Resources.Backup_Failed_BackupInfomationNotPrepared);
            }

            backupInfo.BackupState = BackupState.InProgress;
            // Runs after the InProgress state is set and before the copy work, which then happens
            // synchronously on the calling thread.
            Helpers.UpdateWpfGui();


            ResultInfo resultInfo = null;
            string resultMessage = string.Empty;


            // && binds tighter than ||, so this reads as (File and missing) or (Folder and
            // missing), the same test as in BackupMultipulFiles.
            if (backupInfo.BackupSourceType == BackupSourceType.File && !File.Exists(backupInfo.SourcePath) ||
                backupInfo.BackupSourceType == BackupSourceType.Folder &&
                !Directory.Exists(backupInfo.SourcePath))
            {
                resultMessage =
                    $"{Resources.Backup_Failed_SourceNotExist}\r\n\t{Resources.Backup_From}: {backupInfo.SourcePath}\r\n\t{Resources.Backup_To}: {backupInfo.DestinationFolderPath}";

                resultInfo = new ResultInfo(BackupState.Failed, resultMessage);

                backupInfo.BackupState = BackupState.Failed;
                return resultInfo;
            }


            if (!Directory.Exists(backupInfo.DestinationFolderPath))
            {
                resultMessage =
                    $"{Resources.Backup_Failed_DestinationNotExist}\r\n\t{Resources.Backup_From}: {backupInfo.SourcePath}\r\n\t{Resources.Backup_To}: {backupInfo.DestinationFolderPath}";

                resultInfo = new ResultInfo(BackupState.Failed, resultMessage);

                backupInfo.BackupState = BackupState.Failed;
                return resultInfo;
            }


            DestinationPathInfo[] destinationPathInfoArray = new DestinationPathInfo[0];

            try
            {
                if (backupInfo.IsZipArchive)
                {
                    if (backupInfo.BackupSourceType == BackupSourceType.File)
                    {
                        BackupService.BackupFileToZip(backupInfo, out destinationPathInfoArray);
                    }
                    else if (backupInfo.BackupSourceType == BackupSourceType.Folder)
                    {
                        BackupService.BackupFolerToZip(backupInfo, out destinationPathInfoArray);
                    }
                }
                else
                {
                    if (backupInfo.BackupSourceType == BackupSourceType.File)
                    {
                        BackupService.BackupFile(backupInfo, out destinationPathInfoArray);
                    }
                    else if (backupInfo.BackupSourceType == BackupSourceType.Folder)
                    {
                        BackupService.BackupFolder(backupInfo, out destinationPathInfoArray);
                    }
                }
            }
            catch (Exception exception)
            {
                resultMessage =
                    $"{Resources.Backup_Failed_FailedToCopy}\r\n\t{Resources.Backup_From}: {backupInfo.SourcePath}\r\n\t{Resources.Backup_To}: {destinationPathInfoArray.FirstOrDefault()?.Path}\r\n{exception.Message}";

                resultInfo = new ResultInfo(BackupState.Failed, resultMessage);

                backupInfo.BackupState = BackupState.Failed;
                return resultInfo;
            }


            if (BackupService.CheckExistence(destinationPathInfoArray))
            {
                resultMessage =
                    $"{Resources.Backup_Succeeded}\r\n\t{Resources.Backup_From}: {backupInfo.SourcePath}\r\n\t{Resources.Backup_To}: {destinationPathInfoArray.First().Path}";

                resultInfo = new ResultInfo(BackupState.Success, resultMessage);

                backupInfo.BackupState = BackupState.Success;
                backupInfo.LatestSuccessfulBackupTargetName = destinationPathInfoArray.First().Path;
                return resultInfo;
            }



            // Reached when the helper returned without throwing but CheckExistence found an output
            // missing or no output at all.
            resultMessage =
                $"{Resources.Backup_Failed_FailedToCopy}\r\n\t{Resources.Backup_From}: {backupInfo.SourcePath}\r\n\t{Resources.Backup_To}: {destinationPathInfoArray.FirstOrDefault()?.Path}";

            backupInfo.BackupState = BackupState.Failed;
            return new ResultInfo(BackupState.Failed, resultMessage);
        }


        /// <summary>
        /// Zips a single file in two stages, because ZipFile.CreateFromDirectory only accepts a
        /// folder. The file is first copied into a temporary '-tmp' folder under the destination,
        /// and that folder is then archived; the temporary file and folder are removed whatever the
        /// outcome. The zip path joins the out list only after the copy succeeds, so a failure in
        /// the first two steps leaves the array empty.
        /// </summary>
        private static void BackupFileToZip(IBackupInfo backupInfo, out DestinationPathInfo[] destinationPathInfoArray)
        {
            var destinationPathInfos = new List<DestinationPathInfo>();
            // Initialised empty so the finally block can test them even when an exception occurs
            // before they are built; File.Exists and Directory.Exists return false for an empty
            // string.
            var tmpTargetFolderPath = string.Empty;
            var tmpTargetFilePath = string.Empty;


            try
            {
                // The regex matches on the source path supply the name parts. A failed Match has
                // an empty Value, which leaves that part of the generated names empty.
                var endPathSegmentMatch = Constants.EndPathSegmentRegex.Match(backupInfo.SourcePath);
                var fileNameMatch = Constants.FileNameRegex.Match(endPathSegmentMatch.Value);
                var extensionMatch = Constants.ExtensionRegex.Match(endPathSegmentMatch.Value);

                var destinationFolderPath = backupInfo.DestinationFolderPath.AddTailPathSeparatorIfNotExist();


                // DateTime.Now is read separately for the folder, file and zip names, each in the
                // yyyyMMdd-HHmmss pattern with one-second resolution. A second run for the same
                // source within the same second produces the same zip name, and
                // ZipFile.CreateFromDirectory then throws because the file exists.
                tmpTargetFolderPath =
                    $"{destinationFolderPath}{fileNameMatch.Value} - {DateTime.Now:yyyyMMdd-HHmmss}-tmp";
                tmpTargetFilePath =
                    $@"{tmpTargetFolderPath}\{fileNameMatch.Value} - {DateTime.Now:yyyyMMdd-HHmmss}.{extensionMatch.Value}";

                try
                {
                    Directory.CreateDirectory(tmpTargetFolderPath);
                }
                catch (Exception exception)
                {
                    // Each step wraps its failure in an InvalidOperationException whose message
                    // names the step and the paths involved; the caller appends that message to
                    // its result text.
                    throw new InvalidOperationException("Failed to create the folder: " + tmpTargetFolderPath +
                                                        "\r\n" + exception.Message, exception);
                }

                try
                {
                    File.Copy(backupInfo.SourcePath, tmpTargetFilePath);
                }
                catch (Exception exception)
                {
                    throw new InvalidOperationException(
                        $"Failed to copy the file.\r\n\tFrom: {backupInfo.SourcePath}\r\n\tTo: {tmpTargetFolderPath}\r\n{exception.Message}",
                        exception);
                }


                var destinationPath =
                    $@"{destinationFolderPath}{fileNameMatch.Value} - {DateTime.Now:yyyyMMdd-HHmmss}.zip";

                destinationPathInfos.Add(new DestinationPathInfo(BackupSourceType.File, destinationPath));

                try
                {
                    // The false argument leaves the temporary folder's own name out of the
                    // archive, so the copied file sits at the zip root. Entry names are encoded
                    // with the code page named by the DefaultZipEncodingKeyText setting.
                    ZipFile.CreateFromDirectory(tmpTargetFolderPath, destinationPath, CompressionLevel.Optimal, false,
                        Encoding.GetEncoding(Settings.Default.DefaultZipEncodingKeyText));
                }
                catch (Exception exception)
                {
                    // Marks the item Failed here as well; the calling method's catch then sets the
                    // same state again.
                    backupInfo.BackupState = BackupState.Failed;
                    throw new InvalidOperationException(
                        $"Failed to create the zip archive.\r\n\tFrom: {tmpTargetFolderPath}\r\n\tTo: {destinationPath}\r\n{exception.Message}",
                        exception);
                }
            }
            finally
            {
                // returning to out parameter
                destinationPathInfoArray = destinationPathInfos.ToArray();

                // Cleanup runs on success and failure alike. The file is deleted first because
                // Directory.Delete without the recursive flag only removes an empty folder.
                if (File.Exists(tmpTargetFilePath))
                {
                    File.Delete(tmpTargetFilePath);
                }

                if (Directory.Exists(tmpTargetFolderPath))
                {
                    Directory.Delete(tmpTargetFolderPath);
                }
            }
        }

        /// <summary>
        /// Archives the source folder straight into a timestamped zip in the destination folder.
        /// The output is tagged BackupSourceType.File because the result on disk is a single zip
        /// file, so CheckExistence tests it with File.Exists.
        /// </summary>
        private static void BackupFolerToZip(IBackupInfo backupInfo,
            out DestinationPathInfo[] destinationPathInfoArray)
        {
            var destinationPathInfos = new List<DestinationPathInfo>();


            var endPathSegmentMatch = Constants.EndPathSegmentRegex.Match(backupInfo.SourcePath);
            var destinationFolderPath = backupInfo.DestinationFolderPath.AddTailPathSeparatorIfNotExist();

            var destinationPath = $"{destinationFolderPath}{endPathSegmentMatch.Value} - {DateTime.Now:yyyyMMdd-HHmmss}.zip";
            destinationPathInfos.Add(new DestinationPathInfo(BackupSourceType.File, destinationPath));

            try
            {
                // No temporary folder is needed here. The false argument again keeps the source
                // folder's own name out of the archive root.
                ZipFile.CreateFromDirectory(
                    backupInfo.SourcePath,
                    destinationPath,
                    CompressionLevel.Optimal,
                    false,
                    Encoding.GetEncoding(Settings.Default.DefaultZipEncodingKeyText));
            }
            catch (Exception exception)
            {
                backupInfo.BackupState = BackupState.Failed;
                throw new InvalidOperationException(
                    $"Failed to create the zip archive.\r\n\tFrom: {backupInfo.SourcePath}\r\n\tTo: {destinationPath}\r\n{exception.Message}",
                    exception);
            }
            finally
            {
                // returning to out parameter
                destinationPathInfoArray = destinationPathInfos.ToArray();
            }
        }

        /// <summary>
        /// Plain copy of a file to a timestamped name. File.Copy without an overwrite flag throws
        /// if that name already exists, and the caller reports this as a failed copy.
        /// </summary>
        private static void BackupFile(IBackupInfo backupInfo, out DestinationPathInfo[] destinationPathInfoArray)
        {
            var destinationPathInfos = new List<DestinationPathInfo>();

            var endPathSegmentMatch = Constants.EndPathSegmentRegex.Match(backupInfo.SourcePath);
            var fileNameMatch = Constants.FileNameRegex.Match(endPathSegmentMatch.Value);
            var extensionMatch = Constants.ExtensionRegex.Match(endPathSegmentMatch.Value);

            var destinationFolderPath = backupInfo.DestinationFolderPath.AddTailPathSeparatorIfNotExist();

            // The timestamp sits between the file-name match and a dot followed by the extension
            // match.
            var destinationPath = $"{destinationFolderPath}{fileNameMatch.Value} - {DateTime.Now:yyyyMMdd-HHmmss}.{extensionMatch.Value}";
            destinationPathInfos.Add(new DestinationPathInfo(BackupSourceType.File, destinationPath));

            try
            {
                File.Copy(backupInfo.SourcePath, destinationPath);
            }
            finally
            {
                // returning to out parameter
                destinationPathInfoArray = destinationPathInfos.ToArray();
            }
        }

        /// <summary>
        /// Copies the whole folder tree into a new timestamped folder in the destination. If
        /// FolderCopy throws partway, the files already copied stay on disk.
        /// </summary>
        private static void BackupFolder(IBackupInfo backupInfo, out DestinationPathInfo[] destinationPathInfoArray)
        {
            var destinationPathInfos = new List<DestinationPathInfo>();

            var endPathSegmentMatch = Constants.EndPathSegmentRegex.Match(backupInfo.SourcePath);

            var destinationFolderPath = backupInfo.DestinationFolderPath.AddTailPathSeparatorIfNotExist();

            var destinationPath = $"{destinationFolderPath}{endPathSegmentMatch.Value} - {DateTime.Now:yyyyMMdd-HHmmss}";
            destinationPathInfos.Add(new DestinationPathInfo(BackupSourceType.Folder, destinationPath));

            try
            {
                FolderCopy(backupInfo.SourcePath, destinationPath, true);
            }
            finally
            {
                // returning to out parameter
                destinationPathInfoArray = destinationPathInfos.ToArray();
            }
        }




        /// <summary>
        /// Recursively copies the files of sourceFolderPath into destinationFolderPath and descends
        /// into subfolders when copySubFolders is true. At each level the files are copied before
        /// the subfolders, and the subfolder list is read at the start of the call.
        /// </summary>
        private static void FolderCopy(string sourceFolderPath, string destinationFolderPath, bool copySubFolders)
        {
            DirectoryInfo sourceFolderInfo = new DirectoryInfo(sourceFolderPath);
            DirectoryInfo[] sourceSubFolderInfos = sourceFolderInfo.GetDirectories();

            if (!sourceFolderInfo.Exists)
            {
                throw new DirectoryNotFoundException("Source directory does not exist or could not be found: "
                                                     + sourceFolderPath);
            }

            // Creating the folder here lets each recursive call set up its own level of the target
            // tree.
            if (!Directory.Exists(destinationFolderPath))
            {
                Directory.CreateDirectory(destinationFolderPath);
            }

            FileInfo[] fileInfos = sourceFolderInfo.GetFiles();
            foreach (FileInfo fileInfo in fileInfos)
            {
                var destinationFilePath = Path.Combine(destinationFolderPath, fileInfo.Name);

                // overwrite is false, so a file that already exists at the target throws
                // IOException and aborts the rest of the copy.
                fileInfo.CopyTo(destinationFilePath, false);
            }

            if (copySubFolders)
            {
                foreach (DirectoryInfo subFolderInfo in sourceSubFolderInfos)
                {
                    var destinationSubFolderPath = Path.Combine(destinationFolderPath, subFolderInfo.Name);

                    // Recursion depth follows the nesting depth of the source tree, and
                    // copySubFolders is passed on unchanged.
                    FolderCopy(subFolderInfo.FullName, destinationSubFolderPath, copySubFolders);
                }
            }
        }

        /// <summary>
        /// Returns false for a null or empty array, so a helper that recorded no output never
        /// counts as a success. Otherwise every entry must exist, checked as a file or a directory
        /// according to its BackupSourceType.
        /// </summary>
        [SuppressMessage("ReSharper", "ConvertIfToOrExpression")]
        private static bool CheckExistence(DestinationPathInfo[] destinationPathInfoArray)
        {
            if (destinationPathInfoArray is null || destinationPathInfoArray.Length == 0) return false;

            return destinationPathInfoArray.All(destinationPathInfo =>
                destinationPathInfo.BackupSourceType == BackupSourceType.File
                    ? File.Exists(destinationPathInfo.Path)
                    : Directory.Exists(destinationPathInfo.Path));
        }

        /// <summary>
        /// Creating or opening a setting makes BackupMultipulFiles willing to run.
        /// </summary>
        private void OnBackupSettingCreated(object sender, SettingFileEventArgs settingFileEventArgs)
        {
            this.IsReadyForBackup = true;
        }

        private void OnBackupSettingOpened(object sender, SettingFileEventArgs settingFileEventArgs)
        {
            this.IsReadyForBackup = true;
        }

        /// <summary>
        /// Closing the setting blocks BackupMultipulFiles until another setting is created or
        /// opened; BackupSingleFile does not read this flag.
        /// </summary>
        private void OnBackupSettingClosed(object sender, SettingFileEventArgs settingFileEventArgs)
        {
            this.IsReadyForBackup = false;
        }

        /// <summary>
        /// The null-conditional invoke makes this a no-op when nobody has subscribed. Handlers run
        /// synchronously on the thread doing the backup.
        /// </summary>
        private void NotifyBackupProgress(double progressValue, ResultInfo latestResultInfo)
        {
            this.NofityFileBackupProgress?.Invoke(
                this,
                new FileBackupProgressEventArgs(progressValue, latestResultInfo));
        }
        #endregion Methods
    }
}

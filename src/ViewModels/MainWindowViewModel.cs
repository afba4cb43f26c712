/*
 * Main-window view model for the backup-setting editor. It wires each menu and toolbar command to
 * a private Execute/CanExecute pair and mirrors the open setting's BackupInfo list as an
 * ObservableCollection of row view models. It keeps the window title, output text and progress
 * value in step with events from the BackupSettingService and BackupService singletons. Grid edits
 * (add, remove, move up or down, paste) never touch the rows directly; each builds an apply
 * lambda, a revert lambda and a context object and hands all three to UndoRedoService.Commit. Each
 * lambda changes the setting model through BackupSettingService and the collection at the same
 * index, so the two lists stay aligned. A full backup runs on a pool task under a
 * CancellationTokenSource, and its UI work is marshalled through the application dispatcher.
 */
namespace SimpleBackup.ViewModels
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Windows;
    using System.Windows.Input;

    using SimpleBackup.Core.Models;
    using SimpleBackup.Core.Services;
    using SimpleBackup.Core.Utilities;
    using SimpleBackup.Core.ViewModels;
    using SimpleBackup.Core.Views;
    using SimpleBackup.Models;
    using SimpleBackup.Services;
    using SimpleBackup.Views;

    public class MainWindowViewModel : PropertyChangeNotificationBase, IMainWindowViewModel
    {
        #region Fields
        /// <summary>
        /// Backing field for WindowTitle. It holds either defaultWindowTitleFormat as it stands or
        /// windowTitleFormat formatted with a setting name.
        /// </summary>
        private string innerWindowTitle;

        /// <summary>
        /// Backing field for OutputMessage. The constructor sets it to an empty string; the
        /// handlers below then build on it by concatenation with "\r\n" separators.
        /// </summary>
        private string innerOutputMessage;

        /// <summary>
        /// Backing field for SelectedEncodingInfoItem. It stays null until SetupZipEncodingItems
        /// finds a stored key that matches one of the offered encodings.
        /// </summary>
        private EncodingInfoItemViewModel innerSelectedEncodingInfoItem;

        /// <summary>
        /// Resource text shown as the title while no setting is open. It is assigned as it stands
        /// and never passed to string.Format.
        /// </summary>
        private readonly string defaultWindowTitleFormat = SimpleBackup.Resources.Resources.Views_DefaultWindowTitle;

        /// <summary>
        /// Resource format string. It is always passed to string.Format with exactly one argument,
        /// the setting name, which has "*" appended when the setting is modified.
        /// </summary>
        private readonly string windowTitleFormat = SimpleBackup.Resources.Resources.Views_WindowTitleFormat;

        /// <summary>
        /// Filled once by SetupZipEncodingItems and exposed read-only through ZipEncodings as an
        /// IEnumerable.
        /// </summary>
        private readonly List<EncodingInfoItemViewModel> innerZipEncodings = new List<EncodingInfoItemViewModel>();

        /// <summary>
        /// Token source for the running full backup. ExecuteBackup disposes and replaces it on
        /// every run, and ExecuteBackupCancel only signals it. It is null until the first backup.
        /// </summary>
        private CancellationTokenSource cancellationTokenSource;
        #endregion

        #region Constructors and destructors
        /// <summary>
        /// The order matters. Commands and collections come first, then the zip encoding choice,
        /// then the service event subscriptions, and the default setting is opened last. Because
        /// the subscriptions are in place by then, events the service raises while opening reach
        /// the handlers below.
        /// </summary>
        public MainWindowViewModel()
        {
            // Each command forwards its parameter unchanged to an Execute method and, for most
            // commands, to a CanExecute predicate that checks the setting and backup state.
            this.CreateNewBackupSettingRelayCommand = new RelayCommand(
                     execute => this.ExecuteCreateNewBackupSetting(execute),
                     canExecute => this.CanExecuteCreateNewBackupSetting(canExecute));

            this.OpenBackupSettingRelayCommand = new RelayCommand(
                execute => this.ExecuteOpenBackupSetting(execute),
                canExecute => this.CanExecuteOpenBackupSetting(canExecute));

            this.SaveBackupSettingRelayCommand = new RelayCommand(
                 execute => this.ExecuteSaveBackupSetting(execute),
                 canExecute => this.CanExecuteSaveBackupSetting(canExecute));

            this.SaveAsBackupSettingRelayCommand = new RelayCommand(
                 execute => this.ExecuteSaveAsBackupSetting(execute),
                 canExecute => this.CanExecuteSaveAsBackupSetting(canExecute));

            this.CloseBackupSettingRelayCommand = new RelayCommand(
                 execute => this.ExecuteCloseBackupSetting(execute),
                 canExecute => this.CanExecuteCloseBackupSetting(canExecute));

            this.OpenCurrentSettingFileLocationRelayCommand = new RelayCommand(
                execute => this.ExecuteOpenCurrentSettingFileLocation(execute),
                canExecute => this.CanExecuteOpenCurrentSettingFileLocation(canExecute));

            this.ExitRelayCommand = new RelayCommand(
                 execute => this.ExecuteExit(execute),
                 canExecute => this.CanExecuteExit(canExecute));

            // Help and version information are built without a CanExecute predicate, unlike every
            // other command here.
            this.ShowHelpRelayCommand = new RelayCommand(execute => this.ExecuteShowHelp(execute));

            this.ShowVersionInformationRelayCommand = new RelayCommand(execute => this.ExecuteShowVersionInformation(execute));

            this.BackUpRelayCommand = new RelayCommand(
                execute => this.ExecuteBackup(execute),
                canExecute => this.CanExecuteBackup(canExecute));

            this.BackupCancelRelayCommand = new RelayCommand(
                execute => this.ExecuteBackupCancel(execute),
                canExecute => this.CanExecuteBackupCancel(canExecute));

            this.SingleBackupRelayCommand = new RelayCommand(
                 execute => this.ExecuteSingleBackup(execute),
                 canExecute => this.CanExecuteSingleBackup(canExecute));

            this.AddItemRelayCommand = new RelayCommand(
                 execute => this.ExecuteAddItem(execute),
                 canExecute => this.CanExecuteAddItem(canExecute));

            this.RemoveItemRelayCommand = new RelayCommand(
                 execute => this.ExecuteRemoveItem(execute),
                 canExecute => this.CanExecuteRemoveItem(canExecute));

            this.MoveUpItemRelayCommand = new RelayCommand(
                 execute => this.ExecuteMoveUpItem(execute),
                 canExecute => this.CanExecuteMoveUpItem(canExecute));

            this.MoveDownItemRelayCommand = new RelayCommand(
                 execute => this.ExecuteMoveDownItem(execute),
                 canExecute => this.CanExecuteMoveDownItem(canExecute));

            this.CopyRelayCommand = new RelayCommand(
                 execute => this.ExecuteCopy(execute),
                 canExecute => this.CanExecuteCopy(canExecute));

            this.CutRelayCommand = new RelayCommand(
                 execute => this.ExecuteCut(execute),
                 canExecute => this.CanExecuteCut(canExecute));

            this.PasteRelayCommand = new RelayCommand(
                 execute => this.ExecutePaste(execute),
                 canExecute => this.CanExecutePaste(canExecute));

            this.UndoRelayCommand = new RelayCommand(
                 execute => this.ExecuteUndo(execute),
                 canExecute => this.CanExecuteUndo(canExecute));

            this.RedoRelayCommand = new RelayCommand(
                 execute => this.ExecuteRedo(execute),
                 canExecute => this.CanExecuteRedo(canExecute));

            this.RefreshRelayCommand = new RelayCommand(
                 execute => this.ExecuteRefresh(execute),
                 canExecute => this.CanExecuteRefresh(canExecute));

            this.ClearOutputWindowRelayCommand = new RelayCommand(
                 execute => this.ExecuteClearOutputWindow(execute),
                 canExecute => this.CanExecuteClearOutputWindow(canExecute));

            // The title starts as the no-setting default. The open handler replaces it if a
            // setting is opened below.
            this.WindowTitle = this.defaultWindowTitleFormat;

            this.BackupInfoViewModels = new ObservableCollection<BackupInfoViewModel>();

            // The Zip header is a literal, while the other three headers come from localized
            // resources.
            this.IsZipArchiveColumnHeaderViewModel = new IsZipArchiveColumnHeaderViewModel { Header = "Zip" };
            this.LabelColumnHeaderViewModel = new LabelColumnHeaderViewModel { Header = SimpleBackup.Resources.Resources.Views_LabelColumnHeaderText };
            this.SourceColumnHeaderViewModel = new SourceColumnHeaderViewModel { Header = SimpleBackup.Resources.Resources.Views_BackupSourceColumnHeaderText };
            this.DestinationColumnHeaderViewModel = new DestinationColumnHeaderViewModel { Header = SimpleBackup.Resources.Resources.Views_BackupDestinationColumnHeaderText };

            this.ProgressViewModel = new ProgressViewModel();

            this.innerOutputMessage = string.Empty;

            // This can assign SelectedEncodingInfoItem, whose setter writes the key to user
            // settings and saves them.
            this.SetupZipEncodingItems();

            // These four handlers keep the title and the row collection in step with the setting
            // service's open, modify, save and close notifications.
            BackupSettingService.Instance.BackupSettingOpened += this.OnBackupSettingOpened;

            BackupSettingService.Instance.BackupSettingModified += this.OnBackupSettingModified;

            BackupSettingService.Instance.BackupSettingSaved += this.OnBackupSettingSaved;

            BackupSettingService.Instance.BackupSettingClosed += this.OnBackupSettingClosed;

            // Progress notifications drive the progress bar and append each file result to the
            // output text.
            BackupService.Instance.NofityFileBackupProgress += this.OnBackupServiceNofityFileBackupProgress;

            string outputMessage;

            // On success, one row view model is created for each BackupInfo, in the setting's
            // order. Each row gets the ClearOutputMessage and AddOutputMessage callbacks so it can
            // write to the shared output pane.
            if (BackupSettingService.Instance.OpenDefaultBackupSetting(out outputMessage))
            {
                foreach (var backupInfo in BackupSettingService.Instance.CurrentSetting.BackupInfos)
                {
                    var viewModel = new BackupInfoViewModel(backupInfo, this.ClearOutputMessage, this.AddOutputMessage);

                    this.BackupInfoViewModels.Add(viewModel);
                }
            }

            // The service's message is shown whether opening succeeded or not. It replaces the
            // output text rather than appending to it.
            if (!string.IsNullOrEmpty(outputMessage))
            {
                this.OutputMessage = outputMessage;
            }
        } 
        #endregion

        #region Public Events
        /// <summary>
        /// Raised on the dispatcher after a full backup task finishes, so the view can return focus
        /// to the grid.
        /// </summary>
        public event EventHandler<EventArgs> FocusOnGrid;

        /// <summary>
        /// Carries the row index the view should focus after an insert, a removal or an undo of
        /// either.
        /// </summary>
        public event EventHandler<FocusOnGridRowEventArgs> FocusOnGridRow;
        #endregion

        #region Public Properties
        public RelayCommand CreateNewBackupSettingRelayCommand { get; private set; }

        public RelayCommand OpenBackupSettingRelayCommand { get; private set; }

        public RelayCommand SaveBackupSettingRelayCommand { get; private set; }

        public RelayCommand SaveAsBackupSettingRelayCommand { get; private set; }

        public RelayCommand CloseBackupSettingRelayCommand { get; private set; }

        public RelayCommand OpenCurrentSettingFileLocationRelayCommand { get; private set; }

        public RelayCommand ExitRelayCommand { get; private set; }

        public RelayCommand ShowHelpRelayCommand { get; private set; }

        public RelayCommand ShowVersionInformationRelayCommand { get; private set; }

        public RelayCommand BackUpRelayCommand { get; private set; }

        public RelayCommand BackupCancelRelayCommand { get; private set; }

        public RelayCommand SingleBackupRelayCommand { get; private set; }

        public RelayCommand AddItemRelayCommand { get; private set; }

        public RelayCommand RemoveItemRelayCommand { get; private set; }

        public RelayCommand MoveUpItemRelayCommand { get; private set; }

        public RelayCommand MoveDownItemRelayCommand { get; private set; }

        public RelayCommand CopyRelayCommand { get; private set; }

        public RelayCommand CutRelayCommand { get; private set; }

        public RelayCommand PasteRelayCommand { get; private set; }

        public RelayCommand UndoRelayCommand { get; private set; }

        public RelayCommand RedoRelayCommand { get; private set; }

        public RelayCommand RefreshRelayCommand { get; private set; }

        public RelayCommand ClearOutputWindowRelayCommand { get; private set; }

        public ObservableCollection<BackupInfoViewModel> BackupInfoViewModels { get; private set; }

        public ProgressViewModel ProgressViewModel { get; private set; }

        public IsZipArchiveColumnHeaderViewModel IsZipArchiveColumnHeaderViewModel { get; private set; }

        public LabelColumnHeaderViewModel LabelColumnHeaderViewModel { get; private set; }

        public SourceColumnHeaderViewModel SourceColumnHeaderViewModel { get; private set; }

        public DestinationColumnHeaderViewModel DestinationColumnHeaderViewModel { get; private set; }

        /// <summary>
        /// The setter raises the change notification only when the text actually differs.
        /// </summary>
        public string WindowTitle
        {
            get
            {
                return this.innerWindowTitle;
            }

            set
            {
                if (this.innerWindowTitle != value)
                {
                    this.innerWindowTitle = value;
                    this.NotifyPropertyChanged("WindowTitle");
                }
            }
        }

        public IEnumerable<EncodingInfoItemViewModel> ZipEncodings
        {
            get
            {
                return this.innerZipEncodings;
            }
        }

        /// <summary>
        /// The setter raises no change notification. Instead it saves the chosen item's key name to
        /// user settings on every real change, so the choice persists across runs.
        /// </summary>
        public EncodingInfoItemViewModel SelectedEncodingInfoItem
        {
            get
            {
                return this.innerSelectedEncodingInfoItem;
            }

            set
            {
                if (this.innerSelectedEncodingInfoItem != value)
                {
                    this.innerSelectedEncodingInfoItem = value;

                    SimpleBackup.Properties.Settings.Default.DefaultZipEncodingKeyText = value.EncodingKeyName;
                    SimpleBackup.Properties.Settings.Default.Save();
                }
            }
        }

        /// <summary>
        /// The row most add, remove, move, copy and cut commands act on. Those commands look it up
        /// with IndexOf to get a position in BackupInfoViewModels.
        /// </summary>
        public BackupInfoViewModel SelectedBackupInfoViewModel
        {
            get
            {
                return this.innerSelectedBackupInfoViewModel;
            }
            set
            {
                if (this.innerSelectedBackupInfoViewModel != value)
                {
                    this.innerSelectedBackupInfoViewModel = value;
                    this.NotifyPropertyChanged("SelectedBackupInfoViewModel");
                }
            }
        }

        private BackupInfoViewModel innerSelectedBackupInfoViewModel;

        /// <summary>
        /// Appended to by the backup task, the progress handler and the row callbacks. Notification
        /// fires only when the text actually changes.
        /// </summary>
        public string OutputMessage
        {
            get
            {
                return this.innerOutputMessage;
            }
            set
            {
                if (this.innerOutputMessage != value)
                {
                    this.innerOutputMessage = value;
                    this.NotifyPropertyChanged("OutputMessage");
                }
            }
        }

        /// <summary>
        /// Every assignment commits any cell currently being edited, even when the index is
        /// unchanged. GetTargetItemIndex falls back to this index when no row is selected.
        /// </summary>
        public int SelectedFirstCellItemIndex
        {
            get
            {
                return this.innerSelectedFirstCellItemIndex;
            }
            set
            {
                this.innerSelectedFirstCellItemIndex = value;
                this.CommitEditingContents();
            }
        }

        /// <summary>
        /// Plain auto-property with no notification. Only the single-backup command reads it.
        /// </summary>
        public BackupInfoViewModel SelectedFirstCellItem { get; set; }
        #endregion

        #region Public Methods and Operators
        /// <summary>
        /// Entry point for the Esc key. It drops any pending cut mark and leaves cell editing, in
        /// that order.
        /// </summary>
        public void OnEscKeyPressed()
        {
            this.CancelCutOperation();
            this.CancelCellEditOperation();
        }
        #endregion

        #region Methods
        private int innerSelectedFirstCellItemIndex;

        /// <summary>
        /// ToArray collects the marked rows before their IsCutReserved flag is cleared. The
        /// clipboard is cleared once for each marked row; when no row is marked, the clipboard is
        /// left alone.
        /// </summary>
        private void CancelCutOperation()
        {
            var targetViewModels = this.BackupInfoViewModels.Where(p => p.IsCutReserved).ToArray();

            foreach (var viewModel in targetViewModels)
            {
                viewModel.IsCutReserved = false;

                ClipboardService.Instance.ClearClipbord();
            }
        }

        /// <summary>
        /// Unlike CommitEditingContents, this does not call the row's commit. It only sets both
        /// editing flags to false on every row that reports IsEditing.
        /// </summary>
        private void CancelCellEditOperation()
        {
            var targetViewModels = this.BackupInfoViewModels.Where(p => p.IsEditing).ToArray();

            foreach (var viewModel in targetViewModels)
            {
                viewModel.IsSourceEditing = false;

                viewModel.IsDestinationEditing = false;
            }
        }

        /// <summary>
        /// Opening shows the plain formatted title; a modified setting gets the same title with "*"
        /// after the name.
        /// </summary>
        private void OnBackupSettingOpened(object sender, SettingFileEventArgs args)
        {
            this.WindowTitle = string.Format(CultureInfo.InvariantCulture, this.windowTitleFormat, args.SettingName);
        }

        private void OnBackupSettingModified(object sender, SettingFileEventArgs args)
        {
            this.UpdateWindowTitleAsModified(args.SettingName);
        }

        /// <summary>
        /// After a save the "*" disappears, because the title is rebuilt from the bare setting
        /// name.
        /// </summary>
        private void OnBackupSettingSaved(object sender, SettingFileEventArgs args)
        {
            this.WindowTitle = string.Format(CultureInfo.InvariantCulture, this.windowTitleFormat, args.SettingName);
        }

        /// <summary>
        /// Both the title and the row collection return to their no-setting state.
        /// </summary>
        private void OnBackupSettingClosed(object sender, SettingFileEventArgs args)
        {
            this.WindowTitle = this.defaultWindowTitleFormat;

            this.BackupInfoViewModels.Clear();
        }

        private void ExecuteCreateNewBackupSetting(object obj)
        {
            // A new setting starts with one empty entry. The title is then marked modified,
            // because the setting has not been saved yet. Cancel at the save prompt keeps the
            // current setting as it is.
            if (!BackupSettingService.Instance.CreateBackupSetting())
            {
                return;
            }

            // ExecuteAddItem checks CanExecuteAddItem again, so the empty entry is added only when
            // CurrentSetting is non-null and no backup is running. It lands below the selected
            // row, or at the end when nothing is selected.
            this.ExecuteAddItem(null);

            this.UpdateWindowTitleAsModified(BackupSettingService.Instance.CurrentSetting.SettingName);
        }

        private bool CanExecuteCreateNewBackupSetting(object obj)
        {
            return !BackupService.Instance.IsExecutingBackup;
        }

        private void ExecuteBackup(object obj)
        {
            // The previous run's source is disposed before a new one is created, so each backup
            // gets a fresh, uncancelled token.
            if (this.cancellationTokenSource != null)
            {
                this.cancellationTokenSource.Dispose();
            }

            this.cancellationTokenSource = new CancellationTokenSource();

            // Runs on a pool thread. Dispatcher.Invoke is synchronous, so the "executing" message
            // and the wait cursor are in place before the backup starts. The finally block
            // restores the default cursor even when the backup throws.
            Action task = new Action(
                () =>
                {
                    ResultInfo[] results;

                    try
                    {
                        Application.Current.Dispatcher.Invoke(
                            new Action(
                            () =>
                            {
                                this.OutputMessage = SimpleBackup.Resources.Resources.Backup_ExecutingBackup;

                                Mouse.OverrideCursor = Cursors.Wait;
                            }));

                        BackupService.Instance.BackupMultipulFiles(this.cancellationTokenSource.Token, out results);
                    }
                    finally
                    {
                        Application.Current.Dispatcher.Invoke(
                            new Action(
                            () =>
                            {
                                Mouse.OverrideCursor = null;
                            }));
                    }
                });

            // ContinueWith without options runs after any outcome of the task. If it faulted, the
            // AggregateException text is appended after a line break. If it was cancelled before
            // starting, Exception is null and only the grid focus request is made.
            Action<Task> continuatiion = (Task previousTask) =>
            {
                if (previousTask.Exception != null)
                {
                    this.OutputMessage = this.OutputMessage + "\r\n" + previousTask.Exception.ToString();
                }

                if (this.FocusOnGrid != null)
                {
                    Application.Current.Dispatcher.Invoke(
                        new Action(() =>
                        {
                            this.FocusOnGrid(this, new EventArgs());
                        }));
                }
            };

            // The token passed to StartNew only stops the task from starting. Once the task runs,
            // cancellation depends on BackupMultipulFiles observing the same token.
            Task.Factory.StartNew(task, this.cancellationTokenSource.Token).ContinueWith(continuatiion);
        }

        /// <summary>
        /// Full backup needs an open setting and a ready, idle backup service.
        /// </summary>
        private bool CanExecuteBackup(object obj)
        {
            return
                BackupSettingService.Instance.CurrentSetting != null
                && BackupService.Instance.IsReadyForBackup
                && !BackupService.Instance.IsExecutingBackup;
        }

        /// <summary>
        /// Cancel only signals the token; the running task and its continuation still complete on
        /// their own.
        /// </summary>
        private void ExecuteBackupCancel(object obj)
        {
            if (this.cancellationTokenSource != null)
            {
                this.cancellationTokenSource.Cancel();
            }
        }

        /// <summary>
        /// Enabled only while a backup is running, which is exactly when the full-backup and
        /// editing commands are disabled.
        /// </summary>
        private bool CanExecuteBackupCancel(object obj)
        {
            return
                BackupService.Instance.IsReadyForBackup
                && BackupService.Instance.IsExecutingBackup;
        }

        private void ExecuteOpenBackupSetting(object obj)
        {
            // The guard is repeated here so that a direct call during a backup does nothing.
            if (!this.CanExecuteOpenBackupSetting(obj))
            {
                return;
            }

            string outputMessage;

            // Rows are added to the collection as it stands; within this class only
            // OnBackupSettingClosed empties it. The service's message then replaces the output
            // text, as in the constructor.
            if (BackupSettingService.Instance.OpenBackupSetting(out outputMessage))
            {
                foreach (var backupInfo in BackupSettingService.Instance.CurrentSetting.BackupInfos)
                {
                    var viewModel = new BackupInfoViewModel(backupInfo, this.ClearOutputMessage, this.AddOutputMessage);

                    this.BackupInfoViewModels.Add(viewModel);
                }
            }

            if (!string.IsNullOrEmpty(outputMessage))
            {
                this.OutputMessage = outputMessage;
            }
        }

        private bool CanExecuteOpenBackupSetting(object obj)
        {
            return
                !BackupService.Instance.IsExecutingBackup;
        }

        private void ExecuteSaveBackupSetting(object obj)
        {
            // The title change after saving comes through OnBackupSettingSaved when the service
            // raises that event, not from here.
            BackupSettingService.Instance.OverWriteCurrntBackupSetting();
        }

        private bool CanExecuteSaveBackupSetting(object obj)
        {
            return
                BackupSettingService.Instance.CurrentSetting != null
                && !BackupService.Instance.IsExecutingBackup;
        }

        private void ExecuteSaveAsBackupSetting(object obj)
        {
            BackupSettingService.Instance.SaveCurrentBackupSettingAsNewFile();
        }

        private bool CanExecuteSaveAsBackupSetting(object obj)
        {
            return
                BackupSettingService.Instance.CurrentSetting != null
                && !BackupService.Instance.IsExecutingBackup;
        }

        private void ExecuteCloseBackupSetting(object obj)
        {
            // The rows and title are reset by OnBackupSettingClosed when the service raises the
            // closed event.
            BackupSettingService.Instance.CloseBackupSetting();
        }

        private bool CanExecuteCloseBackupSetting(object obj)
        {
            return
                BackupSettingService.Instance.CurrentSetting != null
                && !BackupService.Instance.IsExecutingBackup;
        }

        private void ExecuteOpenCurrentSettingFileLocation(object obj)
        {
            // CanExecuteOpenCurrentSettingFileLocation requires CurrentSetting to be non-null, so
            // the command never reaches this line without a setting.
            Helpers.OpenParentFolderAndSelect(BackupSettingService.Instance.CurrentSetting.SettingFileName);
        }

        private bool CanExecuteOpenCurrentSettingFileLocation(object obj)
        {
            return
                BackupSettingService.Instance.CurrentSetting != null
                && !BackupService.Instance.IsExecutingBackup;
        }

        private void ExecuteExit(object obj)
        {
            // Closing the main window lets OnClosing's Cancel stand; the application then ends as
            // when the window itself is closed.
            Application.Current.MainWindow.Close();
        }

        private bool CanExecuteExit(object obj)
        {
            return
                !BackupService.Instance.IsExecutingBackup;
        }

        private void ExecuteShowHelp(object obj)
        {
            // The help path is the directory of the executing assembly plus
            // "\Documents\HelpDocument.pdf", joined with a literal backslash. For an assembly in
            // <dir>, it opens <dir>\Documents\HelpDocument.pdf.
            var helpFile = string.Format("{0}\\Documents\\HelpDocument.pdf", Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location));

            Helpers.OpenFile(helpFile);
        }

        private void ExecuteShowVersionInformation(object obj)
        {
            // Owner plus CenterOwner centres the dialog over the main window, and ShowDialog
            // blocks until the dialog is closed.
            var view = new VersionInformationWindow
                       {
                           Owner = Application.Current.MainWindow,
                           WindowStartupLocation = WindowStartupLocation.CenterOwner
                       };

            view.ShowDialog();
        }

        private void ExecuteSingleBackup(object obj)
        {
            // Uses SelectedFirstCellItem, not SelectedBackupInfoViewModel. With no first-cell item
            // the command does nothing.
            if (this.SelectedFirstCellItem != null)
            {
                this.SelectedFirstCellItem.SingleBackup();
            }
        }

        private bool CanExecuteSingleBackup(object obj)
        {
            return
                !BackupService.Instance.IsExecutingBackup;
        }

        private void ExecuteAddItem(object obj)
        {
            if (!this.CanExecuteAddItem(obj))
            {
                return;
            }

            // With no selection, or a selection that IndexOf cannot find (-1), the new row is
            // appended. For example, with three rows and row 1 selected, targetIndex is 2; with
            // nothing selected it is 3.
            int idx = -1;

            if (this.SelectedBackupInfoViewModel != null)
            {
                idx = this.BackupInfoViewModels.IndexOf(this.SelectedBackupInfoViewModel);
            }

            var targetIndex = (idx != -1) ? (idx + 1) : (this.BackupInfoViewModels.Count);

            // Creates the BackupInfo in the setting at the captured index, then inserts a new row
            // at the same index so the model and the grid stay aligned. The new row is focused and
            // selected. Each run makes a new BackupInfo and row.
            Action<object> additionalProcess = (object context) =>
            {
                var capturedIndex = (int)context;

                var newBackupInfo = BackupSettingService.Instance.CreateBackupInfo(capturedIndex);

                var viewModel = new BackupInfoViewModel(newBackupInfo, this.ClearOutputMessage, this.AddOutputMessage);

                this.BackupInfoViewModels.Insert(capturedIndex, viewModel);

                if (this.FocusOnGridRow != null)
                {
                    this.FocusOnGridRow(this, new FocusOnGridRowEventArgs(capturedIndex));
                }

                this.SelectedBackupInfoViewModel = viewModel;
            };

            // Removes whatever row is at the captured index from the setting (by id) and from the
            // grid. It then selects the row that moved into that slot, or the previous row if the
            // removed one was last. For example, with rows 0..2, reverting index 2 leaves a count
            // of 2, so row 1 is selected. When the list becomes empty, the selection is left
            // unchanged.
            Action<object> revertProcess = (object context) =>
            {
                var capturedIndex = (int)context;
                if (capturedIndex < this.BackupInfoViewModels.Count)
                {
                    var viewModelToRemove = this.BackupInfoViewModels[capturedIndex];

                    BackupSettingService.Instance.RemoveBackupInfo(viewModelToRemove.BackupInfoId);

                    this.BackupInfoViewModels.Remove(viewModelToRemove);

                    if (capturedIndex < this.BackupInfoViewModels.Count)
                    {
                        if (this.FocusOnGridRow != null)
                        {
                            this.FocusOnGridRow(this, new FocusOnGridRowEventArgs(capturedIndex));
                        }

                        this.SelectedBackupInfoViewModel = this.BackupInfoViewModels[capturedIndex];
                    }
                    else
                    {
                        if (this.BackupInfoViewModels.Count != 0)
                        {
                            if (this.FocusOnGridRow != null)
                            {
                                this.FocusOnGridRow(this, new FocusOnGridRowEventArgs(capturedIndex - 1));
                            }

                            this.SelectedBackupInfoViewModel = this.BackupInfoViewModels[capturedIndex - 1];
                        }
                    }
                }
            };

            // The index is boxed as the context object, and both lambdas cast it back to int.
            UndoRedoService.Instance.Commit(additionalProcess, revertProcess, targetIndex);
        }

        private bool CanExecuteAddItem(object obj)
        {
            return
                BackupSettingService.Instance.CurrentSetting != null
                && !BackupService.Instance.IsExecutingBackup;
        }

        private void ExecuteRemoveItem(object obj)
        {
            if (!this.CanExecuteRemoveItem(obj))
            {
                return;
            }

            // The pair keeps both the original position and the row instance, so the revert can
            // put the very same row back where it was.
            var indexViewModelPair = new IndexBackupInfoViewModelPair(
                this.BackupInfoViewModels.IndexOf(this.SelectedBackupInfoViewModel),
                this.SelectedBackupInfoViewModel);

            this.RemoveItem(indexViewModelPair);
        }

        /// <summary>
        /// Shared by the remove command and by the cut branch of paste.
        /// </summary>
        private void RemoveItem(IndexBackupInfoViewModelPair targetIndexViewModelPair)
        {
            // Removal goes by the captured index, not by the captured row: whatever row sits there
            // is removed from the setting by its id and from the grid. The focus and selection
            // rule is the same as in the add revert: select the row that took its place, or the
            // previous row when it was last.
            Action<object> additionalProcess = (object context) =>
            {
                var capturedPair = (IndexBackupInfoViewModelPair)context;
                var capturedIndex = capturedPair.Index;

                if (capturedIndex < this.BackupInfoViewModels.Count)
                {
                    var viewModelToRemove = this.BackupInfoViewModels[capturedIndex];

                    BackupSettingService.Instance.RemoveBackupInfo(viewModelToRemove.BackupInfoId);

                    this.BackupInfoViewModels.Remove(viewModelToRemove);

                    if (capturedIndex < this.BackupInfoViewModels.Count)
                    {
                        if (this.FocusOnGridRow != null)
                        {
                            this.FocusOnGridRow(this, new FocusOnGridRowEventArgs(capturedIndex));
                        }

                        this.SelectedBackupInfoViewModel = this.BackupInfoViewModels[capturedIndex];
                    }
                    else
                    {
                        if (this.BackupInfoViewModels.Count != 0)
                        {
                            if (this.FocusOnGridRow != null)
                            {
                                this.FocusOnGridRow(this, new FocusOnGridRowEventArgs(capturedIndex - 1));
                            }

                            this.SelectedBackupInfoViewModel = this.BackupInfoViewModels[capturedIndex - 1];
                        }
                    }
                }
            };

            // Puts the original BackupInfo and the same row instance back at the original index,
            // in the setting first and then in the grid. For example, removing row 1 of rows 0..3
            // and reverting restores it as row 1, focused and selected.
            Action<object> revertProcess = (object context) =>
            {
                var capturedPair = (IndexBackupInfoViewModelPair)context;

                BackupSettingService.Instance.InsertBackupInfo(capturedPair.Index, capturedPair.BackupInfoViewModel.GetBackupInfo());

                this.BackupInfoViewModels.Insert(capturedPair.Index, capturedPair.BackupInfoViewModel);

                if (this.FocusOnGridRow != null)
                {
                    this.FocusOnGridRow(this, new FocusOnGridRowEventArgs(capturedPair.Index));
                }

                this.SelectedBackupInfoViewModel = capturedPair.BackupInfoViewModel;
            };

            UndoRedoService.Instance.Commit(additionalProcess, revertProcess, targetIndexViewModelPair);
        }

        private bool CanExecuteRemoveItem(object obj)
        {
            return
                BackupSettingService.Instance.CurrentSetting != null
                && !BackupService.Instance.IsExecutingBackup
                && this.SelectedBackupInfoViewModel != null;
        }

        private void ExecuteMoveUpItem(object obj)
        {
            if (!this.CanExecuteMoveUpItem(obj))
            {
                return;
            }

            // The pair records the row's id and its position before the move; both lambdas work
            // from these values.
            var idPair = new IdIndexPair(this.SelectedBackupInfoViewModel.BackupInfoId, this.BackupInfoViewModels.IndexOf(this.SelectedBackupInfoViewModel));

            Action<object> additionalProcess = (object context) =>
            {
                var capturedPair = (IdIndexPair)context;

                // Moves the item up by id in the setting and from index i to i-1 in the grid. The
                // index check makes it do nothing for the top row.
                if (capturedPair.Index > 0)
                {
                    BackupSettingService.Instance.CurrentSetting.MoveItem(capturedPair.Id, ItemMovingDirection.MoveUp);

                    this.BackupInfoViewModels.Move(capturedPair.Index, capturedPair.Index - 1);
                }
            };

            // After an apply the row sits at i-1, so the revert moves it back down from there. For
            // example, with rows 0..3 and the row at 2: the apply moves it to 1, and the revert
            // sees 1 < 3 and moves it back to 2.
            Action<object> revertProcess = (object context) =>
            {
                var capturedPair = (IdIndexPair)context;

                var targetIndex = capturedPair.Index - 1;

                if (targetIndex < this.BackupInfoViewModels.Count - 1)
                {
                    BackupSettingService.Instance.CurrentSetting.MoveItem(capturedPair.Id, ItemMovingDirection.MoveDown);

                    this.BackupInfoViewModels.Move(targetIndex, targetIndex + 1);
                }
            };

            UndoRedoService.Instance.Commit(additionalProcess, revertProcess, idPair);
        }

        /// <summary>
        /// Enabled only when the selected row is found below the top. A row IndexOf cannot find
        /// gives -1 and fails the &gt; 0 test.
        /// </summary>
        private bool CanExecuteMoveUpItem(object obj)
        {
            return
                BackupSettingService.Instance.CurrentSetting != null
                && !BackupService.Instance.IsExecutingBackup
                && this.SelectedBackupInfoViewModel != null
                && this.BackupInfoViewModels.IndexOf(this.SelectedBackupInfoViewModel) > 0;
        }

        private void ExecuteMoveDownItem(object obj)
        {
            if (!this.CanExecuteMoveDownItem(obj))
            {
                return;
            }

            // Records the row's id and its position before the move, as for moving up.
            var idPair = new IdIndexPair(this.SelectedBackupInfoViewModel.BackupInfoId, this.BackupInfoViewModels.IndexOf(this.SelectedBackupInfoViewModel));

            Action<object> additionalProcess = (object context) =>
            {
                var capturedPair = (IdIndexPair)context;

                // Moves the item down by id in the setting and from index i to i+1 in the grid;
                // the bottom row is left where it is.
                if (capturedPair.Index < (this.BackupInfoViewModels.Count - 1))
                {
                    BackupSettingService.Instance.CurrentSetting.MoveItem(capturedPair.Id, ItemMovingDirection.MoveDown);

                    this.BackupInfoViewModels.Move(capturedPair.Index, capturedPair.Index + 1);
                }
            };

            // After an apply the row sits at i+1, so the revert moves it back up from there. For
            // example, with rows 0..3 and the row at 1: the apply moves it to 2, and the revert
            // sees 2 > 0 and moves it back to 1.
            Action<object> revertProcess = (object context) =>
            {
                var capturedPair = (IdIndexPair)context;

                var targetIndex = capturedPair.Index + 1;

                if (targetIndex > 0)
                {
                    BackupSettingService.Instance.CurrentSetting.MoveItem(capturedPair.Id, ItemMovingDirection.MoveUp);

                    this.BackupInfoViewModels.Move(targetIndex, targetIndex - 1);
                }
            };

            UndoRedoService.Instance.Commit(additionalProcess, revertProcess, idPair);
        }

        /// <summary>
        /// Enabled only when the selected row's index is below the last index, Count - 1.
        /// </summary>
        private bool CanExecuteMoveDownItem(object obj)
        {
            return
                BackupSettingService.Instance.CurrentSetting != null
                && !BackupService.Instance.IsExecutingBackup
                && this.SelectedBackupInfoViewModel != null
                && this.BackupInfoViewModels.IndexOf(this.SelectedBackupInfoViewModel) < this.BackupInfoViewModels.Count - 1;
        }

        private void ExecuteCopy(object obj)
        {
            if (this.CanExecuteCopy(obj))
            {
                // The clipboard holds the service's copy of the selected BackupInfo, not the row's
                // own instance.
                var newBackupInfo = BackupSettingService.Instance.CopyBackupInfo(this.SelectedBackupInfoViewModel.GetBackupInfo());

                byte[] bytes = newBackupInfo.ToBinary();

                // The paste info carries the serialized bytes, the paste type and the source row
                // index. Paste needs the index to find and remove a cut row.
                var pasteInfo = new BackupInfoPasteInfo(bytes, PasteType.Copy, BackupInfoViewModels.IndexOf(SelectedBackupInfoViewModel));

                var result = new DataObject();

                result.SetData(Constants.BackupInfoClipboardFormat, pasteInfo);
                // Besides the private format, a plain-text form is placed on the clipboard, so
                // other applications can paste the entry as text.
                result.SetData(DataFormats.Text, newBackupInfo.ToText());

                ClipboardService.Instance.SetDataObject(result);
            }
        }

        private bool CanExecuteCopy(object obj)
        {
            return this.SelectedBackupInfoViewModel != null;
        }

        private void ExecuteCut(object obj)
        {
            if (this.CanExecuteCut(obj))
            {
                // Builds the same clipboard content as copy, with PasteType.Cut, and marks the
                // source row. Nothing is removed until a paste. Esc clears the mark and the
                // clipboard.
                var newBackupInfo = BackupSettingService.Instance.CopyBackupInfo(this.SelectedBackupInfoViewModel.GetBackupInfo());

                byte[] bytes = newBackupInfo.ToBinary();

                var pasteInfo = new BackupInfoPasteInfo(bytes, PasteType.Cut, BackupInfoViewModels.IndexOf(SelectedBackupInfoViewModel));

                var result = new DataObject();

                result.SetData(Constants.BackupInfoClipboardFormat, pasteInfo);
                result.SetData(DataFormats.Text, newBackupInfo.ToText());

                ClipboardService.Instance.SetDataObject(result);

                this.SelectedBackupInfoViewModel.IsCutReserved = true;
            }
        }

        private bool CanExecuteCut(object obj)
        {
            return this.SelectedBackupInfoViewModel != null;
        }

        private void ExecutePaste(object obj)
        {
            if (this.CanExecutePaste(obj))
            {
                // Only the private BackupInfo format is accepted; plain text on the clipboard is
                // never parsed back. A null paste info is ignored.
                if (ClipboardService.Instance.DoesClipboardDataContain(Constants.BackupInfoClipboardFormat))
                {
                    var pasteInfo = ClipboardService.Instance.GetData<BackupInfoPasteInfo>(Constants.BackupInfoClipboardFormat);

                    if (pasteInfo != null)
                    {
                        var pastedBackupInfo = BackupInfo.FromBinary(pasteInfo.BackupInfoBytes, pasteInfo.PasteType == PasteType.Copy);

                        // The target index is read before a cut row is removed, so the paste
                        // lands below the row the user selected. A removed row above it moves the
                        // target up by one. For example, with rows 0..4, cutting row 1 and pasting
                        // with row 3 selected removes row 1, the old row 3 becomes index 2, and
                        // the paste lands at 3.
                        int targetItemIndex = this.GetTargetItemIndex();

                        if (pasteInfo.PasteType == PasteType.Cut)
                        {
                            // A cut row is removed only if SourceIndex is still in range and the
                            // row there still carries the cut mark. If the list has changed and
                            // that row is unmarked, nothing is removed and the item is only
                            // inserted.
                            if (pasteInfo.SourceIndex < this.BackupInfoViewModels.Count)
                            {
                                var backupInfoViewModel = this.BackupInfoViewModels[pasteInfo.SourceIndex];

                                if (backupInfoViewModel.IsCutReserved)
                                {
                                    var removeTargetItem = new IndexBackupInfoViewModelPair(pasteInfo.SourceIndex, backupInfoViewModel);
                                    // The removal and the insertion below are two separate
                                    // UndoRedoService.Commit calls.
                                    this.RemoveItem(removeTargetItem);

                                    if (pasteInfo.SourceIndex < targetItemIndex)
                                    {
                                        targetItemIndex--;
                                    }
                                }
                            }
                        }

                        this.InsertBackupInfo(pastedBackupInfo, targetItemIndex);
                    }
                }
            }
        }

        /// <summary>
        /// The accepted formats form a one-entry array checked with Any, so paste is enabled only
        /// when the private format is on the clipboard.
        /// </summary>
        private bool CanExecutePaste(object obj)
        {
            var formats = new string[] { Constants.BackupInfoClipboardFormat };

            return
                formats.Any(p=> ClipboardService.Instance.DoesClipboardDataContain(p));
        }

        private void InsertBackupInfo(BackupInfo backupInfo, int targetIndex)
        {
            // Count itself is a valid target and means append. A null item or an index outside
            // 0..Count is ignored without any Commit.
            if (backupInfo == null || targetIndex < 0 || targetIndex > this.BackupInfoViewModels.Count)
            {
                return;
            }

            // The row view model is created once here, so every apply inserts the same instance
            // rather than a new one.
            var viewModel = new BackupInfoViewModel(backupInfo, this.ClearOutputMessage, this.AddOutputMessage);

            var targetPair = new IndexBackupInfoViewModelPair(targetIndex, viewModel);

            // Inserts into the setting, then into the grid at the same index, then focuses and
            // selects the new row.
            Action<object> additionalProcess = (object context) =>
            {
                var capturedPair = (IndexBackupInfoViewModelPair)context;

                BackupSettingService.Instance.InsertBackupInfo(capturedPair.Index, capturedPair.BackupInfoViewModel.GetBackupInfo());

                this.BackupInfoViewModels.Insert(capturedPair.Index, capturedPair.BackupInfoViewModel);

                if (this.FocusOnGridRow != null)
                {
                    this.FocusOnGridRow(this, new FocusOnGridRowEventArgs(capturedPair.Index));
                }

                this.SelectedBackupInfoViewModel = capturedPair.BackupInfoViewModel;
            };

            // Removes the row at the stored index with the same select-next-or-previous rule as
            // the other reverts. For example, a paste appended as the last of four rows, when
            // reverted, leaves row 2 selected.
            Action<object> revertProcess = (object context) =>
            {
                var capturedPair = (IndexBackupInfoViewModelPair)context;
                if (capturedPair.Index < this.BackupInfoViewModels.Count)
                {
                    var viewModelToRemove = this.BackupInfoViewModels[capturedPair.Index];

                    BackupSettingService.Instance.RemoveBackupInfo(viewModelToRemove.BackupInfoId);

                    this.BackupInfoViewModels.Remove(viewModelToRemove);

                    if (capturedPair.Index < this.BackupInfoViewModels.Count)
                    {
                        if (this.FocusOnGridRow != null)
                        {
                            this.FocusOnGridRow(this, new FocusOnGridRowEventArgs(capturedPair.Index));
                        }

                        this.SelectedBackupInfoViewModel = this.BackupInfoViewModels[capturedPair.Index];
                    }
                    else
                    {
                        if (this.BackupInfoViewModels.Count != 0)
                        {
                            if (this.FocusOnGridRow != null)
                            {
                                this.FocusOnGridRow(this, new FocusOnGridRowEventArgs(capturedPair.Index - 1));
                            }

                            this.SelectedBackupInfoViewModel = this.BackupInfoViewModels[capturedPair.Index - 1];
                        }
                    }
                }
            };

            UndoRedoService.Instance.Commit(additionalProcess, revertProcess, targetPair);
        }

        private void ExecuteUndo(object obj)
        {
            // The service is checked again here because the command may be invoked without its
            // CanExecute being consulted first.
            if (UndoRedoService.Instance.CanExecuteUndo())
            {
                UndoRedoService.Instance.Undo();
            }
        }

        private bool CanExecuteUndo(object obj)
        {
            // Undo and redo are offered only while a setting is open, whatever the service still
            // holds.
            return BackupSettingService.Instance.CurrentSetting != null &&
                UndoRedoService.Instance.CanExecuteUndo();
        }

        private void ExecuteRedo(object obj)
        {
            if (UndoRedoService.Instance.CanExecuteRedo())
            {
                UndoRedoService.Instance.Redo();
            }
        }

        private bool CanExecuteRedo(object obj)
        {
            return BackupSettingService.Instance.CurrentSetting != null && UndoRedoService.Instance.CanExecuteRedo();
        }

        private void ExecuteRefresh(object obj)
        {
            // Refresh clears each row's backup result state and sets the progress bar to 0; it
            // does not reload the setting.
            this.ResetAllBackItemStates();
            this.RestProgressBar();
        }

        private bool CanExecuteRefresh(object obj)
        {
            return
                !BackupService.Instance.IsExecutingBackup;
        }

        private void ExecuteClearOutputWindow(object obj)
        {
            // Clears the output text; unlike the row callbacks, this runs from the command.
            this.OutputMessage = string.Empty;
        }

        private bool CanExecuteClearOutputWindow(object obj)
        {
            return
                !BackupService.Instance.IsExecutingBackup;
        }

        private void OnBackupServiceNofityFileBackupProgress(object sender, FileBackupProgressEventArgs args)
        {
            // Each notification overwrites the progress value. When it carries a result, a line of
            // the form "<translated category>: <description>" is appended after a line break.
            this.ProgressViewModel.ProgressValue = args.ProgressValue;

            if (args.LatestResultInfo != null)
            {
                this.OutputMessage = this.OutputMessage + "\r\n" +
                    string.Format("{0}: {1}",
                        args.LatestResultInfo.Category.Translate(),
                        args.LatestResultInfo.Description);
            }
        }

        /// <summary>
        /// DataGridのいずれかのセルが編集中ならば、Commitする
        /// </summary>
        /// <remarks>
        /// この処理がないと、編集中にアンドゥ・リドゥ操作を行ったときに、
        /// 編集中のTextBoxがStackPanelに残り続けてしまい、挙動がおかしくなる
        /// </remarks>
        private void CommitEditingContents()
        {
            // ToArray fixes the set of editing rows before any of them is committed.
            var editingViewModels = this.BackupInfoViewModels.Where(p => p.IsEditing).ToArray();

            foreach (var viewModel in editingViewModels)
            {
                viewModel.CommitEditingContents();
            }
        }

        private void UpdateWindowTitleAsModified(string backupSettingName)
        {
            // The "*" is added to the name before formatting. For a setting named Daily, the title
            // is windowTitleFormat formatted with "Daily*".
            this.WindowTitle = string.Format(CultureInfo.InvariantCulture, this.windowTitleFormat, backupSettingName + "*");
        }

        private void ResetAllBackItemStates()
        {
            foreach (var viewModel in this.BackupInfoViewModels)
            {
                viewModel.ResetBackupState();
            }
        }

        private void RestProgressBar()
        {
            this.ProgressViewModel.ProgressValue = 0.0;
        }

        private void ClearOutputMessage()
        {
            this.OutputMessage = string.Empty;
        }

        private void AddOutputMessage(string additionalMessage)
        {
            // The row callback appends its text and then a line break, treating null as empty.
            // Starting from empty, "A" then "B" gives "A\r\nB\r\n". The progress handler does the
            // opposite and puts its line break before the text.
            this.OutputMessage = this.OutputMessage + (additionalMessage ?? string.Empty) + "\r\n";
        }

        private int GetTargetItemIndex()
        {
            // Resolves the paste target. It uses the selected row if there is one; otherwise it
            // uses SelectedFirstCellItemIndex.
            int idx = -1;

            if (this.SelectedBackupInfoViewModel != null)
            {
                idx = this.BackupInfoViewModels.IndexOf(this.SelectedBackupInfoViewModel);
            }
            else
            {
                idx = this.SelectedFirstCellItemIndex;
            }

            // The target is one below the resolved row, or the end of the list when the index is
            // -1. For example, with no selection and SelectedFirstCellItemIndex 2, the target is
            // 3.
            return (idx != -1) ? (idx + 1) : (this.BackupInfoViewModels.Count);
        }

        private void SetupZipEncodingItems()
        {
            // An empty stored key is replaced by "utf-8" and saved before the list is built, so a
            // first run defaults to UTF-8.
            if (string.IsNullOrEmpty(SimpleBackup.Properties.Settings.Default.DefaultZipEncodingKeyText))
            {
                SimpleBackup.Properties.Settings.Default.DefaultZipEncodingKeyText = "utf-8";
                SimpleBackup.Properties.Settings.Default.Save();
            }

            // Only these two encodings are offered for zip entry names. The key name is what
            // gets stored in the settings.
            this.innerZipEncodings.Add(new EncodingInfoItemViewModel("shift_jis", "Japanese (Shift-JIS)"));
            this.innerZipEncodings.Add(new EncodingInfoItemViewModel("utf-8", "Unicode (UTF-8)"));

            // The stored key is matched without regard to case. If it matches neither entry,
            // nothing is selected and the stored value is left as it is.
            var targetEncodingInfoItem = this.innerZipEncodings.FirstOrDefault(
                p => string.Equals(p.EncodingKeyName, SimpleBackup.Properties.Settings.Default.DefaultZipEncodingKeyText, StringComparison.OrdinalIgnoreCase));

            if (targetEncodingInfoItem != null)
            {
                // The backing field is still null here, so the setter always runs and saves the
                // key once more.
                this.SelectedEncodingInfoItem = targetEncodingInfoItem;
            }
        } 
        #endregion
    }
}

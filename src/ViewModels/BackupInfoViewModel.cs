/*
 * Wraps one IBackupInfo model for data binding, forwarding most properties to the model and
 * raising change notifications for them and for the display texts derived from them. Source and
 * destination paths change in three ways: by assigning the path properties, by an edit session, or
 * by a file/folder dialog. In an edit session the Edit commands copy the current path into a
 * buffer and CommitEditingContents writes that buffer back. After each path change
 * UpdateErrorStatus checks the file system again to set the error flags. Most commands are
 * disabled while BackupService.Instance reports a running backup, and SingleBackup backs up this
 * item through that same service, reporting through the two output actions passed in.
 */
using SimpleBackup.Core.Models;
using SimpleBackup.Core.Utilities;
using SimpleBackup.Core.ViewModels;
using SimpleBackup.Core.Views;
using SimpleBackup.Models;
using SimpleBackup.Services;
using SimpleBackup.Views;
using System;
using System.ComponentModel;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Input;

namespace SimpleBackup.ViewModels
{
	/// <summary>
	/// 個別バックアップ情報のビューモデルクラス：
	/// </summary>
	public class BackupInfoViewModel : PropertyChangeNotificationBase
	{
		/// <summary>
		/// Every forwarded property reads and writes this model directly.
		/// </summary>
		private readonly IBackupInfo backupInfoModel;
		/// <summary>
		/// Owner-supplied callbacks; SingleBackup clears the output through the first and appends
		/// messages through the second.
		/// </summary>
		private readonly Action clearOutputMessageAction;
		private readonly Action<string> addOutputMessageAction;

		/// <summary>
		/// The two error flags are written only through their private setters, which
		/// UpdateErrorStatus drives.
		/// </summary>
		private bool innerHasSourcePathError;

		private bool innerHasDestinationFolderPathError;

		/// <summary>
		/// Edit-mode flags; CommitEditingContents clears them after writing the buffers back.
		/// </summary>
		private bool innerIsSourceEditing;

		private bool innerIsDestinationEditing;

		private bool innerIsCutReserved;

		/// <summary>
		/// Edit buffers hold typed text that reaches the model only on commit; commit resets them
		/// to empty.
		/// </summary>
		private string innerEditingSourcePath = string.Empty;

		private string innerEditingDestinationPath = string.Empty;

		/// <summary>
		/// The model must be stored before the commands and UpdateErrorStatus use it, and the final
		/// UpdateErrorStatus call sets the error flags for the initial paths. UpdateErrorStatus
		/// throws InvalidOperationException when the model's source type is neither File nor
		/// Folder, so construction fails in that case.
		/// </summary>
		public BackupInfoViewModel(IBackupInfo backupInfoModel, Action clearOutputMessageAction, Action<string> addOutputMessageAction)
		{
			backupInfoModel.ThrowsArgumentNullException(nameof(backupInfoModel));
			clearOutputMessageAction.ThrowsArgumentNullException(nameof(clearOutputMessageAction));
			addOutputMessageAction.ThrowsArgumentNullException(nameof(addOutputMessageAction));
			this.backupInfoModel = backupInfoModel;
			// Lets the model's own BackupState changes reach bound views through
			// OnBackupInfoModelPropertyChanged.
			this.backupInfoModel.PropertyChanged += this.OnBackupInfoModelPropertyChanged;
			this.clearOutputMessageAction = clearOutputMessageAction;
			this.addOutputMessageAction = addOutputMessageAction;
			// Each command pairs an Execute handler with its matching CanExecute predicate.
			this.OpenSourceFileRelayCommand = new RelayCommand(this.ExecuteOpenSourceFile, this.CanExecuteOpenSourceFile);
			this.OpenSourceFolderRelayCommand = new RelayCommand(this.ExecuteOpenSourceFolder, this.CanExecuteOpenSourceFolder);
			this.SelectSourceRelayCommand = new RelayCommand(this.ExecuteSelectSource, this.CanExecuteSelectSource);
			this.OpenDestinationFolderRelayCommand = new RelayCommand(this.ExecuteOpenDestinationFolder, this.CanExecuteOpenDestinationFolder);
			this.SelectDestinationRelayCommand = new RelayCommand(this.ExecuteSelectDestination, this.CanExecuteSelectDestination);
			this.EditSourceRelayCommand = new RelayCommand(this.ExecuteEditSource, this.CanExecuteEditSource);
			this.EditDestinationRelayCommand = new RelayCommand(this.ExecuteEditDestination, this.CanExecuteEditDestination);
			this.SingleBackupRelayCommand = new RelayCommand(this.ExecuteSingleBackup, this.CanExecuteSingleBackup);
			this.UpdateErrorStatus();
		}

		public RelayCommand OpenSourceFileRelayCommand
		{
			get;
			private set;
		}

		public RelayCommand OpenSourceFolderRelayCommand
		{
			get;
			private set;
		}

		public RelayCommand SelectSourceRelayCommand
		{
			get;
			private set;
		}

		public RelayCommand OpenDestinationFolderRelayCommand
		{
			get;
			private set;
		}

		public RelayCommand SelectDestinationRelayCommand
		{
			get;
			private set;
		}

		public RelayCommand EditSourceRelayCommand
		{
			get;
			private set;
		}

		public RelayCommand EditDestinationRelayCommand
		{
			get;
			private set;
		}

		public RelayCommand SingleBackupRelayCommand
		{
			get;
			private set;
		}

		/// <summary>
		/// SingleBackup passes this id to BackupService to select the item to back up.
		/// </summary>
		public Guid BackupInfoId
		{
			get
			{
				return this.backupInfoModel.Id;
			}
		}

		public BackupSourceType SourceType
		{
			get
			{
				return this.backupInfoModel.BackupSourceType;
			}
		}

		/// <summary>
		/// Read-only here; its change notifications come from the model through
		/// OnBackupInfoModelPropertyChanged.
		/// </summary>
		public BackupState BackupState
		{
			get
			{
				return this.backupInfoModel.BackupState;
			}
		}

		public bool IsEnabled
		{
			get
			{
				return this.backupInfoModel.IsEnabled;
			}
			set
			{
				// This setter and the similar setters below notify only when the value differs, so
				// assigning the same value raises nothing.
				if (this.backupInfoModel.IsEnabled != value)
				{
					this.backupInfoModel.IsEnabled = value;
					this.NotifyPropertyChanged("IsEnabled");
				}
			}
		}

		public bool IsZipArchive
		{
			get
			{
				return this.backupInfoModel.IsZipArchive;
			}
			set
			{
				if (this.backupInfoModel.IsZipArchive != value)
				{
					this.backupInfoModel.IsZipArchive = value;
					this.NotifyPropertyChanged("IsZipArchive");
				}
			}
		}

		public string Label
		{
			get
			{
				return this.backupInfoModel.Label;
			}
			set
			{
				if (this.backupInfoModel.Label != value)
				{
					this.backupInfoModel.Label = value;
					this.NotifyPropertyChanged("Label");
				}
			}
		}

        /// <summary>
        /// Path string validation occurs.
        /// </summary>
        public string SourcePath
		{
			get
			{
				return this.backupInfoModel.SourcePath;
			}
			set
			{
				// An unchanged value, or one that fails IsValidFileOrDirectoryPath, is dropped
				// without notice, so committing an invalid typed path leaves the model as it was.
				// This setter does not touch BackupSourceType, so the error check still uses the
				// old type; for example, a File source set to a folder path is flagged as an
				// error.
				if (this.backupInfoModel.SourcePath != value && value.IsValidFileOrDirectoryPath())
				{
					this.backupInfoModel.SourcePath = value;
					// The error flags are refreshed first, so HasSourcePathError already holds its
					// new value when the path notifications fire.
					this.UpdateErrorStatus();
					this.NotifyPropertyChanged("SourcePath");
					// These two texts are computed from SourcePath, so they are notified together
					// with it.
					this.NotifyPropertyChanged("DisplaySourcePath");
					this.NotifyPropertyChanged("SourceToolTipText");
				}
			}
		}

		public string DisplaySourcePath
		{
			get
			{
				return Helpers.CreateDisplayPathText(this.backupInfoModel.SourcePath);
			}
		}

		public string EditingSourcePath
		{
			get
			{
				return this.innerEditingSourcePath;
			}
			set
			{
				if (this.innerEditingSourcePath != value)
				{
					this.innerEditingSourcePath = value;
					this.NotifyPropertyChanged("EditingSourcePath");
				}
			}
		}

		public string SourceToolTipText
		{
			get
			{
				// Yields the text that EndPathSegmentRegex matches in the source path, or empty
				// when nothing matches.
				Match match = Constants.EndPathSegmentRegex.Match(this.backupInfoModel.SourcePath);
				if (!match.Success)
				{
					return string.Empty;
				}
				return match.Value;
			}
		}

		public bool IsSourceEditing
		{
			get
			{
				return this.innerIsSourceEditing;
			}
			set
			{
				if (this.innerIsSourceEditing != value)
				{
					this.innerIsSourceEditing = value;
					this.NotifyPropertyChanged("IsSourceEditing");
				}
			}
		}

		public bool HasSourcePathError
		{
			get
			{
				return this.innerHasSourcePathError;
			}
			private set
			{
				if (this.innerHasSourcePathError != value)
				{
					this.innerHasSourcePathError = value;
					this.NotifyPropertyChanged("HasSourcePathError");
				}
			}
		}

		public string DestinationFolderPath
		{
			get
			{
				return this.backupInfoModel.DestinationFolderPath;
			}
			set
			{
				if (this.backupInfoModel.DestinationFolderPath != value && value.IsValidFileOrDirectoryPath())
				{
					this.backupInfoModel.DestinationFolderPath = value;
					this.UpdateErrorStatus();
					this.NotifyPropertyChanged("DestinationFolderPath");
					this.NotifyPropertyChanged("DisplayDestinationFolderPath");
					this.NotifyPropertyChanged("DestinationToolTipText");
				}
			}
		}

		public string DisplayDestinationFolderPath
		{
			get
			{
				// EndPathSeparatorRegex matches are removed from the destination path before it is
				// formatted like the source path.
				return Helpers.CreateDisplayPathText(Constants.EndPathSeparatorRegex.Replace(this.backupInfoModel.DestinationFolderPath, string.Empty));
			}
		}

		public string EditingDestinationPath
		{
			get
			{
				return this.innerEditingDestinationPath;
			}
			set
			{
				if (this.innerEditingDestinationPath != value)
				{
					this.innerEditingDestinationPath = value;
					this.NotifyPropertyChanged("EditingDestinationPath");
				}
			}
		}

		public string DestinationToolTipText
		{
			get
			{
				// The same removal as in DisplayDestinationFolderPath runs first, so the segment
				// match works on the cleaned path.
				string destinationFolderPath = Constants.EndPathSeparatorRegex.Replace(this.backupInfoModel.DestinationFolderPath, string.Empty);
				Match match = Constants.EndPathSegmentRegex.Match(destinationFolderPath);
				if (!match.Success)
				{
					return string.Empty;
				}
				return match.Value;
			}
		}

		public bool IsDestinationEditing
		{
			get
			{
				return this.innerIsDestinationEditing;
			}
			set
			{
				if (this.innerIsDestinationEditing != value)
				{
					this.innerIsDestinationEditing = value;
					this.NotifyPropertyChanged("IsDestinationEditing");
				}
			}
		}

		public bool HasDestinationFolderPathError
		{
			get
			{
				return this.innerHasDestinationFolderPathError;
			}
			private set
			{
				if (this.innerHasDestinationFolderPathError != value)
				{
					this.innerHasDestinationFolderPathError = value;
					this.NotifyPropertyChanged("HasDestinationFolderPathError");
				}
			}
		}

		/// <summary>
		/// whether it is in the edit state.
		/// </summary>
		public bool IsEditing
		{
			get
			{
				// Computed; no change notification is raised for IsEditing when either flag
				// changes.
				return this.IsSourceEditing || this.IsDestinationEditing;
			}
		}

		public bool IsCutReserved
		{
			get
			{
				// Only stored and notified here; no code in this class reads it.
				return this.innerIsCutReserved;
			}
			set
			{
				if (this.innerIsCutReserved != value)
				{
					this.innerIsCutReserved = value;
					this.NotifyPropertyChanged("IsCutReserved");
				}
			}
		}

		/// <summary>
		/// we acquire the reference of the model back to "BackupInfo".
		/// </summary>
		public IBackupInfo GetBackupInfo()
		{
			// Changes made through the returned reference skip this view model's notifications and
			// error checks, except BackupState, which is relayed.
			return this.backupInfoModel;
        }

		public void ExecuteDoubleClickAction(BackupInfoPathType pathType)
		{
			// Calls SingleBackup and ExecuteOpenDestinationFolder directly, so the CanExecute
			// checks, including the running-backup check, are not applied.
			switch (pathType)
			{
			case BackupInfoPathType.Source:
				if (this.SourcePath.IsValidFileOrDirectoryPath())
				{
					this.SingleBackup();
					break;
				}
				string sourceFolderPath;
				// When no folder can be extracted, the empty string makes SelectSource fall back
				// to the Personal folder.
				this.SelectSource(Helpers.TryExtractValidFolderPath(this.SourcePath, out sourceFolderPath) ? sourceFolderPath : string.Empty);
				break;
			case BackupInfoPathType.Destination:
				if (this.DestinationFolderPath.IsValidFileOrDirectoryPath())
				{
					this.ExecuteOpenDestinationFolder(null);
					break;
				}
				string destinationFolderPath;
				// Same fallback as for the source: an empty string makes SelectDestination start
				// in the Personal folder.
				this.SelectDestination(Helpers.TryExtractValidFolderPath(this.DestinationFolderPath, out destinationFolderPath) ? destinationFolderPath : string.Empty);
				break;
			default:
				break;
			}
		}

		/// <summary>
		/// it executes a single backup.
		/// </summary>
		public void SingleBackup()
		{
			try
			{
				// The wait cursor is set first; the finally block restores it even if the backup
				// call or a message action throws.
				Mouse.OverrideCursor = Cursors.Wait;
				this.clearOutputMessageAction();
                Helpers.UpdateWpfGui();
                // Helpers.UpdateWpfGui runs after the clear and after this message, before the
                // blocking backup call.
                addOutputMessageAction(Resources.Resources.Backup_ExecutingBackup);
				Helpers.UpdateWpfGui();

				ResultInfo resultInfo = BackupService.Instance.BackupSingleFile(this.BackupInfoId);

				// Written as the translated category, a colon and a space, then the result's
				// description.
				addOutputMessageAction(string.Format("{0}: {1}", resultInfo.Category.Translate(), resultInfo.Description));
			}
			finally
			{
				Mouse.OverrideCursor = null;
			}
		}

		/// <summary>
		/// we commit edited contents.
		/// </summary>
		public void CommitEditingContents()
		{
			// Each buffer goes through the validating setter, so an invalid or unchanged typed
			// path is discarded while the edit state still ends and the buffer is still cleared.
			if (this.IsSourceEditing)
			{
				this.SourcePath = this.EditingSourcePath;
				this.EditingSourcePath = string.Empty;
				this.IsSourceEditing = false;
			}

			if (this.IsDestinationEditing)
			{
				this.DestinationFolderPath = this.EditingDestinationPath;
				this.EditingDestinationPath = string.Empty;
				this.IsDestinationEditing = false;
			}
		}

		/// <summary>
		/// we reset the state of the backup as not having backed up.
		/// </summary>
		public void ResetBackupState()
		{
			// The model's PropertyChanged relays the new state to the UI, and UpdateErrorStatus
			// then reads the file system again for both paths.
			this.backupInfoModel.BackupState = BackupState.Todo;
			this.UpdateErrorStatus();
		}

		/// <summary>
		/// we process the event that the properties of the backup information model were modified.
		/// </summary>
		private void OnBackupInfoModelPropertyChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
		{
			// Only BackupState is relayed; changes to other model properties raise nothing here.
			if (propertyChangedEventArgs.PropertyName == "BackupState")
			{
				this.NotifyPropertyChanged("BackupState");
			}
		}

		/// <summary>
		/// we open the source file.
		/// </summary>
		private void ExecuteOpenSourceFile(object obj)
		{
			// The guard repeats CanExecute, so a file is opened only for a File source while no
			// backup is running.
			if (!this.CanExecuteOpenSourceFile(obj))
			{
				return;
			}
			Helpers.OpenFile(this.SourcePath);
		}

		/// <summary>
		/// we judge whether the source file can be opened.
		/// </summary>
		private bool CanExecuteOpenSourceFile(object obj)
		{
			return !BackupService.Instance.IsExecutingBackup && this.backupInfoModel.BackupSourceType == BackupSourceType.File;
		}

		/// <summary>
		/// we open the source folder.
		/// </summary>
		private void ExecuteOpenSourceFolder(object obj)
		{
			// Opens the parent folder with the source selected, for both File and Folder sources.
			Helpers.OpenParentFolderAndSelect(this.SourcePath);
		}

		/// <summary>
		/// we judge whether the source folder can be opened.
		/// </summary>
		private bool CanExecuteOpenSourceFolder(object obj)
		{
			return !BackupService.Instance.IsExecutingBackup;
		}

		private void ExecuteSelectSource(object obj)
		{
			this.SelectSource(string.Empty);
		}

		/// <summary>
		/// we select the source.
		/// </summary>
		private void SelectSource(string initialDirectoryPath)
		{
			// Starts in initialDirectoryPath if it names an existing directory, else in the
			// Personal folder.
			string selectedSourcePath = string.Empty;
			FileFolderDialog fileFolderDialog = new FileFolderDialog();
			if (!string.IsNullOrEmpty(initialDirectoryPath) && Directory.Exists(initialDirectoryPath))
			{
				fileFolderDialog.SelectedPath = initialDirectoryPath;
			}
			else
			{
				fileFolderDialog.SelectedPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
			}
			if (fileFolderDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				// After OK, an existing file makes the source type File and an existing directory
				// makes it Folder; a path that is neither, or a cancelled dialog, leaves the model
				// unchanged.
				if (File.Exists(fileFolderDialog.SelectedPath))
				{
					this.backupInfoModel.BackupSourceType = BackupSourceType.File;
					selectedSourcePath = fileFolderDialog.SelectedPath;
				}
				else if (Directory.Exists(fileFolderDialog.SelectedPath))
				{
					this.backupInfoModel.BackupSourceType = BackupSourceType.Folder;
					selectedSourcePath = fileFolderDialog.SelectedPath;
				}
			}
			if (!string.IsNullOrEmpty(selectedSourcePath))
			{
				// Writes the model directly, without the SourcePath setter's validation, so
				// SourceType and the derived texts are notified here.
				this.backupInfoModel.SourcePath = selectedSourcePath;
				this.NotifyPropertyChanged("SourceType");
				this.NotifyPropertyChanged("SourcePath");
				this.NotifyPropertyChanged("DisplaySourcePath");
				this.NotifyPropertyChanged("SourceToolTipText");
			}
			// Runs even when the dialog is cancelled, so the error flags are refreshed for the
			// unchanged path.
			this.UpdateErrorStatus();
		}

		/// <summary>
		/// it detects whether the source can be selected.
		/// </summary>
		private bool CanExecuteSelectSource(object obj)
		{
			return !BackupService.Instance.IsExecutingBackup;
		}

		/// <summary>
		/// we open the destination folder.
		/// </summary>
		private void ExecuteOpenDestinationFolder(object obj)
		{
			IBackupInfo backupInfo = this.GetBackupInfo();
			// Prefers selecting the last successful backup output in its parent folder; the
			// output is a file for a file source or a zip archive, otherwise a folder.
			if (((backupInfo.BackupSourceType == BackupSourceType.File || backupInfo.IsZipArchive) && File.Exists(backupInfo.LatestSuccessfulBackupTargetName)) || (backupInfo.BackupSourceType == BackupSourceType.Folder && Directory.Exists(backupInfo.LatestSuccessfulBackupTargetName)))
			{
				Helpers.OpenParentFolderAndSelect(backupInfo.LatestSuccessfulBackupTargetName);
				return;
			}

			// Fallback whenever LatestSuccessfulBackupTargetName does not exist as the kind of
			// entry the checks above expect.
			Helpers.OpenFolder(this.DestinationFolderPath);
		}

		/// <summary>
		/// we judge whether the destination folder can be opened.
		/// </summary>
		private bool CanExecuteOpenDestinationFolder(object obj)
		{
			// Unlike the other predicates, this one ignores running backups and depends only on a
			// current setting existing.
			return BackupSettingService.Instance.CurrentSetting != null;
		}

		private void ExecuteSelectDestination(object obj)
		{
			this.SelectDestination(string.Empty);
		}

		/// <summary>
		/// we select the destination of the backup.
		/// </summary>
		private void SelectDestination(string initialDirectoryPath)
		{
			FileFolderDialog fileFolderDialog = new FileFolderDialog();
			if (!string.IsNullOrEmpty(initialDirectoryPath) && Directory.Exists(initialDirectoryPath))
			{
				fileFolderDialog.SelectedPath = initialDirectoryPath;
			}
			else
			{
				fileFolderDialog.SelectedPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
			}

			if (fileFolderDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				// If the dialog returns something other than an existing directory, its containing
				// folder becomes the destination; choosing C:\a\b.txt stores C:\a. Any OK result
				// is stored here without IsValidFileOrDirectoryPath, unlike the
				// DestinationFolderPath setter.
				string destinationFolderPath = Directory.Exists(fileFolderDialog.SelectedPath) ? fileFolderDialog.SelectedPath : Path.GetDirectoryName(fileFolderDialog.SelectedPath);
				this.backupInfoModel.DestinationFolderPath = destinationFolderPath;
				this.NotifyPropertyChanged("DestinationFolderPath");
				this.NotifyPropertyChanged("DisplayDestinationFolderPath");
				this.NotifyPropertyChanged("DestinationToolTipText");
			}
			this.UpdateErrorStatus();
		}

		/// <summary>
		/// we judge whether the destination of the backup can be selected.
		/// </summary>
		private bool CanExecuteSelectDestination(object obj)
		{
			return !BackupService.Instance.IsExecutingBackup;
		}

		/// <summary>
		/// we change into the edit state of the backup source.
		/// </summary>
		private void ExecuteEditSource(object obj)
		{
			// The buffer starts from the current path; nothing reaches the model until
			// CommitEditingContents.
			this.EditingSourcePath = this.SourcePath;
			this.IsSourceEditing = true;
		}

		/// <summary>
		/// we judge whether it is possible to edit the source.
		/// </summary>
		private bool CanExecuteEditSource(object obj)
		{
			return !BackupService.Instance.IsExecutingBackup;
		}

		/// <summary>
		/// we change into the edit state of the backup destination.
		/// </summary>
		private void ExecuteEditDestination(object obj)
		{
			this.EditingDestinationPath = this.DestinationFolderPath;
			this.IsDestinationEditing = true;
		}

		/// <summary>
		/// we judge whether it is possible to edit the destination. 
		/// </summary>
		private bool CanExecuteEditDestination(object obj)
		{
			return !BackupService.Instance.IsExecutingBackup;
		}

		/// <summary>
		/// we execute a single backup.
		/// </summary>
		private void ExecuteSingleBackup(object obj)
		{
			// Runs the same backup as a double click on a valid source path.
			this.SingleBackup();
		}

		/// <summary>
		/// we judge whether the backup can be executed as a single piece.
		/// </summary>
		private bool CanExecuteSingleBackup(object obj)
		{
			return !BackupService.Instance.IsExecutingBackup;
		}

		/// <summary>
		/// we update whether the paths have errors.
		/// </summary>
		private void UpdateErrorStatus()
		{
			// The source path counts as an error when it does not exist as the kind its source
			// type expects; any other source type throws, and that exception comes out of the
			// constructor, the path setters, both Select methods and ResetBackupState. File.Exists
			// and Directory.Exists return false for null or empty paths, so empty paths are
			// flagged.
			switch (this.backupInfoModel.BackupSourceType)
			{
			case BackupSourceType.File:
				this.HasSourcePathError = !File.Exists(this.backupInfoModel.SourcePath);
				break;
			case BackupSourceType.Folder:
				this.HasSourcePathError = !Directory.Exists(this.backupInfoModel.SourcePath);
				break;
			default:
				throw new InvalidOperationException("Unexpected backup source type.");
			}
			// The destination is an error whenever the folder does not exist, whatever the source
			// type.
			this.HasDestinationFolderPathError = !Directory.Exists(this.backupInfoModel.DestinationFolderPath);
		}
	}
}

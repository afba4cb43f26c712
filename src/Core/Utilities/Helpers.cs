using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Threading;
using System.IO;
using System.Diagnostics;
using SimpleBackup.Resources;

namespace SimpleBackup.Core.Utilities
{
    /// <summary>
    /// Provides helper methods which are shared through the application.
    /// </summary>
    /// <seealso cref="SimpleBackup.Core.Utilities.HelperExtensions"/>
    internal static class Helpers
    {
        #region Methods

        /// <summary>
        /// Updates GUI elements that re-display and get current states from the view model.
        /// </summary>
        /// <remarks>
        /// Because I have used the MVVM pattern in this application, I can collect the current state data from view models.
        /// In the task for updating WPF GUI, I allow the GUI to extract necessary information from the view model using data binding.
        ///
        /// The Dispatcher.PushFrame method creates a nested message loop, the Dispatcher.Invoke method does not.
        /// The nested message loop allows the GUI not to freeze in the specific task.
        /// The callback posted with background priority ends the nested loop after the pending messages with higher priority are processed.
        ///
        /// References:
        /// https://referencesource.microsoft.com/#PresentationFramework/src/Framework/System/Windows/Application.cs
        /// https://referencesource.microsoft.com/#WindowsBase/Base/System/Windows/Threading/Dispatcher_OperationCallback.cs
        /// </remarks>
        public static void UpdateWpfGui()
        {
            var frame = new DispatcherFrame();
            DispatcherOperationCallback callback = p =>
            {
                ((DispatcherFrame)p).Continue = false;
                return null;
            };

            // The Background priority runs this callback only after pending input and render work,
            // which then ends the nested frame.
            Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Background, callback, frame);
            // This blocks until the callback sets Continue to false, pumping messages in the
            // meantime.
            Dispatcher.PushFrame(frame);
        }

        /// <summary>
        /// Gets the valid path extracted from the source path.
        /// </summary>
        /// <param name="sourcePath">A given path of a file or folder.</param>
        /// <param name="extractedPath">A path extracted from the source path.</param>
        /// <returns><see langword="true"/> if the valid path is extracted, otherwise <see langword="false"/>.</returns>
        /// <remarks>
        /// Just a file path is not extracted, just a folder path could be extracted.
        /// </remarks>
        public static bool TryExtractValidFolderPath(string sourcePath, out string extractedPath)
        {
            extractedPath = string.Empty;

            if (string.IsNullOrEmpty(sourcePath))
            {
                return false;
            }

            string currentPath = sourcePath;

            // Walks up one level at a time, e.g. "C:\A\B\file.txt" with only "C:\A" existing gives
            // "C:\A".
            do
            {
                if (System.IO.Directory.Exists(currentPath))
                {
                    extractedPath = currentPath;
                    return true;
                }

                // GetDirectoryName returns null at a root, which ends the loop.
                currentPath = System.IO.Path.GetDirectoryName(currentPath);
            } while (string.IsNullOrEmpty(currentPath) == false);

            return false;
        }

        /// <summary>
        /// Creates the path text for display to show not only a file name but also directory name.
        /// </summary>
        /// <param name="fullPath">The full path for a file or directory.</param>
        /// <returns>A text in the form "file name (directory name)".</returns>
        public static string CreateDisplayPathText(string fullPath)
        {
            if (string.IsNullOrWhiteSpace(fullPath))
            {
                return string.Empty;
            }

            var fileName = System.IO.Path.GetFileName(fullPath);
            var directoryName = System.IO.Path.GetDirectoryName(fullPath);

            // For "C:\Data\a.txt" this gives "a.txt (C:\Data)".
            return string.Format(CultureInfo.CurrentCulture, "{0} ({1})", fileName, directoryName);
        }

        /// <summary>
        /// Opens a provided folder path by explorer.exe window.
        /// </summary>
        /// <param name="path">An existing directory path</param>
        public static void OpenFolder(string path)
        {
            if (string.IsNullOrWhiteSpace(path))
            {
                MessageBox.Show(string.Format(Resources.Resources.FileAccess_InvalidPathFormat, path));
                return;
            }

            if (System.IO.Directory.Exists(path))
            {
                Process.Start("explorer.exe", string.Format("/n, /e, \"{0}\"", path));
            }
            else
            {
                MessageBox.Show(string.Format(Resources.Resources.FileAccess_FolderPathNotExistFormat, path));
            }
        }

        /// <summary>
        /// Opens the provided path to explorer.exe and moves selection to the provided path.
        /// </summary>
        /// <param name="path">The path to select.</param>
        public static void OpenParentFolderAndSelect(string path)
        {
            if (path.IsExistingFileOrDirectoryPath() == false)
            {
                MessageBox.Show(string.Format(Resources.Resources.FileAccess_InvalidPathFormat, path));
                return;
            }

            // The /select switch opens the parent folder with the given item highlighted.
            Process.Start("explorer.exe", string.Format("/n, /e, /select,\"{0}\"", path));
        }

        /// <summary>
        /// Launches the appropriate application using the file name.
        /// </summary>
        /// <param name="fileName">
        /// The name of the application or document to start.
        /// When using UseShellExecute, this parameter can specify either a fully qualified path to the application or
        /// document to open.
        /// </param>
        public static void OpenFile(string fileName)
        {
            if (fileName.IsExistingFileOrDirectoryPath() == false)
            {
                System.Windows.MessageBox.Show(string.Format(Resources.Resources.FileAccess_InvalidPathFormat, fileName));
                return;
            }

            // UseShellExecute opens a document with the application registered for its file type.
            var startInfo = new ProcessStartInfo
            {
                FileName = fileName,
                UseShellExecute = true,
            };

            try
            {
                Process.Start(startInfo);
            }
            catch
            {
                System.Windows.MessageBox.Show(string.Format(Resources.Resources.FileAccess_FailedToOpenFormat, fileName));
            }
        }

        #endregion
    }
}

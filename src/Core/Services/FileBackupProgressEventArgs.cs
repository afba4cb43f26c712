using SimpleBackup.Models;
using System;

namespace SimpleBackup.Core.Services
{
    /// <summary>
    /// Provides information on <see cref="FileBackupProvider.PublishProgress"/> event.
    /// </summary>
    public class FileBackupProgressEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FileBackupProgressEventArgs"/> class.
        /// </summary>
        /// <param name="progressValue">The value of progress bar indicator.</param>
        /// <param name="latestResultInfo">The information on latest result.</param>
        /// <returns>
        /// An instance of <see cref="FileBackupProgressEventArgs"/>.
        /// </returns>
        public FileBackupProgressEventArgs(double progressValue, ResultInfo latestResultInfo)
        {
            // Both values are stored as given; no range check is made on the progress value and
            // the result info may be null.
            ProgressValue = progressValue;
            LatestResultInfo = latestResultInfo;
        }

        /// <summary>
        /// Gets a value of progress bar indicator.
        /// </summary>
        public double ProgressValue { get; private set; }

        /// <summary>
        /// Gets a new information on result.
        /// </summary>
        public ResultInfo LatestResultInfo { get; private set; }
    }
}

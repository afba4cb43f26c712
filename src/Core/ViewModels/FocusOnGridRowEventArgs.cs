using System;

namespace SimpleBackup.Core.ViewModels
{
    /// <summary>
    /// Provides information on <see cref="BackupSettingDetailViewModel.UpdateGridElementFocusRequested"/> event.
    /// </summary>
    public class FocusOnGridRowEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FocusOnGridRowEventArgs"/> class.
        /// </summary>
        /// <param name="index">The target index.</param>
        /// <returns>
        /// An instance of <see cref="FocusOnGridRowEventArgs"/>.
        /// </returns>
        public FocusOnGridRowEventArgs(int index)
        {
            // Zero is allowed because the index is zero-based; negative values throw
            // ArgumentOutOfRangeException.
            if (index < 0)
            {
                throw new ArgumentOutOfRangeException("index");
            }

            Index = index;
        }

        /// <summary>
        /// Gets a value of the target index.
        /// </summary>
        public int Index { get; private set; }
    }
}

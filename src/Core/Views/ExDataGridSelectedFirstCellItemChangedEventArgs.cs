using System;

namespace SimpleBackup.Core.Views
{
    /// <summary>
    /// Provides information on <see cref="ExDataGrid.SelectedFirstCellItemChanged"/> event.
    /// </summary>
    public class ExDataGridSelectedFirstCellItemChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ExDataGridSelectedFirstCellItemChangedEventArgs"/> class.
        /// </summary>
        /// <returns>
        /// An instance of <see cref="ExDataGridSelectedFirstCellItemChangedEventArgs"/>.
        /// </returns>
        /// <param name="selectedFirstCellItemIndex">The index of the selected first cell item.</param>
        /// <param name="selectedFirstCellItem">The selected first cell item..</param>
        public ExDataGridSelectedFirstCellItemChangedEventArgs(int selectedFirstCellItemIndex, object selectedFirstCellItem)
        {
            // The values are stored without any check, so the index may be negative and the item
            // may be null.
            SelectedFirstCellItemIndex = selectedFirstCellItemIndex;
            SelectedFirstCellItem = selectedFirstCellItem;
        }

        /// <summary>
        /// Gets the value of the index of the selected first cell item.
        /// </summary>
        public int SelectedFirstCellItemIndex { get; private set; }

        /// <summary>
        /// Gets the value of the selected first cell item.
        /// </summary>
        public object SelectedFirstCellItem { get; private set; }
    }
}

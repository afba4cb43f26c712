/*
 * Column header view model for the source column, adding nothing to its base.
 */
using System.Windows;

namespace SimpleBackup.ViewModels
{
    public class SourceColumnHeaderViewModel : DataGridColumnHeaderBaseViewModel
    {
    }
}

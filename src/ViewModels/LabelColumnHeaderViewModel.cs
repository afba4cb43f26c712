/*
 * Column header view model for the label column, adding nothing to its base.
 */
namespace SimpleBackup.ViewModels
{
    public class LabelColumnHeaderViewModel : DataGridColumnHeaderBaseViewModel
    {
    }
}

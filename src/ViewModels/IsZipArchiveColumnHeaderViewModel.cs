namespace SimpleBackup.ViewModels
{
	/// <summary>
	/// Zip archive column header viewmodel class of data grid：
	/// </summary>
	public class IsZipArchiveColumnHeaderViewModel : DataGridColumnHeaderBaseViewModel
	{
	}
}

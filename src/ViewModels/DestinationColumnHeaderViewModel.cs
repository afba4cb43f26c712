namespace SimpleBackup.ViewModels
{
	/// <summary>
	/// Destination column header viewmodel class of the data grid：
	/// </summary>
	public class DestinationColumnHeaderViewModel : DataGridColumnHeaderBaseViewModel
	{
	}
}

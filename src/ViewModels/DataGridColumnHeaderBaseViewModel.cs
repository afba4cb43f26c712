using SimpleBackup.Core.Utilities;

namespace SimpleBackup.ViewModels
{
	/// <summary>
	/// Viewmodel Class of Data Grid column header basis：
	/// </summary>
	public abstract class DataGridColumnHeaderBaseViewModel : PropertyChangeNotificationBase
	{
		/// <summary>
		/// Changes are compared by reference, so assigning an equal but distinct object still
		/// notifies.
		/// </summary>
		public object Header
		{
			get
			{
				return this.innerHeader;
			}
			set
			{
				if (this.innerHeader != value)
				{
					this.innerHeader = value;
					this.NotifyPropertyChanged("Header");
				}
			}
		}

		/// <summary>
		/// Starts as a placeholder object rather than null, so the first assignment always differs.
		/// </summary>
		private object innerHeader = new object();
	}
}

/*
 * Base class that raises PropertyChanged with a given property name, so derived classes can notify
 * WPF bindings; with no subscribers nothing is raised.
 */
using System.ComponentModel;

namespace SimpleBackup.Core.Utilities
{
    public class PropertyChangeNotificationBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void NotifyPropertyChanged(string propertyName)
        {
            //イベントを通知
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}

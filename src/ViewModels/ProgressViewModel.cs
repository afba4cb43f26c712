/*
 * Holds a progress value for binding and raises change notification only when a different value is
 * assigned.
 */
using System;
using SimpleBackup.Core.Utilities;

namespace SimpleBackup.ViewModels
{
    public class ProgressViewModel: PropertyChangeNotificationBase
    {
        private double progressValue;
        public double ProgressValue
        {
            get
            {
                return progressValue;
            }
            set
            {
                // Equal values are skipped, so setting the same progress twice raises no
                // notification.
                if (!progressValue.Equals(value))
                {
                    progressValue = value;
                    NotifyPropertyChanged("ProgressValue");
                }
            }
        }
    }
}

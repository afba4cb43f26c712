using System;
using SimpleBackup.Core.Utilities;

namespace SimpleBackup.Core.Services
{
    /// <summary>
    /// Provides information on <see cref="SettingFileEventHandler"/> event.
    /// </summary>
    public class SettingFileEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SettingFileEventArgs"/> class.
        /// </summary>
        /// <param name="settingName">The name of setting object.</param>
        /// <returns>
        /// An instance of <see cref="SettingFileEventArgs"/>.
        /// </returns>
        public SettingFileEventArgs(string settingName)
        {
            // A null name throws ArgumentNullException; an empty name is still accepted.
            settingName.ThrowsArgumentNullException("settingName");
            SettingName = settingName;
        }

        /// <summary>
        /// Gets a value of new name.
        /// </summary>
        public string SettingName { get; private set; }
    }
}

using System;
using System.Linq;
using System.Windows;
using SimpleBackup.Core.Services;
using SimpleBackup.Core.Utilities;

namespace SimpleBackup.Services
{
    /// <summary>
    /// Provides WPF's standard clipboard service.
    /// </summary>
    /// <remarks>
    /// This class implements the singleton pattern.
    /// </remarks>
    public class ClipboardService : IClipboardService
    {
        /// <summary>
        /// An object for thread locking.
        /// </summary>
        private static readonly object SyncRoot = new object();

        /// <summary>
        /// Indicates this service singleton instance.
        /// </summary>
        private static volatile ClipboardService instance;

        /// <summary>
        /// Initializes a new instance of the <see cref="ClipboardService"/> class.
        /// </summary>
        /// <returns>A new instance of <see cref="ClipboardService"/> class.</returns>
        /// <remarks>
        /// This class implements the singleton pattern.
        /// </remarks>
        private ClipboardService()
        {
        }

        /// <summary>
        /// Gets a single instance of <see langword="this"/> class.
        /// </summary>
        public static IClipboardService Instance
        {
            get
            {
                // Double-checked locking: the volatile field makes the unlocked check see a fully
                // built instance, and the second check inside the lock keeps two threads from both
                // creating one.
                if (instance == null)
                {
                    lock (SyncRoot)
                    {
                        if (instance == null)
                        {
                            instance = new ClipboardService();
                        }
                    }
                }

                return instance;
            }
        }

        /// <summary>
        /// Puts data from the provided data object on the clipboard and flushes data to the clipboard.
        /// </summary>
        /// <param name="dataObject">An object that exposes the <see cref="IDataObject"/> interface.</param>
        /// <exception cref="ArgumentNullException"><paramref name="dataObject"/> is null.</exception>
        public void SetDataObject(IDataObject dataObject)
        {
            dataObject.ThrowsArgumentNullException("dataObject");

            // copy is true, so the data stays on the clipboard after the application exits.
            Clipboard.SetDataObject(dataObject, true);
        }

        /// <summary>
        /// Retrieves data of the specifies format from the data object on the system Clipboard.
        /// </summary>
        /// <typeparam name="T">The type of data to retrieve.</typeparam>
        /// <param name="format">
        /// The format of data to retrieve.
        /// This parameter is case sensitive and the string set must the exact format name you are expecting.
        /// This method returns the default value if the data is not available in the specified format.
        /// </param>
        /// <returns>
        /// Data in the specified format.
        /// </returns>
        public T GetData<T>(string format)
        {
            format.ThrowsArgumentExceptionIfNullOrEmpty("format");

            IDataObject dataObject = Clipboard.GetDataObject();

            // Checking for the format first avoids casting data that is not present.
            if (dataObject == null || dataObject.GetDataPresent(format) == false)
            {
                return default(T);
            }

            try
            {
                // If the stored data is not of type T, the cast throws and the catch returns the
                // default value.
                return (T)dataObject.GetData(format);
            }
            catch
            {
                return default(T);
            }
        }

        /// <summary>
        /// Determines whether data in a provided format is in the Clipboard data object.
        /// </summary>
        /// <param name="format">
        /// The format name. It can be a predefined Clipboard format or any arbitrary format.
        /// A format name is case-sensitive. This method returns false if the data does not include
        /// the predefined format string.
        /// Other than that, this method returns false if the data is not available in
        /// the specified format.
        /// </param>
        /// <returns>
        /// true if data is in the specified format; otherwise, false.
        /// </returns>
        public bool DoesClipboardDataContain(string format)
        {
            format.ThrowsArgumentExceptionIfNullOrEmpty("format");

            var dataObject = Clipboard.GetDataObject();

            if (dataObject != null)
            {
                var formatStringList = dataObject.GetFormats();
                // An exact, case-sensitive match on the list of format names that the data object
                // reports.
                return formatStringList.Contains(format);
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Removes all data from the Clipboard.
        /// </summary>
        public void ClearClipbord()
        {
            Clipboard.Clear();
        }
    }
}

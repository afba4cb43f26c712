using SimpleBackup.Core.Utilities;

namespace SimpleBackup.ViewModels
{
    public class EncodingInfoItemViewModel
    {
        /// <summary>
        /// Both names must be non-empty; null or empty throws an ArgumentException.
        /// </summary>
        public EncodingInfoItemViewModel(string encodingKeyName, string encodingDisplayName)
        {
            encodingKeyName.ThrowsArgumentExceptionIfNullOrEmpty("encodingKeyName");
            encodingDisplayName.ThrowsArgumentExceptionIfNullOrEmpty("encodingDisplayName");

            this.EncodingKeyName = encodingKeyName;
            this.EncodingDisplayName = encodingDisplayName;
        }

        /// <summary>
        /// Gets the encoding key name such as "ASCII", "UTF-8" etc.
        /// </summary>
        /// <value>The encoding key name.</value>
        public string EncodingKeyName { get; private set; }

        /// <summary>
        /// Gets the encoding display name such as "US-ASCII"(アスキー), "UTF-8", etc.
        /// </summary>
        /// <value>The encoding display name.</value>
        public string EncodingDisplayName { get; private set; }
    }
}

using System.Text.RegularExpressions;

namespace SimpleBackup.Core.Utilities
{
    /// <summary>
    /// Provides constant values and precompiled regular expressions in the application.
    /// </summary>
    public static class Constants
    {
        /// <summary>
        /// The data format of custom <see cref="BackupInfo"/> object using by WPF-standard clipboard operations.
        /// </summary>
        public const string BackupInfoClipboardFormat = "BackupInfoClipboardFormat";

        /// <summary>
        /// The precompiled regular expression "[^\\]*$" which matches the last path segment.
        /// </summary>
        public static readonly Regex EndPathSegmentRegex = new Regex(@"[^\\]*$", RegexOptions.Compiled);

        /// <summary>
        /// The precompiled regular expression "\\$" which matches the last path separator.
        /// </summary>
        public static readonly Regex EndPathSeparatorRegex = new Regex(@"\\$", RegexOptions.Compiled);

        /// <summary>
        /// The precompiled regular expression "^.*(?=\.)" which matches the file name.
        /// </summary>
        public static readonly Regex FileNameRegex = new Regex(@"^.*(?=\.)", RegexOptions.Compiled);

        /// <summary>
        /// The precompiled regular expression "[^\.]*$" which matches an extension.
        /// </summary>
        public static readonly Regex ExtensionRegex = new Regex(@"[^\.]*$", RegexOptions.Compiled);
    }
}

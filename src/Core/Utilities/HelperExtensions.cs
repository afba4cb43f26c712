using System;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using SimpleBackup.Core.Models;
using SimpleBackup.Models;

namespace SimpleBackup.Core.Utilities
{
    /// <summary>
    /// Provides helper extension methods which are shared through the application.
    /// </summary>
    /// <seealso cref="SimpleBackup.Core.Utilities.Helpers"/>
    public static class HelperExtensions
    {
        /// <summary>
        /// Throws a <see cref="ArgumentNullException"/> exception if the calling object is null.
        /// </summary>
        /// <param name="source">The reference to the calling object.</param>
        /// <param name="parameterName">The name of the calling object as a parameter.</param>
        /// <exception cref="System.ArgumentNullException"><paramref name="source"/> is null.</exception>
        public static void ThrowsArgumentNullException(this object source, string parameterName)
        {
            if (source == null)
            {
                throw new ArgumentNullException(parameterName);
            }
        }

        /// <summary>
        /// Throws a <see cref="ArgumentException"/> exception if the string is null or an empty string.
        /// </summary>
        /// <param name="source">The text text object to test.</param>
        /// <param name="parameterName">The name of the test parameter.</param>
        /// <returns>
        /// No return value.
        /// </returns>
        /// <exception cref="System.ArgumentException">
        /// <paramref name="source"/> is <see langword="null"/> or <see cref="string.Empty"/>.
        /// </exception>
        public static void ThrowsArgumentExceptionIfNullOrEmpty(this string source, string parameterName)
        {
            if (string.IsNullOrEmpty(source))
            {
                throw new ArgumentException("provided text is null or empty.", parameterName);
            }
        }

        /// <summary>
        /// Searches the visual tree upwards from the source dependency object.
        /// </summary>
        /// <typeparam name="T">A searching target type.</typeparam>
        /// <param name="source">The source dependency object.</param>
        /// <returns>A parent element of <typeparamref name="T"/> type if it is found. Otherwise, null.</returns>
        public static T SearchUpParentWithSelf<T>(this DependencyObject source) where T : DependencyObject
        {
            if (source == null)
            {
                return null;
            }

            // The source itself counts as a match, so a control of type T returns itself without
            // walking the tree.
            if (source is T)
            {
                return source as T;
            }

            // The walk starts at the source, so the loop's first step tests its direct parent, and
            // a source with no parent gives null.
            DependencyObject parent = source;

            do
            {
                parent = VisualTreeHelper.GetParent(parent);

                // The search stops at the first Window, so a T above the window is never returned;
                // a null parent means the root was reached.
                if (parent == null || parent is Window)
                {
                    return null;
                }
            } while (!(parent is T));

            return (T)parent;
        }

        /// <summary>
        /// Searches for a <see cref="Visual"/> element of the providing type down through the visual tree.
        /// </summary>
        /// <typeparam name="T">A <see cref="Visual"/> type to find out.</typeparam>
        /// <returns>A <see cref="Visual"/> object. If it is not found, returns null.</returns>
        /// <remarks>
        /// In many cases, when user only wants to process toward <see cref="Visual"/> controls, this method is useful.
        /// </remarks>
        public static T GetVisualChild<T>(this Visual source) where T : Visual
        {
            T child = null;

            // Depth-first search: each child's subtree is fully searched before the next sibling,
            // so the first match in that order wins.
            int numVisuals = VisualTreeHelper.GetChildrenCount(source);

            for (int i = 0; i < numVisuals; i++)
            {
                var v = (Visual)VisualTreeHelper.GetChild(source, i);

                child = v as T;

                if (child == null)
                {
                    // Recursion depth follows the depth of the visual tree.
                    child = GetVisualChild<T>(v);
                }

                // Either a direct hit or a hit deeper in this child's subtree ends the loop.
                if (child != null)
                {
                    break;
                }
            }

            return child;
        }

        /// <summary>
        /// Searches for a <see cref="Visual"/> element of the given <see cref="Type"/> down through the visual tree.
        /// </summary>
        /// <param name="source">A source visual element.</param>
        /// <param name="targeType">A searching target type.</param>
        /// <returns>The found child element. If it is not found, returns null.</returns>
        public static object GetVisualChild(this Visual source, Type targeType)
        {
            object child = null;

            int numVisuals = VisualTreeHelper.GetChildrenCount(source);

            for (int i = 0; i < numVisuals; i++)
            {
                var v = (Visual)VisualTreeHelper.GetChild(source, i);

                // An exact type comparison, unlike the generic overload: derived types do not
                // match here.
                if (v.GetType() == targeType)
                {
                    child = v;
                    break;
                }
                else
                {
                    // A null result from a subtree leaves child null so the loop moves on to the
                    // next sibling.
                    child = GetVisualChild(v, targeType);

                    if (child != null)
                    {
                        break;
                    }
                }
            }

            return child;
        }

        /// <summary>
        /// Determines whether a provided string that indicates a file name or directory refers to existing file or directory.
        /// </summary>
        /// <param name="pathText">The string that indicates the file name or directory given as full path.</param>
        /// <returns>
        ///   <see langword="true" /> if <paramref name="pathText"/> refers to an existing file or directory, <see langword="false" /> if the file or directory does not exist or <paramref name="pathText"/> is invalid.
        /// </returns>
        public static bool IsValidFileOrDirectoryPath(this string pathText)
        {
            // Null, empty and whitespace-only paths are rejected before the file system is
            // touched.
            if (string.IsNullOrWhiteSpace(pathText))
            {
                return false;
            }

            // A file is checked first, then a directory, so either kind of existing path returns
            // true.
            return File.Exists(pathText) || Directory.Exists(pathText);
        }

        /// <summary>
        /// Determines whether a provided string that indicates a file name refers to existing file.
        /// </summary>
        /// <param name="pathText">A file name given as full path.</param>
        /// <returns>
        ///   <see langword="true" /> if <paramref name="pathText"/> refers to an existing file, <see langword="false" /> if the file or directory does not exist or <paramref name="pathText"/> is invalid.
        /// </returns>
        public static bool IsValidFilePath(this string pathText)
        {
            if (string.IsNullOrWhiteSpace(pathText))
            {
                return false;
            }

            return File.Exists(pathText);
        }

        /// <summary>
        /// Determines whether a provided <see langword="string"/> that indicates a directory refers to existing file or directory.
        /// </summary>
        /// <param name="pathText">A directory name given as full path.</param>
        /// <returns>
        ///   <see langword="true"/> if <paramref name="pathText"/> refers to an existing directory, <see langword="false"/> if the file or directory does not exist or <paramref name="pathText"/> is invalid.
        /// </returns>
        public static bool IsValidDirectoryPath(this string pathText)
        {
            if (string.IsNullOrWhiteSpace(pathText))
            {
                return false;
            }

            return Directory.Exists(pathText);
        }

        /// <summary>
        /// Determines whether a provided <see langword="string"/> that indicates a file or directory existing in the file system.
        /// </summary>
        /// <param name="pathText">A string that indicates the path of file or directory.</param>
        /// <returns>
        /// <see langword="true"/> if <paramref name="pathText"/> could refer to an existing file or path name, otherwise, <see langword="false"/>.
        /// </returns>
        public static bool IsExistingFileOrDirectoryPath(this string pathText)
        {
            if (string.IsNullOrWhiteSpace(pathText))
            {
                return false;
            }

            // Gives the same result as IsValidFileOrDirectoryPath: true for an existing file or
            // directory.
            if (File.Exists(pathText))
            {
                return true;
            }
            else if (Directory.Exists(pathText))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// When the provided string is not null or empty, appends the path separator to end, otherwise returns the originally.
        /// </summary>
        /// <param name="text">A text</param>
        /// <returns>If the provided string is null or empty, returns that string. If not, append the path separator at the end of it.</returns>
        public static string AddTailPathSeparatorIfNotExist(this string text)
        {
            // Whitespace-only text is returned unchanged, without a separator.
            if (string.IsNullOrWhiteSpace(text))
            {
                return text;
            }

            // Only a backslash counts as a separator, so "C:\Data" becomes "C:\Data\" while
            // "C:\Data\" stays the same.
            if (!text.EndsWith("\\"))
            {
                return text + "\\";
            }
            else
            {
                return text;
            }
        }

        /// <summary>
        /// Translates the value of SimpleBackup.Core.Models.BackupState enum value to the corresponding string.
        /// </summary>
        /// <param name="backupState">A value of SimpleBackup.Core.Models.BackupState enum type.</param>
        /// <returns>A <see langword="string"/> of the corresponding state name.</returns>
        public static string Translate(this BackupState backupState)
        {
            switch (backupState)
            {
                case BackupState.Todo:
                    return Resources.Resources.BackupState_Todo;

                case BackupState.InProgress:
                    return Resources.Resources.BackupState_InProgress;

                case BackupState.Success:
                    return Resources.Resources.BackupState_Success;

                case BackupState.Failed:
                    return Resources.Resources.BackupState_Failed;

                case BackupState.Cancelled:
                    return Resources.Resources.BackupState_Cancelled;

                case BackupState.Skipped:
                    return Resources.Resources.BackupState_Skipped;

                // An unknown state value yields an empty string rather than an exception.
                default:
                    return string.Empty;
            }
        }
    }
}

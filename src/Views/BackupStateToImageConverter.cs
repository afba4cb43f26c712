/*
 * Maps a BackupState value to an Image control that shows an icon for that state, for use in WPF
 * bindings. Convert picks a relative resource URI per state, loads it into a BitmapImage, and
 * wraps it in a new Image. ConvertBack does not map an image back to a state.
 */
using SimpleBackup.Core.Models;
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace SimpleBackup.Views
{
    public class BackupStateToImageConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            Uri imageUri;
            // The value is unboxed straight to BackupState, so a null or a value of another type
            // throws instead of reaching the default branch.
            switch ((BackupState)value)
            {
                case BackupState.Todo:
                    imageUri = new Uri("/Resources/Images/flag_16xLG.png", UriKind.Relative);
                    break;
                case BackupState.InProgress:
                    imageUri = new Uri("/Resources/Images/Activity_16xLG.png", UriKind.Relative);
                    break;
                case BackupState.Success:
                    imageUri = new Uri("/Resources/Images/StatusAnnotations_Complete_and_ok_32xLG_color.png", UriKind.Relative);
                    break;
                case BackupState.Failed:
                    imageUri = new Uri("/Resources/Images/StatusAnnotations_Critical_32xLG_color.png", UriKind.Relative);
                    break;
                // Cancelled and Skipped both use the same warning icon, so the two states look
                // alike in the grid.
                case BackupState.Cancelled:
                    imageUri = new Uri("/Resources/Images/Warning.png", UriKind.Relative);
                    break;
                case BackupState.Skipped:
                    imageUri = new Uri("/Resources/Images/Warning.png", UriKind.Relative);
                    break;
                // Any value outside the listed states gets the remove icon.
                default:
                    imageUri = new Uri("/Resources/Images/Remove_16xLG.png", UriKind.Relative);
                    break;
            }

            // BeginInit and EndInit bracket the UriSource assignment, because a BitmapImage only
            // takes its source inside an init block.
            var bitmapImage = new BitmapImage();
            bitmapImage.BeginInit();
            bitmapImage.UriSource = imageUri;
            bitmapImage.EndInit();

            // A new Image element is returned rather than the bitmap itself, so the binding target
            // must accept UI content, not an ImageSource.
            var image = new Image();
            image.Source = bitmapImage;
            return image;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return new object();
        }
    }
}

/*
 * WPF converter that maps a BackupSourceType to an Image control: a folder icon for Folder and a
 * document icon for File or any other value, loaded from the application's image resources.
 */
using System;
using System.Globalization;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media.Imaging;
using SimpleBackup.Models;

namespace SimpleBackup.Views
{
    public class BackupSourceTypeToImageConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Unboxing means a value that is not a BackupSourceType throws InvalidCastException,
            // and null throws NullReferenceException.
            var sourceType = (BackupSourceType)value;

            Uri iconUri;
            switch (sourceType)
            {
                case BackupSourceType.File:
                    iconUri = new Uri("/Resources/Images/document_32xLG.png", UriKind.Relative);
                    break;
                case BackupSourceType.Folder:
                    iconUri = new Uri("/Resources/Images/FileGroup_10135_32x.png", UriKind.Relative);
                    break;
                default:
                    iconUri = new Uri("/Resources/Images/document_32xLG.png", UriKind.Relative);
                    break;
            }

            var bitmapImage = new BitmapImage();
            // UriSource must be set between BeginInit and EndInit; the bitmap loads the relative
            // resource when EndInit runs.
            bitmapImage.BeginInit();
            bitmapImage.UriSource = iconUri;
            bitmapImage.EndInit();
            return new Image() { Source = bitmapImage };
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return new object();
        }
    }
}

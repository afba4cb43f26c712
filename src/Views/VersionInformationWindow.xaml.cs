using System.Reflection;
using System.Windows;
using SimpleBackup.Resources;

namespace SimpleBackup.Views
{
    public partial class VersionInformationWindow : Window
    {
        public VersionInformationWindow()
        {
            this.InitializeComponent();

            // The version comes from this assembly's metadata, so it follows the build and not a
            // resource string.
            this.VersionInfoTextBox.Text = string.Format("{0} Ver.{1}" + "\r\n" + "{2}", SimpleBackup.Resources.Resources.Views_CopyrightApplicationName, Assembly.GetExecutingAssembly().GetName().Version, SimpleBackup.Resources.Resources.Version_Copyright);
            this.CopyrightTextBox.Text = SimpleBackup.Resources.Resources.Version_CopyrightDescription;
        }
    }
}

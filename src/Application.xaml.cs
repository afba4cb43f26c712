/*
 * Sets up the main window with its view model at start and shows any startup exception in a
 * message box. At exit, it stores the open setting's file name in the user settings, and the
 * backup setting service's OpenDefaultBackupSetting reads that name back.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using SimpleBackup.Properties;
using SimpleBackup.Services;
using SimpleBackup.ViewModels;
using SimpleBackup.Views;

namespace SimpleBackup
{
    public partial class App : Application
    {
        protected override void OnStartup(StartupEventArgs e)
        {
            try
            {
                var mainWindow = new MainWindow();
                var mainWindowViewModel = new MainWindowViewModel();
                mainWindow.DataContext = mainWindowViewModel;
                mainWindow.Show();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        protected override void OnExit(ExitEventArgs e)
        {
            base.OnExit(e);

            if (BackupSettingService.Instance.CurrentSetting != null)
            {
                // A setting that was never saved stores an empty or null name here, and
                // OpenDefaultBackupSetting then returns false with the empty-file-name message.
                SimpleBackup.Properties.Settings.Default.DefaultSettingFileName = BackupSettingService.Instance.CurrentSetting.SettingFileName;
                SimpleBackup.Properties.Settings.Default.Save();
            }
        }
    }
}

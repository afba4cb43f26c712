/*
 * Lets the view focus the grid or one row on request, bind a save command, and forward Esc
 * presses.
 */
using System;
using SimpleBackup.Core.Views;

namespace SimpleBackup.Core.ViewModels
{
    public interface IMainWindowViewModel
    {
        event EventHandler<EventArgs> FocusOnGrid;

        event EventHandler<FocusOnGridRowEventArgs> FocusOnGridRow; 

        RelayCommand SaveBackupSettingRelayCommand { get; }

        void OnEscKeyPressed();
    }
}

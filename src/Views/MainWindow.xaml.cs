/*
 * Code-behind for the main backup window. It wires view model requests and keyboard input to
 * focus, selection and editing in the backup info grid. When the data context is set, the window
 * subscribes to the view model's focus requests. It also focuses row 0 when the grid loads with
 * items. Keyboard handling covers moving between cells, F2 to start editing, Esc forwarded to the
 * view model, and Ctrl+S to save. Closing asks whether to save when the current backup setting is
 * marked modified.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using SimpleBackup.Core.ViewModels;
using SimpleBackup.Services;
using SimpleBackup.ViewModels;
using SimpleBackup.Core.Utilities;
using SimpleBackup.Core.Views;

namespace SimpleBackup.Views
{
    /// <summary>
    /// MainWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class MainWindow : Window, IMainWindow
    {
        #region Constructors

        /// <summary>
        /// 初期化を行います。
        /// </summary>
        public MainWindow()
        {
            // InitializeComponent must run first, so that BackupInfoDataGrid exists before the
            // handlers below reference it.
            InitializeComponent();

            // This runs on every data context change. Any value that is not an
            // IMainWindowViewModel throws, including null.
            DataContextChanged += (sender, args) =>
            {
                var vm = DataContext as IMainWindowViewModel;
                if (vm != null)
                {
                    vm.FocusOnGrid += OnFocusOnGridRequired;
                    vm.FocusOnGridRow += OnFocusOnGridRowRequired;
                }
                else
                {
                    throw new InvalidOperationException(
                        "The data context is not an IMainWindowViewModel object.");
                }
            };

            // On load, the first row is focused and selected when the grid has items. An empty
            // grid is left alone.
            BackupInfoDataGrid.Loaded += (sender, args) =>
            {
                if (BackupInfoDataGrid.Items.Count != 0)
                    FocusOnGridRow(0);
            };
        }
        #endregion

        /// <summary>
        /// The save prompt appears only when a current setting exists and reports Modified.
        /// Answering No closes without saving.
        /// </summary>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            // バックアップ設定が変更されている場合
            if (BackupSettingService.Instance.CurrentSetting != null &&
                BackupSettingService.Instance.CurrentSetting.Modified)
            {
                // ユーザーに変更を保存するかを確認し、その結果をもとに処理を行います。
                var result = MessageBox.Show(
                    Application.Current.MainWindow,
                    SimpleBackup.Resources.Resources.Views_SaveConfirmationMessage,
                    SimpleBackup.Resources.Resources.Views_ConfirmationDialogTitle,
                    MessageBoxButton.YesNoCancel);
                // Yes tries to save. If the save reports failure, closing is cancelled so the
                // changes are not lost.
                if (result == MessageBoxResult.Yes)
                {
                    if (!BackupSettingService.Instance.OverWriteCurrntBackupSetting())
                        e.Cancel = true;
                }
                else if (result == MessageBoxResult.Cancel)
                {
                    // Cancel keeps the window open.
                    e.Cancel = true;
                }
            }
        }
        #region Event Handlers

        /// <summary>
        /// メインウィンドウがバックアップ情報データグリッドにフォーカスを要求された時の処理を行います。
        /// </summary>
        /// <param name="sender">このイベント処理メソッドのコール元。</param>
        /// <param name="eventArgs">イベント情報を格納しているオブジェクト。</param>
        void OnFocusOnGridRequired(object sender, EventArgs eventArgs)
        {
            // Moves keyboard focus to the grid as a whole, without choosing a row.
            BackupInfoDataGrid.Focus();
        }

        /// <summary>
        /// メインウィンドウがバックアップ情報データグリッドの指定された行にフォーカスを要求された時の処理を行います。
        /// </summary>
        /// <param name="sender">このイベント処理メソッドのコール元。</param>
        /// <param name="args">
        /// データグリッドの行番号情報を格納している FocusOnGridRowEventArgs オブジェクト。
        /// </param>
        private void OnFocusOnGridRowRequired(object sender, FocusOnGridRowEventArgs args)
        {
            // Forwards the requested row index from the view model's event to the shared focusing
            // routine.
            FocusOnGridRow(args.Index);
        }

        /// <summary>
        /// バックアップ情報データグリッドの指定された行にフォーカスを当てます。
        /// </summary>
        /// <param name="index">フォーカスを当てる行の番号。</param>
        private void FocusOnGridRow(int index)
        {
            // DataGrid 自体にフォーカスを当てます
            BackupInfoDataGrid.Focus();

            // 指定された行にフォーカスを当てます。
            var row = BackupInfoDataGrid.ItemContainerGenerator.ContainerFromIndex(index) as DataGridRow;
            // ContainerFromIndex returns null for rows that have not been generated, such as rows
            // scrolled out under virtualization. In that case only the grid gets focus.
            if (row != null)
            {
                // Focus goes to the row first, then to its first cell. This is so keyboard
                // navigation starts from that cell.
                row.Focus();

                // 選択状態を設定します。
                SelectBackupInfoDataGridItem(index);

                // DataGridRow の子である DataGridCellsPanel オブジェクトを取得します。
                var cellsPanel = row.GetVisualChild<DataGridCellsPanel>();
                // A row whose cells panel is missing or empty keeps focus on the row itself.
                if (cellsPanel != null && cellsPanel.Children.Count != 0)
                {
                    // DataGridCellsPanel の子である最初の DataGridCell を取得します。
                    if (cellsPanel.Children[0] is DataGridCell)
                        cellsPanel.Children[0].Focus();
                }
            }
        }

        /// <summary>
        /// 指定した行を選択状態にします。
        /// </summary>
        /// <param name="index">選択状態にする行。</param>
        private void SelectBackupInfoDataGridItem(int index)
        {
            // 指定した行を選択状態にします。
            BackupInfoDataGrid.SelectedIndex = index;
        }

        /// <summary>
        /// データグリッドのダブルクリックに対する処理を行います。
        /// </summary>
        /// <param name="sender">
        /// イベントのソース (System.Windows.Controls.DataGrid オブジェクト)。
        /// </param>
        /// <param name="e">イベント データ。</param>
        private void OnDataGridMouseDoubleClick(Object sender, MouseButtonEventArgs e)
        {
            // The cast assumes this handler is attached only to a DataGrid.
            var dataGrid = (DataGrid)sender;

            // BackupInfoViewModel オブジェクトを取得します。
            // 新規行のプレースホルダをクリックした場合はこの処理を行いません。
            var backupInfo = dataGrid.CurrentItem as BackupInfoViewModel;
            // The new-row placeholder is not a BackupInfoViewModel, so double-clicking it does
            // nothing.
            if (backupInfo == null)
                return;

            // The clicked column is found from CurrentCell. Its header content type, not its
            // position, decides whether the source or destination action runs.
            var info = dataGrid.CurrentCell;
            var header = info.Column.Header as ContentPresenter;
            // Headers that are not a ContentPresenter, or whose content is neither header type,
            // are ignored.
            if (header != null)
            {
                // クリックされたカラムのヘッダ種類で処理を分けます。
                if (header.Content is SourceColumnHeaderViewModel)
                {
                    // Source カラムをダブルクリックした場合
                    backupInfo.ExecuteDoubleClickAction(BackupInfoPathType.Source);
                }
                else if (header.Content is DestinationColumnHeaderViewModel)
                {
                    // Destination カラムをダブルクリックした場合
                    backupInfo.ExecuteDoubleClickAction(BackupInfoPathType.Destination);
                }
            }
        }

        /// <summary>
        /// PreviewKeyDownが起きたときに、下のセルに移動します。
        /// </summary>
        private void OnCellContentPreviewKeyDown(object sender, KeyEventArgs e)
        {
            // The sender's type is kept so that the same kind of element can be found in the
            // target cell.
            var senderType = sender.GetType();

            // Each lookup up the tree stops the handler quietly when no enclosing cell, row or
            // grid is found.
            var cell = ((DependencyObject)sender).SearchUpParentWithSelf<DataGridCell>();
            if (cell == null)
            {
                return;
            }

            var row = cell.SearchUpParentWithSelf<DataGridRow>();
            if (row == null)
            {
                return;
            }

            var datagrid = row.SearchUpParentWithSelf<DataGrid>();
            if (datagrid == null)
            {
                return;
            }

            // The row's position among the grid's items gives the starting index.
            var index = datagrid.Items.IndexOf(row.Item);
            // -1 means no move. Any key that does not set a new index leaves the event unhandled.
            var newIndex = -1;
            switch (e.Key)
            {
                // Up from row 0 leaves the index at -1, so nothing moves.
                case Key.Up:
                    if (index != 0)
                        newIndex = index - 1;
                    break;
                // Down moves only while a row below exists. For example, with 3 items at index 2,
                // 2 < 2 is false and nothing moves.
                case Key.Down:
                    if (index < datagrid.Items.Count - 1)
                        newIndex = index + 1;
                    break;
                // PageUp, PageDown and Right set no index, so they fall through to the early
                // return.
                case Key.PageUp:
                    break;
                case Key.PageDown:
                    break;
                case Key.Right:
                    break;
            }

            if (newIndex < 0)
                return;

            // A target row that has not been generated stops the move.
            var newRow = datagrid.ItemContainerGenerator.ContainerFromIndex(newIndex) as DataGridRow;
            if (newRow == null)
            {
                return;
            }

            var newCellsPresenter = newRow.GetVisualChild<DataGridCellsPresenter>();
            if (newCellsPresenter == null)
            {
                return;
            }

            // The target cell is taken at the current column's DisplayIndex, so the move stays in
            // the same visible column.
            DataGridCell newCell = (DataGridCell)newCellsPresenter.ItemContainerGenerator.ContainerFromIndex(cell.Column.DisplayIndex);
            if (newCell == null)
            {
                return;
            }

            // The element of the sender's type inside the target cell receives focus. If the cell
            // has none, nothing moves.
            var target = newCell.GetVisualChild(senderType) as UIElement;
            if (target == null)
            {
                return;
            }

            // Selection moves together with focus, so only the new row stays selected.
            row.IsSelected = false;
            newRow.IsSelected = true;

            target.Focus();
            // Marking the event handled stops the grid's own arrow-key navigation from moving a
            // second time.
            e.Handled = true;
        }

        private void OnMainWindowPreviewKeyDown(object sender, KeyEventArgs e)
        {
            // F2 is always marked handled, even when the current cell cannot be edited.
            if (e.Key == Key.F2)
            {
                // 選択されているセルの編集モードを開始します。
                // 編集可能でないセルを選択している場合は何も行いません。
                StartEditCurrentCell();
                // イベントが他のコントロールに渡るのを防ぎます。
                e.Handled = true;
                return;
            }
            else if (e.Key == Key.Escape)
            {
                // Esc is forwarded to the view model when one is set, and is marked handled either
                // way.
                var vm = DataContext as IMainWindowViewModel;
                if (vm != null)
                {
                    vm.OnEscKeyPressed();
                }
                // イベントが他のコントロールに渡るのを防ぎます。
                e.Handled = true;
                return;
            }
            else if ((Keyboard.Modifiers & ModifierKeys.Control) > 0 &&
                     e.Key == Key.S)
            {
                var vm = DataContext as IMainWindowViewModel;
                // Ctrl+S is handled only when the save command can run. Otherwise the key
                // continues to other handlers.
                if (vm != null &&
                    vm.SaveBackupSettingRelayCommand.CanExecute(this))
                {
                    vm.SaveBackupSettingRelayCommand.Execute(this);
                    e.Handled = true;
                    return;
                }
            }
        }

        /// <summary>
        /// 選択されているセルの編集モードを開始します。
        /// 編集可能でないセルを選択している場合は何も行いません。
        /// </summary>
        private void StartEditCurrentCell()
        {
            // BackupInfoViewModel オブジェクトを取得します。
            var backupInfo = BackupInfoDataGrid.CurrentItem as BackupInfoViewModel;
            // The new-row placeholder or an empty current item cannot be edited.
            if (backupInfo == null)
                return;

            // The current cell's column header decides which edit command runs.
            var info = BackupInfoDataGrid.CurrentCell;

            // 編集モードを開始します。
            // セルの状態によっては編集可能でなくそのような場合は何もしないで処理を戻します。
            var header = info.Column.Header as ContentPresenter;
            // A header that is not a ContentPresenter leaves editing unstarted.
            if (header != null)
            {
                // For the source column, the view model's edit command runs first, so the cell's
                // text box exists before focus is moved into it.
                if (header.Content is SourceColumnHeaderViewModel)
                {
                    // The command takes no parameter.
                    backupInfo.EditSourceRelayCommand.Execute(null);

                    // 編集モード開始後、選択されているセル内の TextBox を選択状態とします。
                    FocusOnTextBoxInSelectedDataGridCell();
                }
                else if (header.Content is DestinationColumnHeaderViewModel)
                {
                    // The destination column follows the same order as the source column: run the
                    // edit command, then focus the text box.
                    backupInfo.EditDestinationRelayCommand.Execute(null);

                    // 編集モード開始後、選択されているセル内の TextBox を選択状態とします。
                    FocusOnTextBoxInSelectedDataGridCell();
                }
                else if (header.Content is LabelColumnHeaderViewModel)
                {
                    // The label column runs no command and only moves focus into the cell's text
                    // box.
                    FocusOnTextBoxInSelectedDataGridCell();
                }
            }
        }

        /// <summary>
        /// 選択されているセル内の TextBox を選択状態とします。
        /// </summary>
        private void FocusOnTextBoxInSelectedDataGridCell()
        {
            // This uses the first entry of SelectedCells, not CurrentCell. The two can differ when
            // several cells are selected. With no cell selected the entry has no column and
            // nothing gets focus.
            var info = BackupInfoDataGrid.SelectedCells.FirstOrDefault();
            // The null-conditional stops a missing column from throwing. A cell whose content is
            // not a ContentPresenter gets no focus.
            var cell = info.Column?.GetCellContent(info.Item) as ContentPresenter;
            if (cell != null)
            {
                // 選択されているセル内の TextBox を検索します。
                var textBox = cell.GetVisualChild<TextBox>();

                // フォーカスを当て、テキストの末尾にカーソルを移動します。
                if (textBox != null)
                {
                    textBox.Focus();
                    // A zero-length selection at Text.Length puts the caret after the last
                    // character. For "abc" this is position 3.
                    textBox.Select(textBox.Text.Length, 0);
                }
            }
        }

        /// <summary>
        /// Zipのエンコード設定が選択されたときの処理
        /// </summary>
        /// <param name="sender">このコマンドをコールしたオブジェクト。</param>
        /// <param name="e">選択されたオブジェクトを含んだ SelectionChangedEventArgs オブジェクト。</param>
        private void OnZipEncodingSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // ウィンドウを選択します。
            Focus();
        }
        #endregion
    }
}

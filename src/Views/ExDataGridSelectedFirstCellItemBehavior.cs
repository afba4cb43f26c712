/*
 * Copies the top selected row's index and item from an ExDataGrid into two bindable dependency
 * properties, so a view model can bind to them. The behavior subscribes to the grid's
 * SelectedFirstCellItemChanged event on attach and unsubscribes on detach. Each event overwrites
 * both properties from the event data. The behavior never reads the grid's own read-only
 * properties. It relies only on the event, so its values match whatever the grid last reported.
 * That includes the row 0 and first item the grid reports on load when nothing is selected.
 */
using System;
using System.Windows;
using System.Windows.Interactivity;
using SimpleBackup.Core.Views;

namespace SimpleBackup.Views
{
    /// <summary>
    /// <see cref="ExDataGrid.SelectedFirstCellItemChanged"/> イベントに関するビヘイビアを表します。
    /// </summary>
    public class ExDataGridSelectedFirstCellItemBehavior : Behavior<ExDataGrid>
    {
        /// <summary>
        /// <see cref="ExDataGrid.SelectedFirstCellItemIndex"/> プロパティに
        /// バインドされているプロパティを表す依存関係プロパティ。
        /// 既定値は 0 を表す Int32 型のオブジェクトです。
        /// </summary>
        public static readonly DependencyProperty SelectedFirstCellItemIndexProperty =
            DependencyProperty.Register("SelectedFirstCellItemIndex", typeof(int),
                typeof(ExDataGridSelectedFirstCellItemBehavior), new PropertyMetadata(0));

        /// <summary>
        /// <see cref="ExDataGrid.SelectedFirstCellItem"/> プロパティに
        /// バインドされているプロパティを表す依存関係プロパティ。
        /// 既定値は null です。
        /// </summary>
        public static readonly DependencyProperty SelectedFirstCellItemProperty =
            DependencyProperty.Register("SelectedFirstCellItem", typeof(Object),
                typeof(ExDataGridSelectedFirstCellItemBehavior), new PropertyMetadata(null));

        /// <summary>
        /// 選択されているセルの中で最も上にある行に含まれるアイテムのインデックスを取得または設定します。
        /// </summary>
        public int SelectedFirstCellItemIndex
        {
            // Defaults to 0 until the first event arrives.
            get { return (int)GetValue(SelectedFirstCellItemIndexProperty); }
            set { SetValue(SelectedFirstCellItemIndexProperty, value); }
        }

        /// <summary>
        /// 選択されているセルの中で最も上にある行に含まれるアイテムを取得または設定します。
        /// </summary>
        public Object SelectedFirstCellItem
        {
            // Defaults to null until the first event arrives.
            get { return GetValue(SelectedFirstCellItemProperty); }
            set { SetValue(SelectedFirstCellItemProperty, value); }
        }

        /// <summary>
        /// ビヘイビアのソースコードがビヘイビアのターゲットにアタッチされるときに呼び出されます。
        /// </summary>
        protected override void OnAttached()
        {
            base.OnAttached();

            // AssociatedObject is only set once base.OnAttached has run, so the subscription must
            // follow that call.
            AssociatedObject.SelectedFirstCellItemChanged +=
                new EventHandler<ExDataGridSelectedFirstCellItemChangedEventArgs>(
                    OnExDataGridSelectedFirstCellItemChanged);
        }

        /// <summary>
        /// ビヘイビアのソースコードがビヘイビアのターゲットからデタッチされるときに呼び出されます。
        /// </summary>
        protected override void OnDetaching()
        {
            base.OnDetaching();

            // A new delegate with the same target and method compares equal to the one added, so
            // this removes the earlier subscription.
            AssociatedObject.SelectedFirstCellItemChanged -=
                new EventHandler<ExDataGridSelectedFirstCellItemChangedEventArgs>(
                    OnExDataGridSelectedFirstCellItemChanged);
        }

        /// <summary>
        /// <see cref="ExDataGrid.SelectedFirstCellItemChanged"/> イベントが発生したときに呼び出されます。
        /// </summary>
        /// <param name="sender">イベントの発生元。</param>
        /// <param name="e"><see cref="ExDataGrid.SelectedFirstCellItemChanged"/> イベントのデータ。</param>
        private void OnExDataGridSelectedFirstCellItemChanged(
            Object sender, ExDataGridSelectedFirstCellItemChangedEventArgs e)
        {
            // The index is set before the item. A binding that reacts to the item change therefore
            // already sees the matching index.
            SelectedFirstCellItemIndex = e.SelectedFirstCellItemIndex;
            SelectedFirstCellItem = e.SelectedFirstCellItem;
        }
    }
}

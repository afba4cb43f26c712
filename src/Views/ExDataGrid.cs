using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using SimpleBackup.Core.Views;

namespace SimpleBackup.Views
{
    /// <summary>
    /// 拡張した DataGrid。
    /// </summary>
    public class ExDataGrid : DataGrid
    {
        /// <summary>
        /// <see cref="SelectedFirstCellItemIndex"/> プロパティのメタデータ。
        /// </summary>
        public static readonly DependencyPropertyKey SelectedFirstCellItemIndexPropertyKey =
            DependencyProperty.RegisterReadOnly("SelectedFirstCellItemIndex",
                typeof(int), typeof(ExDataGrid), new PropertyMetadata(0));

        /// <summary>
        /// <see cref="SelectedFirstCellItemIndex"/> プロパティを表す読み取り専用依存関係プロパティ。
        /// </summary>
        public static readonly DependencyProperty SelectedFirstCellItemIndexProperty =
            SelectedFirstCellItemIndexPropertyKey.DependencyProperty;

        /// <summary>
        /// <see cref="SelectedFirstCellItem"/> プロパティのメタデータ。
        /// </summary>
        public static readonly DependencyPropertyKey SelectedFirstCellItemPropertyKey =
            DependencyProperty.RegisterReadOnly("SelectedFirstCellItem",
                typeof(Object), typeof(ExDataGrid), new PropertyMetadata(null));

        /// <summary>
        /// <see cref="SelectedFirstCellItem"/> プロパティを表す読み取り専用依存関係プロパティ。
        /// </summary>
        public static readonly DependencyProperty SelectedFirstCellItemProperty =
            SelectedFirstCellItemPropertyKey.DependencyProperty;

        /// <summary>
        /// 選択されているセルの中の、一番上にある行に属するアイテムの
        /// 選択状態に変更があった場合に発生するイベントを表します。
        /// </summary>
        public event EventHandler<ExDataGridSelectedFirstCellItemChangedEventArgs>
            SelectedFirstCellItemChanged;

        /// <summary>
        /// 初期化を行います。
        /// </summary>
        public ExDataGrid()
        {
            // On load with no cell selected this reports row 0 to handlers, but
            // SelectedFirstCellItemIndex and SelectedFirstCellItem keep their defaults until the
            // selection changes. A reload with a selection reports nothing, as the handlers
            // already have it.
            Loaded += (sender, args) =>
            {
                // Without the count check, Items[0] would throw on an empty grid.
                if (SelectedFirstCellItemChanged != null && Items.Count != 0 && SelectedCells.Count == 0)
                {
                    SelectedFirstCellItemChanged(this,
                        new ExDataGridSelectedFirstCellItemChangedEventArgs(
                            0, Items[0]));
                }
            };
        }

        /// <summary>
        /// 選択されているセルの中の一番上にある行に属するアイテムのインデックスを取得します。
        /// </summary>
        public int SelectedFirstCellItemIndex
        {
            get { return (int)GetValue(SelectedFirstCellItemIndexProperty); }
        }

        /// <summary>
        /// 選択されているセルの中の一番上にある行に属するアイテムを取得します。
        /// </summary>
        public Object SelectedFirstCellItem
        {
            get { return GetValue(SelectedFirstCellItemProperty); }
        }

        /// <summary>
        /// System.Windows.Controls.DataGrid.SelectedCellsChanged イベントを発生させます。
        /// </summary>
        /// <param name="e">
        /// この Overriding メソッドでの処理の後に、System.Windows.Controls.DataGrid.SelectedCellsChanged イベントで
        /// 使用されるデータ。
        /// </param>
        protected override void OnSelectedCellsChanged(SelectedCellsChangedEventArgs e)
        {
            base.OnSelectedCellsChanged(e);

            // If no valid cell is selected, int.MaxValue with a null item is what gets stored and
            // reported.
            var minIndex = int.MaxValue;
            Object minItem = null;
            foreach (var p in SelectedCells.Where(p => p.IsValid).ToArray())
            {
                // Cells on the same row share an index, so only the first cell seen sets minItem.
                // For example, cells in rows 3, 1 and 1 give index 1. IndexOf returns -1 for an
                // item not in Items, and -1 wins the minimum.
                var index = Items.IndexOf(p.Item);

                if (index < minIndex)
                {
                    minIndex = index;
                    minItem = p.Item;
                }
            }

            // A change is reported when the index or the item differs, so a different item at the
            // same index is reported too.
            if (SelectedFirstCellItemIndex != minIndex || SelectedFirstCellItem != minItem)
            {
                // The index is written before the item, so a listener on the index property still
                // sees the old item.
                SetValue(SelectedFirstCellItemIndexPropertyKey, minIndex);
                SetValue(SelectedFirstCellItemPropertyKey, minItem);
                if (SelectedFirstCellItemChanged != null)
                    SelectedFirstCellItemChanged(this,
                        new ExDataGridSelectedFirstCellItemChangedEventArgs(
                            minIndex, minItem));
            }
        }
    }
}

/*
 * Wraps the standard open-file dialog so the user can pick either an existing file or a folder.
 * ShowDialog opens the dialog in SelectedPath with a placeholder file name. On OK it writes back
 * either the chosen file or the folder that holds the typed name.
 */
using System.IO;
using System.Windows.Forms;

namespace SimpleBackup.Views
{
    /// <summary>
    /// ファイルまたはフォルダを選択するダイアログ。
    /// </summary>
    public class FileFolderDialog
    {
        /// <summary>
        /// フォルダを選択するときにファイル名欄に表示する仮のファイル名。
        /// </summary>
        private const string FolderSelectionFileName = "フォルダ選択";

        /// <summary>
        /// 開始時のフォルダ、または選択されたファイルかフォルダのパスを取得または設定します。
        /// </summary>
        public string SelectedPath { get; set; }

        /// <summary>
        /// ダイアログを表示します。既存のファイルが選ばれなかった場合は、表示中のフォルダを選択結果とします。
        /// </summary>
        /// <returns>ダイアログの結果。</returns>
        public DialogResult ShowDialog()
        {
            using (var openFileDialog = new OpenFileDialog())
            {
                // Turning off the existence and name checks lets OK accept the placeholder, which
                // names no real file.
                openFileDialog.CheckFileExists = false;
                openFileDialog.ValidateNames = false;
                openFileDialog.FileName = FolderSelectionFileName;
                openFileDialog.InitialDirectory = this.SelectedPath;

                var result = openFileDialog.ShowDialog();
                if (result == DialogResult.OK)
                {
                    // While the placeholder is still in the name box, File.Exists fails and the
                    // folder part is kept, e.g. "C:\Data\<placeholder>" becomes "C:\Data".
                    this.SelectedPath = File.Exists(openFileDialog.FileName) ? openFileDialog.FileName : Path.GetDirectoryName(openFileDialog.FileName);
                }

                return result;
            }
        }
    }
}

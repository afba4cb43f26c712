namespace SimpleBackup.Core.Views
{
    /// <summary>
    /// 説明: メイン ウィンドウを表すインターフェース
    /// </summary>
    public interface IMainWindow
    {
    }
}

namespace SimpleBackup.Core.Models
{
    /// <summary>
    /// 説明: アイテムの移動方向を表す列挙型
    /// </summary>
    public enum ItemMovingDirection
    {
        /// <summary>
        /// Move one position toward the start of the list.
        /// </summary>
        MoveUp,
        MoveDown
    }
}

namespace SimpleBackup.ViewModels
{
	/// <summary>
	/// 説明: 貼り付け方法
	/// </summary>
	public enum PasteType
	{
		/// <summary>
		/// 説明: コピー&貼りつけ
		/// </summary>
		Copy,
		/// <summary>
		/// 説明: 切り取り&貼りつけ
		/// </summary>
		Cut,
	}
}

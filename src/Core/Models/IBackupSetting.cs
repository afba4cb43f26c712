using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace SimpleBackup.Core.Models
{
	/// <summary>
	/// 説明: バックアップ設定情報を表すインターフェース
	/// </summary>
	public interface IBackupSetting
	{
		/// <summary>
		/// バックアップ設定データの変更
		/// </summary>
		event EventHandler SettingModified;

		/// <summary>
		/// 説明: バックアップ設定名
		/// </summary>
		string SettingName { get; }

		/// <summary>
		/// 説明: バックアップ設定のファイル名
		/// </summary>
		string SettingFileName { get; set; }

		/// <summary>
		/// 説明: バックアップ設定が変更されたかどうか
		/// </summary>
		bool Modified { get; set; }

		/// <summary>
		/// 説明: バックアップ設定に含まれるバックアップ情報の要素
		/// </summary>
		IReadOnlyCollection<IBackupInfo> BackupInfos { get; }

		/// <summary>
		/// 説明: バックアップ設定に含まれるバックアップ情報の数
		/// </summary>
		int Count { get; }

		/// <summary>
		/// 説明: バックアップ情報IDに対応したバックアップ情報オブジェクトを返す
		/// </summary>
		/// <param name="id">バックアップ情報ID</param>
		/// <returns>バックアップ情報オブジェクト</returns>
		IBackupInfo FirstOrDefault(Guid id);

		/// <summary>
		/// 説明: 指定されたインデックス位置にバックアップ情報を挿入
		/// </summary>
		void Insert(int index, IBackupInfo backupInfo);

		/// <summary>
		/// 説明: 指定したバックアップ情報オブジェクトをバックアップ設定から削除
		/// </summary>
		/// <param name="removingBackupInfo">削除するバックアップ情報オブジェクト</param>
		void Remove(IBackupInfo removingBackupInfo);

		/// <summary>
		/// 説明: バックアップ設定内のバックアップ情報の順序を移動する
		/// </summary>
		/// <param name="backupInfoId">移動する対象のバックアップ情報ID</param>
		/// <param name="movingDirection">移動方向</param>
		void MoveItem(Guid backupInfoId, ItemMovingDirection movingDirection);

		/// <summary>
		/// Returns the XML for the whole setting, holding the entries in their current order so a
		/// save and reload keeps that order.
		/// </summary>
		XElement ToXml();
	}
}

using System;
using System.ComponentModel;
using System.Xml.Linq;
using SimpleBackup.Models;

namespace SimpleBackup.Core.Models
{
    /// <summary>
    /// 説明: バックアップ対象情報
    /// </summary>
    public interface IBackupInfo : INotifyPropertyChanged
    {
        /// <summary>
        /// 説明: 設定ファイルの変更イベントハンドラ
        /// </summary>
        event EventHandler<EventArgs> SettingFilePropertyChanged;

        /// <summary>
        /// 説明: セーブデータのバックアップ情報を一位に表現するためのGUID
        /// </summary>
        Guid Id { get; set; }

        /// <summary>
        /// 説明: バックアップ情報ラベル
        /// </summary>
        string Label { get; set; }

        /// <summary>
        /// 説明: バックアップ元がファイルかフォルダかを判別する列挙型
        /// </summary>
        BackupSourceType BackupSourceType { get; set; }

        /// <summary>
        /// 説明: バックアップ処理を実行するかどうか
        /// </summary>
        bool IsEnabled { get; set; }

        /// <summary>
        /// 説明: バックアップ先をZIPアーカイブとするかどうか
        /// </summary>
        bool IsZipArchive { get; set; }

        /// <summary>
        /// 説明: バックアップ対象のファイルまたはフォルダパス
        /// </summary>
        string SourcePath { get; set; }

        /// <summary>
        /// 説明: バックアップ先のファイルパス
        /// </summary>
        string DestinationFolderPath { get; set; }

        /// <summary>
        /// 説明: バックアップ状態
        /// </summary>
        BackupState BackupState { get; set; }

        /// <summary>
        /// 直近の成功したバックアップ元のタイムスタンプ
        /// </summary>
        string LatestSuccessfulBackupTargetName { get; set; }

        /// <summary>
        /// 説明: バックアップ情報登録XMLを返す
        /// </summary>
        /// <returns>設定ファイル登録用のXMLオブジェクト</returns>
        XElement ToXml();

        /// <summary>
        /// Returns a binary form of this entry, alongside the XML and text forms; the shape of the
        /// bytes is not defined by this contract.
        /// </summary>
        byte[] ToBinary();

        /// <summary>
        /// 説明: バックアップ対象情報の文字列表現を返す
        /// </summary>
        /// <returns>バックアップ対象情報の文字列表現</returns>
        string ToText();
    }
}

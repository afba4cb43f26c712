/*
 * Holds one backup entry (label, source kind, enabled and ZIP flags, source and destination
 * paths), along with a runtime state and an identifier. It can write itself as XML, as a
 * tab-separated line or as a byte array, and be rebuilt from those bytes. Each setter stores a
 * value only when it differs and then raises a change notification by property name. The setters
 * of persisted fields also raise SettingFilePropertyChanged; BackupState does not, so running a
 * backup does not mark the settings as changed. ToBinary and FromBinary share one field order, and
 * the byte form carries neither Id nor BackupState.
 */
namespace SimpleBackup.Models
{
    using System;
    using System.IO;
    using System.Xml.Linq;

    using SimpleBackup.Core.Models;
    using SimpleBackup.Core.Utilities;
    using SimpleBackup.Resources;

    /// <summary>
    /// バックアップ情報を表現するモデル クラスです。
    /// </summary>
    public class BackupInfo : PropertyChangeNotificationBase, IBackupInfo
    {
        #region フィールド

        /// <summary>
        /// 識別子のバッキング フィールドです。
        /// </summary>
        private Guid innerId = Guid.NewGuid();

        /// <summary>
        /// バックアップ ラベルのバッキング フィールドです。
        /// </summary>
        private string innerLabel = string.Empty;

        /// <summary>
        /// 有効状態のバッキング フィールドです。
        /// </summary>
        private bool innerIsEnabled = true;

        /// <summary>
        /// バックアップ元の種類のバッキング フィールドです。
        /// </summary>
        private BackupSourceType innerBackupSourceType;

        /// <summary>
        /// ZIP 圧縮してバックアップするかどうかのバッキング フィールドです。
        /// </summary>
        private bool innerIsZipArchive;

        /// <summary>
        /// バックアップ元パスのバッキング フィールドです。
        /// </summary>
        private string innerSourcePath = string.Empty;

        /// <summary>
        /// バックアップ先パスのバッキング フィールドです。
        /// </summary>
        private string innerDestinationFolderPath = string.Empty;

        /// <summary>
        /// バックアップ状態のバッキング フィールドです。
        /// </summary>
        private BackupState innerBackupState;

        #endregion フィールド

        /// <summary>
        /// 新しいインスタンスを生成します。
        /// </summary>
        public BackupInfo()
        {
        }

        /// <summary>
        /// 指定した<see cref="IBackupInfo"/>インスタンスで初期化された、新しいインスタンスを生成します。
        /// </summary>
        /// <param name="sourceBackupInfo">初期化に使用するインスタンス。</param>
        /// <exception cref="ArgumentNullException"><paramref name="sourceBackupInfo"/>がnullです。</exception>
        public BackupInfo(IBackupInfo sourceBackupInfo)
        {
            sourceBackupInfo.ThrowsArgumentNullException("sourceBackupInfo");
            this.Id = Guid.NewGuid();
            this.BackupState = BackupState.Todo;
            this.Label = sourceBackupInfo.Label;
            this.BackupSourceType = sourceBackupInfo.BackupSourceType;
            this.IsEnabled = sourceBackupInfo.IsEnabled;
            this.IsZipArchive = sourceBackupInfo.IsZipArchive;
            this.SourcePath = sourceBackupInfo.SourcePath;
            this.DestinationFolderPath = sourceBackupInfo.DestinationFolderPath;
        }

        /// <summary>
        /// 指定した情報で初期化された、新しいインスタンスを生成します。
        /// </summary>
        /// <param name="label">ラベル。</param>
        /// <param name="backupSourceType">バックアップ元の種類。</param>
        /// <param name="isEnabled">有効状態。</param>
        /// <param name="isZipArchive">ZIP圧縮状態。</param>
        /// <param name="sourcePath">バックアップ元パス。</param>
        /// <param name="destinationFolderPath">バックアップ先パス。</param>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="label"/> または <paramref name="sourcePath"/> または <paramref name="destinationFolderPath"/> がnullです。
        /// </exception>
        public BackupInfo(string label, BackupSourceType backupSourceType, bool isEnabled, bool isZipArchive, string sourcePath, string destinationFolderPath)
        {
            // All three guards run before any property is assigned; backupSourceType and the two
            // flags are value types and need no check.
            label.ThrowsArgumentNullException("label");
            sourcePath.ThrowsArgumentNullException("sourcePath");
            destinationFolderPath.ThrowsArgumentNullException("destinationFolderPath");

            // The field initializer already drew a Guid and this replaces it; inside a constructor
            // no handler can have been attached yet, so SettingFilePropertyChanged reaches no
            // subscriber during these assignments.
            this.Id = Guid.NewGuid();
            this.BackupState = BackupState.Todo;
            this.Label = label;
            this.BackupSourceType = backupSourceType;
            this.IsEnabled = isEnabled;
            this.IsZipArchive = isZipArchive;
            this.SourcePath = sourcePath;
            this.DestinationFolderPath = destinationFolderPath;
        }

        /// <summary>
        /// 指定した情報で初期化された、新しいインスタンスを生成します。
        /// </summary>
        /// <param name="id">識別子。</param>
        /// <param name="label">ラベル。</param>
        /// <param name="backupSourceType">バックアップ元の種類。</param>
        /// <param name="isEnabled">有効状態。</param>
        /// <param name="isZipArchive">ZIP圧縮状態。</param>
        /// <param name="sourcePath">バックアップ元パス。</param>
        /// <param name="destinationFolderPath">バックアップ先パス。</param>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="label"/> または <paramref name="sourcePath"/> または <paramref name="destinationFolderPath"/> がnullです。
        /// </exception>
        public BackupInfo(Guid id, string label, BackupSourceType backupSourceType, bool isEnabled, bool isZipArchive, string sourcePath, string destinationFolderPath)
        {
            // Unlike the other constructors this one keeps the caller's id, so the same identifier
            // can be carried over to a new instance.
            label.ThrowsArgumentNullException("label");
            sourcePath.ThrowsArgumentNullException("sourcePath");
            destinationFolderPath.ThrowsArgumentNullException("destinationFolderPath");

            this.Id = id;
            this.BackupState = BackupState.Todo;
            this.Label = label;
            this.BackupSourceType = backupSourceType;
            this.IsEnabled = isEnabled;
            this.IsZipArchive = isZipArchive;
            this.SourcePath = sourcePath;
            this.DestinationFolderPath = destinationFolderPath;
        }

        #region プロパティ

        /// <summary>
        /// 識別子プロパティ。
        /// </summary>
        public Guid Id
        {
            get
            {
                return this.innerId;
            }

            set
            {
                // An equal value returns without notifying, so assigning the current value raises
                // no event; every setter below follows the same pattern.
                if (this.innerId != value)
                {
                    this.innerId = value;
                    this.NotifyPropertyChanged("Id");
                    // PropertyChanged is raised before SettingFilePropertyChanged, so listeners to
                    // the first already see the new value when the settings-changed signal fires.
                    this.NotifySettingFilePropertyChanged();
                }
            }
        }

        /// <summary>
        /// バックアップ ラベルプロパティ。
        /// </summary>
        public string Label
        {
            get
            {
                return this.innerLabel;
            }

            set
            {
                // String inequality compares by value, so assigning an equal but distinct string
                // instance raises nothing; the setter itself accepts and stores null.
                if (this.innerLabel != value)
                {
                    this.innerLabel = value;
                    this.NotifyPropertyChanged("Label");
                    this.NotifySettingFilePropertyChanged();
                }
            }
        }

        /// <summary>
        /// 有効状態プロパティ。
        /// </summary>
        public bool IsEnabled
        {
            get
            {
                return this.innerIsEnabled;
            }

            set
            {
                if (this.innerIsEnabled != value)
                {
                    this.innerIsEnabled = value;
                    this.NotifyPropertyChanged("IsEnabled");
                    this.NotifySettingFilePropertyChanged();
                }
            }
        }

        /// <summary>
        /// バックアップ元の種類プロパティ。
        /// </summary>
        public BackupSourceType BackupSourceType
        {
            get
            {
                return this.innerBackupSourceType;
            }

            set
            {
                if (this.innerBackupSourceType != value)
                {
                    this.innerBackupSourceType = value;
                    this.NotifyPropertyChanged("BackupSourceType");
                    this.NotifySettingFilePropertyChanged();
                }
            }
        }

        /// <summary>
        /// ZIP 圧縮してバックアップするかどうかのプロパティ。
        /// </summary>
        public bool IsZipArchive
        {
            get
            {
                return this.innerIsZipArchive;
            }

            set
            {
                if (this.innerIsZipArchive != value)
                {
                    this.innerIsZipArchive = value;
                    this.NotifyPropertyChanged("IsZipArchive");
                    this.NotifySettingFilePropertyChanged();
                }
            }
        }

        /// <summary>
        /// バックアップ元パスのプロパティ。
        /// </summary>
        public string SourcePath
        {
            get
            {
                return this.innerSourcePath;
            }

            set
            {
                if (this.innerSourcePath != value)
                {
                    this.innerSourcePath = value;
                    this.NotifyPropertyChanged("SourcePath");
                    this.NotifySettingFilePropertyChanged();
                }
            }
        }

        /// <summary>
        /// バックアップ先パスのプロパティ。
        /// </summary>
        public string DestinationFolderPath
        {
            get
            {
                return this.innerDestinationFolderPath;
            }

            set
            {
                if (this.innerDestinationFolderPath != value)
                {
                    this.innerDestinationFolderPath = value;
                    this.NotifyPropertyChanged("DestinationFolderPath");
                    this.NotifySettingFilePropertyChanged();
                }
            }
        }

        /// <summary>
        /// バックアップ状態プロパティ。
        /// </summary>
        public BackupState BackupState
        {
            get
            {
                return this.innerBackupState;
            }

            set
            {
                // BackupState is runtime progress only: it raises PropertyChanged but not
                // SettingFilePropertyChanged, and ToXml, ToBinary and ToText all leave it out.
                if (this.innerBackupState != value)
                {
                    this.innerBackupState = value;
                    this.NotifyPropertyChanged("BackupState");
                }
            }
        }

        /// <summary>
        /// 最後の成功したバックアップで使用されたバックアップ名プロパティ。
        /// </summary>
        public string LatestSuccessfulBackupTargetName { get; set; }

        #endregion プロパティ

        /// <summary>
        /// 指定したバイナリデータ形式のバックアップ情報で初期化された、新しいインスタンスを生成します。
        /// </summary>
        /// <param name="binaryData">バイナリデータ形式のバックアップ情報。</param>
        /// <param name="copySuffixNeeded">ラベル末尾に Copy 文字列を識別する文字列の付与が必要かどうか。</param>
        /// <returns>使用したバイナリ データから取得したパラメータで初期化されたインスタンス。</returns>
        public static BackupInfo FromBinary(byte[] binaryData, bool copySuffixNeeded)
        {
            // Fields are read in the exact order ToBinary writes them: a length-prefixed string,
            // an Int32, two booleans, then two length-prefixed strings. A null array makes
            // MemoryStream throw, and data that ends early makes BinaryReader throw
            // EndOfStreamException.
            using (var ms = new MemoryStream(binaryData))
            using (var br = new BinaryReader(ms))
            {
                var label = br.ReadString();
                // Enum.ToObject does not check the integer against the declared members, so a
                // number outside the enum still comes back typed as BackupSourceType.
                var backupSourceType = (BackupSourceType)Enum.ToObject(typeof(BackupSourceType), br.ReadInt32());
                var isEnabled = br.ReadBoolean();
                var isZipArchive = br.ReadBoolean();
                var sourcePath = br.ReadString();
                var destinationFolderPath = br.ReadString();

                return new BackupInfo(copySuffixNeeded ? string.Format("{0} - {1}", label, Resources.Edit_CopySuffix) : label, backupSourceType, isEnabled, isZipArchive, sourcePath, destinationFolderPath);
            }
        }

        /// <summary>
        /// 保持している内容を標準の XML フォーマットで表現した <see cref="XElement"/> を取得します。
        /// </summary>
        /// <returns>保持している内容を標準の XML フォーマットで表現した <see cref="XElement"/></returns>
        public XElement ToXml()
        {
            // Element names and order are fixed here; Id is written in Guid string form, the enum
            // by member name, and booleans as lowercase true or false through XElement's value
            // conversion.
            var xElement = new XElement("BackupInfo");

            xElement.Add(new XElement("Id", this.Id));
            xElement.Add(new XElement("Label", this.Label));
            xElement.Add(new XElement("BackupSourceType", this.BackupSourceType));
            xElement.Add(new XElement("IsEnabled", this.IsEnabled));
            xElement.Add(new XElement("IsZipArchive", this.IsZipArchive));
            xElement.Add(new XElement("SourcePath", this.SourcePath));
            xElement.Add(new XElement("DestinationFolderPath", this.DestinationFolderPath));

            return xElement;
        }

        /// <summary>
        /// 保持している内容をバイナリ フォーマットで表現した <see cref="byte"/> 配列を取得します。
        /// </summary>
        /// <returns>保持している内容をバイナリ フォーマットで表現した <see cref="byte"/> 配列。</returns>
        public byte[] ToBinary()
        {
            // Only the six persisted fields are written, in the order FromBinary reads them, so a
            // change to one method needs the matching change in the other.
            using (var ms = new MemoryStream())
            using (var bw = new BinaryWriter(ms))
            {
                bw.Write(this.Label);
                bw.Write((int)this.BackupSourceType);
                bw.Write(this.IsEnabled);
                bw.Write(this.IsZipArchive);
                bw.Write(this.SourcePath);
                bw.Write(this.DestinationFolderPath);
                ms.Flush();
                // GetBuffer returns the stream's internal array, which can be longer than the
                // bytes written; FromBinary stops after the sixth field, so any trailing bytes are
                // never read.
                return ms.GetBuffer();
            }
        }

        /// <summary>
        /// 保持している内容を文字列フォーマットで表現した <see cref="string"/> を取得します。
        /// </summary>
        /// <returns>
        /// 保持している内容を文字列フォーマットで表現した <see cref="string"/>。
        /// </returns>
        public string ToText()
        {
            // One tab-separated line carries the same six fields in binary order, with the enum
            // shown by member name and booleans as True or False.
            return string.Format("{0}\t{1}\t{2}\t{3}\t{4}\t{5}", this.Label, this.BackupSourceType, this.IsEnabled, this.IsZipArchive, this.SourcePath, this.DestinationFolderPath);
        }

        /// <summary>
        /// <see cref="SettingFilePropertyChanged"/> イベントを発生させます。
        /// </summary>
        private void NotifySettingFilePropertyChanged()
        {
            // Copying the delegate to a local first means a handler removed on another thread
            // between the null check and the call cannot become a null invocation.
            EventHandler<EventArgs> handler = this.SettingFilePropertyChanged;
            if (handler != null)
            {
                // The plain EventArgs carries no detail, so subscribers learn only that some
                // persisted field changed, not which one.
                handler(this, new EventArgs());
            }
        }

        /// <summary>
        /// バックアップ設定の設定ファイルのプロパティが変更されたときに発生する <see cref="EventHandler{TEventArgs}"/> です。
        /// </summary>
        public event EventHandler<EventArgs> SettingFilePropertyChanged;
    }
}

namespace SimpleBackup.Resources
{
    using System;

    /// <summary>
    ///   ローカライズされたリソースなどを検索するための、厳密に型指定されたリソース クラスです。
    /// </summary>
    // このクラスは StronglyTypedResourceBuilder クラスが ResGen
    // または Visual Studio のようなツールを使用して自動生成されました。
    // メンバーを追加または削除するには、.ResX ファイルを編集して、/str オプションと共に
    // ResGen を実行し直すか、または VS プロジェクトをビルドし直します。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0"), global::System.Diagnostics.DebuggerNonUserCodeAttribute(), global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        /// <summary>
        ///   クラスのインスタンス化を抑制します。
        /// </summary>
        internal Resources()
        {
        }

        /// <summary>
        ///   このクラスによって使用されているキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("SimpleBackup.Resources.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        /// <summary>
        ///   厳密に型指定されたこのリソース クラスを使用して、すべての検索リソースに対し、
        ///   現在のスレッドの CurrentUICulture プロパティをオーバーライドします。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        /// <summary>
        ///   &lt;Backup&gt; は バックアップ中です。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Backup_ExecutingBackup
        {
            get
            {
                return ResourceManager.GetString("Backup_ExecutingBackup", resourceCulture);
            }
        }

        /// <summary>
        ///   &lt;Backup.Failed&gt; は ERROR_CODE:900 バックアップする前にバックアップ情報がセットされていません に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Backup_Failed_BackupInfomationNotPrepared
        {
            get
            {
                return ResourceManager.GetString("Backup_Failed_BackupInfomationNotPrepared", resourceCulture);
            }
        }

        /// <summary>
        ///   &lt;Backup.Failed&gt; は ERROR_CODE:102 バックアップ先 &apos;{0}&apos; が見つかりません について類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Backup_Failed_DestinationNotExist
        {
            get
            {
                return ResourceManager.GetString("Backup_Failed_DestinationNotExist", resourceCulture);
            }
        }

        /// <summary>
        ///   ローカライズされた &lt;Backup.Failed&gt; ( ERROR_CODE:300 バックアップ元から バックアップ先{0}へのコピーに失敗 に類似しています) という文字列を検索します。
        /// </summary>
        internal static string Backup_Failed_FailedToCopy
        {
            get
            {
                return ResourceManager.GetString("Backup_Failed_FailedToCopy", resourceCulture);
            }
        }

        /// <summary>
        ///   &lt;Backup.Failed&gt; は ERROR_CODE:101 バックアップ元 &apos;{0}&apos; が見つかりません に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Backup_Failed_SourceNotExist
        {
            get
            {
                return ResourceManager.GetString("Backup_Failed_SourceNotExist", resourceCulture);
            }
        }

        /// <summary>
        ///   ローカライズされた &lt;Backup&gt; ( からの に類似しています) という文字列を検索します。
        /// </summary>
        internal static string Backup_From
        {
            get
            {
                return ResourceManager.GetString("Backup_From", resourceCulture);
            }
        }

        /// <summary>
        ///   &lt;Backup&gt; はスキップされました。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Backup_Skipped
        {
            get
            {
                return ResourceManager.GetString("Backup_Skipped", resourceCulture);
            }
        }

        /// <summary>
        ///   &lt;Backup&gt; が完了しました。 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Backup_Succeeded
        {
            get
            {
                return ResourceManager.GetString("Backup_Succeeded", resourceCulture);
            }
        }

        /// <summary>
        ///   ローカライズされた &lt;Backup&gt; ( への に類似しています) という文字列を検索します。
        /// </summary>
        internal static string Backup_To
        {
            get
            {
                return ResourceManager.GetString("Backup_To", resourceCulture);
            }
        }

        /// <summary>
        ///   &lt;BackupSetting.FailedToOpenSetting.EmptyFileName&gt; は ERROR_CODE:804 開くファイルのファイル名が空です に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string BackupSetting_FailedToOpenSetting_EmptyFileNameFormat
        {
            get
            {
                return ResourceManager.GetString("BackupSetting_FailedToOpenSetting_EmptyFileNameFormat", resourceCulture);
            }
        }

        /// <summary>
        ///   &lt;BackupSetting.FailedToOpenSetting.InvalidMajorVersion&gt; は ERROR_CODE:805 メジャー バージョンのパースに失敗：{0} に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string BackupSetting_FailedToOpenSetting_InvalidMajorVersionFormat
        {
            get
            {
                return ResourceManager.GetString("BackupSetting_FailedToOpenSetting_InvalidMajorVersionFormat", resourceCulture);
            }
        }

        /// <summary>
        ///   &lt;BackupSetting.FailedToOpenSetting.InvalidMinorVersion&gt; は ERROR_CODE:806 マイナー バージョンのパースに失敗：{0} に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string BackupSetting_FailedToOpenSetting_InvalidMinorVersionFormat
        {
            get
            {
                return ResourceManager.GetString("BackupSetting_FailedToOpenSetting_InvalidMinorVersionFormat", resourceCulture);
            }
        }

        /// <summary>
        ///   &lt;BackupSetting.FailedToOpenSetting.InvalidRequiredToolVersion&gt; は ERROR_CODE:807 Tool Version の要素に {0}属性 が設定されていません に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string BackupSetting_FailedToOpenSetting_InvalidRequiredToolVersionFormat
        {
            get
            {
                return ResourceManager.GetString("BackupSetting_FailedToOpenSetting_InvalidRequiredToolVersionFormat", resourceCulture);
            }
        }

        /// <summary>
        ///   &lt;BackupSetting.FailedToOpenSetting.InvalidVersion&gt; は ERROR_CODE:803 指定されたファイルでのバージョンの取得に失敗しました に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string BackupSetting_FailedToOpenSetting_InvalidVersionFormat
        {
            get
            {
                return ResourceManager.GetString("BackupSetting_FailedToOpenSetting_InvalidVersionFormat", resourceCulture);
            }
        }

        /// <summary>
        ///   &lt;BackupSetting.FailedToOpenSetting.NoBackupSettingElement&gt; は ERROR_CODE:808 BackupSetting の要素が存在しません に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string BackupSetting_FailedToOpenSetting_NoBackupSettingElementFormat
        {
            get
            {
                return ResourceManager.GetString("BackupSetting_FailedToOpenSetting_NoBackupSettingElementFormat", resourceCulture);
            }
        }

        /// <summary>
        ///   &lt;BackupSetting.FailedToOpenSetting.NoVersionElement&gt; は ERROR_CODE:802 Versionの要素がファイルに存在しません に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string BackupSetting_FailedToOpenSetting_NoVersionElementFormat
        {
            get
            {
                return ResourceManager.GetString("BackupSetting_FailedToOpenSetting_NoVersionElementFormat", resourceCulture);
            }
        }

        /// <summary>
        ///   &lt;BackupSetting.IncompatibleMajorVersion&gt; は Cause:非互換バージョンのバックアップ設定 対応バージョン:{0} に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string BackupSetting_IncompatibleMajorVersionFormat
        {
            get
            {
                return ResourceManager.GetString("BackupSetting_IncompatibleMajorVersionFormat", resourceCulture);
            }
        }

        /// <summary>
        ///   ローカライズされた &lt;BackupSetting.IncompatibleMinorVersion&gt; ( Cause:古いバージョンのバックアップ設定 対応バージョン:{0} に類似しています) という文字列を検索します。
        /// </summary>
        internal static string BackupSetting_IncompatibleMinorVersionFormat
        {
            get
            {
                return ResourceManager.GetString("BackupSetting_IncompatibleMinorVersionFormat", resourceCulture);
            }
        }

        /// <summary>
        ///   ローカライズされた &lt;BackupSetting.SettingOpened&gt; ( バックアップ設定ファイル &apos;{0}&apos; を開きました。 に類似しています) という文字列を検索します。
        /// </summary>
        internal static string BackupSetting_SettingOpenedFormat
        {
            get
            {
                return ResourceManager.GetString("BackupSetting_SettingOpenedFormat", resourceCulture);
            }
        }

        /// <summary>
        ///   &lt;BackupState.Cancelled&gt; は キャンセル に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string BackupState_Cancelled
        {
            get
            {
                return ResourceManager.GetString("BackupState_Cancelled", resourceCulture);
            }
        }

        /// <summary>
        ///   &lt;BackupState.Failed&gt; は 失敗 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string BackupState_Failed
        {
            get
            {
                return ResourceManager.GetString("BackupState_Failed", resourceCulture);
            }
        }

        /// <summary>
        ///   &lt;BackupState.InProgress&gt; は 実行中 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string BackupState_InProgress
        {
            get
            {
                return ResourceManager.GetString("BackupState_InProgress", resourceCulture);
            }
        }

        /// <summary>
        ///   ローカライズされた &lt;BackupState.Skipped&gt; ( スキップ に類似しています) という文字列を検索します。
        /// </summary>
        internal static string BackupState_Skipped
        {
            get
            {
                return ResourceManager.GetString("BackupState_Skipped", resourceCulture);
            }
        }

        /// <summary>
        ///   ローカライズされた &lt;BackupState.Success&gt; ( 成功 に類似しています) という文字列を検索します。
        /// </summary>
        internal static string BackupState_Success
        {
            get
            {
                return ResourceManager.GetString("BackupState_Success", resourceCulture);
            }
        }

        /// <summary>
        ///   ローカライズされた &lt;BackupState.Todo&gt; ( 予定 に類似しています) という文字列を検索します。
        /// </summary>
        internal static string BackupState_Todo
        {
            get
            {
                return ResourceManager.GetString("BackupState_Todo", resourceCulture);
            }
        }

        /// <summary>
        ///   &lt;Edit.CopySuffix&gt; は コピー に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Edit_CopySuffix
        {
            get
            {
                return ResourceManager.GetString("Edit_CopySuffix", resourceCulture);
            }
        }

        /// <summary>
        ///   &lt;FileAccess.FailedToOpen&gt; は ERROR_CODE:401 ファイル &apos;{0}&apos; を開くのに失敗：エラー番号 {1} に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string FileAccess_FailedToOpenFormat
        {
            get
            {
                return ResourceManager.GetString("FileAccess_FailedToOpenFormat", resourceCulture);
            }
        }

        /// <summary>
        ///   &lt;FileAccess.FolderPathNotExist&gt; は ERROR_CODE:403 指定されたフォルダが存在しません：&apos;{0}&apos; に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string FileAccess_FolderPathNotExistFormat
        {
            get
            {
                return ResourceManager.GetString("FileAccess_FolderPathNotExistFormat", resourceCulture);
            }
        }

        /// <summary>
        ///   &lt;FileAccess.InvalidFilePath&gt; は ERROR_CODE:402 不正なファイル パス：&apos;{0}&apos; に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string FileAccess_InvalidPathFormat
        {
            get
            {
                return ResourceManager.GetString("FileAccess_InvalidPathFormat", resourceCulture);
            }
        }

        /// <summary>
        ///   &lt;Version.Copyright&gt; は Copyright (C) {0} です。Licensed under {1} に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Version_Copyright
        {
            get
            {
                return ResourceManager.GetString("Version_Copyright", resourceCulture);
            }
        }

        /// <summary>
        ///   &lt;Version.CopyrightDescription&gt; に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Version_CopyrightDescription
        {
            get
            {
                return ResourceManager.GetString("Version_CopyrightDescription", resourceCulture);
            }
        }

        /// <summary>
        ///   ローカライズされた &lt;Views.AddButtonToolTipText&gt; ( 追加 に類似しています) という文字列を検索します。
        /// </summary>
        internal static string Views_AddButtonToolTipText
        {
            get
            {
                return ResourceManager.GetString("Views_AddButtonToolTipText", resourceCulture);
            }
        }

        /// <summary>
        ///   &lt;Views.BackupDestinationColumnHeaderText&gt; はバックアップ先 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Views_BackupDestinationColumnHeaderText
        {
            get
            {
                return ResourceManager.GetString("Views_BackupDestinationColumnHeaderText", resourceCulture);
            }
        }

        /// <summary>
        ///   &lt;Views.BackupSourceColumnHeaderText&gt; はバックアップ元 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Views_BackupSourceColumnHeaderText
        {
            get
            {
                return ResourceManager.GetString("Views_BackupSourceColumnHeaderText", resourceCulture);
            }
        }

        /// <summary>
        ///   ローカライズされた &lt;Views.CancelMultiBackupButtonToolTipText&gt; ( すべてのバックアップ処理をキャンセル に類似しています) という文字列を検索します。
        /// </summary>
        internal static string Views_CancelMultiBackupButtonToolTipText
        {
            get
            {
                return ResourceManager.GetString("Views_CancelMultiBackupButtonToolTipText", resourceCulture);
            }
        }

        /// <summary>
        ///   ローカライズされた &lt;Views.ConfirmationDialogTitle&gt; ( 確認 に類似しています) という文字列を検索します。
        /// </summary>
        internal static string Views_ConfirmationDialogTitle
        {
            get
            {
                return ResourceManager.GetString("Views_ConfirmationDialogTitle", resourceCulture);
            }
        }

        /// <summary>
        ///   ローカライズされた &lt;Views.ContextMenu.Backup&gt; ( バックアップ に類似しています) という文字列を検索します。
        /// </summary>
        internal static string Views_ContextMenu_Backup
        {
            get
            {
                return ResourceManager.GetString("Views_ContextMenu_Backup", resourceCulture);
            }
        }

        /// <summary>
        ///   ローカライズされた &lt;Views.ContextMenu.Edit&gt; ( 編集 に類似しています) という文字列を検索します。
        /// </summary>
        internal static string Views_ContextMenu_Edit
        {
            get
            {
                return ResourceManager.GetString("Views_ContextMenu_Edit", resourceCulture);
            }
        }

        /// <summary>
        ///   &lt;Views.ContextMenu.OpenDestination&gt; は バックアップ先を開く に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Views_ContextMenu_OpenDestination
        {
            get
            {
                return ResourceManager.GetString("Views_ContextMenu_OpenDestination", resourceCulture);
            }
        }

        /// <summary>
        ///   &lt;Views.ContextMenu.OpenFile&gt; はファイルを開く に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Views_ContextMenu_OpenFile
        {
            get
            {
                return ResourceManager.GetString("Views_ContextMenu_OpenFile", resourceCulture);
            }
        }

        /// <summary>
        ///   &lt;Views.ContextMenu.OpenSourceFolder&gt; はバックアップ元フォルダを開く に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Views_ContextMenu_OpenSourceFolder
        {
            get
            {
                return ResourceManager.GetString("Views_ContextMenu_OpenSourceFolder", resourceCulture);
            }
        }

        /// <summary>
        ///   &lt;Views.ContextMenu.SelectDestination&gt; はバックアップ先フォルダを選択 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Views_ContextMenu_SelectDestination
        {
            get
            {
                return ResourceManager.GetString("Views_ContextMenu_SelectDestination", resourceCulture);
            }
        }

        /// <summary>
        ///   &lt;Views.ContextMenu.SelectSource&gt; はバックアップ元フォルダを選択 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Views_ContextMenu_SelectSource
        {
            get
            {
                return ResourceManager.GetString("Views_ContextMenu_SelectSource", resourceCulture);
            }
        }

        /// <summary>
        ///   ローカライズされた &lt;Views.CopyButtonToolTipText&gt; ( コピー に類似しています) という文字列を検索します。
        /// </summary>
        internal static string Views_CopyButtonToolTipText
        {
            get
            {
                return ResourceManager.GetString("Views_CopyButtonToolTipText", resourceCulture);
            }
        }

        /// <summary>
        ///   ローカライズされた &lt;Views.CopyrightApplicationName&gt; ( SimpleBackup に類似しています) という文字列を検索します。
        /// </summary>
        internal static string Views_CopyrightApplicationName
        {
            get
            {
                return ResourceManager.GetString("Views_CopyrightApplicationName", resourceCulture);
            }
        }

        /// <summary>
        ///   ローカライズされた &lt;Views.CutButtonToolTipText&gt; ( 切り取り に類似しています) という文字列を検索します。
        /// </summary>
        internal static string Views_CutButtonToolTipText
        {
            get
            {
                return ResourceManager.GetString("Views_CutButtonToolTipText", resourceCulture);
            }
        }

        /// <summary>
        ///   &lt;Views.DefaultWindowTitle&gt; は メイン に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Views_DefaultWindowTitle
        {
            get
            {
                return ResourceManager.GetString("Views_DefaultWindowTitle", resourceCulture);
            }
        }

        /// <summary>
        ///   &lt;Views.LabelColumnHeaderText&gt; はラベル に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Views_LabelColumnHeaderText
        {
            get
            {
                return ResourceManager.GetString("Views_LabelColumnHeaderText", resourceCulture);
            }
        }

        /// <summary>
        ///   &lt;Views.MainMenu.Close&gt; は 閉じる に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Views_MainMenu_Close
        {
            get
            {
                return ResourceManager.GetString("Views_MainMenu_Close", resourceCulture);
            }
        }

        /// <summary>
        ///   &lt;Views.MainMenu.Exit&gt; は終了 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Views_MainMenu_Exit
        {
            get
            {
                return ResourceManager.GetString("Views_MainMenu_Exit", resourceCulture);
            }
        }

        /// <summary>
        ///   &lt;Views.MainMenu.File&gt; はファイル に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Views_MainMenu_File
        {
            get
            {
                return ResourceManager.GetString("Views_MainMenu_File", resourceCulture);
            }
        }

        /// <summary>
        ///   &lt;Views.MainMenu.Help&gt; はヘルプ に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Views_MainMenu_Help
        {
            get
            {
                return ResourceManager.GetString("Views_MainMenu_Help", resourceCulture);
            }
        }

        /// <summary>
        ///   ローカライズされた &lt;Views.MainMenu.New&gt; ( 新規 に類似しています) という文字列を検索します。
        /// </summary>
        internal static string Views_MainMenu_New
        {
            get
            {
                return ResourceManager.GetString("Views_MainMenu_New", resourceCulture);
            }
        }

        /// <summary>
        ///   ローカライズされた &lt;Views.MainMenu.Open&gt; ( 開く に類似しています) という文字列を検索します。
        /// </summary>
        internal static string Views_MainMenu_Open
        {
            get
            {
                return ResourceManager.GetString("Views_MainMenu_Open", resourceCulture);
            }
        }

        /// <summary>
        ///   &lt;Views.MainMenu.OpenCurrentSettingFileLocation&gt; は 現在のバックアップ設定ファイルの場所を開く に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Views_MainMenu_OpenCurrentSettingFileLocation
        {
            get
            {
                return ResourceManager.GetString("Views_MainMenu_OpenCurrentSettingFileLocation", resourceCulture);
            }
        }

        /// <summary>
        ///   &lt;Views.MainMenu.Save&gt; は上書き保存 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Views_MainMenu_Save
        {
            get
            {
                return ResourceManager.GetString("Views_MainMenu_Save", resourceCulture);
            }
        }

        /// <summary>
        ///   &lt;Views.MainMenu.SaveAs&gt; は名前を付けて保存 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Views_MainMenu_SaveAs
        {
            get
            {
                return ResourceManager.GetString("Views_MainMenu_SaveAs", resourceCulture);
            }
        }

        /// <summary>
        ///   &lt;Views.MainMenu.ShowHelp&gt; はヘルプを見る に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Views_MainMenu_ShowHelp
        {
            get
            {
                return ResourceManager.GetString("Views_MainMenu_ShowHelp", resourceCulture);
            }
        }

        /// <summary>
        ///   ローカライズされた &lt;Views.MainMenu.ShowVersionInformation&gt; ( バージョン情報 に類似しています) という文字列を検索します。
        /// </summary>
        internal static string Views_MainMenu_ShowVersionInformation
        {
            get
            {
                return ResourceManager.GetString("Views_MainMenu_ShowVersionInformation", resourceCulture);
            }
        }

        /// <summary>
        ///   ローカライズされた &lt;Views.MoveDownButtonToolTipText&gt; ( 下に移動 に類似しています) という文字列を検索します。
        /// </summary>
        internal static string Views_MoveDownButtonToolTipText
        {
            get
            {
                return ResourceManager.GetString("Views_MoveDownButtonToolTipText", resourceCulture);
            }
        }

        /// <summary>
        ///   ローカライズされた &lt;Views.MoveUpButtonToolTipText&gt; ( 上に移動 に類似しています) という文字列を検索します。
        /// </summary>
        internal static string Views_MoveUpButtonToolTipText
        {
            get
            {
                return ResourceManager.GetString("Views_MoveUpButtonToolTipText", resourceCulture);
            }
        }

        /// <summary>
        ///   ローカライズされた &lt;Views.MultipleBackupButtonToolTipText&gt; ( すべてのバックアップ処理を実行 に類似しています) という文字列を検索します。
        /// </summary>
        internal static string Views_MultipleBackupButtonToolTipText
        {
            get
            {
                return ResourceManager.GetString("Views_MultipleBackupButtonToolTipText", resourceCulture);
            }
        }

        /// <summary>
        ///   &lt;Views.NewBackupSettingName&gt; は 新規バックアップ設定名 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Views_NewBackupSettingName
        {
            get
            {
                return ResourceManager.GetString("Views_NewBackupSettingName", resourceCulture);
            }
        }

        /// <summary>
        ///   ローカライズされた &lt;Views.NewFileButtonToolTipText&gt; ( 新規バックアップ設定ファイル に類似しています) という文字列を検索します。
        /// </summary>
        internal static string Views_NewFileButtonToolTipText
        {
            get
            {
                return ResourceManager.GetString("Views_NewFileButtonToolTipText", resourceCulture);
            }
        }

        /// <summary>
        ///   ローカライズされた &lt;Views.OpenBackupSettingButtonToolTipText&gt; ( バックアップ設定ファイルを開く に類似しています) という文字列を検索します。
        /// </summary>
        internal static string Views_OpenBackupSettingButtonToolTipText
        {
            get
            {
                return ResourceManager.GetString("Views_OpenBackupSettingButtonToolTipText", resourceCulture);
            }
        }

        /// <summary>
        ///   ローカライズされた &lt;Views.OpenFileDialogTitle&gt; ( 開く に類似しています) という文字列を検索します。
        /// </summary>
        internal static string Views_OpenFileDialogTitle
        {
            get
            {
                return ResourceManager.GetString("Views_OpenFileDialogTitle", resourceCulture);
            }
        }

        /// <summary>
        ///   ローカライズされた &lt;Views.OutputWindowContextMenu.Clear&gt; ( クリア に類似しています) という文字列を検索します。
        /// </summary>
        internal static string Views_OutputWindowContextMenu_Clear
        {
            get
            {
                return ResourceManager.GetString("Views_OutputWindowContextMenu_Clear", resourceCulture);
            }
        }

        /// <summary>
        ///   ローカライズされた &lt;Views.PasteButtonToolTipText&gt; ( 貼り付け に類似しています) という文字列を検索します。
        /// </summary>
        internal static string Views_PasteButtonToolTipText
        {
            get
            {
                return ResourceManager.GetString("Views_PasteButtonToolTipText", resourceCulture);
            }
        }

        /// <summary>
        ///   ローカライズされた &lt;Views.RedoButtonToolTipText&gt; ( やり直し に類似しています) という文字列を検索します。
        /// </summary>
        internal static string Views_RedoButtonToolTipText
        {
            get
            {
                return ResourceManager.GetString("Views_RedoButtonToolTipText", resourceCulture);
            }
        }

        /// <summary>
        ///   ローカライズされた &lt;Views.RefreshButtonToolTipText&gt; ( 再読み込み に類似しています) という文字列を検索します。
        /// </summary>
        internal static string Views_RefreshButtonToolTipText
        {
            get
            {
                return ResourceManager.GetString("Views_RefreshButtonToolTipText", resourceCulture);
            }
        }

        /// <summary>
        ///   ローカライズされた &lt;Views.RemoveButtonToolTipText&gt; ( 削除 に類似しています) という文字列を検索します。
        /// </summary>
        internal static string Views_RemoveButtonToolTipText
        {
            get
            {
                return ResourceManager.GetString("Views_RemoveButtonToolTipText", resourceCulture);
            }
        }

        /// <summary>
        ///   ローカライズされた &lt;Views.SaveBackupSettingButtonToolTipText&gt; ( バックアップ設定を保存 に類似しています) という文字列を検索します。
        /// </summary>
        internal static string Views_SaveBackupSettingButtonToolTipText
        {
            get
            {
                return ResourceManager.GetString("Views_SaveBackupSettingButtonToolTipText", resourceCulture);
            }
        }

        /// <summary>
        ///   &lt;Views.SaveConfirmationMessage&gt; は現在の内容がバックアップ設定ファイルに保存されていません。&lt;/br&gt;保存する前に新規作成、又はバックアップ設定ファイルを開いた場合、現在の内容は消えてしまいます。&lt;/br&gt;保存していない変更をすべて失いますが、よろしいですか？ に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Views_SaveConfirmationMessage
        {
            get
            {
                return ResourceManager.GetString("Views_SaveConfirmationMessage", resourceCulture);
            }
        }

        /// <summary>
        ///   ローカライズされた &lt;Views.SaveFileDialogTitle&gt; ( 保存 に類似しています) という文字列を検索します。
        /// </summary>
        internal static string Views_SaveFileDialogTitle
        {
            get
            {
                return ResourceManager.GetString("Views_SaveFileDialogTitle", resourceCulture);
            }
        }

        /// <summary>
        ///   ローカライズされた &lt;Views.SingleBackupButtonToolTipText&gt; ( バックアップ処理を実行 に類似しています) という文字列を検索します。
        /// </summary>
        internal static string Views_SingleBackupButtonToolTipText
        {
            get
            {
                return ResourceManager.GetString("Views_SingleBackupButtonToolTipText", resourceCulture);
            }
        }

        /// <summary>
        ///   ローカライズされた &lt;Views.UndoButtonToolTipText&gt; ( 元に戻す に類似しています) という文字列を検索します。
        /// </summary>
        internal static string Views_UndoButtonToolTipText
        {
            get
            {
                return ResourceManager.GetString("Views_UndoButtonToolTipText", resourceCulture);
            }
        }

        /// <summary>
        ///   &lt;Views.VersionWindowTitle&gt; は バージョン情報 に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Views_VersionWindowTitle
        {
            get
            {
                return ResourceManager.GetString("Views_VersionWindowTitle", resourceCulture);
            }
        }

        /// <summary>
        ///   &lt;Views.WindowTitleFormat&gt; は {0}{1}{2}SimpleBackup に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Views_WindowTitleFormat
        {
            get
            {
                return ResourceManager.GetString("Views_WindowTitleFormat", resourceCulture);
            }
        }

        /// <summary>
        ///   &lt;Views.ZipEncodingTitleText&gt; は圧縮時の文字エンコーディング に類似しているローカライズされた文字列を検索します。
        /// </summary>
        internal static string Views_ZipEncodingTitleText {
            get {
                return ResourceManager.GetString("Views_ZipEncodingTitleText", resourceCulture);
            }
        }
    }
}

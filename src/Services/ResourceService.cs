/*
 * Defines two attached string properties for WPF elements. Setting ResourceId on an element looks
 * that id up in the assembly's SimpleBackup.Resources.Resources table and stores the result in the
 * same element's ResourceText. The lookup is static and uses the current UI culture. Instance
 * provides a single lazily created object under double-checked locking, which the
 * attached-property path itself never touches.
 */
namespace SimpleBackup.Services
{
    using System;
    using System.Resources;
    using System.Windows;

    /// <summary>
    /// リソースを管理する サービス クラスです。
    /// </summary>
    public class ResourceService
    {
        #region パブリック定数

        /// <summary>
        /// リソースIDの依存関係プロパティのリソース キー。
        /// </summary>
        public static readonly DependencyProperty ResourceIdProperty = DependencyProperty.RegisterAttached(
          "ResourceId", typeof(string), typeof(ResourceService), new FrameworkPropertyMetadata(string.Empty, FrameworkPropertyMetadataOptions.None, OnResourceIdChanged));

        /// <summary>
        /// リソーステキストの依存関係プロパティのリソース キー。
        /// </summary>
        public static readonly DependencyProperty ResourceTextProperty = DependencyProperty.RegisterAttached(
          "ResourceText", typeof(string), typeof(ResourceService), new FrameworkPropertyMetadata(string.Empty, FrameworkPropertyMetadataOptions.None));

        #endregion パブリック定数

        #region プライベート定数

        /// <summary>
        /// ResourceManager。
        /// </summary>
        private static readonly ResourceManager InnerResourceManager = new ResourceManager(
            "SimpleBackup.Resources.Resources", typeof(ResourceService).Assembly);

        /// <summary>
        /// 同期ロック オブジェクト。
        /// </summary>
        private static readonly object SyncRoot = new object();

        #endregion プライベート定数

        #region バッキング フィールド

        /// <summary>
        /// インスタンス。
        /// </summary>
        private static volatile ResourceService instance;

        #endregion バッキング フィールド

        #region コンストラクタ

        /// <summary>
        /// Initializes a new instance of the <see cref="ResourceService"/> class.
        /// </summary>
        private ResourceService()
        {
        }

        #endregion コンストラクタ

        #region パブリック プロパティ

        /// <summary>
        /// インスタンスを取得します。
        /// </summary>
        public static ResourceService Instance
        {
            get
            {
                // The outer check skips the lock on later reads; the inner check, inside the lock,
                // stops two threads that both saw null from creating two instances, and volatile
                // keeps the published reference visible across threads.
                if (ResourceService.instance == null)
                {
                    lock (ResourceService.SyncRoot)
                    {
                        if (ResourceService.instance == null)
                        {
                            ResourceService.instance = new ResourceService();
                        }
                    }
                }

                return ResourceService.instance;
            }
        }

        #endregion パブリック プロパティ

        #region 依存関係プロパティ定義

        /// <summary>
        /// リソースIDの設定プロパティを設定するアクセサ メソッド。
        /// </summary>
        /// <param name="obj">依存関係オブジェクト。</param>
        /// <param name="value">設定値。</param>
        public static void SetResourceId(DependencyObject obj, string value)
        {
            // Assigning a different string triggers OnResourceIdChanged, which fills ResourceText;
            // assigning the same string again does not, since the property system calls back only
            // on a change.
            obj.SetValue(ResourceIdProperty, value);
        }

        /// <summary>
        /// リソースIDの設定プロパティを取得するアクセサ メソッド。
        /// </summary>
        /// <param name="obj">依存関係オブジェクト。</param>
        /// <returns>取得した設定プロパティの値。</returns>
        public static string GetResourceId(DependencyObject obj)
        {
            return (string)obj.GetValue(ResourceIdProperty);
        }

        /// <summary>
        /// リソーステキストの設定プロパティを取得するアクセサ メソッド。
        /// </summary>
        /// <param name="obj">依存関係オブジェクト。</param>
        /// <returns>取得した設定プロパティの値。</returns>
        public static string GetResourceText(DependencyObject obj)
        {
            return (string)obj.GetValue(ResourceTextProperty);
        }

        /// <summary>
        /// リソースIDの依存関係プロパティ変更時の処理を行います。
        /// </summary>
        /// <param name="d">依存関係プロパティを保持している<see cref="DependencyObject"/>。</param>
        /// <param name="e">依存関係プロパティの変更の状態を記述するパラメータ。</param>
        private static void OnResourceIdChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var resourceId = (string)e.NewValue;

            string resourceText;
            if (ResourceService.TryGetResourceText(resourceId, out resourceText))
            {
                // ResourceText is written only when the lookup reports success; for an id with no
                // entry the element keeps whatever ResourceText it had before.
                d.SetValue(ResourceTextProperty, resourceText);
            }
        }

        /// <summary>
        /// リソース ID から該当するリソース テキストを取得します。
        /// </summary>
        /// <param name="resourceId">リソース ID。</param>
        /// <param name="resourceText">取得したリソース テキスト。</param>
        /// <returns>リソース テキストを取得できるかどうか。</returns>
        private static bool TryGetResourceText(string resourceId, out string resourceText)
        {
            // Pre-setting empty matters because if GetString throws, the assignment below never
            // runs, the text stays empty and the method still returns true; a null id therefore
            // yields an empty ResourceText instead of keeping the old one.
            resourceText = string.Empty;
            try
            {
                resourceText = ResourceService.InnerResourceManager.GetString(resourceId);
            }
            catch (ArgumentNullException)
            {
            }
            catch (InvalidOperationException)
            {
            }
            catch (MissingManifestResourceException)
            {
            }
            catch (MissingSatelliteAssemblyException)
            {
            }

            // Only a null result from GetString, meaning no entry for the id, returns false, and
            // the out value is then normalized to empty.
            var result = resourceText != null;
            resourceText = resourceText ?? string.Empty;
            return result;
        }

        #endregion 依存関係プロパティ定義
    }
}

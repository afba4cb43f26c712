using SimpleBackup.Core.Models;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Xml.Linq;

namespace SimpleBackup.Models
{
    /// <summary>
    /// Provides functions to manage backup information objects.
    /// </summary>
    public class BackupSetting : IBackupSetting
    {
        #region Fields

        /// <summary>
        /// A list that contains <see cref="BackupInfo" /> objects.
        /// </summary>
        private readonly List<BackupInfo> backupInfoList = new List<BackupInfo>();

        /// <summary>
        /// Backs the underlying field of the <see cref="BackupSetting.SettingModified"/> event.
        /// </summary>
        /// <seealso cref="BackupSetting.SettingModified"/>
        private EventHandler settingModified;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="BackupSetting"/> class that is empty.
        /// </summary>
        /// <returns>An empty instance of <see cref="BackupSetting"/> class.</returns>
        public BackupSetting()
        {
            SettingFileName = string.Empty;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BackupSetting"/> class that contains elements copied from
        /// the source setting file.
        /// </summary>
        /// <param name="settingFileName">The string that indicates the setting file name.</param>
        /// <param name="backupInfoCollection">The collection of backup infomation objects.</param>
        /// <returns>An instance of <see cref="BackupSetting"/> class.</returns>
        public BackupSetting(string settingFileName, IEnumerable<BackupInfo> backupInfoCollection)
        {
            this.SettingFileName = settingFileName;
            // The incoming items are copied into this object's own list, so later changes to the
            // passed collection do not affect it.
            this.backupInfoList.AddRange(backupInfoCollection);

            // Adds event handlers to notice modifications to main application.
            foreach (var backupInfo in this.backupInfoList)
            {
                // Subscribes to each loaded item so that its edits mark the setting as modified.
                // Loading itself does not set Modified.
                backupInfo.SettingFilePropertyChanged += this.OnBackupInfoSettingFilePropertyChanged;
            }
        }

        #endregion

        #region IBackupSetting members

        /// <summary>
        /// Occurs when there is some modification in the setting data.
        /// </summary>
        /// <seealso cref="BackupSetting.settingModified"/>
        public event EventHandler SettingModified
        {
            add
            {
                EventHandler original;
                EventHandler newHandler;
                do
                {
                    original = this.settingModified;
                    // A lock-free add: the new delegate is written only if no other thread changed
                    // the field in between, otherwise the loop retries.
                    newHandler = (EventHandler)Delegate.Combine(original, value);
                } while (Interlocked.CompareExchange(ref this.settingModified, newHandler, original) != original);
            }

            remove
            {
                EventHandler original;
                EventHandler newHandler;
                do
                {
                    original = this.settingModified;
                    newHandler = (EventHandler)Delegate.Remove(original, value);
                } while (Interlocked.CompareExchange(ref this.settingModified, newHandler, original) != original);
            }
        }

        /// <summary>
        /// Gets a backup setting name.
        /// </summary>
        public string SettingName
        {
            get
            {
                // A setting with no file name shows the localized default name for a new setting.
                if (string.IsNullOrEmpty(SettingFileName))
                {
                    return Resources.Resources.Views_NewBackupSettingName;
                }
                else
                {
                    return SettingFileName;
                }
            }
        }

        /// <summary>
        /// Gets a string that indicates the the latest setting file name.
        /// </summary>
        public string SettingFileName { get; set; }

        /// <summary>
        /// Gets a value that indicates whether a source data is modified.
        /// </summary>
        public bool Modified { get; set; }

        /// <summary>
        /// Gets a read only object of a list that contains <seealso cref="IBackupInfo"/> objects.
        /// </summary>
        public IReadOnlyCollection<IBackupInfo> BackupInfos
        {
            // A read-only wrapper over the live list, so later inserts and removals show through
            // it.
            get { return backupInfoList.AsReadOnly(); }
        }

        /// <summary>
        /// Gets the number of elements in the backup information list.
        /// </summary>
        public int Count
        {
            get { return backupInfoList.Count; }
        }

        /// <summary>
        /// Inserts a new item <see cref="BackupInfo" /> object to the list at the specified index.
        /// </summary>
        /// <param name="index">The zero based index at which the item should be inserted.</param>
        /// <param name="backupInfo">An <see cref="BackupInfo" /> object to insert.</param>
        public void Insert(int index, IBackupInfo backupInfo)
        {
            // 설정 파일 정보가 변경되면 알림을 받을 수 있도록 이벤트 핸들러를 연결한다.
            backupInfo.SettingFilePropertyChanged += this.OnBackupInfoSettingFilePropertyChanged;

            // The cast throws InvalidCastException for any IBackupInfo that is not a BackupInfo,
            // and the handler is already attached by then.
            backupInfoList.Insert(index, (BackupInfo)backupInfo);

            this.MarkAsModifiedAndPublishNotification();
        }

        /// <summary>
        /// Removes a specified item of <see cref="BackupInfo" /> object from the list.
        /// </summary>
        /// <param name="removingBackupInfo">An <see cref="BackupInfo" /> object to remove.</param>
        public void Remove(IBackupInfo removingBackupInfo)
        {
            // 설정 파일 정보 변경 알림을 더 이상 받지 않도록 이벤트 핸들러를 해제한다.
            removingBackupInfo.SettingFilePropertyChanged -= this.OnBackupInfoSettingFilePropertyChanged;

            // The handler is detached before removal, so a removed item no longer marks the
            // setting as modified.
            backupInfoList.Remove((BackupInfo)removingBackupInfo);

            this.MarkAsModifiedAndPublishNotification();
        }

        /// <summary>
        /// Gets the first element of a backup info list that has the provided ID, or a default value if no such element exists. 
        /// </summary>
        /// <param name="id">The ID of the finding item.</param>
        /// <returns>
        /// If there 's an elemnt that has a same backup info ID, returns an object. 
        /// Otherwise, returns the default value for that type, null.
        /// </returns>
        public IBackupInfo FirstOrDefault(Guid id)
        {
            return backupInfoList.FirstOrDefault(p => p.Id == id);
        }

        /// <summary>
        /// Moves the item in the list to the provided direction.
        /// </summary>
        /// <param name="backupInfoId">The target item ID.</param>
        /// <param name="movingDirection">The moving direction.</param>
        public void MoveItem(Guid backupInfoId, ItemMovingDirection movingDirection)
        {
            IBackupInfo movingItem = null;
            // Zero is only a placeholder; it is used only when movingItem is found.
            int movingItemIndex = 0;

            // Finds target item and its index in the back info list.

            for (int i = 0; i < backupInfoList.Count; i++)
            {
                if (backupInfoList[i].Id == backupInfoId)
                {
                    movingItemIndex = i;
                    movingItem = backupInfoList[i];
                    break;
                }
            }

            if (movingItem != null)
            {
                int destinationIndex = -1;

                switch (movingDirection)
                {
                    case ItemMovingDirection.MoveUp:
                        // The first item cannot move up and the last cannot move down;
                        // destinationIndex then stays at -1.
                        if (movingItemIndex > 0)
                        {
                            destinationIndex = movingItemIndex - 1;
                        }
                        break;

                    case ItemMovingDirection.MoveDown:
                        if (movingItemIndex < backupInfoList.Count - 1)
                        {
                            destinationIndex = movingItemIndex + 1;
                        }
                        break;

                    default:
                        throw new InvalidOperationException("Not supported direction.");
                }

                if (destinationIndex != -1)
                {
                    // Adjacent items swap places, e.g. moving index 2 up swaps entries 2 and 1.
                    var temp = backupInfoList[destinationIndex];
                    backupInfoList[destinationIndex] = backupInfoList[movingItemIndex];
                    backupInfoList[movingItemIndex] = temp;

                    // The setting is marked modified only when the item moved. An edge or an
                    // unknown ID changes nothing.
                    this.MarkAsModifiedAndPublishNotification();
                }
            }
        }

        /// <summary>
        /// Returns a <see cref="XElement"/> object for saving the setting data to an XML file.
        /// </summary>
        public XElement ToXml()
        {
            var backupSettingElement = new XElement("BackupSetting");
            // These version attributes are written but never read by RestoreBackupSettingFromXml.
            backupSettingElement.SetAttributeValue("Version", "1.0");
            backupSettingElement.SetAttributeValue("RequiredToolVersion", "1.0.0.181");

            var backupInfoListElement = new XElement("Items");

            foreach (var backupInfo in this.BackupInfos)
            {
                backupInfoListElement.Add(backupInfo.ToXml());
            }

            backupSettingElement.Add(backupInfoListElement);
            return backupSettingElement;
        }

        #endregion

        #region Representer methods

        /// <summary>
        /// Handles the SettingFilePropertyChanged event of the item.
        /// </summary>
        /// <param name="sender">The <see cref="BackupInfo"/> object.</param>
        /// <param name="e">The empty event argument.</param>
        private void OnBackupInfoSettingFilePropertyChanged(object sender, EventArgs e)
        {
            this.MarkAsModifiedAndPublishNotification();
        }

        /// <summary>
        /// Represents a method that marks the object modified and notifies other objects to update setting data.
        /// </summary>
        private void MarkAsModifiedAndPublishNotification()
        {
            // The flag is set before handlers run, so handlers already see Modified as true.
            this.Modified = true;

            // The field is read twice, so a handler removed on another thread between the check
            // and the call can leave the invoke on null.
            if (this.settingModified != null)
            {
                this.settingModified.Invoke(this, new EventArgs());
            }
        }

        #endregion
    }
}

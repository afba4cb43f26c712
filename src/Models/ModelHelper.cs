using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using SimpleBackup.Core.Models;

namespace SimpleBackup.Models
{
    /// <summary>
    /// Provides helper methods about model objects. ex) BackupSetting and BackupInfo.
    /// </summary>
    internal static class ModelHelper
    {
        /// <summary>
        /// Gets an instance of <see cref="BackupSetting"/> restored from the provided setting file data.
        /// </summary>
        /// <param name="xml">The element object of the root element which was loaded from the setting file.</param>
        /// <param name="fileName">The path of the source file.</param>
        /// <returns>An instance of <see cref="BackupSetting"/> class is restored from the provided setting file path.</returns>
        public static BackupSetting RestoreBackupSettingFromXml(XElement xml, string fileName)
        {
            // Any root name other than BackupSetting yields null rather than an exception.
            if (xml.Name != "BackupSetting")
            {
                return null;
            }

            var itemListElement = xml.Elements("Items").FirstOrDefault();

            if (itemListElement == null)
            {
                return null;
            }

            var backupInfoList = new List<BackupInfo>();
            BackupInfo backupInfo;

            // Every child element is added, even when its restore fails, so the list may hold null
            // entries.
            foreach (var item in itemListElement.Elements())
            {
                backupInfo = RestoreBackupInfoFromXml(item);
                backupInfoList.Add(backupInfo);
            }

            return new BackupSetting(fileName, backupInfoList);
        }

        /// <summary>
        /// Gets an instance of <see cref="BackupInfo"/> restored from the provided item element.
        /// </summary>
        /// <param name="xml">The element object of an item which was loaded from the setting file.</param>
        /// <returns>An instance of <see cref="BackupInfo"/> class, or null if the element is invalid.</returns>
        private static BackupInfo RestoreBackupInfoFromXml(XElement xml)
        {
            // A wrong element name yields null; so do a missing field or a value that cannot be
            // parsed.
            if (xml.Name != "BackupInfo")
            {
                return null;
            }

            var idElement = xml.Elements("Id").FirstOrDefault();
            var labelElement = xml.Elements("Label").FirstOrDefault();
            var backupSourceTypeElement = xml.Elements("BackupSourceType").FirstOrDefault();
            var isEnabledElement = xml.Elements("IsEnabled").FirstOrDefault();
            var isZipArchiveElement = xml.Elements("IsZipArchive").FirstOrDefault();
            var sourcePathElement = xml.Elements("SourcePath").FirstOrDefault();
            var destinationFolderPathElement = xml.Elements("DestinationFolderPath").FirstOrDefault();

            // All seven child elements are required; extra elements are ignored.
            if (idElement == null || labelElement == null || backupSourceTypeElement == null || isEnabledElement == null ||
                isZipArchiveElement == null || sourcePathElement == null || destinationFolderPathElement == null)
            {
                return null;
            }

            Guid guid;
            if (Guid.TryParse(idElement.Value, out guid) == false)
            {
                return null;
            }

            BackupSourceType sourceType;
            // Enum.TryParse also accepts numeric text, so a number can parse even when no member
            // has that value.
            if (Enum.TryParse(backupSourceTypeElement.Value, out sourceType) == false)
            {
                return null;
            }

            bool isEnabled;
            if (bool.TryParse(isEnabledElement.Value, out isEnabled) == false)
            {
                return null;
            }

            bool isZipArchive;
            if (bool.TryParse(isZipArchiveElement.Value, out isZipArchive) == false)
            {
                return null;
            }

            return new BackupInfo(guid, labelElement.Value, sourceType, isEnabled, isZipArchive, sourcePathElement.Value, destinationFolderPathElement.Value);
        }
    }
}

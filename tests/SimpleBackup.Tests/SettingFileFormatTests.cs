/*
 * Checks that a BackupSetting written with ToXml comes back from
 * ModelHelper.RestoreBackupSettingFromXml with the same entries, order and Ids. The restored
 * setting takes the file name passed to the restore, not the saved one. XML without the expected
 * root and items shape restores to null.
 */
using System.Linq;
using System.Xml.Linq;
using SimpleBackup.Models;
using Xunit;

namespace SimpleBackup.Tests
{
    public class SettingFileFormatTests
    {
        [Fact]
        public void SavedXmlIsRestoredWithEveryEntryInOrder()
        {
            var first = new BackupInfo("書類", BackupSourceType.Folder, true, true, @"C:\Data\Docs", @"D:\Backup");
            var second = new BackupInfo("メモ", BackupSourceType.File, false, false, @"C:\Data\memo.txt", @"E:\Old");
            var setting = new BackupSetting("setting.xml", new[] { first, second });

            // Save writes ToXml into the file and Open reads the same element back.
            var xml = XElement.Parse(setting.ToXml().ToString());
            // Parsing the serialized text first runs the same string round trip a file would, not
            // just the in-memory element.
            var restored = ModelHelper.RestoreBackupSettingFromXml(xml, "restored.xml");

            Assert.Equal("restored.xml", restored.SettingFileName);
            // A freshly loaded setting starts out unmodified.
            Assert.False(restored.Modified);
            Assert.Equal(
                new[] { first, second }.Select(p => p.ToXml().ToString()),
                restored.BackupInfos.Select(p => p.ToXml().ToString()));
            // Ids survive the XML round trip, unlike the binary clipboard form, which assigns new
            // ones.
            Assert.Equal(new[] { first.Id, second.Id }, restored.BackupInfos.Select(p => p.Id));
        }

        [Fact]
        public void XmlWithoutTheSettingShapeGivesNull()
        {
            // The first element has the wrong root name and the second lacks the Items child;
            // either alone makes the restore return null.
            Assert.Null(ModelHelper.RestoreBackupSettingFromXml(new XElement("Other", new XElement("Items")), "a.xml"));
            Assert.Null(ModelHelper.RestoreBackupSettingFromXml(new XElement("BackupSetting"), "a.xml"));
        }
    }
}

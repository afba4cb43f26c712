/*
 * Checks that BackupSetting keeps its entries in order under insert, remove and move. It also
 * checks that edits to entry fields set Modified and raise SettingModified once each, while the
 * run-time backup state does neither. Each test counts events with a counter subscribed after
 * construction, so building the setting is never counted.
 */
using System.Linq;
using SimpleBackup.Core.Models;
using SimpleBackup.Models;
using Xunit;

namespace SimpleBackup.Tests
{
    public class BackupSettingListTests
    {
        /// <summary>
        /// Builds a file entry that differs from others only by its label; both paths are empty.
        /// </summary>
        private static BackupInfo Entry(string label)
        {
            return new BackupInfo(label, BackupSourceType.File, true, false, string.Empty, string.Empty);
        }

        private static string[] Labels(BackupSetting setting)
        {
            return setting.BackupInfos.Select(p => p.Label).ToArray();
        }

        [Fact]
        public void InsertAndRemoveKeepTheOrderAndMarkTheSettingModified()
        {
            var a = Entry("a");
            var c = Entry("c");
            var setting = new BackupSetting("s.xml", new[] { a, c });
            var raised = 0;
            setting.SettingModified += (sender, args) => raised++;

            var b = Entry("b");
            // Inserting at index 1 places b between a and c and counts as one modification.
            setting.Insert(1, b);
            Assert.Equal(new[] { "a", "b", "c" }, Labels(setting));
            Assert.True(setting.Modified);
            Assert.Equal(1, raised);

            setting.Remove(a);
            Assert.Equal(new[] { "b", "c" }, Labels(setting));
            Assert.Equal(2, raised);

            // A removed entry no longer marks the setting as modified.
            setting.Modified = false;
            // The setting was just reset to unmodified, so any event still wired to the removed
            // entry would set Modified again here.
            a.Label = "changed";
            Assert.False(setting.Modified);
            Assert.Equal(2, raised);
        }

        [Fact]
        public void MoveItemSwapsNeighboursAndStopsAtEitherEnd()
        {
            var a = Entry("a");
            var b = Entry("b");
            var c = Entry("c");
            var setting = new BackupSetting("s.xml", new[] { a, b, c });
            var raised = 0;
            setting.SettingModified += (sender, args) => raised++;

            // c moves from index 2 to index 1, swapping with b to give a, c, b.
            setting.MoveItem(c.Id, ItemMovingDirection.MoveUp);
            Assert.Equal(new[] { "a", "c", "b" }, Labels(setting));
            Assert.True(setting.Modified);

            // a is at index 0, so moving it down swaps it with c to give c, a, b.
            setting.MoveItem(a.Id, ItemMovingDirection.MoveDown);
            Assert.Equal(new[] { "c", "a", "b" }, Labels(setting));

            // c is already first and b already last, so both moves change nothing and raise no
            // event; the count stays at the two real moves.
            setting.MoveItem(c.Id, ItemMovingDirection.MoveUp);
            setting.MoveItem(b.Id, ItemMovingDirection.MoveDown);
            Assert.Equal(new[] { "c", "a", "b" }, Labels(setting));
            Assert.Equal(2, raised);
        }

        [Fact]
        public void FieldEditsMarkTheSettingModifiedButBackupStateDoesNot()
        {
            var a = Entry("a");
            var setting = new BackupSetting("s.xml", new[] { a });
            var raised = 0;
            setting.SettingModified += (sender, args) => raised++;

            // BackupState is run-time status, so assigning it leaves the setting unmodified.
            a.BackupState = BackupState.Success;
            Assert.False(setting.Modified);
            Assert.Equal(0, raised);

            a.DestinationFolderPath = @"D:\Backup";
            Assert.True(setting.Modified);
            Assert.Equal(1, raised);
        }
    }
}

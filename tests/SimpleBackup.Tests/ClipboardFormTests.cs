/*
 * Checks the two clipboard forms of a BackupInfo. The binary form restores every field under a
 * fresh Id and can append a copy suffix to the label. The text form joins the six fields with
 * tabs.
 */
using SimpleBackup.Models;
using Xunit;

namespace SimpleBackup.Tests
{
    public class ClipboardFormTests
    {
        [Fact]
        public void BinaryFormRestoresTheEntryWithOrWithoutTheCopySuffix()
        {
            var source = new BackupInfo("書類", BackupSourceType.Folder, false, true, @"C:\Data\Docs", @"D:\Backup");
            var bytes = source.ToBinary();

            var cut = BackupInfo.FromBinary(bytes, false);
            var copied = BackupInfo.FromBinary(bytes, true);

            Assert.Equal(source.ToText(), cut.ToText());
            // A restored entry gets a new Id, so a pasted item stays distinct from its source.
            Assert.NotEqual(source.Id, cut.Id);
            Assert.Equal("書類 - コピー", copied.Label);
            Assert.Equal(source.SourcePath, copied.SourcePath);
        }

        [Fact]
        public void TextFormIsTabSeparated()
        {
            var source = new BackupInfo("メモ", BackupSourceType.File, true, false, @"C:\memo.txt", @"D:\Backup");

            // The booleans appear as True/False and the source type by its enum name.
            Assert.Equal("メモ\tFile\tTrue\tFalse\tC:\\memo.txt\tD:\\Backup", source.ToText());
        }
    }
}

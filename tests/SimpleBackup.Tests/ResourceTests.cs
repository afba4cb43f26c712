/*
 * Checks the resource strings. Each BackupState must translate to its display word, and every
 * string resource whose name ends in "Format" must be non-empty and format with a single argument.
 */
using System.Linq;
using System.Reflection;
using SimpleBackup.Core.Models;
using SimpleBackup.Core.Utilities;
using Xunit;

namespace SimpleBackup.Tests
{
    public class ResourceTests
    {
        [Fact]
        public void StatesAreTranslatedAndFormatStringsTakeOneArgument()
        {
            Assert.Equal("予定", BackupState.Todo.Translate());
            Assert.Equal("実行中", BackupState.InProgress.Translate());
            Assert.Equal("成功", BackupState.Success.Translate());
            Assert.Equal("失敗", BackupState.Failed.Translate());
            Assert.Equal("キャンセル", BackupState.Cancelled.Translate());
            Assert.Equal("スキップ", BackupState.Skipped.Translate());

            // The generated resource properties are static and non-public, so reflection needs the
            // NonPublic flag.
            var formats = typeof(SimpleBackup.Resources.Resources)
                .GetProperties(BindingFlags.Static | BindingFlags.NonPublic)
                .Where(p => p.PropertyType == typeof(string) && p.Name.EndsWith("Format"))
                .ToArray();
            // The count of 14 fails whenever a format string is added or removed without updating
            // this test.
            Assert.Equal(14, formats.Length);
            foreach (var format in formats)
            {
                var text = (string)format.GetValue(null);
                Assert.False(string.IsNullOrEmpty(text), format.Name);
                Assert.DoesNotContain("{1}", text);
                // string.Format throws if the text holds a placeholder beyond the one supplied
                // argument, which fails the test.
                string.Format(text, "x");
            }

            // The title format puts the file name before the app name, e.g. "a*" gives "a* -
            // SimpleBackup".
            Assert.Equal("a* - SimpleBackup", string.Format(SimpleBackup.Resources.Resources.Views_WindowTitleFormat, "a*"));
        }
    }
}

/*
 * Exercises the shared undo/redo service. Commit runs the do-step at once and records its
 * undo-step with a context value. Undo and Redo replay the steps in stack order, and a new Commit
 * empties the redo side.
 */
using System.Collections.Generic;
using SimpleBackup.Services;
using Xunit;

namespace SimpleBackup.Tests
{
    public class UndoRedoServiceTests
    {
        [Fact]
        public void CommitRunsTheStepAndUndoRedoReplayItInOrder()
        {
            // The instance is shared across tests, so its buffers are cleared before use.
            var service = UndoRedoService.Instance;
            service.ClearUndoRedoBuffer();
            var log = new List<string>();

            service.Commit(context => log.Add("do " + context), context => log.Add("undo " + context), 1);
            service.Commit(context => log.Add("do " + context), context => log.Add("undo " + context), 2);
            Assert.Equal(new[] { "do 1", "do 2" }, log);

            service.Undo();
            service.Undo();
            Assert.False(service.CanExecuteUndo());
            service.Redo();
            // The two undos run in reverse commit order, then the single redo reapplies only
            // context 1.
            Assert.Equal(new[] { "do 1", "do 2", "undo 2", "undo 1", "do 1" }, log);
            Assert.True(service.CanExecuteUndo());
            Assert.True(service.CanExecuteRedo());

            // A new commit drops the stale redo step, whose row index no longer holds.
            service.Commit(context => log.Add("do " + context), context => log.Add("undo " + context), 3);
            Assert.False(service.CanExecuteRedo());
            // The redo side is empty, so Redo adds nothing to the log.
            service.Redo();
            Assert.Equal(new[] { "do 1", "do 2", "undo 2", "undo 1", "do 1", "do 3" }, log);

            service.Undo();
            // Clearing empties both sides and leaves the shared instance clean for other tests.
            service.ClearUndoRedoBuffer();
            Assert.False(service.CanExecuteUndo());
            Assert.False(service.CanExecuteRedo());
        }
    }
}

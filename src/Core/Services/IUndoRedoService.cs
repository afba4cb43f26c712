/*
 * Commit records a redo/undo action pair with a context object; the Can methods report
 * availability.
 */
using System;

namespace SimpleBackup.Core.Services
{
	public interface IUndoRedoService
	{
		void Commit(Action<object> redoAction, Action<object> undoAction, object context);

		void Undo();

		bool CanExecuteUndo();

		void Redo();

		bool CanExecuteRedo();

		void ClearUndoRedoBuffer();
	}
}

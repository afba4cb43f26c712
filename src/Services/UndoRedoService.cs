/*
 * Keeps a single, process-wide history of reversible edits, each stored as a pair of actions that
 * share one context object. Commit runs the forward action and records the pair. Undo and Redo
 * move the most recent pair from one stack to the other, running the matching action as they go.
 */
using SimpleBackup.Core.Services;
using SimpleBackup.Core.Utilities;
using System;
using System.Collections.Generic;


namespace SimpleBackup.Services
{
    public class UndoRedoService : IUndoRedoService
    {
        #region Class variables

        private static readonly object SyncRoot = new object();

        /// <summary>
        /// Volatile for the double-checked locking in Instance, which builds the service at most
        /// once.
        /// </summary>
        private static volatile UndoRedoService instance;

        #endregion Class variables




        #region Instance variables

        /// <summary>
        /// Most recent edit on top. Entries move between the two stacks; a new commit removes the
        /// redo entries, and ClearUndoRedoBuffer removes all of them.
        /// </summary>
        private readonly Stack<UndoRedoActionSet> actionSetsForUndo = new Stack<UndoRedoActionSet>();

        /// <summary>
        /// Filled only by Undo; its top is the most recently undone edit.
        /// </summary>
        private readonly Stack<UndoRedoActionSet> actionSetsForRedo = new Stack<UndoRedoActionSet>();

        #endregion Instance variables




        #region Constructors, finalizer, destructor.

        private UndoRedoService()
        {
        }

        #endregion Constructors, finalizer, destructor.





        #region Class properties

        public static IUndoRedoService Instance
        {
            get
            {
                if (instance == null)
                {
                    lock (UndoRedoService.SyncRoot)
                    {
                        if (instance == null)
                        {
                            instance = new UndoRedoService();
                        }
                    }
                }

                return instance;
            }
        }

        #endregion Class properties




        #region Instance methods

        /// <summary>
        /// Records the edit and then applies it by running redoAction. The steps hold row indexes
        /// and replay only in strict order, so a new commit clears the redo stack.
        /// </summary>
        public void Commit(Action<object> redoAction, Action<object> undoAction, object context)
        {
            redoAction.ThrowsArgumentNullException("redoAction");
            undoAction.ThrowsArgumentNullException("undoAction");

            var actionSet = new UndoRedoActionSet(redoAction, undoAction, context);
            this.actionSetsForRedo.Clear();
            this.actionSetsForUndo.Push(actionSet);

            // The pair is pushed before redoAction runs, so if the action throws, the edit still
            // sits on the undo stack.
            redoAction(actionSet.Context);
        }

        public void Undo()
        {
            // Does nothing on an empty history, so callers need not check CanExecuteUndo first.
            if (!this.CanExecuteUndo()) return;

            var actionSet = this.actionSetsForUndo.Pop();
            actionSet.UndoAction(actionSet.Context);
            // The pair is pushed only after UndoAction returns; if UndoAction throws, the pair is
            // in neither stack.
            this.actionSetsForRedo.Push(actionSet);
        }

        public bool CanExecuteUndo() => this.actionSetsForUndo.Count != 0;

        public void Redo()
        {
            if (!this.CanExecuteRedo()) return;

            var actionSet = this.actionSetsForRedo.Pop();
            // Mirrors Undo: RedoAction runs again with the same context object that Commit passed.
            actionSet.RedoAction(actionSet.Context);
            this.actionSetsForUndo.Push(actionSet);
        }

        public bool CanExecuteRedo() => this.actionSetsForRedo.Count != 0;

        public void ClearUndoRedoBuffer()
        {
            this.actionSetsForUndo.Clear();
            this.actionSetsForRedo.Clear();
        }

        #endregion Instance methods




        #region Sub classes

        /// <summary>
        /// One recorded edit, set only in the constructor. The context is not checked, may be null,
        /// and is handed to both actions as the same reference.
        /// </summary>
        private class UndoRedoActionSet
        {
            #region Constructors, finalizer, destructor.

            public UndoRedoActionSet(Action<object> redoAction, Action<object> undoAction, object context)
            {
                redoAction.ThrowsArgumentNullException("redoAction");
                undoAction.ThrowsArgumentNullException("undoAction");

                this.RedoAction = redoAction;
                this.UndoAction = undoAction;
                this.Context = context;
            }

            #endregion Constructors, finalizer, destructor.





            #region Properties

            public Action<object> RedoAction { get; private set; }

            public Action<object> UndoAction { get; private set; }

            public object Context { get; private set; }

            #endregion Properties
        }

        #endregion Sub classes
    }
}

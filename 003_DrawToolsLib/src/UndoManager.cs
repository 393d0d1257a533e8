/*
 * Keeps a linear undo/redo history of commands for one drawing canvas. nextUndo indexes the newest
 * command that can be undone, or -1 when none can. Adding a command first drops every command
 * after nextUndo, so redo is lost once new work is done. Every change to the history raises
 * StateChanged.
 */
using System;
using System.Collections.Generic;

namespace DrawToolsLib
{
    class UndoManager
    {
        private DrawingCanvas work_dc;
        private List<CommandBase> historyList;
        private int nextUndo;

        //----------------
        //	PUBLIC
        //----------------
        public UndoManager(DrawingCanvas dc)
        {
            work_dc = dc;

            //	ClearHistory()'s job is to clear anything associated with undo and redo
            ClearHistory();
        }

        public event EventHandler StateChanged;

        public bool CanUndo
        {
            get
            {
                // With 3 commands, nextUndo must be 0 to 2. A value of -1 means everything has
                // been undone.
                if (nextUndo < 0 || nextUndo > historyList.Count - 1)
                    return false;

                return true;
            }
        }

        public bool CanRedo
        {
            get
            {
                // Redo is possible whenever nextUndo is below the last index. An empty list gives
                // -1 == -1, so no redo.
                if (nextUndo == historyList.Count - 1)
                    return false;

                return true;
            }
        }

        public bool IsDirty
        {
            // Undoing back to the start of the history counts as not dirty.
            get { return CanUndo; }
        }

        public void ClearHistory()
        {
            historyList = new List<CommandBase>();
            nextUndo = -1;
            RaiseStateChangedEvent();
        }

        public void AddCommandToHistory(CommandBase command)
        {
            //	Anything past the current position can no longer be redone.
            TrimHistoryList();
            historyList.Add(command);
            nextUndo++;
            RaiseStateChangedEvent();
        }

        public void Undo()
        {
            if (!CanUndo)
                return;

            CommandBase command = historyList[nextUndo];
            command.Undo(work_dc);
            // nextUndo moves down only after the command has been undone on the canvas.
            nextUndo--;
            RaiseStateChangedEvent();
        }

        public void Redo()
        {
            if (!CanRedo)
                return;

            int itemToRedo = nextUndo + 1;
            CommandBase command = historyList[itemToRedo];
            command.Redo(work_dc);
            nextUndo++;
            RaiseStateChangedEvent();
        }

        private void TrimHistoryList()
        {
            if (historyList.Count == 0)
                return;

            if (nextUndo == historyList.Count - 1)
                return;

            // Removal runs from the end down. With 5 commands and nextUndo 1, entries 4, 3 and 2
            // are removed.
            for (int i = historyList.Count - 1; i > nextUndo; i--)
                historyList.RemoveAt(i);
        }

        private void RaiseStateChangedEvent()
        {
            if (StateChanged != null)
                StateChanged(this, EventArgs.Empty);
        }
    }
}	//	namespace DrawToolsLib

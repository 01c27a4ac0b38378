/*
 * Undo and redo history of one view. Do applies an action (unless it is already applied) and
 * records it; a new action clears the redo history. At most the given number of actions is kept,
 * the oldest are dropped first. An action that fails to undo or redo stays where it was.
 */
using System.Collections.Generic;

namespace Manager.Util.UndoRedo
{
    public class UserActionManager
    {
        private readonly int capacity;
        private readonly LinkedList<IUserAction> undoList = new LinkedList<IUserAction>();
        private readonly Stack<IUserAction> redoStack = new Stack<IUserAction>();

        public UserActionManager(int capacity)
        {
            this.capacity = capacity;
        }

        public bool Do(IUserAction action)
        {
            if (!action.IsDone && !action.Do())
                return false;
            undoList.AddLast(action);
            if (undoList.Count > capacity)
                undoList.RemoveFirst();
            redoStack.Clear();
            return true;
        }

        public bool Undo()
        {
            if (undoList.Count == 0)
                return false;
            IUserAction action = undoList.Last.Value;
            if (!action.Undo())
                return false;
            undoList.RemoveLast();
            redoStack.Push(action);
            return true;
        }

        public bool Redo()
        {
            if (redoStack.Count == 0)
                return false;
            IUserAction action = redoStack.Peek();
            if (!action.Do())
                return false;
            redoStack.Pop();
            undoList.AddLast(action);
            return true;
        }

        public void Reset()
        {
            undoList.Clear();
            redoStack.Clear();
        }
    }
}

/*
 * Records a user change whose new and old values are already known. It passes both values, with
 * the optional do and undo callbacks, to the base class and marks the action done at construction,
 * so it starts as already applied.
 */
using System;

namespace Manager.Util.UndoRedo
{
    /// <summary>
    /// CompletedUserActionWithSavedValues is action when oldValue and newValue are already known - it is completed action
    /// doAction and undoAction are optional - it is used when newValue and oldValue are changed and that change needs to happen in undo and redo
    /// this is REDO and UNDO
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class CompletedUserActionWithSavedValues<T> : UserActionWithSavedValues<T, T>
    {
        public CompletedUserActionWithSavedValues(T newValue, T oldValue, Func<T, bool> doAction, Func<T, bool> undoAction)
            : base(newValue, oldValue, doAction, undoAction)
        {
            this.IsDone = true;
        }
    }
}

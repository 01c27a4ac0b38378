/*
 * An action that keeps the value to apply and the value to restore: doing it passes the new value
 * to doAction, undoing it passes the old value to undoAction. A missing callback does nothing and
 * counts as success.
 */
using System;

namespace Manager.Util.UndoRedo
{
    public class UserActionWithSavedValues<T, U> : UserActionBase
    {
        private readonly T newValue;
        private readonly U oldValue;
        private readonly Func<T, bool> doAction;
        private readonly Func<U, bool> undoAction;

        public UserActionWithSavedValues(T newValue, U oldValue, Func<T, bool> doAction, Func<U, bool> undoAction)
        {
            this.newValue = newValue;
            this.oldValue = oldValue;
            this.doAction = doAction;
            this.undoAction = undoAction;
        }

        protected override bool DoAction()
        {
            return doAction == null || doAction(newValue);
        }

        protected override bool UndoAction()
        {
            return undoAction == null || undoAction(oldValue);
        }
    }
}

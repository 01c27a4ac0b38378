/*
 * Base of undoable actions: subclasses supply DoAction and UndoAction, and this class keeps IsDone
 * in step, so an action is never applied or reverted twice in a row.
 */
namespace Manager.Util.UndoRedo
{
    public abstract class UserActionBase : IUserAction
    {
        public bool IsDone { get; protected set; }

        protected abstract bool DoAction();

        protected abstract bool UndoAction();

        public bool Do()
        {
            if (IsDone)
                return true;
            IsDone = DoAction();
            return IsDone;
        }

        public bool Undo()
        {
            if (!IsDone)
                return true;
            IsDone = !UndoAction();
            return !IsDone;
        }
    }
}

/*
 * One undoable user change, as UserActionManager keeps it.
 */
namespace Manager.Util.UndoRedo
{
    public interface IUserAction
    {
        /// <summary>
        /// True while the change is applied.
        /// </summary>
        bool IsDone { get; }

        bool Do();

        bool Undo();
    }

    /// <summary>
    /// A view that owns the undo history of what it shows.
    /// </summary>
    public interface IUserActionManageble
    {
        UserActionManager UserActionManager { get; }
    }
}

/*
 * Maps Ctrl+Z and Ctrl+Y key presses to undo and redo on a UserActionManager, returning whether
 * the key was consumed.
 */
using System.Windows.Forms;

namespace Manager.Util.UndoRedo
{
    public static class UndoRedoHelper
    {
        /// <summary>
        /// check will be done through UserActionManager, by checking keys, Ctrl+Z and Ctrl+Y
        /// </summary>
        /// <returns></returns>
        /// 
        /// Example:
        ///     protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        ///     {
        ///         if (!UndoRedoHelper.HandleUndoRedoKeys(keyData, this._undoManager))
        ///             return base.ProcessCmdKey(ref msg, keyData);
        ///         else
        ///             return true;
        ///     }
        public static bool HandleUndoRedoKeys(Keys keyData, UserActionManager userActionManager)
        {
            Keys undoKeys = Keys.Z | Keys.Control;
            Keys redoKeys = Keys.Y | Keys.Control;

            // A bit test, not equality, so extra modifiers still match and Ctrl+Shift+Z also
            // undoes. Undo is tested first, and any other key returns false so the caller can pass
            // it on.
            if ((keyData & (Keys.KeyCode | Keys.Control)) == undoKeys)
            {
                userActionManager.Undo();
                return true;
            }
            else if ((keyData & (Keys.KeyCode | Keys.Control)) == redoKeys)
            {
                userActionManager.Redo();
                return true;
            }
            return false;
        }
    }
}

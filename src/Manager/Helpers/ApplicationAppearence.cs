/*
 * Decides, per edit mode, which value categories a user may change.
 */
using Manager.Database.GUIDataHelper;

namespace Manager.Helpers
{
    public static class ApplicationAppearence
    {
        /// <summary>
        /// Whether values of the given category may be edited in the given edit mode.
        /// </summary>
        public static bool CanBeEdit(FunctionControlEditMode editMode, DataHelper.CategoryIndex category)
        {
            // EditAll allows every category, EditParametersAndLimits allows Parameters and Limits,
            // and EditOnlyParameters allows Parameters; any other mode value returns false for
            // every category.
            switch (editMode)
            {
                case FunctionControlEditMode.EditAll:
                    return true;
                case FunctionControlEditMode.EditParametersAndLimits:
                    return category == DataHelper.CategoryIndex.Parameters || category == DataHelper.CategoryIndex.Limits;
                case FunctionControlEditMode.EditOnlyParameters:
                    return category == DataHelper.CategoryIndex.Parameters;
                default:
                    return false;
            }
        }
    }
}

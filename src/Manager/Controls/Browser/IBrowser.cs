using Manager.Database.GUIDataHelper;

namespace Manager.Controls.Browser
{
    public interface IBrowser
    {
        /// <summary>
        /// Gets or sets the datasource tv.
        /// </summary>
        /// <value>The datasource tv.</value>
        ListTreeViewData DatasourceTv { get; set; }

        /// <summary>
        /// Deletes the selected nodes.
        /// </summary>
        void DeleteSelectedNodes();

        /// <summary>
        /// Saves the database.
        /// </summary>
        void SaveDatabase();
    }
}

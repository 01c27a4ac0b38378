/*
 * Grid control whose default main view is created by the registered name "MyGridView", which
 * RegisterAvailableViewsCore adds alongside the built-in views.
 */
using System.Collections.Generic;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Registrator;
using DevExpress.XtraGrid.Views.Base;

namespace AffXtraGridEx
{
    public class MyGridControl : GridControl
    {
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;

        // Create a view via this function
        ///<summary>
        ///Creates a new instance of the Grid Control MainView
        ///</summary>
        ///<returns>A View instance</returns>
        protected override BaseView CreateDefaultView()
        {
            // CreateView resolves the name through the registrators, so this relies on
            // MyGridViewInfoRegistrator having been added in RegisterAvailableViewsCore.
            return CreateView("MyGridView");
        }
        
        protected override void RegisterAvailableViewsCore(InfoCollection collection)
        {
            base.RegisterAvailableViewsCore(collection);
            collection.Add(new MyGridViewInfoRegistrator());
        }

        private void InitializeComponent()
        {
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // gridView1
            // 
            this.gridView1.GridControl = this;
            this.gridView1.Name = "gridView1";
            this.MainView = this.gridView1;
            this.ViewCollection.AddRange(new BaseView[] {
            this.gridView1});
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }
    }
}

/*
 * Defines a DevExpress grid view and the registrator through which a GridControl creates it. The
 * registrator's ViewName must equal the view's ViewName, "MyGridView", for the grid to pair them.
 * CreateView then builds the view for the given grid, and CreateHandler attaches a MyGridHandler
 * to it.
 */
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Registrator;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Base.Handler;
using DevExpress.XtraGrid.Views.Grid;

namespace AffXtraGridEx
{
    /// <summary>
    /// A grid view whose rows the Delete key removes (MyGridHandler).
    /// </summary>
    public class MyGridView : GridView
    {
        public MyGridView() : this(null)
        {
        }

        public MyGridView(GridControl grid) : base(grid)
        {
        }

        protected override string ViewName
        {
            get { return "MyGridView"; }
        }
    }

    /// <summary>
    /// Registers MyGridView, with its handler, with MyGridControl.
    /// </summary>
    public class MyGridViewInfoRegistrator : GridInfoRegistrator
    {
        public override string ViewName
        {
            get { return "MyGridView"; }
        }

        public override BaseView CreateView(GridControl grid)
        {
            return new MyGridView(grid);
        }

        public override BaseViewHandler CreateHandler(BaseView view)
        {
            // The as cast hands the handler null when the view passed in is not a GridView.
            return new MyGridHandler(view as GridView);
        }
    }
}

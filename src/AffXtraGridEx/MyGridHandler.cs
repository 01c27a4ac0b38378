/*
 * Grid key handler that, after normal key processing, deletes the focused row when Delete is
 * pressed with no modifiers while the view is in its normal state.
 */
using DevExpress.XtraGrid.Views.Grid.Handler;
using DevExpress.XtraGrid.Views.Grid;
using System.Windows.Forms;

namespace AffXtraGridEx
{
    public class MyGridHandler : GridHandler
    {
        public MyGridHandler(GridView gridView) : base(gridView) { }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);

            if(e.KeyData==Keys.Delete && View.State==GridState.Normal)
                View.DeleteRow(View.FocusedRowHandle);
        }
    }
}

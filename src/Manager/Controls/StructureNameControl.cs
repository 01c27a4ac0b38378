/*
 * Fills a grid with the structure objects used in the current child region, plus their parents,
 * and saves each edited custom caption through CStructureNames.SetCustomName. Only the
 * CustomCaption column is editable in the designer, so CellValueChanged fires only for name edits.
 * SetDataSource builds a new BindingList on every call, and RefreshDataSource just rebuilds it.
 */
using DevExpress.XtraGrid.Views.Base;
using Manager.AppUtility;
using Manager.Database;
using Manager.Helpers;
using DevExpress.XtraEditors;
using InterLayer.BaseClasses;
using InterLayer.DBParameters.DataSets;
using InterLayer.DBParameters.DataSets.DataBaseBase;
using static InterLayer.InterLayer;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Manager.WindowsComponents;

namespace Manager.Controls
{
    public partial class StructureNameControl : XtraUserControl
    {
        public StructureNameControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The row object under the edited handle supplies the Id, and the new cell value is saved
        /// as that item's custom name.
        /// </summary>
        void gridViewDefNames_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            CStructureNames.SetCustomName(((sender as DevExpress.XtraGrid.Views.Grid.GridView).GetRow(e.RowHandle) as DefaultNameClass).Id,
                                    e.Value.ToString());
        }

        internal void SetDataSource()
        {
            BindingList<DefaultNameClass> list = new BindingList<DefaultNameClass>();

            using (new WaitCursor())
            {
                SuspendLayout();
                List<DataBaseBaseObject> objectsAndParents = new List<DataBaseBaseObject>();

                foreach (DataBaseBaseObject item in IntLayer.DbBaseObjects)
                {
                    // An object qualifies when it has at least one parent in the current child
                    // region under the negated Nadstandard flag.
                    if (item.Parents.GetByRegion(Constants.CurrentChildRegion, !Constants.Nadstandard).Count > 0)
                    {
                        objectsAndParents.Add(item);
                        // The parents are added as well, so the grid can also rename the items
                        // this object sits under.
                        objectsAndParents.AddRange(
                            from parent in item.Parents.GetByRegion(Constants.CurrentChildRegion, !Constants.Nadstandard)
                            select parent.baseObject);
                    }
                }

                // A parent shared by several objects, or one that qualifies itself, would appear
                // more than once. Distinct uses default equality, so objects A and B with a common
                // parent P give A, P, B, P, which becomes A, P, B.
                foreach (DataBaseBaseObject item in objectsAndParents.Distinct())
                {
                    list.Add(new DefaultNameClass(item.Id, item.Caption, CStructureNames.GetName(item.Id),
                                                  StructureImageHelper.GetImage(typeof (TVDStructureObject), item.Id)));
                }

                gridControlDefNames.DataSource = list;
                ResumeLayout();
            }
        }

        internal void RefreshDataSource()
        {
            this.SetDataSource();
        }
    }
}

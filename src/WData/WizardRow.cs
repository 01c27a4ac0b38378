/*
 * Builds a wizard row from a structure element by taking its Id attribute as the structure object
 * id and turning each RowData child element into a WizardRowData in the row's collection.
 */
using System.Xml.Linq;
using System.Collections.Generic;
using System.Linq;
using Manager.Util;

namespace WData
{
    public class WizardRow
    {
        WizardRowDataCollection rowDataColl = new WizardRowDataCollection();
        private string structureObjectId;

        public WizardRow(XElement xElt)
        {
            // A null element leaves the id null and the collection empty, because the field
            // initializer has already created the collection.
            if (xElt == null)
            { return; }

            //get the structure Id of this wizard row
            if (Manager.Parser.getAttributeValue(xElt, MStructure.Id.ToString()) != null)
            {
                // The id is assigned only when the lookup is non-null, so otherwise it stays null.
                StructureObjectId = Manager.Parser.getAttributeValue(xElt, MStructure.Id.ToString());
            }

            rowDataColl.AddRange(Manager.Parser.getElements(xElt, MStructure.RowData.ToString()).Select(e => new WizardRowData(e)));
        }
        public WizardRow() {}
        public string StructureObjectId
        {
            get { return structureObjectId; }
            set { structureObjectId = value; }
        }
        
        public WizardRowDataCollection RowDataColl
        {
            get { return rowDataColl; }
            set { rowDataColl = value; }
        }
    }

}

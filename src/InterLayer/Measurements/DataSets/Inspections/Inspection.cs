/*
 * Working inspection created from XML, from a database row, or by copying a template
 * BaseInspection tree. The copy draws fresh saving ids, copies settable properties by name through
 * reflection and rebuilds the child tree with parent links.
 */
using static InterLayer.InterLayer;
namespace InterLayer.Measurements.DataSets.Inspections
{
    using System;
    using System.Data;
    using System.Linq;
    using System.Reflection;
    using System.Windows.Forms;
    using System.Xml.Linq;

    using global::InterLayer.BaseClasses;
    using global::InterLayer.BaseClasses.Regions;
    using global::InterLayer.Common;

    /// <summary>
    /// Master
    /// </summary>
    [Serializable]
    public class Inspection : BaseClassInspection<Inspection> {
        public Inspection(int id, string name) : base(id, name) {}

        public Inspection(int id, string name, Inspection parrent) : base(id, name, parrent) {}

        public Inspection(XElement xElement) : base(xElement) {}

        public Inspection(DataRow row) : base(row) {}

        public static Inspection FromXml(XElement xElement, out int? parrentNode, out int? inParrentPossition) {
            var InspectionTest = new Inspection(xElement);
            FromXml(InspectionTest, xElement, out parrentNode, out inParrentPossition);
            return InspectionTest;
        }

        /// <summary>
        /// The root id comes from the Inspections list and is passed by reference, so each copied
        /// child takes the next number.
        /// </summary>
        public static Inspection FromBaseInspection(BaseInspection baseInspection, bool childs = true) {
            int savingCounter = IntLayer.Inspections.GetNewObjectSavingId();
            var inspection = new Inspection(savingCounter, baseInspection.Name);
            RecFromBaseInspection(ref savingCounter, inspection, baseInspection, childs);
            return inspection;
        }

        /// <summary>
        /// Copies every same-named public property except Childs, Parrent, GenericGroup and
        /// groupGuIdCode. Targets without a setter are skipped, and Single throws if Inspection has
        /// no property of that name or several.
        /// </summary>
        private static void RecFromBaseInspection(ref int savingId, Inspection inspection, BaseInspection baseInspection, bool childs = true) {
            var properties = inspection.GetType().GetProperties();
            foreach (var baseProp in baseInspection.GetType().GetProperties()) {
                if (baseProp.Name == "Childs" || baseProp.Name == "Parrent" || baseProp.Name == "GenericGroup") {
                    continue;
                }

                if (baseProp.Name == "groupGuIdCode") {
                    continue;
                }

                var value = baseProp.GetValue(baseInspection, null);
                var inspectionProperty = properties.Single(x => x.Name == baseProp.Name);
                if (inspectionProperty.GetSetMethod() != null) {
                    inspectionProperty.SetValue(inspection, value, null);
                }
            }

            // Ids are handed out depth first: with root id 10, a first child gets 11, its own
            // child 12 and the next root child 13. The recursive call uses the default flag, so
            // below the first level children are always copied.
            if (childs) {
                foreach (var childInspection in baseInspection.Childs) {
                    savingId++;
                    var inspectionChild = new Inspection(savingId, baseInspection.Name);
                    RecFromBaseInspection(ref savingId, inspectionChild, childInspection);
                    inspectionChild.Parrent = inspection;
                    inspection.Childs.Add(inspectionChild);
                }
            }
        }


        public static Inspection FromDataRow(DataRow sqlDataRow) {
            var inspectionTest = new Inspection(sqlDataRow);
            BaseClassInspection<Inspection>.SetFromDataRow(inspectionTest, sqlDataRow);
            return inspectionTest;
        }
    }
}

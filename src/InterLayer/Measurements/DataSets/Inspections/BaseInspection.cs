/*
 * Template inspection whose factories build it from an XML element or a database row. Each factory
 * runs the base constructor and then the shared inspection field loader. XML loads are traced with
 * a running count and the elapsed time.
 */
namespace InterLayer.Measurements.DataSets.Inspections
{
    using System;
    using System.Data;
    using System.Xml.Linq;

    using global::InterLayer.BaseClasses.Regions;

    using SmartHelpers;

    [Serializable]
    public class BaseInspection : BaseClassInspection<BaseInspection>
    {
        #region base Tags

        public const string baseTAG = "InspectionBaseTest";
        #endregion

        public BaseInspection(int id, string name) : base(id, name) {}

        public BaseInspection(int id, string name, BaseInspection parrent) : base(id, name, parrent) {}

        public BaseInspection(XElement xElement) : base(xElement) {}

        public BaseInspection(DataRow row) : base(row) {}

        /// <summary>
        /// The counter is shared by all loads and never reset, so the trace shows 0 for the first
        /// load in the process.
        /// </summary>
        private static int baseInspectioCnt;

        public static BaseInspection FromXml(XElement xElement, out int? parrentNode, out int? inParrentPossitionIndex) {
            TraceAndConsoleHelper.TraceAndConsoleHelper.TraceWriteLine("Loading BaseInspection: {0}", baseInspectioCnt++);
            var watcher = new System.Diagnostics.Stopwatch();
            watcher.Start();
            var baseInspection = new BaseInspection(xElement);
            // Calls the generic base FromXml, which fills the data type, inspection type and child
            // slots and returns the parent link.
            FromXml(baseInspection, xElement, out parrentNode, out inParrentPossitionIndex);
            watcher.Stop();
            TraceAndConsoleHelper.TraceAndConsoleHelper.TraceWriteLine("BaseInspection Loaded in Time: {0}", watcher.Elapsed.ToString("g"));
            return baseInspection;
        }
        public static BaseInspection FromDataRow(DataRow sqlDataRow) {
            var baseInspection = new BaseInspection(sqlDataRow);
            SetFromDataRow(baseInspection, sqlDataRow);
            return baseInspection;
        }
    }
}

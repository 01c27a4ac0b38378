/*
 * Turns the XML held by a ListTreeViewData into flat lists of tree-view items and instruments.
 * Structure elements are read from the direct children of XData. For each structure,
 * cParseChildrenOfStructure walks its Measurements child and sends each element, by local name, to
 * the measurement, autotest or inspection parser. Most per-item failures are logged through NLog
 * and parsing goes on, so partly filled objects can end up in the result. ParseStructureObjects
 * also fills the static MeasurementList and, through ParseMeasurementParameters, rewrites
 * parameter Value elements inside the source XML from value ids to value names. It therefore
 * changes the document it reads.
 */
using System.Collections.Generic;
using System.Linq;
using Manager.Database.GUIDataHelper;
using Manager.Database.Interfaces;
using Manager.Util;
using InterLayer.Common.Statuses;
using InterLayer.Measurements.DataSets;
using InterLayer.Measurements.DataSets.Parameter;
using NLog;

namespace Manager.Database.Parser
{
    internal static class XElementValueExtensions
    {
        /// <summary>
        /// The text of the element, or null when there is no element.
        /// </summary>
        public static string TryParseString(this System.Xml.Linq.XElement element)
        {
            // XElement.Element returns null for a missing child, so this lets callers read
            // optional children such as Name or Comment without a separate null check.
            return element == null ? null : element.Value;
        }
    }

    public static class StructureParser
    {
        /// <summary>
        /// Static and shared by every call. ParseStructureObjects and cParseMeasurement read it to
        /// decide whether parameter values in the XML get rewritten.
        /// </summary>
        private static bool DebugMode = true;

        /// <summary>
        /// Lookup table used by ParseMeasurementParameters. ParseStructureObjects fills it from the
        /// InterLayer measurement parameters that have a non-empty name. Being static, it keeps its
        /// contents between calls.
        /// </summary>
        private static List<MeasurementParameter> MeasurementList = new List<MeasurementParameter>();
        /// <summary>
        /// Function for parsing ONLY STRUCTURE INFORMATION[ without the content of measurements].
        /// </summary>
        /// <param name="dataSourceTV"></param>
        /// <returns></returns>
        public static IEnumerable<ITreeViewData> LightStructureParser(ListTreeViewData dataSourceTV)
        {
            // All structures are simple node type - first we get only the structures
            IEnumerable<System.Xml.Linq.XElement> tempStructures = dataSourceTV.XDataSource.XData.Elements(MStructure.StructureObject.ToString()).Select(e => e);

            // Structures and their children go into one flat list, with each structure's children
            // appended right after it in document order.
            var listReturn = new List<ITreeViewData>();

            //Of all the structures that we have - get all of the structures and parse them individually
            foreach (System.Xml.Linq.XElement node in tempStructures)
            {
                // Declared outside the try so the child parse below still gets this object as
                // parent. If a field throws, the structure is not added to the list but its
                // children are still parsed against it.
                TVDStructureObject structureObject = null;

                try
                {
                    structureObject = new TVDStructureObject();
                    structureObject.UpdateSyncStatus(true);
                    // The Id attribute and the ParentID and ObjectID elements must exist, and
                    // ObjectID must be an integer, or the catch below logs the error. Name is
                    // optional through TryParseString.
                    structureObject.Id = node.Attribute(MStructure.Id.ToString()).Value;
                    structureObject.Name = node.Element(MStructure.Name.ToString()).TryParseString();
                    structureObject.ParentID = node.Element(MStructure.ParentID.ToString()).Value;
                    structureObject.ObjectID = int.Parse(node.Element(MStructure.ObjectID.ToString()).Value);
                    structureObject.Element = node;
                    listReturn.Add(structureObject);
                }
                catch (System.Exception e)
                {
                    NLog.LogManager.GetCurrentClassLogger().Error("Error parsing structures from nodes", e);
                }

                if (node.Element(MStructure.Measurements.ToString()) != null)
                {
                    // Passing false means the light parse never rewrites measurement parameter
                    // values.
                    cParseChildrenOfStructure(dataSourceTV, listReturn, node, structureObject, false);

                }
            }
            return listReturn;
        }
        /// <summary>
        /// Function for parsing structure from xml to STRUCTUREOBJECTS
        /// </summary>
        /// <param name="dataSourceTV"></param>
        /// <returns></returns>
        public static IEnumerable<ITreeViewData> ParseStructureObjects(ListTreeViewData dataSourceTV)
        {
            // Descendants counts Measurement elements at any depth, including those nested in
            // autotests. For example, 599 of them loads the parameter table and 600 skips it,
            // leaving MeasurementList as it was.
            if (dataSourceTV.XDataSource.XData.Descendants(MStructure.Measurement.ToString()).ToList() != null)
            {
                if (dataSourceTV.XDataSource.XData.Descendants(MStructure.Measurement.ToString()).ToList().Count < 600)
                {
                    DebugMode = true;
                    MeasurementList.AddRange(InterLayer.InterLayer.IntLayer.MeasurementParameters.Where(e => !string.IsNullOrEmpty(e.Name)));
                }
            }
            // All structures are simple node type - first we get only the structures
            IEnumerable<System.Xml.Linq.XElement> tempStructures = dataSourceTV.XDataSource.XData.Elements(MStructure.StructureObject.ToString()).Select(e => e);

            var listReturn = new List<ITreeViewData>();
            try
            {
                // Insertion index that keeps every structure ahead of all the children, as traced
                // at the Insert below.
                var iterativeID = 0;
                //Of all the structures that we have - get all of the structures and parse them individually
                foreach (System.Xml.Linq.XElement node in tempStructures)
                {
                    // Here we parse the structures and the tasks also into their objects
                    TVDStructureObject structureObject = null;

                    try
                    {
                        structureObject = new TVDStructureObject();
                        structureObject.UpdateSyncStatus(true);
                        structureObject.Id = node.Attribute(MStructure.Id.ToString()).Value;
                        structureObject.Name = node.Element(MStructure.Name.ToString()).TryParseString();
                        structureObject.ParentID = node.Element(MStructure.ParentID.ToString()).Value;
                        structureObject.ObjectID = int.Parse(node.Element(MStructure.ObjectID.ToString()).Value);
                        structureObject.Comment = node.Element(MStructure.Comment.ToString()).TryParseString();
                        // Rewrites the structure's own Parameter children in place. Any exception
                        // here is caught by the inner catch, like a field failure.
                        if (DebugMode)
                        {
                            ParseMeasurementParameters(node, MStructure.Parameter.ToString(), dataSourceTV.Header);
                        }
                        // Keeps a link from the object back to the XML node it was built from.
                        structureObject.Element = node;
                    }
                    catch (System.Exception e)
                    {
                        NLog.LogManager.GetCurrentClassLogger().Error("Error parsing structures from nodes", e);
                    }

                    // Each child of Attachments adds its text as one attachment. Setting
                    // IsModified here to true differs from the measurement and inspection parsers,
                    // which set it to false.
                    if (node.Element(MStructure.Attachments.ToString()) != null)
                    {
                        foreach (
                            string tempAttachment in
                                node.Element(MStructure.Attachments.ToString()).Elements()
                                    .Select(attach => attach.Value))
                        {
                            structureObject.GetAttachments().Add(tempAttachment);
                            structureObject.IsModified = true;
                        }
                    }
                    if (node.Element(MStructure.Reports.ToString()) != null)
                    {
                        foreach (
                            string tempReport in
                                node.Element(MStructure.Reports.ToString()).Elements().Select(report => report.Value))
                        {
                            structureObject.GetReports().Add(tempReport);
                            structureObject.IsModified = true;
                        }
                    }

                    // Defaults to NoInformation when there is no Status element. If the element
                    // exists but does not parse, Enum.TryParse sets the out value to the enum's
                    // zero value, and that value is what gets set.
                    GenStatus parsedGenStatus = GenStatus.NoInformation;
                    if (node.Element(MStructure.Status.ToString()) != null)
                        if (
                            !System.Enum.TryParse(node.Element(MStructure.Status.ToString()).TryParseString(),
                                out parsedGenStatus))
                        {
                            NLog.LogManager.GetCurrentClassLogger().Error("Unable to parser GenStatus");
                        }
                    structureObject.SetGenStatus(parsedGenStatus);

                    structureObject.UpdateSyncStatus(true);

                    // Trace: the list starts empty and the index at 0. Structure A goes in at 0,
                    // the index becomes 1, and A's children are appended, giving [A, a1, a2].
                    // Structure B goes in at 1, giving [A, B, a1, a2], the index becomes 2, and b1
                    // is appended. So all structures lead in document order, followed by the
                    // children grouped by structure.
                    listReturn.Insert(iterativeID, structureObject);
                    iterativeID = listReturn.IndexOf(structureObject) + 1;

                    // Passing true lets measurements under this structure have their parameter
                    // values rewritten, but only while DebugMode is also true.
                    if (node.Element(MStructure.Measurements.ToString()) != null)
                    {
                        cParseChildrenOfStructure(dataSourceTV, listReturn, node, structureObject,
                            true);
                    }
                }
            }
            catch (System.Exception e)
            {
                // An exception outside the inner try, such as from a null structureObject or a
                // failing child parse, ends the loop. The list parsed so far is still returned.
                NLog.LogManager.GetCurrentClassLogger().Error("Unable to parse all of the StructureObject", e);
            }
            return listReturn;
        }

        /// <summary>
        /// Adding measurements and autotest to their parent - which is always structure
        /// </summary>
        /// <param name="dataSourceTV"></param>
        /// <param name="listReturn"></param>
        /// <param name="measurementsNode"></param>
        /// <param name="structureObject"></param>
        /// <param name="debugMode"></param>
        private static void cParseChildrenOfStructure(
            ListTreeViewData dataSourceTV,
            List<ITreeViewData> listReturn,
            System.Xml.Linq.XElement measurementsNode, 
            TVDStructureObject structureObject, 
            bool debugMode)
        {
            // The node passed in is the structure element itself; its Measurements child is walked
            // here. Children whose local name matches none of the three kinds are skipped.
            foreach (System.Xml.Linq.XElement node in measurementsNode.Element(MStructure.Measurements.ToString()).Elements().Select(n => n).ToList())
            {
                if (node.Name.LocalName == MStructure.Measurement.ToString())
                {
                    var tempnode = cParseMeasurement(dataSourceTV, structureObject, node, debugMode);
                    listReturn.Add(tempnode);
                }
                else if (node.Name.LocalName == MStructure.Autotest.ToString())
                {
                    // The autotest is added first. Its own Measurement children follow, each with
                    // the autotest as parent, so the list reads autotest then its measurements.
                    var tempnode = cParseAutotest(dataSourceTV, structureObject, node);
                    listReturn.Add(tempnode);
                    foreach (var tempm in node.Elements(MStructure.Measurement.ToString()))
                    {
                        var tempM = cParseMeasurement(dataSourceTV, tempnode, tempm, debugMode);
                        listReturn.Add(tempM);
                    }
                }
                else if (node.Name.LocalName == MStructure.InspectionTest.ToString())
                {
                    // Inspections have no nested items, so only the inspection itself is added.
                    var tempnode = cParseInspection(dataSourceTV, structureObject, node);
                    listReturn.Add(tempnode);
                }
            }
        }

        /// <summary>
        /// Parsing functions
        /// </summary>
        /// <param name="dataSourceTV"></param>
        /// <param name="structureObject"></param>
        /// <param name="node"></param>
        /// <returns></returns>
        private static TVDInspection cParseInspection(ListTreeViewData dataSourceTV, TVDStructureObject structureObject, System.Xml.Linq.XElement node)
        {

            // Created before the try so that a failing field still returns an object with the
            // fields set up to the throw. A null structureObject fails at ParentID and is caught
            // the same way.
            TVDInspection retInspection = new TVDInspection();
            try
            {
                retInspection.Element = node;
                retInspection.Id = cGetIDFromXElement(node);
                if (node.Element(MStructure.BaseID.ToString()) != null)
                {
                    retInspection.BaseId = node.Element(MStructure.BaseID.ToString()).Value;
                }
                retInspection.ParentID = structureObject.Id;
                retInspection.Parent = structureObject; 
                if (node.Element(MStructure.BaseID.ToString()) != null)
                {
                    retInspection.BaseId = node.Element(MStructure.BaseID.ToString()).Value;
                }
                // The inspection's type id comes from IT_ObjectID; missing or non-integer text
                // throws into the catch below.
                retInspection.ObjectID = int.Parse(node.Element(MStructure.IT_ObjectID.ToString()).Value);
                retInspection.SetCurrentInstrument(dataSourceTV.GetInstrumentData(node));
                retInspection.User = dataSourceTV.GetUserData(node);
            }
            catch
            {
                NLog.LogManager.GetCurrentClassLogger().Error("Unable to parse some value of insepction");
            }
            GenStatus tempG;
            try
            {
                // The display name is looked up by ObjectID in the InterLayer inspection list. A
                // failed lookup is logged and Name is left unset.
                retInspection.Name = InterLayer.InterLayer.IntLayer.Inspections.GetById(retInspection.ObjectID).Name;
            }
            catch (System.Exception e)
            {
                NLog.LogManager.GetCurrentClassLogger().Error("Error while parsing name of measurement", e);
            }
            retInspection.Comment = node.Element(MStructure.Comment.ToString()).TryParseString();
            tempG = GenStatus.NoInformation;
            // The status is set only when it parses. A missing Status element yields null,
            // TryParse returns false, and the object's own status is left untouched.
            if (System.Enum.TryParse(node.Element(MStructure.Status.ToString()).TryParseString(), out tempG))
            {
                retInspection.SetGenStatus(tempG);
            }
            if (node.Element(MStructure.Attachments.ToString()) != null)
            {
                foreach (
                    string tempAttachment in
                        node.Element(MStructure.Attachments.ToString()).Elements().Select(attach => attach.Value))
                {
                    // Each attachment is added with IsModified set to false, so the loaded
                    // attachments do not mark the inspection as changed.
                    retInspection.GetAttachments().Add(tempAttachment);
                    retInspection.IsModified = false;
                }
            }
            // Children pass false here, while structures pass true.
            retInspection.UpdateSyncStatus(false);
            return retInspection;
        }

        private static TVDAutotest cParseAutotest(ListTreeViewData dataSourceTV, TVDStructureObject structureObject, System.Xml.Linq.XElement node)
        {

            // Same shape as cParseInspection, but there is no ObjectID, comment, user or
            // attachments, and the name comes from the XML.
            TVDAutotest retAutotest = new TVDAutotest();
            try
            {
                retAutotest.Element = node;
                retAutotest.Id = cGetIDFromXElement(node);
                retAutotest.ParentID = structureObject.Id;
                retAutotest.Parent = structureObject;
                if (node.Element(MStructure.BaseID.ToString()) != null)
                {
                    retAutotest.BaseId = node.Element(MStructure.BaseID.ToString()).Value;
                }
                retAutotest.SetCurrentInstrument(dataSourceTV.GetInstrumentData(node));
            }
            catch
            {
                NLog.LogManager.GetCurrentClassLogger().Error("Unable to parse some value of autotest");
            }
            GenStatus tempG;
            try
            {
                // The name sits under AT_Header/Name. A missing AT_Header throws
                // NullReferenceException, which is logged.
                retAutotest.Name = node.Element(MStructure.AT_Header.ToString()).Element(MStructure.Name.ToString()).Value;
            }
            catch (System.Exception e)
            {
                NLog.LogManager.GetCurrentClassLogger().Error("Error while parsing name of measurement", e);
            }
            tempG = GenStatus.NoInformation;
            if (System.Enum.TryParse(node.Element(MStructure.Status.ToString()).TryParseString(), out tempG))
            {
                retAutotest.SetGenStatus(tempG);
            }
            retAutotest.UpdateSyncStatus(false);
            return retAutotest;
        }

        /// <summary>
        /// parentNode is either a structure or an autotest, so ParentID and Parent point at
        /// whichever one holds this measurement.
        /// </summary>
        private static TVDMeasurement cParseMeasurement(
            ListTreeViewData dataSourceTV, 
            ITreeViewData parentNode, 
            System.Xml.Linq.XElement node, 
            bool debugMode = false)
        {
            
            TVDMeasurement retMeasurement = new TVDMeasurement();
            try
            {
                retMeasurement.Id = cGetIDFromXElement(node);
                if (node.Element(MStructure.BaseID.ToString()) != null)
                {
                    retMeasurement.BaseId = node.Element(MStructure.BaseID.ToString()).Value;
                }

                retMeasurement.ParentID = parentNode.Id;
                retMeasurement.Parent = parentNode;
                if (node.Element(MStructure.BaseID.ToString()) != null)
                {
                    retMeasurement.BaseId = node.Element(MStructure.BaseID.ToString()).Value;
                }
                
                // The measurement's type id comes from the MeasurementID element, and the display
                // name below is looked up by it.
                retMeasurement.ObjectID = int.Parse(node.Element(MStructure.MeasurementID.ToString()).Value);
                retMeasurement.SetCurrentInstrument(dataSourceTV.GetInstrumentData(node));
            }
            catch
            {
                NLog.LogManager.GetCurrentClassLogger().Error("Unable to parse some value of measurement");
            }
            // The parameter rewrite runs only when both the caller's flag and the static DebugMode
            // are true. An exception from it is not caught here and propagates to the caller.
            if (debugMode)
            {
                if (DebugMode)
                {
                    ParseMeasurementParameters(node, MStructure.MeasurementParameter.ToString(),
                        dataSourceTV.Header);
                }
            }
            // Set after the try so the node link exists even when a field above threw.
            retMeasurement.Element = node;
            try
            {
                retMeasurement.Name = InterLayer.InterLayer.IntLayer.Measurements.GetById(retMeasurement.ObjectID).Name;
            }
            catch (System.Exception e)
            {
                NLog.LogManager.GetCurrentClassLogger().Error("Error while parsing name of measurement", e);
            }
            retMeasurement.Comment = node.Element(MStructure.Comment.ToString()).TryParseString();
            GenStatus tempG = GenStatus.NoInformation;
            if (System.Enum.TryParse(node.Element(MStructure.Status.ToString()).TryParseString(), out tempG))
            {
                retMeasurement.SetGenStatus(tempG);
            }
            if (node.Element(MStructure.Attachments.ToString()) != null)
            {
                foreach (
                    string tempAttachment in
                        node.Element(MStructure.Attachments.ToString()).Elements().Select(attach => attach.Value))
                {
                    // As with inspections, loaded attachments and reports leave IsModified false.
                    retMeasurement.GetAttachments().Add(tempAttachment);
                    retMeasurement.IsModified = false;
                }
            }
            if (node.Element(MStructure.Reports.ToString()) != null)
            {
                foreach (
                    string tempReport in
                        node.Element(MStructure.Reports.ToString()).Elements().Select(report => report.Value))
                {
                    retMeasurement.GetReports().Add(tempReport);
                    retMeasurement.IsModified = false;
                }
            }
            retMeasurement.UpdateSyncStatus(false);
            return retMeasurement;
        }

        /// <summary>
        /// Only children named tempParamID that carry an Id attribute are processed. A non-integer
        /// Id throws out of this method. For each one, the parameter with that Id is found in
        /// MeasurementList, then the value whose Id, as a string, equals the Value element's text.
        /// That text is replaced with the value's Name. Example: Id="5" with Value text "3" becomes
        /// the Name of value 3 of parameter 5. Afterwards the text is a name, so a repeat pass only
        /// matches if that name also equals a value id.
        /// </summary>
        private static void ParseMeasurementParameters(System.Xml.Linq.XElement xmlMeasurement, string tempParamID, Header dataSourceTV)
        {
            IEnumerable<System.Xml.Linq.XElement> headerParameters = xmlMeasurement.Elements(tempParamID);

            int tempIDInt = 0;
            MeasurementParameter currentHeader = null;
            foreach (System.Xml.Linq.XElement headerParameter in headerParameters.Where(p => p.Attribute(MStructure.Id.ToString()) != null))
            {
                tempIDInt = int.Parse(headerParameter.Attribute(MStructure.Id.ToString()).Value);

                // Finds nothing when MeasurementList was not filled, and then the element is left
                // as it is.
                currentHeader = MeasurementList.FirstOrDefault(e => e.Id == tempIDInt);
                if (currentHeader != null)
                {

                    var tempParam =
                        currentHeader.Values
                            .FirstOrDefault(e => e.Id.ToString() == headerParameter.Element(MStructure.Value.ToString()).Value);
                    if (tempParam != null)
                    {
                        headerParameter.Element(MStructure.Value.ToString()).SetValue(tempParam.Name);
                    }
                }
            }
        }

        /// <summary>
        /// Functions for parsing parts of the XML representation into objects
        /// </summary>
        /// <param name="node"></param>
        /// <returns></returns>
        private static string cGetIDFromXElement(System.Xml.Linq.XElement node)
        {
            // An element without an Id attribute still gets an id, but a fresh random GUID each
            // time it is parsed.
            return cGetIDFromAttribute(node.Attribute(MStructure.Id.ToString()));
        }

        private static string cGetIDFromAttribute(System.Xml.Linq.XAttribute attrib)
        {
            if (attrib == null)
            {
                NLog.LogManager.GetCurrentClassLogger().Error("Attribute is null");
                // A new GUID per call means the same element gets a different id on every parse.
                return System.Guid.NewGuid().ToString();
            }
            return attrib.Value;
        }


        /// <summary>
        /// Function to parse the instruments, used like this so we do not regenerate the instruments, otherwise things may not work
        /// </summary>
        /// <param name="dataSourceTV"></param>
        /// <returns></returns>
        public static IEnumerable<Instrument> ParseInstruments(ListTreeViewData dataSourceTV)
        {
            // Reads the separate XInstruments element, not XData.
            return ParseInstruments(dataSourceTV.XDataSource.XInstruments);
        }

        /// <summary>
        /// Function to parse the instruments, used like this so we do not regenerate the instruments, otherwise things may not work
        /// </summary>
        public static IEnumerable<Instrument> ParseInstruments(
            System.Xml.Linq.XElement xdataSourceTV)
        {
            // Only direct Instrument children are read. Each call builds new Instrument objects
            // from them, so repeated calls return different instances for the same XML.
            IEnumerable<System.Xml.Linq.XElement> xinstruments = xdataSourceTV.Elements(MStructure.Instrument.ToString()).Select(e => e);

            var retInstruments = new List<Instrument>();

            foreach (System.Xml.Linq.XElement xinstrument in xinstruments)
            {
                Instrument tinstrument = new Instrument(xinstrument);
                retInstruments.Add(tinstrument);
            }
            return retInstruments;
        }
    }
}

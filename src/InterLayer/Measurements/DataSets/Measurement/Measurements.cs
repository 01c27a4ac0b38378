/*
 * Holds the collection of measurements and moves it between storage and the UI. It loads from XML
 * or SQLite, saves XML, builds the tree view, and reads and writes per-language captions. Both
 * loaders read header and group data first, so `GenericNamedGroups` is filled before measurements
 * are matched to groups. The SQLite loader resolves links by id through
 * `IntLayer.MeasurementParameters`, `MeasurementResults`, `AreaGroups` and `MeasurementGraphs`, so
 * it depends on what those collections hold at call time. The `Is...Connected` methods let callers
 * check whether a parameter, result or limit is still referenced by some measurement.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Linq;
using InterLayer.BaseClasses;
using InterLayer.AppConfiguration;
using System.Xml.Serialization;
using System.IO;
using InterLayer.BaseClasses.Regions;
using InterLayer.Common.Errors;
using SqlLitePhyInterface;
using TraceAndConsoleHelper;
using SmartHelpers;
using InterLayer.LanguageSupport;
using static InterLayer.InterLayer;

namespace InterLayer.Measurements.DataSets.Measurement
{
    /// <summary>
    /// `Add`, `GetById`, `IndexOf`, `GenericNamedGroups` and the header helpers used below come
    /// from `DataSetsBaseList`, which this class extends with `Measurement` as its item type.
    /// </summary>
    [Serializable]
    public class Measurements : DataSetsBaseList<Measurement, Measurements>
    {
        /// <summary>
        /// Serves as the XML element that wraps all measurements and as the SQLite table name read
        /// in `LoadFromSqLite`.
        /// </summary>
        private const string root = "Measurements";
        private const string baseElementString = "Measurement";

        /// <summary>
        /// Compares by `Id`, not by reference, and stops at the first measurement that lists the
        /// parameter; an empty collection yields false.
        /// </summary>
        internal bool IsParameterConnected(Parameter.MeasurementParameter parameter)
        {
            foreach (DataSets.Measurement.Measurement measurement in this)
            {
                if (measurement.Parameters.Any(x => x.Id == parameter.Id))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Only each measurement's `Results` list is searched; entries held only in `SubResults` do
        /// not count as a connection here.
        /// </summary>
        internal bool IsResultConnected(Result.MeasurementResult res)
        {
            foreach (DataSets.Measurement.Measurement measurement in this)
            {
                if (measurement.Results.Any(x => x.Id == res.Id))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns one "M:{measurementId}, R:{limitId}" entry per matching link, taken from both
        /// `ResultLimits` and `SubResultLimits`; an empty list means no link. For example,
        /// measurement 7 with two `ResultLimits` entries for limit 3 yields "M:7, R:3" twice.
        /// </summary>
        internal List<string> IsLimitConnected(Limits.MeasurementResultLimit resLimit)
        {
            List<string> outList = new List<string>();
            foreach (DataSets.Measurement.Measurement dbObject in this)
            {
                if (dbObject.ResultLimits.Any(x => x.ResultLimitId == resLimit.Id))
                {
                    outList.AddRange(dbObject.ResultLimits.Where(x => x.ResultLimitId == resLimit.Id).Select(y => string.Format("M:{0}, R:{1}", dbObject.Id, y.ResultLimitId)));
                }
                if (dbObject.SubResultLimits.Any(x => x.ResultLimitId == resLimit.Id))
                {
                    outList.AddRange(dbObject.SubResultLimits.Where(x => x.ResultLimitId == resLimit.Id).Select(y => string.Format("M:{0}, R:{1}", dbObject.Id, y.ResultLimitId)));
                }
            }
            return outList;
        }

        #region Node Structure

        /// <summary>
        /// Measurements are collected first and added afterwards: grouped ones go group by group in
        /// the order of `GenericNamedGroups`, each group sorted by its `pIndex`, then the ungrouped
        /// ones sorted by their own `pIndex`.
        /// </summary>
        public override void LoadFromXml(System.Xml.Linq.XElement element)
        {
            // Must run first, because the group matching below relies on `GenericNamedGroups`
            // being loaded from this element.
            this.LoadHeaderAndGroupDataFromXml(element);
            // Item1 is null for ungrouped measurements; the second pass over the list relies on
            // that null.
            var sortOrderList = new List<Tuple<string, int, Measurement>>(); // <GroupId, sortOrderIndex, measurement>
            foreach (XElement opUnitElement in element.Element(root).Elements(baseElementString))
            {
                Measurement measurement = Measurement.FromXml(opUnitElement);
                // A group code with no matching group does not take this branch, so such a
                // measurement is stored as ungrouped and sorted by its own `pIndex`.
                if (measurement.groupGuIdCode != null && GenericNamedGroups.Any(x => string.CompareOrdinal(x.GroupGuId, measurement.groupGuIdCode) == 0))
                {
                    var orderIndex = -1; // Parameter is not exists, ignore in sort
                    // A grouped measurement's position comes from the `pIndex` attribute on its
                    // `GroupGuId` child. When the attribute is missing it stays -1 and sorts ahead
                    // of indexed entries. A non-numeric value makes `Convert.ToInt32` throw.
                    if (!opUnitElement.Element("GroupGuId").IsObjNullOrEmpty() && !opUnitElement.Element("GroupGuId").Attribute("pIndex").IsObjNullOrEmpty())
                    {
                        orderIndex = Convert.ToInt32(opUnitElement.Element("GroupGuId").Attribute("pIndex")
                                                                .Value);
                    }
                    sortOrderList.Add(new Tuple<string, int, Measurement>(measurement.groupGuIdCode, orderIndex, measurement));
                    // `SingleOrDefault` throws if two groups share the same `GroupGuId`.
                    measurement.GenericGroup = GenericNamedGroups.SingleOrDefault(x => string.CompareOrdinal(x.GroupGuId, measurement.groupGuIdCode) == 0);
                    continue;
                }
                var sortOrder = -1;       // Parameter is not exists, ignore in sort
                // Ungrouped measurements read `pIndex` from their own element. For example, values
                // 2, 0 and a missing one give sort keys 2, 0 and -1, so they are added in the
                // order -1, 0, 2.
                if (!opUnitElement.Attribute("pIndex").IsObjNullOrEmpty())
                {
                    sortOrder = Convert.ToInt32(opUnitElement.Attribute("pIndex").Value);
                }
                sortOrderList.Add(new Tuple<string, int, Measurement>(null, sortOrder, measurement));
            }
            foreach (var op in GenericNamedGroups)
            {
                // `OrderBy` is stable, so measurements with equal indexes keep their file order.
                foreach (var obj in sortOrderList.Where(x => x.Item1 == op.GroupGuId).OrderBy(x => x.Item2))
                {
                    Add(obj.Item3, op, -1);
                }
            }
            // Picks up every entry stored with a null group key, including those whose group code
            // matched no group.
            foreach (var obj in sortOrderList.Where(x => string.IsNullOrEmpty(x.Item1)).OrderBy(x => x.Item2))
            {
                Add(obj.Item3, -1);
            }
        }

        /// <summary>
        /// Writes measurements in ascending `Id` order. Each one gets its position in this list
        /// and, if grouped, its position in its group, or -1 when it is ungrouped or the group is
        /// not found.
        /// </summary>
        public override System.Xml.Linq.XElement ToXml()
        {
            // This local `root` hides the constant, which is why the wrapper element below is
            // named through `Measurements.root`.
            System.Xml.Linq.XElement root = CreateBaseXmlNode(ObjectHeaderDataValues, "MeasurementsObjects");

            System.Xml.Linq.XElement opUnitsNode = new System.Xml.Linq.XElement(Measurements.root);
            foreach (var op in this.OrderBy(x => x.Id))
            {
                if (string.IsNullOrEmpty(op.groupGuIdCode))
                {
                    opUnitsNode.Add(op.ToXml(baseElementString, IndexOf(op), -1));
                }
                else
                {
                    var grp = GenericNamedGroups.SingleOrDefault(x => x.GroupGuId == op.groupGuIdCode);
                    opUnitsNode.Add(op.ToXml(baseElementString, IndexOf(op), grp == null ? -1 : grp.IndexOf(op)));
                }
            }
            root.Add(opUnitsNode);

            // The hash is taken after the measurements node has been added, so it covers the full
            // content, and is then written into the header.
            this.UpdateMd5ChechSumInXmlHeader(root, root.CalculateHash());

            return root;
        }

        /// <summary>
        /// The root node's `Measurement` (Id -1) exists only as a tag for the tree; the group and
        /// measurement nodes beneath it are built by `CreateGroupParameterTreeView`.
        /// </summary>
        public override CTreeNode ToTreeViewStructure(DataBaseRegions regions = null, Font baseFont = null)
        {
            Measurement rootObject = new Measurement(-1, "MeasurementObjects");
            CTreeNode rootNode = new CTreeNode(rootObject.Name)
                                     {
                                         Tag = rootObject,
                                         NodeKey = "-1",
                                         ForeColor = Color.DarkGreen
                                     };
            CreateGroupParameterTreeView(rootNode, "MeasurementObjectGroups", regions);
            return rootNode;
        }

        #endregion

        /// <summary>
        /// The file is written only when `IsSavable` reports no errors; otherwise the existing file
        /// is left untouched and the errors are returned. On success, `Save` replaces the file at
        /// the configured path.
        /// </summary>
        public override SavableErrors SaveList()
        {
            var errors = IsSavable();
            if (errors.Count == 0)
            {
                XElement xmlMeasurements = this.ToXml();
                xmlMeasurements.Save(AppConfigInstance.XmlAppConfig.Measurements.XMLBaseFunctionFilePath);
            }
            return errors;
        }

        #region Load Save from and to sqllit database
        /// <summary>
        /// Every table is read once up front, then filtered in memory for each measurement row, so
        /// one database query serves all measurements.
        /// </summary>
        public override void LoadFromSqLite(string path)
        {
            var integratedSecurity = AppConfigInstance.DataBaseAppConfig.PasswordManaging == DataBaseAppConfig.DataBaseSchemaPasswordManaging.Integrated;
            var sqLiteInterface = new SqlLitePhyInterface.SqlLitePhyInterface(path, false, integratedSecurity);
            // The header filter quotes the enum's name as text, while the formula filter below
            // uses the numeric value of `EntityType.Measurement`.
            var hdData = sqLiteInterface.GetDataTable(string.Format("SELECT * FROM {0} WHERE HeaderType = '{1}'", "HeaderDatas", EntityType.Measurements));
            LoadHeaderAndGroupDataFromSqLite(null, hdData);
            var measurementsDataBaseTable = sqLiteInterface.GetDataTable(string.Format("SELECT * FROM {0}", root));
            //Parameters
            var parametersConnectionDataBaseTable = sqLiteInterface.GetDataTable(string.Format("SELECT * FROM {0}", "MeasurementsParametersConnections"));
            //Results
            var resultsConnectionDataBaseTable = sqLiteInterface.GetDataTable(string.Format("SELECT * FROM {0}", "MeasurementsResultsConnections"));

            var resultLimitConnectionDataBaseTable = sqLiteInterface.GetDataTable(string.Format("SELECT * FROM {0}", "MeasurementResultsLimitsConnections"));

            var areaGroupConnectionDataBaseTable = sqLiteInterface.GetDataTable(string.Format("SELECT * FROM {0}", "MeasurementsAreaGroupsConnections"));

            var graphsDataBaseTable =
                sqLiteInterface.GetDataTable(string.Format("SELECT * FROM {0}", "MeasurementsGraphConnections"));
            var formulaConnections = sqLiteInterface.GetDataTable(string.Format(("SELECT * FROM {0} WHERE FamilyId = {1}"), "CustomFormulasConnections", (int)EntityType.Measurement));

            foreach (DataRow row in measurementsDataBaseTable.Rows)
            {
                // `Field<long>` needs these id columns to come back as Int64; any other stored
                // type throws `InvalidCastException`.
                long measurementId = Convert.ToInt64(row["Id"]);
                IEnumerable<DataRow> parameterConnections = from selectedRow in parametersConnectionDataBaseTable.AsEnumerable()
                                                            where selectedRow.Field<long>("MeasurementId") == measurementId
                                                            select selectedRow;
                var formulas = from selectedRow in formulaConnections.AsEnumerable()
                               where selectedRow.Field<long>("EntityId") == measurementId
                               select selectedRow;
                //Build Parameters and Formulas
                var keysValues = new Dictionary<OnInitFinishedParameterEnum, IEnumerable<DataRow>> { { OnInitFinishedParameterEnum.Formulas, formulas } };
                // Formula rows reach the `Measurement` constructor through this dictionary under
                // the `Formulas` key; parameters, results and other links are attached afterwards.
                var measurement = new Measurement(row, keysValues);
                //Load Parameter
                foreach (var p in parameterConnections)
                {
                    int id = Convert.ToInt32(p["ParameterId"].ToString());
                    // Each parameter is resolved by id through `IntLayer.MeasurementParameters`
                    // rather than built from the row.
                    measurement.Parameters.Add(IntLayer.MeasurementParameters.GetById(id));
                }

                var resultConnections = from selectedRow in resultsConnectionDataBaseTable.AsEnumerable()
                                        where selectedRow.Field<long>("MeasurementId") == measurement.Id
                                        select selectedRow;

                foreach (var resConnection in resultConnections)
                {
                    var resId = Convert.ToInt32(resConnection["ResultId"].ToString());
                    var res = IntLayer.MeasurementResults.GetById(resId);
                    // An unknown result id is reported through `ExceptionHandler`, and loading
                    // continues with the next connection. The skip also means no limits are loaded
                    // for that result.
                    if (res == null)
                    {
                        ExceptionHandler.ExceptionHandler.ThrowException("Measurement", "FromXML", "Res == null", false);
                        continue;
                    }
                    // This flag chooses both the result list and, further down, the matching limit
                    // list (`ResultLimits` or `SubResultLimits`).
                    var isSubResult = Convert.ToBoolean(resConnection["isSubResult"].ToString());
                    if (!isSubResult)
                    {
                        measurement.Results.Add(res, -1);
                    }
                    else
                    {
                        measurement.SubResults.Add(res, -1);
                    }

                    // Limit rows must match both the measurement and the result id, so a limit
                    // stored for the same result under another measurement is not attached here.
                    foreach (var resLimit in from rows in resultLimitConnectionDataBaseTable.AsEnumerable()
                                             where
                                                 rows.Field<long>("MeasurementId") == measurement.Id &&
                                                 rows.Field<long>("MeasurementResultId") == res.Id
                                             select rows)
                    {
                        var resLimitId = Convert.ToInt32(resLimit["MeasurementLimitId"].ToString());
                        var compareSign = resLimit["CompareSign"].ToString();
                        var visible = Convert.ToBoolean(resLimit["Visible"].ToString());
                        var editable = Convert.ToBoolean(resLimit["Editable"].ToString());
                        if (!isSubResult)
                        {
                            measurement.AddResultLimitWithComparer(res.Id, resLimitId, compareSign, measurement.ResultLimits, visible, editable, true);
                        }
                        else
                        {
                            measurement.AddResultLimitWithComparer(res.Id, resLimitId, compareSign, measurement.SubResultLimits, visible, editable, true);
                        }
                    }
                }

                // Despite its name, `graphCOnnections` holds area-group connection rows, which
                // fill `AreaGroups`; graph rows follow in the next query.
                var graphCOnnections = from selectedRow in areaGroupConnectionDataBaseTable.AsEnumerable()
                                       where selectedRow.Field<long>("MeasurementId") == measurement.Id
                                       select selectedRow;
                foreach (var graphCOnnection in graphCOnnections)
                {
                    var agId = Convert.ToInt32(graphCOnnection["AreaGroupId"].ToString());
                    measurement.AreaGroups.Add(IntLayer.AreaGroups.GetById(agId));
                }

                var graphConnections = from selectedRow in graphsDataBaseTable.AsEnumerable()
                                       where selectedRow.Field<long>("MeasurementId") == measurement.Id
                                       select selectedRow;
                foreach (var graphConnection in graphConnections)
                {
                    var graphId = Convert.ToInt32(graphConnection["GraphId"].ToString());
                    measurement.MeasurementGraphs.Add(IntLayer.MeasurementGraphs.GetById(graphId));
                }


                // Added through the overload that takes no group argument, unlike the grouped path
                // in `LoadFromXml`.
                this.Add(measurement, -1);
            }
        }


        #endregion

        #region System Language Support
        /// <summary>
        /// Writes one file per language under `LanguageSupport` in the language pack folder,
        /// creating the folder if needed. It returns true when there is nothing to write or the
        /// save succeeds, and false only when saving throws.
        /// </summary>
        public override bool SaveTranslatedLanguage(Language language)
        {
            string path = Path.Combine(AppConfigInstance.XmlAppConfig.BaseStructuresFolder, "LanguageSupport", language.LanguagePackFolder);
            DirectoryInfo di = new DirectoryInfo(path);
            if (!di.Exists)
            {
                di.Create();
            }

            XElement xRoot = new XElement("MeasurementsTranslatedObjects");
            // `DataDisplayVersion` records the collection header's version; `TranslateVersion` is
            // always written as "1".
            xRoot.Add(new XElement("DataDisplayVersion", this.ObjectHeaderDataValues.Version)); //Global Version for Translate File
            xRoot.Add(new XElement("TranslateVersion", "1"));
            XElement genericGroupsTranslated = this.TranslateGroups(language);
            // The groups element is attached only when it has children, but it is still checked
            // again below to decide whether anything needs saving.
            if (genericGroupsTranslated.Elements().Any())
            {
                xRoot.Add(genericGroupsTranslated);
            }
            XElement xMeasurementObjectsTranslated = new XElement("MeasurementsTranslated");
            foreach (var measurement in this)
            {
                // A null result means that measurement has nothing translated, so it is left out
                // of the file.
                var translatedElement = measurement.TranslateElement(language, "MeasurementTranslated");
                if (translatedElement != null)
                {
                    xMeasurementObjectsTranslated.Add(translatedElement);
                }
            }
            // With no translated groups or measurements, no file is written and any existing file
            // for this language is left as it is.
            if (!xMeasurementObjectsTranslated.Elements().Any() && !genericGroupsTranslated.Elements().Any())
            {
                return true;
            }

            xRoot.Add(xMeasurementObjectsTranslated);
            try
            {
                var filename = Path.Combine(path, language.LanguageCodeForFiles + "_Measurements.xml");
                xRoot.Save(filename);
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns false when the language folder or file is missing. The groups section is
        /// optional, and translated entries whose `Id` is not in this collection are skipped.
        /// </summary>
        public override bool LoadTranslatedLanguage(Language language)
        {
            string path = Path.Combine(AppConfigInstance.XmlAppConfig.BaseStructuresFolder, "LanguageSupport", language.LanguagePackFolder);
            DirectoryInfo di = new DirectoryInfo(path);
            if (!di.Exists)
            {
                return false;
            }

            var fi = new FileInfo(Path.Combine(path, language.LanguageCodeForFiles + "_Measurements.xml"));
            if (!fi.Exists)
            {
                return false;
            }

            var xRoot = LoadGenericXml(fi);

            if (!xRoot.Element("GenericGroups").IsObjNullOrEmpty())
            {
                LoadTranlatedGroups(language, xRoot.Element("GenericGroups"));
            }
            foreach (var xMeasurement in xRoot.Element("MeasurementsTranslated").Elements("MeasurementTranslated"))
            {
                // A missing or non-numeric `Id` attribute throws here rather than skipping the
                // entry.
                int id = Convert.ToInt32(xMeasurement.Attribute("Id").Value);
                var measurement = GetById(id);
                if (measurement != null)
                {
                    measurement.LoadTranslatedElement(language, xMeasurement);
                }
            }
            return true;
        }

        /// <summary>
        /// Reads translations from the general database. Group rows are matched by `GroupGuId` and
        /// measurement rows by `Id`, and rows that match nothing are ignored; the method returns
        /// true whenever the queries complete.
        /// </summary>
        public override bool LoadTranslatedLanguageFromDataBase(Language language, string path)
        {
            var integratedSecurity = AppConfigInstance.DataBaseAppConfig.PasswordManaging == DataBaseAppConfig.DataBaseSchemaPasswordManaging.Integrated;
            var sqLiteInterface = new SqlLitePhyInterface.SqlLitePhyInterface(path, false, integratedSecurity, SqlLitePhyInterface.SqlLitePhyInterface.DataBaseType.GeneralDataBase);
            // Groups are filtered by the numeric value of `EntityType.Measurements`, whereas
            // `BaseObjects` below is filtered by the enum's name as quoted text.
            var dtGenericGrps = sqLiteInterface.GetDataTable(string.Format("SELECT * FROM {0} WHERE LangId = {1} AND GroupTypeId = {2}", "GeneralNamedGroups", language.Id, (int)EntityType.Measurements));
            foreach (DataRow dr in dtGenericGrps.Rows)
            {
                var guid = dr["GroupGuId"].ToString();
                // `SingleOrDefault` throws if two loaded groups share the same `GroupGuId`.
                var grp = this.GenericNamedGroups.SingleOrDefault(x => x.GroupGuId == guid);
                if (grp != null)
                {
                    grp.SetTranslatedCaption(language, dr["Caption"].ToString());
                    grp.SetTranslatedDescription(language, dr["Description"].ToString());
                }
            }
            var dtBaseObj = sqLiteInterface.GetDataTable(string.Format("SELECT * FROM {0} WHERE LangId = {1} AND Type = '{2}'", "BaseObjects", language.Id, EntityType.Measurements));
            foreach (DataRow dr in dtBaseObj.Rows)
            {
                int id = Convert.ToInt32(dr["Id"]);
                var measurement = this.GetById(id);
                if (measurement != null)
                {
                    // Caption and description are both set from the row; a DB null becomes an
                    // empty string through `ToString`.
                    measurement.SetTranslatedCaption(language, dr["Caption"].ToString());
                    measurement.SetTranslatedDescription(language, dr["Description"].ToString());
                }
            }
            return true;
        }

        #endregion
    }

}

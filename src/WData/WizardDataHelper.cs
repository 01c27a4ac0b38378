/*
 * Reads measurement values out of tree-view data and merges wizard structures. The
 * GetRowDataValueObject overloads narrow the children of an ITreeViewData to the TVDMeasurement
 * nodes of one function. They lift parameter and result values from each node's XML into
 * RowDataValueObject rows, and some overloads also collect the instruments behind those rows.
 * CompareResults then picks the worst row under an IStatusRule, while GetRowDataValue walks the
 * Measurements XML directly and returns only the first output value whose measurement meets a
 * condition. The two public merge methods pair the objects of a newly created WizardData with
 * those of a loaded or template WizardData and hand each pair to MergeData, which copies stored
 * data and table rows into the new object and returns it changed in place.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Xml.Linq;
using Manager.Database;
using Manager.Database.Interfaces;
using Manager.Database.Rules;
using Manager.Util;
using Manager.AppUtility;
using WData.Interfaces;

namespace WData
{
    /// <summary>
    /// Wizard 数据的帮助类，用于返回某些数据。
    /// </summary>
    [Serializable]
    public static class WizardDataHelper
    {

        /// <summary>
        /// Compares the results.
        /// </summary>
        /// <param name="items">The items.</param>
        /// <param name="statusRule">The status rule.</param>
        /// <returns></returns>
        public static RowDataValueObject CompareResults(IEnumerable<RowDataValueObject> items, IStatusRule statusRule)
        {
            // Returned unchanged when items is empty.
            RowDataValueObject result = new RowDataValueObject();

            // Carried over between iterations and not reset when the else branch takes an item; a
            // leftover IsWorse then only assigns that same item again.
            var compareResult = ResultComparison.IsEqual;

            foreach (var item in items)
            {
                // While the current pick has no ResultValue, each item simply replaces it, so if
                // every item's ResultValue is null the last item is returned.
                if (result.ResultValue != null)
                {
                    // The rule compares the candidate against the current pick; only IsWorse
                    // switches the pick, so ties keep the earlier item. For a rule that ranks B
                    // worse than A, items A, B, B return the second item.
                    compareResult = statusRule.CompareResults(item.ResultValue, result.ResultValue);
                }
                else
                {
                    result = item;
                }

                if (compareResult == ResultComparison.IsWorse)
                {
                    result = item;
                }
            }

            return result;
        }

        /// <summary>
        /// Rows the data value.
        /// </summary>
        /// <param name="tvData">The tv data.</param>
        /// <param name="wizardParameterId">The wizard parameter id.</param>
        /// <param name="coll">The coll.</param>
        /// <returns></returns>
        public static WizardRowData GetRowDataValue(ITreeViewData tvData, String wizardParameterId, WizardDataCondition.RowDataCondtionCollection coll)
        {
            // Gathers one output value per qualifying measurement across all conditions, in
            // condition order, but only the first entry is ever used.
            List<string> list = new List<string>();

            foreach (WizardDataCondition.RowDataCondition condition in coll)
            {
                // Deferred query over Measurements/Measurement whose MeasurementID text equals the
                // condition's FunctionID; it expects a Measurements element and a MeasurementID
                // child in every Measurement.
                var measures = from measurement in tvData.Element.Element(MStructure.Measurements.ToString())
                               .Elements(MStructure.Measurement.ToString())
                               where measurement.Element(MStructure.MeasurementID.ToString()).Value == condition.FunctionID.ToString()
                               select measurement;

                // Conditions without a ConditionalParameter add nothing, so a collection made only
                // of them yields null.
                if (condition.ConditionalParameter != null)
                {
                    if (measures.Count() != 0)
                    {
                        foreach (var measure in measures)
                        {
                            // A measurement qualifies when any Parameter descendant has an Id
                            // attribute equal to the conditional parameter id and text exactly
                            // equal, case-sensitively, to its ParameterValue.
                            if (measure.Descendants(MStructure.Parameter.ToString()).FirstOrDefault(x => x.Attribute(MStructure.Id.ToString()).Value == condition.ConditionalParameter.ParameterId.ToString() && x.Value == condition.ConditionalParameter.ParameterValue) != null)
                            {
                                // Takes the text of the first Result descendant whose Id matches
                                // the output id; the explicit string conversion of a missing
                                // element gives null, so a null entry can be added and later
                                // returned as the value.
                                list.Add((string)measure.Descendants(MStructure.Result.ToString()).FirstOrDefault(x => x.Attribute(MStructure.Id.ToString()).Value == condition.OutputType.OutputId.ToString()));
                            }
                        }
                    }
                }
            }

            // The first condition in coll and the first qualifying measurement in document order
            // win; later matches are ignored.
            if (list.Count > 0)
            {
                WizardRowData result = new WizardRowData();
                result.Key = wizardParameterId;
                result.RowDataValue = list[0];

                return result;
            }

            // Null rather than an empty row when nothing matched.
            return null;
        }

        /// <summary>
        /// Gets the parameter values of the measurements of the given function.
        /// </summary>
        public static List<RowDataValueObject> GetRowDataValueObject(ITreeViewData tvData, Int32 functionID, Int32? parameterId)
        {
            // Delegates with a null resultId to the four-argument overload, which builds the rows.
            return GetRowDataValueObject(tvData, functionID, parameterId, null);
        }

        /// <summary>
        /// Gets the row data value object.
        /// </summary>
        /// <param name="tvData">The tv data.</param>
        /// <param name="functionID">The function ID.</param>
        /// <param name="parameterId">The parameter id.</param>
        /// <param name="resultId">The result id.</param>
        /// <returns></returns>
        public static List<RowDataValueObject> GetRowDataValueObject(ITreeViewData tvData, Int32 functionID, Int32? parameterId, Int32? resultId)
        {
            RowDataValueObject resultRowDataValueObject = null;

            List<RowDataValueObject> resultList = new List<RowDataValueObject>();

            // A missing child list is reported as ArgumentNullException on tvData itself.
            if (tvData.Childreen == null)
            {
                throw new ArgumentNullException("tvData");
            }

            // Only TVDMeasurement children whose Function equals functionID are kept; the is test
            // skips other node types before the cast.
            var measurements = from measurement in tvData.Childreen
                               where measurement is TVDMeasurement && ((TVDMeasurement)measurement).Function == functionID
                               select measurement;

            foreach (var measurement in measurements)
            {
                // A fresh object per measurement, carrying the requested ids and the source node,
                // which AddInstruments later uses to reach the instrument.
                resultRowDataValueObject = new RowDataValueObject();
                resultRowDataValueObject.FunctionId = functionID;
                resultRowDataValueObject.ParameterId = parameterId;
                resultRowDataValueObject.ResultId = resultId;
                resultRowDataValueObject.Measurement = measurement;

                if (parameterId != null)
                {
                    // The first MeasurementParameter descendant whose Id attribute equals
                    // parameterId is passed to SetValue; a missing one converts to null.
                    resultRowDataValueObject.SetValue((string)measurement.Element
                        .Descendants(MStructure.MeasurementParameter.ToString()).FirstOrDefault(x => x.Attribute(MStructure.Id.ToString()).Value == parameterId.ToString()));
                }

                // The first Result descendant with a matching Id attribute supplies both the value
                // and the status.
                var ve = measurement.Element
                        .Descendants(MStructure.Result.ToString()).FirstOrDefault(x => x.Attribute(MStructure.Id.ToString()).Value == resultId.ToString());

                if (ve != null)
                {
                    resultRowDataValueObject.ResultValue = (string)ve.Element(MStructure.Value.ToString());

                    Status status;
                    // Status is set only when the Status element's text parses as a Status name or
                    // number; if it is missing or unparsable, the property is left as constructed.
                    if (Enum.TryParse((string)ve.Element(MStructure.Status.ToString()), out status))
                    {
                        resultRowDataValueObject.Status = status;
                    }
                }

                // Rows where neither ResultValue nor ParameterValue has text are dropped, so the
                // list can be shorter than the number of matching measurements, or empty.
                if (!String.IsNullOrEmpty(resultRowDataValueObject.ResultValue) || !String.IsNullOrEmpty(resultRowDataValueObject.ParameterValue))
                {
                    resultList.Add(resultRowDataValueObject);
                }
            }

            return resultList;
        }

        /// <summary>
        /// Rows the value of the data.
        /// </summary>
        /// <param name="tvData">The tv data.</param>
        /// <param name="functionID">The function ID.</param>
        /// <param name="parameterId">The parameter id.</param>
        /// <param name="resultId">The result id.</param>
        /// <param name="aditionResultId">The adition result id.</param>
        /// <returns></returns>
        public static List<RowDataValueObject> GetRowDataValueObject(ITreeViewData tvData, Int32 functionID, Int32? parameterId, Int32? resultId, Int32? aditionResultId)
        {
            RowDataValueObject resultRowDataValueObject = null;

            List<RowDataValueObject> resultList = new List<RowDataValueObject>();

            if (tvData.Childreen == null)
            {
                throw new ArgumentNullException("tvData");
            }

            var measurements = from measurement in tvData.Childreen
                               where measurement is TVDMeasurement && ((TVDMeasurement)measurement).Function == functionID
                               select measurement;

            foreach (var measurement in measurements)
            {
                resultRowDataValueObject = new RowDataValueObject();
                resultRowDataValueObject.FunctionId = functionID;
                resultRowDataValueObject.ParameterId = parameterId;
                resultRowDataValueObject.ResultId = resultId;
                resultRowDataValueObject.AdditionResultId = aditionResultId;
                resultRowDataValueObject.Measurement = measurement;

                if (parameterId != null)
                {
                    resultRowDataValueObject.SetValue((string)measurement.Element
                        .Descendants(MStructure.MeasurementParameter.ToString()).FirstOrDefault(x => x.Attribute(MStructure.Id.ToString()).Value == parameterId.ToString()));
                }

                var ve = measurement.Element
                        .Descendants(MStructure.Result.ToString()).FirstOrDefault(x => x.Attribute(MStructure.Id.ToString()).Value == resultId.ToString());

                if (ve != null)
                {
                    resultRowDataValueObject.ResultValue = (string)ve.Element(MStructure.Value.ToString());

                    Status status;
                    if (Enum.TryParse((string)ve.Element(MStructure.Status.ToString()), out status))
                    {
                        resultRowDataValueObject.Status = status;
                    }
                }

                // Compared with the four-argument overload, this is a second Result lookup.
                // AditionResultValue is filled when found, but it plays no part in the keep test
                // below.
                var aditionResult = measurement.Element
                        .Descendants(MStructure.Result.ToString()).FirstOrDefault(x => x.Attribute(MStructure.Id.ToString()).Value == aditionResultId.ToString());

                if (aditionResult != null)
                {
                    resultRowDataValueObject.AditionResultValue = (string)aditionResult.Element(MStructure.Value.ToString());
                }

                if (!String.IsNullOrEmpty(resultRowDataValueObject.ResultValue) || !String.IsNullOrEmpty(resultRowDataValueObject.ParameterValue))
                {
                    resultList.Add(resultRowDataValueObject);
                }
            }

            return resultList;
        }

        /// <summary>
        /// Rows the value of the data.
        /// </summary>
        /// <param name="tvData">The tv data.</param>
        /// <param name="functionID">The function ID.</param>
        /// <param name="parameterId">The parameter id.</param>
        /// <param name="resultId">The result id.</param>
        /// <param name="aditionResultId">The adition result id.</param>
        /// <param name="aditionParameterId">The adition parameter id.</param>
        /// <returns></returns>
        public static List<RowDataValueObject> GetRowDataValueObject(ITreeViewData tvData, Int32 functionID, Int32? parameterId, Int32? resultId, Int32? aditionResultId, Int32? aditionParameterId)
        {
            RowDataValueObject resultRowDataValueObject = null;

            List<RowDataValueObject> resultList = new List<RowDataValueObject>();

            if (tvData.Childreen == null)
            {
                throw new ArgumentNullException("tvData");
            }

            var measurements = from measurement in tvData.Childreen
                               where measurement is TVDMeasurement && ((TVDMeasurement)measurement).Function == functionID
                               select measurement;

            foreach (var measurement in measurements)
            {
                resultRowDataValueObject = new RowDataValueObject();
                resultRowDataValueObject.FunctionId = functionID;
                resultRowDataValueObject.ParameterId = parameterId;
                resultRowDataValueObject.AdditionParameterId = aditionParameterId;
                resultRowDataValueObject.ResultId = resultId;
                resultRowDataValueObject.AdditionResultId = aditionResultId;
                resultRowDataValueObject.Measurement = measurement;

                if (parameterId != null)
                {
                    resultRowDataValueObject.SetValue((string)measurement.Element
                        .Descendants(MStructure.MeasurementParameter.ToString()).FirstOrDefault(x => x.Attribute(MStructure.Id.ToString()).Value == parameterId.ToString()));
                }

                // A second parameter lookup by aditionParameterId goes through SetAdditionValue.
                // Like the addition result, it does not decide whether the row is kept.
                if (aditionParameterId != null)
                {
                    resultRowDataValueObject.SetAdditionValue((string)measurement.Element
                        .Descendants(MStructure.MeasurementParameter.ToString()).FirstOrDefault(x => x.Attribute(MStructure.Id.ToString()).Value == aditionParameterId.ToString()));
                }

                var ve = measurement.Element
                        .Descendants(MStructure.Result.ToString()).FirstOrDefault(x => x.Attribute(MStructure.Id.ToString()).Value == resultId.ToString());

                if (ve != null)
                {
                    resultRowDataValueObject.ResultValue = (string)ve.Element(MStructure.Value.ToString());

                    Status status;
                    if (Enum.TryParse((string)ve.Element(MStructure.Status.ToString()), out status))
                    {
                        resultRowDataValueObject.Status = status;
                    }
                }

                var aditionResult = measurement.Element
                        .Descendants(MStructure.Result.ToString()).FirstOrDefault(x => x.Attribute(MStructure.Id.ToString()).Value == aditionResultId.ToString());

                if (aditionResult != null)
                {
                    resultRowDataValueObject.AditionResultValue = (string)aditionResult.Element(MStructure.Value.ToString());
                }

                if (!String.IsNullOrEmpty(resultRowDataValueObject.ResultValue) || !String.IsNullOrEmpty(resultRowDataValueObject.ParameterValue))
                {
                    resultList.Add(resultRowDataValueObject);
                }
            }

            return resultList;
        }

        /// <summary>
        /// Gets the row data value objects and adds the instruments that made their measurements to
        /// instruments, each once.
        /// </summary>
        public static List<RowDataValueObject> GetRowDataValueObject(ITreeViewData tvData, Int32 functionID, Int32? parameterId, Int32? resultId, ref Manager.Database.GUIDataHelper.Instruments instruments)
        {
            // Rows are built first and instruments are taken from the finished list, so only
            // measurements that produced a kept row contribute an instrument.
            List<RowDataValueObject> resultList = GetRowDataValueObject(tvData, functionID, parameterId, resultId);
            AddInstruments(resultList, instruments);
            return resultList;
        }

        /// <summary>
        /// Gets the row data value objects with an addition result and adds the instruments that
        /// made their measurements to instruments, each once.
        /// </summary>
        public static List<RowDataValueObject> GetRowDataValueObject(ITreeViewData tvData, Int32 functionID, Int32? parameterId, Int32? resultId, Int32? aditionResultId, ref Manager.Database.GUIDataHelper.Instruments instruments)
        {
            List<RowDataValueObject> resultList = GetRowDataValueObject(tvData, functionID, parameterId, resultId, aditionResultId);
            AddInstruments(resultList, instruments);
            return resultList;
        }

        private static void AddInstruments(List<RowDataValueObject> rows, Manager.Database.GUIDataHelper.Instruments instruments)
        {
            foreach (RowDataValueObject row in rows)
            {
                // Rows whose measurement reports no instrument are skipped. An instrument whose
                // GuId is already in the collection, including one from an earlier call, is not
                // added again. Example: rows measured by instruments with GuIds A, A, B add A once
                // and B once.
                Manager.Database.GUIDataHelper.Instrument instrument = row.Measurement.GetInstrumentInfo();
                if (instrument != null && !instruments.Any(i => i.GuId == instrument.GuId))
                {
                    instruments.Add(instrument);
                }
            }
        }

        /// <summary>
        /// Merges the data of loadedWizardData to the newCreatedWizardData.
        /// </summary>
        /// <param name="reportName">Name of the report.</param>
        /// <param name="loadedWizardData">The loaded wizard data.</param>
        /// <param name="newCreatedWizardData">The new created wizard data.</param>
        /// <returns>The merged wizard data.</returns>
        /// <exception cref="System.Exception"></exception>
        public static WizardData MergeWizardData(String reportName, WizardData loadedWizardData, WizardData newCreatedWizardData)
        {
            try
            {
                // 为新创建Wizard 搜索和之前wizard配对的必填内容
                foreach (IWizardObject item in newCreatedWizardData.WizardStructureObjectList)
                {
                    // Objects are paired by Id. New objects without a loaded counterpart stay as
                    // they are, and loaded objects that are absent from the new data are not
                    // carried over.
                    IWizardObject itemLoaded = loadedWizardData.WizardStructureObjectList.FirstOrDefault(x => x.Id == item.Id);
                    if (itemLoaded != null)
                    {
                        if (item is WizardStructureObject)
                        {
                            // If the loaded counterpart is not a WizardStructureObject, the as
                            // cast gives null and MergeData throws, which surfaces through the
                            // wrapper below.
                            MergeData(item as WizardStructureObject, itemLoaded as WizardStructureObject);
                        }
                        else
                        {
                            // Any other kind of new object that has a counterpart stops the whole
                            // merge. Objects merged before it keep their changes, because the data
                            // is modified in place.
                            throw new NotSupportedException("Merge WizardGroup is Not Implemented.");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Every failure, including the NotSupportedException, reaches the caller as a
                // plain Exception with the original as InnerException.
                throw new Exception("MergeData", ex);
            }
            // The same instance that was passed in, now holding the merged data.
            return newCreatedWizardData;
        }

        /// <summary>
        /// Merges the tempalate and wizard data.
        /// </summary>
        /// <param name="templateWizardData">The template wizard data.</param>
        /// <param name="newCreatedWizardData">The new created wizard data.</param>
        /// <returns></returns>
        /// <exception cref="Exception"></exception>
        public static WizardData MergeTempalateAndWizardData(WizardData templateWizardData, WizardData newCreatedWizardData)
        {
            // A template only applies to data with the same certificate name. String.Compare here
            // is case-sensitive, so names that differ only in case are rejected.
            if (String.Compare(templateWizardData.Header.CertificateName, newCreatedWizardData.Header.CertificateName) != 0)
            {
                // Thrown before the try block, so it reaches the caller as WizardMergingException
                // unwrapped and carries the template data.
                throw new WData.Wizard.Exceptions.WizardMergingException(String.Concat(new WData.Wizard.Exceptions.WizardMergingException(), templateWizardData.Header.CertificateName, newCreatedWizardData.Header.CertificateName), templateWizardData);
            }

            try
            {
                // 为新创建Wizard 搜索和之前wizard配对的内容
                foreach (IWizardObject obj in newCreatedWizardData.WizardStructureObjectList)
                {
                    // Pairs by ObjectType rather than Id, taking the first template object of that
                    // type; several new objects of one type all merge from that same template
                    // object.
                    IWizardObject foundation = templateWizardData.WizardStructureObjectList.FirstOrDefault(x => x.ObjectType == obj.ObjectType);
                    if (foundation != null)
                    {
                        if (obj is WizardStructureObject)
                        {
                            MergeData(obj as WizardStructureObject, foundation as WizardStructureObject);
                        }
                        else
                        {
                            throw new NotSupportedException("Merge WizardGroup is Not Implemented.");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // As in MergeWizardData, failures are wrapped with the original as InnerException.
                throw new Exception("Failed at merging", ex);
            }
            return newCreatedWizardData;
        }

        private static void MergeData(WizardStructureObject recipiant, WizardStructureObject doner)
        {
            try
            {
                // Stored data is matched by ObjectName. Donor items whose name the recipient
                // already has are skipped, so the recipient's values win.
                foreach (StoredData item in doner.Structure.StructuredDatas)
                {
                    if (recipiant.Structure.StructuredDatas.FirstOrDefault(x => x.ObjectName == item.ObjectName) == null)
                    {
                        // The donor's own StoredData instance is marked read-only and then shared
                        // by both lists, so the donor also sees Editable become false.
                        item.Editable = false;

                        recipiant.Structure.StructuredDatas.Add(item);
                    }
                }

                // 先添加主表
                var doTables = doner.Structure.Tables.Where(x => x.TableId > 0);

                // Only tables with a positive TableId are merged; the donor's other tables are
                // ignored.
                foreach (var doTable in doTables)
                {
                    var recTable = recipiant.Structure.Tables.FirstOrDefault(x => x.TableId == doTable.TableId);

                    if (recTable == null)//如果主表处没有与doner对应的table，则新添加一个
                    {
                        recTable = new WizardTable(doTable.TableId);
                        // A missing table is created from the donor's schema. DataTable.Clone
                        // copies structure and constraints but no rows, and the Merge that follows
                        // supplies the rows.
                        recTable.Table = doTable.Table.Clone();

                        recipiant.Structure.Tables.Add(recTable);
                    }

                    // 为主表合并行
                    recTable.Table.Merge(doTable.Table);
                    // Merge updates rows that match on the primary key and appends the rest.
                    // AcceptChanges then marks every row Unchanged, which SetAdded below requires,
                    // since it throws for rows in any other state.
                    recTable.Table.AcceptChanges();
                }

                // Same filter as the first pass, so this pass visits exactly the tables just
                // merged, and the lookup below always finds a recipient table.
                var doordTables = doner.Structure.Tables.Where(x => x.TableId > 0);

                // 再处理域表
                foreach (var doTable in doordTables)
                {
                    var recTable = recipiant.Structure.Tables.FirstOrDefault(x => x.TableId == doTable.TableId);

                    foreach (DataRow item in recTable.Table.Rows)
                    {
                        // A row counts as filled when any column after the first has non-empty
                        // text, and DBNull reads as empty. Example: a row (3, "", DBNull) stays
                        // Unchanged, while (3, "", "5") becomes Added.
                        if (item.ItemArray.Skip(1).Any(x => !String.IsNullOrEmpty(x.ToString())))
                        {
                            // RowState becomes Added, so change tracking such as GetChanges treats
                            // the row as new rather than unchanged.
                            item.SetAdded();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}

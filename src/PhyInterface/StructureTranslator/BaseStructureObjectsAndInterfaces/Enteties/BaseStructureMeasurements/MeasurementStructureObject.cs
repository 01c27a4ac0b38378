/*
 * Builds the XML for one measurement from its base Measurement and from the results and limits the
 * caller supplies. The constructor loads the measurement by id, prepares a de-duplicated list of
 * its parameters, and creates empty collections for results, sub-results, their limits and graphs.
 * AddResult must be called before AddLimit, because AddLimit attaches each limit to result objects
 * that are already stored. ToXml then writes the parameters that received values, then results and
 * sub-results, then limits, and records the measurement's instrument in a list the caller shares
 * across calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using InterLayer;
using InterLayer.Common.Statuses;
using InterLayer.Measurements.DataSets.Measurement;
using InterLayer.Measurements.DataSets.Parameter;
using PhyInterface.BaseStructures;
using PhyInterface.StructureTranslator.BaseStructureObjectsAndInterfaces.Enteties.BaseStructureCommon;

namespace PhyInterface.StructureTranslator.BaseStructureObjectsAndInterfaces.Enteties.BaseStructureMeasurements
{
    public class MeasurementStructureObject : StructureBaseCommon<Measurement>
    {
        public string MeasurementId { get; private set; }
        public string GuId { get; private set; }
        public string Name { get; set; }
        public StructureInstrument Instrument { get; set; }
        public GeneralStatus Status { get; set; }
        public MeasurementParameterStructureObjects MeasurementParameters { get; private set; }
        public MeasurementResultStructureObjects ResultStructureObjects { get; private set; }
        public MeasurementResultStructureObjects SubResultStructureObjects { get; private set; }
        public MeasurementLimitStructureObjects ResultLimitStructureObjects { get; private set; }
        public MeasurementLimitStructureObjects SubResultLimitStructureObjects { get; private set; }
        public MeasurementGraphsStructureObjects MeasurementGraphs { get; private set; }
        /// <summary>
        /// guid becomes the Id attribute of the M element, while baseObjectId selects the
        /// Measurement whose parameters, results and limits drive the rest of the object.
        /// </summary>
        public MeasurementStructureObject(string guid, int baseObjectId)
        {
            var baseObject = InterLayer.InterLayer.IntLayer.Measurements.GetById(baseObjectId);
            if(baseObject==null)
                throw new Exception("Implementation Exception: parameter NotFound");

            MeasurementParameters = new MeasurementParameterStructureObjects();
            // The loop works on the local baseObject, because BaseObject is only assigned after
            // the loop ends.
            foreach(var dataBaseBaseObjectParameter in baseObject.Parameters)
            {
                // A parameter whose Id is already in the list is traced and skipped, and its
                // pointer target and child parameters are not examined for that occurrence; this
                // keeps every Id in the list unique.
                if (MeasurementParameters.Any(x => x.BaseObject.Id == dataBaseBaseObjectParameter.Id))
                {
                    TraceAndConsoleHelper.TraceAndConsoleHelper.TraceWriteLine("MeasurementParameters allready contains element with baseId = {0}", dataBaseBaseObjectParameter.Id);
                    continue;
                }
                                
                MeasurementParameters.Add(new MeasurementParameterStructureObject(dataBaseBaseObjectParameter));
                // The parameter this one points to also gets its own entry, unless an entry with
                // that Id already exists.
                if(dataBaseBaseObjectParameter.ParameterPointer!=null &&
                   MeasurementParameters.All(x => x.BaseObject.Id != dataBaseBaseObjectParameter.ParameterPointer.Id))
                    MeasurementParameters.Add(new MeasurementParameterStructureObject(dataBaseBaseObjectParameter.ParameterPointer));

                // Each child value whose DataParameterChild is a MeasurementParameter adds that
                // parameter once as well; child values of other types are ignored.
                foreach (var value in dataBaseBaseObjectParameter.Values)
                    if (value.DataParameterChild is MeasurementParameter &&
                        MeasurementParameters.All(
                            x => x.BaseObject.Id != ((MeasurementParameter)value.DataParameterChild).Id))
                    {
                        MeasurementParameters.Add(new MeasurementParameterStructureObject((MeasurementParameter)value.DataParameterChild));
                    }
            }

            BaseObject = baseObject;
            Status = new GeneralStatus(GenStatus.Normal);
            GuId = guid;

            ResultStructureObjects = new MeasurementResultStructureObjects();
            SubResultStructureObjects = new MeasurementResultStructureObjects();
            ResultLimitStructureObjects = new MeasurementLimitStructureObjects();
            SubResultLimitStructureObjects = new MeasurementLimitStructureObjects();
            MeasurementGraphs = new MeasurementGraphsStructureObjects();
        }

        public void AddResult(MeasurementResultStructureObject result)
        {
            // Results is checked first, so an id present in both Results and SubResults goes to
            // ResultStructureObjects; an id found in neither list throws.
            if (BaseObject.Results.Any(x => x.Id == result.BaseObject.Id))
            {
                ResultStructureObjects.Add(result);
                return;
            }
            if (BaseObject.SubResults.Any(x => x.Id == result.BaseObject.Id))
            {
                SubResultStructureObjects.Add(result);
                return;
            }

            throw new Exception(string.Format("Result: Id:{0}-{1} not Found anywhere!", result.BaseObject.Id, result.BaseObject.Name));
        }

        public void AddLimit(MeasurementLimitStructureObject limit)
        {
            // Limits are matched on ResultLimitId, and each matching entry names, through
            // source.Result, the result the limit applies to.
            if (BaseObject.ResultLimits.Any(x => x.ResultLimitId == limit.BaseObject.Id))
            {
                foreach (
                    var source in
                        BaseObject.ResultLimits.Where(x => x.ResultLimitId == limit.BaseObject.Id).ToArray())
                {
                    // SingleOrDefault throws if two stored results share that Id. A result that
                    // has not been added yet yields null, so the limit is still stored but is
                    // linked to nothing.
                    var resultToAddLimit =
                        ResultStructureObjects.SingleOrDefault(x => x.BaseObject.Id == source.Result.Id);
                    if (resultToAddLimit != null)
                        resultToAddLimit.LinkedLimits.Add(limit);
                }

                ResultLimitStructureObjects.Add(limit);
                return;
            }

            // Sub-result limits follow the same steps against SubResultStructureObjects.
            if (BaseObject.SubResultLimits.Any(x => x.ResultLimitId == limit.BaseObject.Id))
            {
                foreach (
                    var source in
                        BaseObject.SubResultLimits.Where(x => x.ResultLimitId == limit.BaseObject.Id).ToArray())
                {
                    var resultToAddLimit =
                        SubResultStructureObjects.SingleOrDefault(x => x.BaseObject.Id == source.Result.Id);
                    if (resultToAddLimit != null)
                        resultToAddLimit.LinkedLimits.Add(limit);
                }

                SubResultLimitStructureObjects.Add(limit);
                return;
            }

            throw new Exception(string.Format("Limit Id:{0}-{1} not Found anywhere!", limit.BaseObject.Id, limit.BaseObject.Name));
        }
        
        /// <summary>
        /// instruments is an output list shared by the caller. Each measurement adds its instrument
        /// only if no entry with the same GuId is already present, so several measurements can
        /// refer to one instrument.
        /// </summary>
        public XElement ToXml(List<StructureInstrument> instruments)
        {
            var measurementXml = new XElement("M");
            measurementXml.Add(new XAttribute("Id", GuId));
            measurementXml.Add(new XElement("MID", BaseObject.Id));
            // A null Name produces an empty N element.
            measurementXml.Add(new XElement("N", Name));
            if (Instrument != null)
            {
                measurementXml.Add(new XAttribute("IGuId", Instrument.GuId));
                if (instruments.All(x => x.GuId != Instrument.GuId))
                    instruments.Add(Instrument);
            }

            var parametersXml = new XElement("MPs");
            measurementXml.Add(parametersXml);
            foreach (var parameter in MeasurementParameters)
            {
                // Only parameters that received at least one value through addValue or addValues
                // are written.
                if(parameter.IsSet)
                    parametersXml.Add(parameter.ToXml());
            }
            
            var resultsXml = new XElement("Rs");
            measurementXml.Add(resultsXml);
            foreach (var result in ResultStructureObjects)
            {
                // A result without a value returns null from ToXml and Add drops it, so Rs can end
                // up empty.
                resultsXml.Add(result.ToXml());
            }
            foreach (var result in SubResultStructureObjects)
            {
                resultsXml.Add(result.ToXml());
            }

            var limitsXml = new XElement("Ls");
            measurementXml.Add(limitsXml);
            foreach (var limit in ResultLimitStructureObjects)
            {
                limitsXml.Add(limit.ToXml());
            }
            foreach (var limit in SubResultLimitStructureObjects)
            {
                limitsXml.Add(limit.ToXml());
            }

            measurementXml.Add(new XElement("S", ((int) Status.Value).ToString()));

            return measurementXml;
        }

        /// <summary>
        /// MeasurementId is only stored here, and ToXml does not write it.
        /// </summary>
        public void SetMeasurementId(string id)
        {
            MeasurementId = id;
        }
    }


    [Serializable]
    public class MeasurementStructureObjects : List<MeasurementStructureObject>
    {
        public MeasurementStructureObjects()
            : base()
        {
        }
    }
    
}

/*
 * Wraps one MeasurementParameter so values can be attached to it and written as an MP element. The
 * parameter is either passed in directly or looked up by id in
 * InterLayer.InterLayer.IntLayer.MeasurementParameters. Both constructors throw when no parameter
 * is available, so BaseObject is never null when ToXml reads its Id. The list type only gives each
 * measurement a named collection of these objects.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using InterLayer;
using InterLayer.Measurements.DataSets.Parameter;
using PhyInterface.StructureTranslator.BaseStructureObjectsAndInterfaces.Enteties.BaseStructureCommon;

namespace PhyInterface.StructureTranslator.BaseStructureObjectsAndInterfaces.Enteties.BaseStructureMeasurements
{
    public class MeasurementParameterStructureObject : BaseParameterStructureObject<MeasurementParameter>
    {
        public MeasurementParameterStructureObject(int baseObjectId)
        {
            var baseObject = InterLayer.InterLayer.IntLayer.MeasurementParameters.GetById(baseObjectId);
            if (baseObject == null)
                throw new Exception("Implementation Exception: parameter NotFound");
            BaseObject = baseObject;
        }

        public MeasurementParameterStructureObject(MeasurementParameter parameter)
        {
            if (parameter == null)
                throw new Exception("Implementation Exception: parameter NotFound");
            BaseObject = parameter;
        }

        public XElement ToXml()
        {
            return ToXml("MP");
        }
    }

    public class MeasurementParameterStructureObjects : List<MeasurementParameterStructureObject>
    {
        public MeasurementParameterStructureObjects()
            : base()
        {
        }
    }
    
}

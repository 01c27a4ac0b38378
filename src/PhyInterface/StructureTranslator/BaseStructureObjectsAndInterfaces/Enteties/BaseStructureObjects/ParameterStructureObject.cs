/*
 * Wraps one database parameter as a structure-level parameter object; the parameter is either
 * passed in or looked up through IntLayer.DbParameters, and every constructor throws if it is
 * missing. Custom serialization keeps only the parameter's Id under "BaseObject.Id" plus public
 * properties by name. Deserializing reloads the parameter from the database layer and then
 * restores those properties by reflection. ParameterStructureObjects is the serializable list in
 * which StructureObject keeps one entry per base-object parameter.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using InterLayer.DBParameters.DataSets.DataBaseParameters;
using System.Runtime.Serialization;
using static InterLayer.InterLayer;
using System.Reflection;
using PhyInterface.BaseStructures;
using PhyInterface.StructureTranslator.BaseStructureObjectsAndInterfaces.Enteties.BaseStructureCommon;

namespace PhyInterface.StructureTranslator.BaseStructureObjectsAndInterfaces.Enteties.BaseStructureObjects
{
    [Serializable]
    public class ParameterStructureObject : BaseParameterStructureObject<DataBaseParameter>, ISerializable
    {
        public ParameterStructureObject(Int32 baseObjectId)
        {
            DataBaseParameter dbParameter = IntLayer.DbParameters.GetById(baseObjectId);
            if (dbParameter == null)
            {
                throw new Exception("Implementation Exception: dbParameterNotFound");
            }

            this.BaseObject = dbParameter;
        }

        public ParameterStructureObject(DataBaseParameter dbParameter)
        {
            if (dbParameter == null)
            {
                throw new Exception("Implementation Exception: dbParameterNotFound");
            }

            this.BaseObject = dbParameter;
        }

        #region ISerializable Members
        public ParameterStructureObject(SerializationInfo info, StreamingContext context)
        {
            // The base object must be reloaded before the loop because the property filter calls
            // GetType on it; an id no longer present in the database layer throws here.
            Int32 baseObjId = (Int32)info.GetValue("BaseObject.Id", typeof(Int32));
            this.BaseObject = IntLayer.DbParameters.GetById(baseObjId);
            if (this.BaseObject == null)
            {
                throw new Exception("Implementation Exception: dbParameterNotFound");
            }

            // deserialize other properties
            List<PropertyInfo> publicProperties = new List<PropertyInfo>(this.GetType().GetProperties());
            foreach (PropertyInfo property in publicProperties)
            {
                // Skips any property whose declaring type is the base object's runtime type; every
                // other public property is read back by name, so it needs a matching entry written
                // by GetObjectData or GetValue throws.
                if (property.DeclaringType != this.BaseObject.GetType())
                {
                    property.SetValue(this, info.GetValue(property.Name, typeof(object)), null);
                }
            }
        }

        public XElement ToXml()
        {
            // Delegates to the ToXml overload that takes an element name, passing the
            // single-parameter element name.
            return this.ToXml(PadfXml.PadfXmlElemts.BASE_ELEMENT_PARAMETER);
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }

            List<PropertyInfo> publicProperties = new List<PropertyInfo>(this.GetType().GetProperties());
            foreach (PropertyInfo property in publicProperties)
            {
                if (property.DeclaringType != this.BaseObject.GetType())
                {
                    Object value = property.GetValue(this, null);
                    info.AddValue(property.Name, value);
                }
            }

            // Only the id is stored for the base object; the deserialization constructor looks the
            // parameter up again from it.
            info.AddValue("BaseObject.Id", this.BaseObject.Id);
        }
        #endregion
    }

    [Serializable]
    public class ParameterStructureObjects : List<ParameterStructureObject>
    {
        public ParameterStructureObjects()
        {
        }
    }   
}

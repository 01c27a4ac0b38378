/*
 * Holds one parameter's values as a list of attribute-id and value pairs and converts them to and
 * from XML. Every constructor chains to the parameterless one so that Values exists.
 * SetParameterDefinition then adds one empty slot per definition node. Values read from an XML
 * entry or copied from another instance fill only slots whose AttributeId already exists, so
 * attributes the definition lacks are dropped. ToXML builds a new element on each call, and
 * ToString joins selected values for display.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using App.Holders;
using InterLayer.Common.CommonSimpleNodes;
using InterLayer.DBParameters.DataSets.DataBaseParameters;
using Manager.Util;

namespace Manager.Database.StructureDefinition.Parameters
{
    [System.ComponentModel.TypeConverter(typeof(ExpandableGenericValueConverter))]
    public class GenericValueParameter
    {
        /// <summary>
        /// Holds the client entry passed to the XML constructor; each ToXML call replaces it with
        /// the element it builds.
        /// </summary>
        private XElement _xml;

        public GenericValueParameter()
        {
            // Values has to exist before SetParameterDefinition adds slots to it.
            this.Values = new GenericValueCollection();
        }

        public GenericValueParameter(XElement clientEntry)
            : this()
        {
            // A missing ParameterId child or a non-numeric value throws here, outside the try
            // block below.
            this.ParameterId =
               Convert.ToInt32(clientEntry.Element(MStructure.ParameterId).Value);
            // When no database parameter matches, the instance keeps only ParameterId and an empty
            // Values.
            DataBaseParameter dbParameter = DatabaseInterface.Instance.Get_DataBaseParameters().FirstOrDefault(x => x.ID == this.ParameterId);

            if (dbParameter != null)
            {
                int attributeId;
                this.SetParameterDefinition(dbParameter);
                try
                {
                    this._xml = clientEntry;
                    foreach (XElement value in clientEntry.Elements())
                    {
                        // Every child except ParameterId must carry an AttributeID attribute. A
                        // missing one throws into the catch below, and values filled before that
                        // point stay set.
                        if (value.Name.ToString() != MStructure.ParameterId)
                        {
                            if (int.TryParse(value.Attribute(MStructure.AttributeID).Value, out attributeId))
                            {
                                // Only attributes created from the definition are filled. For
                                // example, a child with AttributeID 7 is ignored unless a
                                // definition node has ID 7.
                                GenericValue gv = this.Values.FirstOrDefault(x =>
                                          x.AttributeId == attributeId);
                                if (gv != null)
                                {
                                    gv.Value = value.Value;
                                }
                            }
                        }

                    }
                }
                catch
                {
                    MessageBox.Show(clientEntry + "Generic Parameter error definition");
                }
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public GenericValueParameter(InterLayer.DBParameters.DataSets.DataBaseParameters.DataBaseParameter databaseParameter)
            : this()
        {
            this.SetParameterDefinition(databaseParameter);
        }

        public GenericValueParameter(object selectedAffiliationFromFileRow)
            :this()
        {
             GenericValue foundValue=null;
            // Any other argument type leaves the instance with no definition, ParameterId 0 and an
            // empty Values.
            if (selectedAffiliationFromFileRow is GenericValueParameter)
            {
                // The source's definition rebuilds fresh slots here; only the string values are
                // then copied across.
                this.SetParameterDefinition((selectedAffiliationFromFileRow as GenericValueParameter).ParameterDefinition);
                foreach (GenericValue parameter in (selectedAffiliationFromFileRow as GenericValueParameter).Values)
                {
                     foundValue =
                   this.Values.FirstOrDefault(x => x.AttributeId == parameter.AttributeId);
             if (foundValue != null)
             {
                       foundValue.Value = parameter.Value;
             }
                   
                }
            }
        }

        public InterLayer.DBParameters.DataSets.DataBaseParameters.DataBaseParameter ParameterDefinition { get; set; }

        public GenericValueParameterType GVType { get; set; }
        public GenericValueCollection Values
        {
            get;
            set;
        }

        /// <summary>
        /// Set the ParameterDefinition
        /// </summary>
        private void SetParameterDefinition(DataBaseParameter databaseParameter)
        {
            this.ParameterId = Convert.ToInt32(databaseParameter.ID);
            this.ParameterDefinition = databaseParameter;
            foreach (SimpleNode node in databaseParameter.GenericValueDefinition)
            {
                // Slots start as empty strings, and ToXML omits them until a value is set.
                this.Values.Add(new GenericValue(node.ID, ""));
            }
        }

        public string Id { get; set; }


        public int ParameterId { get; set; }

        public XElement ToXML(bool isDefaultValue)
        {
            _xml = new XElement(
              MStructure.GenericValue,
                 new XAttribute(MStructure.GenericValueType, MStructure.AffiliationFromFile));
            // The XML constructor reads this ParameterId child, so only output written with
            // isDefaultValue true carries it.
            if (isDefaultValue)
            {
                _xml.SetElementValue(MStructure.ParameterId, this.ParameterId);

            }

            foreach (GenericValue value in this.Values)
            {
                // Empty values are skipped. For example, three slots with one filled produce a
                // single Value child.
                if (!string.IsNullOrEmpty(value.Value))
                {
                    XElement tempXml = _xml;
                    tempXml.Add(new XElement(MStructure.Value, value.Value, new XAttribute(MStructure.AttributeID, value.AttributeId)));
                }
            }
            return _xml;
        }

        public override string ToString()
        {
            if (this.Values != null)
            {
                // Index access below runs only when Count exceeds the first embedded threshold;
                // otherwise the result is an empty string.
                if (this.Values.Count > EmbeddedDataReader.ReadInt32(1580))
                {
                    if (!string.IsNullOrEmpty(this.Values[EmbeddedDataReader.ReadInt32(1584)].Value))
                    {
                        if (!string.IsNullOrEmpty(this.Values[EmbeddedDataReader.ReadInt32(1588)].Value))
                        {
                            // When both checked values are non-empty they are joined with "; ".
                            // Otherwise the return below concatenates two values with no
                            // separator.
                            return this.Values[EmbeddedDataReader.ReadInt32(1592)].Value + "; " + this.Values[EmbeddedDataReader.ReadInt32(1596)].Value;
                        }
                    }
                    return this.Values[EmbeddedDataReader.ReadInt32(1600)].Value + this.Values[EmbeddedDataReader.ReadInt32(1604)].Value;
                }
            }
            return "";
        }
    }
}

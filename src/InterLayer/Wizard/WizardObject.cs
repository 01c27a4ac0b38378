/*
 * A single building block of a checklist wizard. It can point to a database parameter and is
 * written to and read from a WizardObject XML element. Every constructor runs Init to set the
 * lookup-based defaults and empty region sets. LoadFromXml then overwrites properties for each
 * child element that is present, and ToXml writes the same element names that LoadFromXml reads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using InterLayer.BaseClasses;
using InterLayer.BaseClasses.Regions;
using InterLayer.Common;
using InterLayer.DBParameters.DataSets.DataBaseParameters;
using SmartHelpers.Randomizer;
using TraceAndConsoleHelper;
using static InterLayer.InterLayer;

namespace InterLayer.Wizard
{
    /// <summary>
    /// Build block for checker.
    /// </summary>
    public class WizardObject : DataSetsBaseObject<WizardObject>
    {
        /// <summary>
        /// Level and DataTypeString have no default beyond 0 and null. DataTypeString round-trips
        /// through the typeString element.
        /// </summary>
        public int Level { get; set; }
        public string DataTypeString { get; set; }

        public WizardReportObjectDataType WizarReportDataType { get; set; }

        public GlobalParameterDataType ParameterValueType { get; set; }//UI value

        public DataBaseParameter DBParameterPointer { get; set; }
        public BaseBuildingBlockSelectionMode SelectionMode { get; set; }
        internal DataBaseRegions InRegions { get; set; }
        internal DataBaseRegions NotInRegions { get; set; }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="id"></param>
        /// <param name="name"></param>
        public WizardObject(int id, string name)
            : base(id, name)
        {
            Init();
        }

        /// <summary>
        /// Constructor with parent
        /// </summary>
        /// <param name="id"></param>
        /// <param name="name"></param>
        /// <param name="parrent"></param>
        public WizardObject(int id, string name, WizardObject parrent)
            : base(id, name, parrent)
        {
            Init();
        }

        /// <summary>
        /// Constructor from xml
        /// </summary>
        /// <param name="element"></param>
        public WizardObject(XElement element)
            : base(element)
        {
            Init();
        }

        private void Init()
        {
            // Init runs after the base constructor in all three constructors, so these defaults
            // are set whether the object is built from an id and name or from XML.
            ReportDataTypeObject = IntLayer.WizardReportObjectEnhancedDataType.GetByName("UndefinedReportType");
            ParameterValueType = IntLayer.ParameterDataTypes.GetById(0);
            SelectionMode = BaseBuildingBlockSelectionMode.Single;
            InRegions = new DataBaseRegions();
            NotInRegions = new DataBaseRegions();
        }
        /// <summary>
        /// A missing child element leaves the matching property at its constructor value. The Id
        /// and Name attributes are handled by the base XML constructor.
        /// </summary>
        public static WizardObject LoadFromXml(XElement element)
        {
            WizardObject wizardObject = new WizardObject(element);

            //Children UI caption
            if (element.Element("Caption") != null)
            {
                wizardObject.Caption = element.Element("Caption").Value;
            }

            //Description
            if (element.Element("Description") != null)
            {
                wizardObject.Description = element.Element("Description").Value;
            }

            // The type string is copied as raw text without validation.
            if (element.Element("typeString") != null)
            {
                wizardObject.DataTypeString = element.Element("typeString").Value;
            }

            //get database pointer
            if (element.Element("parameterId") != null)
            {
                // Convert.ToInt32 throws FormatException when parameterId holds text that is not a
                // number. The pointer comes from the shared database parameter registry by that
                // id.
                int parId = Convert.ToInt32(element.Element("parameterId").Value);
                wizardObject.DBParameterPointer = IntLayer.DbParameters.GetById(parId);
            }

            if (element.Element("Childs") != null && element.Element("Childs").HasElements)
            {
                foreach (XElement wizardObjXElement in element.Element("Childs").Elements("WizardObject"))
                {
                    throw new NotImplementedException();
                }
            }
            return wizardObject;
        }
        internal XElement ToXml()
        {
            // The root element carries Id and Name as attributes, and the remaining data is added
            // as child elements.
            XElement xwizardObject = new XElement(
                "WizardObject",
                new XAttribute("Id", Id),
                new XAttribute("Name", Name)
                );

            //Children UI caption
            xwizardObject.Add(new XElement("Caption", Caption));
            // A null Caption or Description is written as an empty element and reads back as an
            // empty string, not as null.
            xwizardObject.Add(new XElement("Description", Description));
            xwizardObject.Add(new XElement("typeString", DataTypeString));
            xwizardObject.Add(new XElement("wizardReportDataType", new XAttribute("type", WizarReportDataType)));
            // parameterId is written only when a database parameter is linked, which matches
            // LoadFromXml treating the element as optional.
            if (DBParameterPointer != null)
            {
                xwizardObject.Add(new XElement("parameterId", DBParameterPointer.Id));
            }
            return xwizardObject;
        }
        public object ReportDataTypeObject { get; set; }
        public KeyValuePair<string, object> EnumerateResults()
        {
            throw new NotImplementedException("Še ni, bo pa...");
        }
    }
}

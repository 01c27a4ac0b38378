using System;
using System.ComponentModel;
using System.Linq;
using System.Xml.Linq;
using InterLayer.Common.Statuses;
using Manager.Database.Interfaces;
using Manager.Util;

namespace Manager.Database.GUIDataHelper
{
    /// <summary>
    /// Used for adding treeviewdata from files
    /// </summary>
    public partial class ListTreeViewData : BindingList<ITreeViewData>, INotifyPropertyChanged
    {
        /// <summary>
        /// Creates a new treeviewdata from xml and adds it to the list
        /// </summary>
        /// <param name="xElement"></param>
        /// <returns></returns>
        public ITreeViewData AddNew(XElement xElement, ITreeViewData parentObject, bool removeResultsdTag = false)
        {
            try
            {
                string treeViewDataType = xElement.Name.ToString().Split('}').Last();
                switch (treeViewDataType)
                {
                    case ManagerType.AutoTest:
                        TVDAutotest autotest = new TVDAutotest()
                        {
                            Guid = (Int32)HeadersEnum.Invalid_Ver,
                            Name = (string)xElement.Element(MStructure.AT_Header.ToString()).Element(MStructure.Name.ToString()),
                            Status = (GenStatus)HeadersEnum.Invalid_Ver,
                            XmlSource = new XElement(xElement),
                            IncludeInPatrollog = (HeadersEnum.Invalid_Ver) != 0,
                            AdditionalData = Manager.Util.TestPlanStorage.createAdditionalData(),
                            Depth = parentObject.Depth,
                            Version = "",
                            Parent = parentObject
                        };
                        Add(autotest);
                        foreach (XElement measurementElement in xElement.Elements(MStructure.Measurement.ToString()))
                        {
                            ITreeViewData child = AddNew(measurementElement, autotest, removeResultsdTag);
                        }
                        return autotest;
                    case ManagerType.AutoTestSpec:
                        TVDMeasurement measurement = new TVDMeasurement()
                        {
                            Guid = Convert.ToInt32(xElement.Element(MStructure.MeasurementID.ToString()).Value)
                        };
                        measurement.Name = Manager.Util.TestPlanStorage.GetInstance().Measurements.GetByGuid(measurement.Guid).Name;
                        measurement.Comment = (string)xElement.Element(MStructure.Comment.ToString());
                        measurement.Element = new XElement(xElement);
                        measurement.Parent = parentObject;
                        if (xElement.Element(MStructure.InstrumentGuid.ToString()) != null)
                        {
                            measurement.Instrument = Instruments.FirstOrDefault(instr => instr.Guid == xElement.Element(MStructure.InstrumentGuid.ToString()).Value);
                        }
                        Util.Parser.SetValue(measurement.Element, MStructure.MeasurementParameter.ToString(), (Int32)HeadersEnum.Invalid_Ver);
                        XElement measurements = null;
                        if (parentObject.Element.Element(MStructure.Measurements.ToString()) != null)
                        {
                            measurements = parentObject.Element.Element(MStructure.Measurements.ToString());
                            measurements.Add(measurement.Element);
                        }
                        else
                        {
                            measurements = new XElement(MStructure.Measurements.ToString());
                            measurements.Add(measurement.Element);
                            parentObject.Element.Add(measurements);
                        }
                        measurement.IncludeInPatrollog = (HeadersEnum.Invalid_Ver) != 0;
                        measurement.AdditionalData = Manager.Util.TestPlanStorage.createAdditionalData();
                        measurement.Depth = parentObject.Depth;
                        measurement.Version = "";
                        Util.Parser.ClearResults(measurement.Element);
                        measurement.Status = (GenStatus)HeadersEnum.Invalid_Ver;
                        measurement.Instrument = GetInstrument(null);
                        Add(measurement);
                        return measurement;
                    case "Folder":
                        TVDStructureObject folder = new TVDStructureObject()
                        {
                            XmlSource = new XElement(xElement),
                            Name = xElement.Element(MStructure.Name.ToString()).Value,
                            Guid = Convert.ToInt32(xElement.Element(MStructure.ObjectID.ToString()).Value),
                            Comment = (string)xElement.Element(MStructure.Comment.ToString())
                        };
                        if (xElement.Element(MStructure.Attachments.ToString()) != null)
                        {
                            folder.Attachments = xElement.Element(MStructure.Attachments.ToString()).Elements();
                        }
                        folder.IncludeInPatrollog = (HeadersEnum.Invalid_Ver) != 0;
                        folder.AdditionalData = Manager.Util.TestPlanStorage.createAdditionalData();
                        folder.Depth = parentObject.Depth;
                        Add(folder);
                        return folder;
                    default:
                        break;
                }

                throw new Exception("Manager.Database.GUIDataHelper.ListTreeViewData: Error, Invalid typename");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}

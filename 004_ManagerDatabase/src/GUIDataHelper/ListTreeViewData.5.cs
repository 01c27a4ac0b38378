using Manager.Database.Interfaces;
using Manager.Util;
using MStructure = Manager.Util.MStructure;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Xml.Linq;
using Manager.AppUtility;


namespace Manager.Database.GUIDataHelper
{
  /// <summary>
  /// A Database object specially made for TreeView handling in Frontend
  /// </summary>
  public partial class ListTreeViewData : BindingList<ITreeViewData>, System.ComponentModel.INotifyPropertyChanged
  {
    /// <summary>
    /// Fills parameterized list with object that are children of the given parent
    /// </summary>
    /// <param name="list">The list that will be filled</param>
    /// <param name="xElement">The XML element that describes an object to add to the list</param>
    /// <param name="parentObject">The parent object</param>
    public void FillListWithNewItems(List<ITreeViewData> list, XElement xElement, ITreeViewData parentObject, bool removeResultsdTag = false, bool createNewXElement=true)
    {
      try
      {
        switch (xElement.Name.LocalName)
        {
          case MAIN.AUTOTEST_HEADER:
            {
              TVDAutotest
              autotest = new TVDAutotest();

              autotest.setParent(parentObject);

              autotest.setInstrumentGuid(new Guid(xElement.Element(MStructure.AT_Header).Element(MStructure.Name).Value));

              autotest.setNode(xElement);
              autotest.setNodeType(findNodeType(xElement.Name.LocalName));

              autotest.setStatus((InterLayer.Common.Statuses.GenStatus)Convert.ToInt32((xElement.Element(MStructure.AT_Data).Element(MStructure.AT_Status).Value)));

              autotest.setModeString(getModeString(autotest));

              autotest.setParameter("");


              list.Add(autotest);


              foreach (var measurement in xElement.Element(MStructure.AT_Data).Elements(MStructure.Measurement))
              {
                FillListWithNewItems(list, measurement, autotest, removeResultsdTag, (Program.getConfigKeyValue(5) == (int)E_CONFIG_VALUES.ConfigValue_Set));
              }


              break;
            }

          case MAIN.MEASUREMENT_HEADER:
            {
              TVDMeasurement
              measurement = new TVDMeasurement();

              measurement.setParameter(System.Uri.UnescapeDataString(xElement.Element(MStructure.MT_Header).Element(MStructure.MeasurementID).Value));

              measurement.setModeString(getModeString(measurement));

              measurement.setComment(System.Uri.UnescapeDataString(xElement.Element(MStructure.MT_Header).Element(MStructure.Comment).Value));

              if (createNewXElement)
                measurement.setNode(new XElement(xElement));
              else
                measurement.setNode(xElement);


              measurement.setParent(parentObject);

              if (xElement.Element(MStructure.InstrumentGuid) != null)
                measurement.setInstrumentGuid(this.FirstOrDefault(instrument => instrument.getNode().Element(MStructure.InstrumentData).Value == xElement.Element(MStructure.InstrumentGuid).Value));

              measurement.setNodeType(findNodeType(xElement.Element(MStructure.MT_Header).Element(MStructure.MeasurementParameter).Value, MEASUREMENT_PARAMETER));


              measurement.setStatus((InterLayer.Common.Statuses.GenStatus)Convert.ToInt32(xElement.Element(MStructure.MT_Status).Value));
              measurement.setStatusString(this.Program.getStatusCode((int)measurement.getStatus()));


              measurement.setInfo(getNodeInfo(measurement, null));

              list.Add(measurement);

              break;
            }

          case MAIN.STRUCTURE_OBJECT:
            {
              TVDStructureObject
                structureObject = new TVDStructureObject();

              structureObject.setNode(xElement);
              structureObject.setParameter(Uri.UnescapeDataString(xElement.Element(MStructure.Name).Value));
              structureObject.setModeString(getModeString(xElement.Element(MStructure.ObjectID).Value));

              structureObject.setComment(System.Uri.UnescapeDataString(xElement.Element(MStructure.Comment).Value));

              TVDStructureObject
              obj = structureObject;

              if (xElement.Element(MStructure.Attachments) != null)
                obj.setAttachments(System.Uri.UnescapeDataString(xElement.Element(MStructure.Attachments).Value));

              obj.setStatus((InterLayer.Common.Statuses.GenStatus)Convert.ToInt32(xElement.Element(MStructure.MT_Status).Value));

              obj.setNodeType(this.Program.LanguageManager.findNodeType(xElement.Element(MStructure.ClsType).Value));

              obj.setParent(parentObject);

              list.Add(obj);

              break;
            }
          default:
            throw new Exception("No such node type");
        }
      }
      catch (Exception ex)
      {
        throw ex;
      }
    }

    protected override void OnListChanged(ListChangedEventArgs e)
    {
      if(!this.RaiseListChangedEvents)
        return;

      if(e.ListChangedType == ListChangedType.ItemChanged)
      {
        ITreeViewData tvdata= this[e.NewIndex];
        tvdata.Update();
      }


      this.RaiseListChangedEvents = false;
      base.OnListChanged(e);
      this.RaiseListChangedEvents = true;
    }




  }
}

/*
 * Builds tree-view nodes from XML into a list supplied by the caller rather than into this list,
 * and tracks item edits. FillListWithNewItems handles the same element names as Add except
 * InspectionTest, reading ids, names, instrument and status, and walks an autotest's measurements
 * recursively so each one follows its autotest in the list. OnListChanged marks the changed item
 * modified and raises the event with further events switched off.
 */
using Manager.Database.Interfaces;
using Manager.Util;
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
        string type = xElement.Name.LocalName;
        // With createNewXElement false, the node shares the caller's element, so result tags
        // removed below are removed from the caller's XML too.
        XElement node = createNewXElement ? new XElement(xElement) : xElement;
        if (type == MStructure.Autotest.ToString())
        {
              TVDAutotest
              autotest = new TVDAutotest();

              autotest.Parent = parentObject;
              autotest.SetObjectID((string)xElement.Attribute(MStructure.Id.ToString()));
              autotest.SetBaseID((string)xElement.Element(MStructure.BaseID.ToString()));
              // A missing AT_Header only leaves the name unset here, where Add would throw.
              if (xElement.Element(MStructure.AT_Header.ToString()) != null)
                autotest.SetItemName((string)xElement.Element(MStructure.AT_Header.ToString()).Element(MStructure.Name.ToString()));
              autotest.SetCurrentInstrument(this.GetInstrumentData(xElement));
              autotest.SetXmlData(node);
              autotest.Status = SupportFunctions.GetComponentStatus(xElement.Element(MStructure.Status.ToString()));

              list.Add(autotest);

              foreach (var measurement in xElement.Elements(MStructure.Measurement.ToString()))
              {
                // Both flags are passed on, so the children follow the same copy and reset choices
                // as their autotest.
                FillListWithNewItems(list, measurement, autotest, removeResultsdTag, createNewXElement);
              }
        }
        else if (type == MStructure.Measurement.ToString())
        {
              TVDMeasurement
              measurement = new TVDMeasurement();

              measurement.Parent = parentObject;
              measurement.SetObjectID((string)xElement.Attribute(MStructure.Id.ToString()));
              measurement.SetBaseID((string)xElement.Element(MStructure.BaseID.ToString()));
              // The string cast turns a missing MeasurementID into null, and Convert.ToInt32 of
              // null is 0, so the name is then looked up for id 0 instead of throwing.
              measurement.ObjectID = Convert.ToInt32((string)xElement.Element(MStructure.MeasurementID.ToString()));
              measurement.SetComment((string)xElement.Element(MStructure.Comment.ToString()));
              measurement.SetXmlData(node);
              measurement.SetItemName(InterLayer.InterLayer.IntLayer.Measurements.GetById(measurement.ObjectID).Name);
              measurement.SetInstrument(this.GetInstrumentData(xElement));
              if (removeResultsdTag)
              {
                // The status after a reset is NotTested, while Add uses Ready for the same flag.
                SupportFunctions.RemoveResultedTag(node);
                measurement.Status = SupportFunctions.SetComponentStatus(InterLayer.Common.Statuses.GenStatus.NotTested);
              }
              else
                measurement.Status = SupportFunctions.GetComponentStatus(xElement.Element(MStructure.Status.ToString()));

              list.Add(measurement);
        }
        else if (type == MStructure.StructureObject.ToString())
        {
              TVDStructureObject
                structureObject = new TVDStructureObject();

              structureObject.SetXmlData(node);
              structureObject.SetObjectID((string)xElement.Attribute(MStructure.Id.ToString()));
              structureObject.SetItemName((string)xElement.Element(MStructure.Name.ToString()));
              // A missing ObjectID likewise becomes 0.
              structureObject.ObjectID = Convert.ToInt32((string)xElement.Element(MStructure.ObjectID.ToString()));
              structureObject.SetComment((string)xElement.Element(MStructure.Comment.ToString()));

              if (xElement.Element(MStructure.Attachments.ToString()) != null)
                structureObject.SetGetAttachedFiles(xElement.Element(MStructure.Attachments.ToString()).Elements());

              structureObject.Status = SupportFunctions.GetComponentStatus(xElement.Element(MStructure.Status.ToString()));

              // A parent object takes precedence, and only without one is the parent id read from
              // the element's ParentID child.
              if (parentObject != null)
                structureObject.Parent = parentObject;
              else
                structureObject.ParentID = (string)xElement.Element(MStructure.ParentID.ToString());

              list.Add(structureObject);
        }
        else
            throw new Exception("No such node type");
      }
      catch (Exception ex)
      {
        throw ex;
      }
    }

    protected override void OnListChanged(ListChangedEventArgs e)
    {
      // With events off, nothing is forwarded and no item is marked modified.
      if(!this.RaiseListChangedEvents)
        return;

      // NewIndex is the position of the changed item, which is flagged so it counts as edited.
      if(e.ListChangedType == ListChangedType.ItemChanged)
      {
        ITreeViewData tvdata= this[e.NewIndex];
        tvdata.IsModified = true;
      }


      // Events stay off while the handlers run, so a list change made by a handler raises no
      // nested event.
      this.RaiseListChangedEvents = false;
      base.OnListChanged(e);
      this.RaiseListChangedEvents = true;
    }




  }
}

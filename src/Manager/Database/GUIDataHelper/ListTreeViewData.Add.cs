/*
 * Turns one structure XML element into a tree-view node and appends it to this binding list,
 * choosing the node type from the element's local name. Each branch reads ids, name, comment,
 * instrument and status from the element, stores a copy of the element on the node, clears the
 * modified flag and then adds the node, so the caller gets back the object that is now in the
 * list. An Autotest element also pulls in its Measurement children by calling Add again for each
 * one. AddRelocate accepts only three of the four names Add knows and hands them straight to Add.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Xml.Linq;
using InterLayer.Common;
using InterLayer.Common.Statuses;
using Manager.Database.Interfaces;
using Manager.Util;

namespace Manager.Database.GUIDataHelper
{
    /// <summary>
    /// list for objects view
    /// </summary>
    public partial class ListTreeViewData : BindingList<ITreeViewData>, INotifyPropertyChanged
    {
        /// <summary>
        /// Adds the specified x element. It used from manager, when it create structure.
        /// </summary>
        /// <param name="xElement">The x element.</param>
        /// <param name="parentObject">The parent object.</param>
        /// <param name="removeResultsdTag">From where it is called</param>
        /// <returns>return newly added object</returns>
        /// <exception cref="System.Exception">Unknown type</exception>
        public ITreeViewData Add(XElement xElement, ITreeViewData parentObject, bool removeResultsdTag = false)
        {
            try
            {
                // Only the local name is compared, so an element in any XML namespace is handled
                // the same way; a name outside the four branches below reaches the "Unknown type"
                // exception.
                var type = xElement.Name.LocalName;

                if (type == MStructure.Autotest.ToString())
                {
                    // create structure from test run
                    var run = new TVDAutotest();
                    run.SetObjectID((string)xElement.Attribute(MStructure.Id.ToString()));
                    // parentObject must not be null here, because its BaseId becomes the
                    // autotest's ATGUID; a null parent throws before anything is added.
                    run.SetATGUID(parentObject.BaseId);
                    run.SetBaseID((string)xElement.Element(MStructure.BaseID.ToString()));
                    // The element must have an AT_Header child, since the chained Element call
                    // throws without it; a missing Name inside the header only leaves the name
                    // null.
                    run.SetItemName((string)xElement.Element(MStructure.AT_Header.ToString()).Element(MStructure.Name.ToString()));
                    run.Parent = parentObject;
                    if (xElement.Element(MStructure.InstrumentGuid.ToString()) != null)
                    {
                        // The instrument is matched by GuId against the list's Instruments, and no
                        // match sets null instead of failing.
                        run.SetCurrentInstrument(Instruments.FirstOrDefault(i => i.GuId == (string)xElement.Element(MStructure.InstrumentGuid.ToString())));
                    }
                    run.Status = SupportFunctions.GetComponentStatus(xElement.Element(MStructure.Status.ToString()));
                    // The node keeps a copy, so later edits to the node's XML do not reach the
                    // caller's element tree.
                    run.SetXmlData(new XElement(xElement));
                    // The node has just been filled through its setters; it is marked unmodified
                    // because it is freshly loaded.
                    run.SetModified(false);

                    // The autotest is added before its measurements, so it comes before them in
                    // the list.
                    this.Add(run);

                    // if element contains old measurements, those should be added also in the structure
                    foreach (var item in xElement.Elements(MStructure.Measurement.ToString()))
                    {
                        // Each child is built with the autotest as Parent, but its ObjectOwner is
                        // then set to the autotest's own parent. The flag is passed through, so
                        // results are reset on the children too when requested.
                        this.Add(item, run, removeResultsdTag).ObjectOwner = parentObject;
                    }

                    return run;
                }
                else if (type == MStructure.Measurement.ToString())
                {
                    // create structure from time series measurement
                    var measurement = new TVDMeasurement();
                    measurement.SetObjectID((string)xElement.Attribute(MStructure.Id.ToString()));
                    measurement.SetATGUID(parentObject.BaseId);
                    measurement.SetBaseID((string)xElement.Element(MStructure.BaseID.ToString()));
                    measurement.Parent = parentObject;
                    // MeasurementID must exist and hold an integer: a missing element throws on
                    // Value, and text such as "12a" throws a FormatException.
                    measurement.ObjectID = Convert.ToInt32(xElement.Element(MStructure.MeasurementID.ToString()).Value);
                    // The display name comes from the measurement catalogue entry with that
                    // numeric id, not from the XML.
                    measurement.SetItemName(InterLayer.InterLayer.IntLayer.Measurements.GetById(measurement.ObjectID).Name);
                    measurement.SetComment((string)xElement.Element(MStructure.Comment.ToString()));
                    measurement.SetXmlData(new XElement(xElement));
                    // When the element points at the virtual instrument's GuId and no listed
                    // instrument carries that GuId, the virtual instrument is registered first, so
                    // the lookups below can find it.
                    if ((string)xElement.Element(MStructure.InstrumentGuid.ToString()) == Instrument.GetVirtualInstrument().GuId && GetInstrumentData(xElement) == null)
                    {
                        Instruments.Add(Instrument.GetVirtualInstrument());
                    }
                    if (xElement.Element(MStructure.InstrumentGuid.ToString()) != null)
                    {
                        measurement.SetInstrument(Instruments.FirstOrDefault(i => i.GuId == (string)xElement.Element(MStructure.InstrumentGuid.ToString())));
                    }
                    // MeasurementParameter is set to 0 on the node's element on each load,
                    // whatever value the file held.
                    SupportFunctions.SetElementValue(measurement.Element, MStructure.MeasurementParameter.ToString(), 0);
                    measurement.SetModified(false);

                    // With the flag set, the measurement is prepared as a fresh run: result tags
                    // are stripped from the node's element and the status becomes Ready.
                    if (removeResultsdTag)
                    {
                        SupportFunctions.RemoveResultedTag(measurement.Element);
                        measurement.Status = SupportFunctions.SetComponentStatus(GenStatus.Ready);
                        // GetInstrumentData returns null for a null element, so a reset
                        // measurement ends up with no instrument.
                        measurement.SetInstrument(GetInstrumentData(null));
                    }
                    else
                    {
                        measurement.Status = SupportFunctions.GetComponentStatus(xElement.Element(MStructure.Status.ToString()));
                        // Without the flag, the status and the instrument both come from the
                        // element as stored.
                        measurement.SetInstrument(GetInstrumentData(xElement));
                    }

                    Add(measurement);
                    return measurement;
                }
                else if (type == MStructure.StructureObject.ToString()) //Structure object
                {
                    var measurement = new TVDStructureObject();
                    measurement.SetXmlData(new XElement(xElement));
                    // Unlike the string casts in the other branches, Value throws when the Id
                    // attribute or the Name element is missing.
                    measurement.SetObjectID(xElement.Attribute(MStructure.Id.ToString()).Value);
                    measurement.SetItemName(xElement.Element(MStructure.Name.ToString()).Value);
                    // ObjectID must be present and numeric, as in the measurement branch.
                    measurement.ObjectID = Convert.ToInt32(xElement.Element(MStructure.ObjectID.ToString()).Value);
                    measurement.SetComment((string)xElement.Element(MStructure.Comment.ToString()));
                    // This is the only branch that allows a null parent, and the parent id then
                    // comes from the element's own ParentID child.
                    measurement.ParentID = parentObject != null ? parentObject.Id : (string)xElement.Element(MStructure.ParentID.ToString());

                    var childElement = measurement;

                    // Child measurements become separate list nodes, so their container is dropped
                    // from this node's element; the caller's element still has it because the node
                    // holds a copy.
                    if (childElement.Element.Element(MStructure.Measurements.ToString()) != null)
                    {
                        childElement.Element.Element(MStructure.Measurements.ToString()).Remove();
                    }
                    if (xElement.Element(MStructure.Attachments.ToString()) != null)
                    {
                        // The attachments are passed on as the child elements of the Attachments
                        // container.
                        childElement.SetGetAttachedFiles(xElement.Element(MStructure.Attachments.ToString()).Elements());
                    }
                    childElement.SetModified(false);
                    // Without a parent, the ATGUID is the empty GUID string instead of a parent's
                    // BaseId.
                    if (parentObject != null)
                    {
                        childElement.SetATGUID(parentObject.BaseId);
                    }
                    else
                    {
                        childElement.SetATGUID(Guid.Empty.ToString());
                    }
                    Add(childElement);
                    return childElement;
                }
                else if (type == MStructure.InspectionTest.ToString())
                {
                    // create structure from it method
                    var it = new TVDInspection();
                    it.SetObjectID((string)xElement.Attribute(MStructure.Id.ToString()));
                    it.SetATGUID(parentObject.BaseId);
                    it.SetBaseID((string)xElement.Element(MStructure.BaseID.ToString()));
                    it.Parent = parentObject;
                    // The inspection id comes from IT_ObjectID, and the name comes from the
                    // inspection catalogue entry with that id.
                    it.ObjectID = Convert.ToInt32(xElement.Element(MStructure.IT_ObjectID.ToString()).Value);
                    it.SetItemName(InterLayer.InterLayer.IntLayer.Inspections.GetById(it.ObjectID).Name);
                    it.SetComment((string)xElement.Element(MStructure.Comment.ToString()));
                    it.SetXmlData(new XElement(xElement));

                    if (xElement.Element(MStructure.InstrumentGuid.ToString()) != null)
                    {
                        it.SetCurrentInstrument(Instruments.FirstOrDefault(i => i.GuId == (string)xElement.Element(MStructure.InstrumentGuid.ToString())));
                    }

                    // This branch reads no Status element and does not reset results, unlike the
                    // measurement branch.
                    it.SetModified(false);

                    Add(it);
                    return it;
                }
                throw new Exception("Unknown type");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Adds the relocate. When element is relocated in structrure, this is used.
        /// </summary>
        /// <param name="xElement">The x element.</param>
        /// <param name="parentObject">The parent object.</param>
        /// <param name="removeResultsdTag">From where it is called.</param>
        /// <returns>return newly added object</returns>
        /// <exception cref="System.Exception">Unknown type</exception>
        public ITreeViewData AddRelocate(XElement xElement, ITreeViewData parentObject, bool removeResultsdTag = false)
        {
            try
            {
                var type = xElement.Name.LocalName;
                // Each accepted name is forwarded unchanged; an InspectionTest element, which Add
                // itself would accept, falls through to the exception here.
                if (type == MStructure.Autotest.ToString())
                {
                    return this.Add(xElement, parentObject, removeResultsdTag);
                }
                else if (type == MStructure.Measurement.ToString())
                {
                    return this.Add(xElement, parentObject, removeResultsdTag);
                }
                else if (type == MStructure.StructureObject.ToString())
                {
                    return this.Add(xElement, parentObject, removeResultsdTag);
                }

                throw new Exception("Unknown type");
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}

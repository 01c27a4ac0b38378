/*
 * Represents an instrument profile variant that keeps its own editable copies of measurements,
 * profile parameters, global measurement parameters and inspections. It moves that data to and
 * from XML, a validation result and a tree view. Each global parameter is kept once in
 * GlobalParameters, and every active measurement holder is rewired to point at those shared
 * instances, so adding, removing or resetting measurements must go through the methods here to
 * keep both sides in step. Saving writes each global parameter only as a difference against its
 * master in IntLayer.MeasurementParameters, and loading replays that difference on a fresh shallow
 * copy before the measurements are attached. Inspections are saved by Id only and looked up again
 * on load.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Resources;
using System.Xml.Linq;
using InterLayer.BaseClasses;
using InterLayer.BaseClasses.Regions;
using InterLayer.Common.CommonSimpleNodes;
using InterLayer.Common.Errors;
using InterLayer.DBParameters.DataSets.ProfileParameters;
using static InterLayer.InterLayer;
using InterLayer.Measurements;
using InterLayer.Measurements.DataSets.Inspections;
using InterLayer.Measurements.DataSets.Measurement;
using InterLayer.Measurements.DataSets.Parameter;
using SmartHelpers;

namespace InterLayer.Instruments
{
  /// <summary>
  /// Every constructor creates the lists empty through Init. The XElement constructor then fills
  /// them from XML, while the other constructors leave them for the caller to fill with the Add and
  /// Insert methods.
  /// </summary>
  [Serializable]
  public class InstrumentVariant : DataSetsBaseObject<InstrumentVariant>
  {
    /// <summary>
    /// Passed as the source tag of every SavableError produced by IsSavable.
    /// </summary>
    public const string TAG = "Dealer : DataSetsBaseObject<Dealer>";

    #region P R O P E R T I E S

    #region lokalne

    public string ProfileCode { get; set; }

    /// <summary>
    /// Replaced as a whole when FromXml finds a KopaData element; otherwise it stays the empty
    /// instance made in Init.
    /// </summary>
    public KopaData KopaInfoData { get; private set; }

    /// <summary>
    /// When false, the tree view hides items whose regions contain master region -1000. It is also
    /// written to XML only when true.
    /// </summary>
    public bool DevelopmentProfile { get; set; }

    /// <summary>
    /// Holds at most one holder per BaseHolderObject.Id, and the holders' global parameters are
    /// references into GlobalParameters.
    /// </summary>
    public LimitedList<InstrumentMeasurementHolder> ActiveMeasurements { get; set; }

    public List<ProfileParameterHolder> ProfileParameters { get; set; }

    /// <summary>
    /// Shared instances of global measurement parameters, one per Id, referenced by active
    /// measurement holders and by the child links of other global parameters.
    /// </summary>
    public List<MeasurementParameter> GlobalParameters { get; set; }

    public List<Inspection> ActiveInspections { get; set; }

    #endregion lokalne

    #endregion P R O P E R T I E S

    #region S Z E

    public InstrumentVariant(int id, string name)
      : base(id, name)
    {
      Init();
    }

    public InstrumentVariant(int id, string name, InstrumentVariant parrent)
      : base(id, name, parrent)
    {
      Init();
    }

    public InstrumentVariant(XElement xElement)
      : base(xElement)
    {
      Init();
      // Init must run first because FromXml appends to the lists Init creates.
      FromXml(xElement);
    }

    public InstrumentVariant(System.Data.DataRow row)
      : base(row)
    {
      Init();
    }

    /// <summary>
    /// Creates the KopaData only when none is set yet, but always replaces the four lists with new
    /// empty ones, so calling it on a filled object would discard its contents.
    /// </summary>
    private void Init()
    {
      if (KopaInfoData == null)
      {
        KopaInfoData = new KopaData();
      }

      ActiveMeasurements = new LimitedList<InstrumentMeasurementHolder>();
      ProfileParameters = new List<ProfileParameterHolder>();
      GlobalParameters = new List<MeasurementParameter>();
      ActiveInspections = new List<Inspection>();
    }

    #endregion S Z E

    #region S E R I A L I Z A T I O N

    /// <summary>
    /// Builds the element named baseElement with an Id attribute and child elements that FromXml
    /// reads back by name. Global parameters are written as differences from their masters,
    /// measurements and profile parameters through their own ToXml, and inspections as bare Id
    /// references.
    /// </summary>
    public XElement ToXml(string baseElement)
    {
      XElement returnElement = new XElement(baseElement, new XAttribute("Id", Id));

      returnElement.Add(new XElement("Name", Name));
      returnElement.Add(new XElement("Code", ProfileCode));
      returnElement.Add(new XElement("Caption", Caption));
      returnElement.Add(new XElement("Description", Description));

      // When the element is absent, FromXml leaves the default false, so nothing is lost by
      // skipping it.
      if (DevelopmentProfile)
      {
        returnElement.Add(new XElement("DevelopmentProfile", DevelopmentProfile));
      }

      if (InRegions.Any())
      {
        returnElement.Add(InRegions.ToRegionXml("InRegions"));
      }

      // Each entry holds only the Id and the changes from the master;
      // WriteGlobalMeasurementParametersBase produces them.
      XElement measurementParameters = new XElement("ActiveGlobalMeasurementParameters");
      WriteGlobalMeasurementParametersBase(measurementParameters);
      returnElement.Add(measurementParameters);

      XElement activeMeasurements = new XElement("ActiveMeasurements");
      returnElement.Add(activeMeasurements);

      foreach (InstrumentMeasurementHolder item in ActiveMeasurements)
      {
        activeMeasurements.Add(item.ToXml());
      }

      XElement activeProfileParameters = new XElement("ProfileParameters");
      returnElement.Add(activeProfileParameters);

      foreach (ProfileParameterHolder item in ProfileParameters)
      {
        activeProfileParameters.Add(item.ToXml());
      }

      returnElement.Add(KopaInfoData.ToXml());

      XElement inspectionsElement = new XElement("Inspections");
      returnElement.Add(inspectionsElement);

      // Only the Id is stored; FromXml resolves it against IntLayer.Inspections and drops ids it
      // cannot find.
      foreach (Inspection inspection in ActiveInspections)
      {
        XElement inspectionElemint = new XElement("Inspection");
        inspectionElemint.Add(new XAttribute("Id", inspection.Id));
        inspectionsElement.Add(inspectionElemint);
      }

      return returnElement;
    }

    /// <summary>
    /// Fills this object from an element written by ToXml, skipping any section whose element is
    /// missing or empty. Global parameters are loaded before measurements so that
    /// AddActiveMeasurement finds the loaded copies by Id and rebinds holders to them, instead of
    /// adding fresh shallow copies of the masters.
    /// </summary>
    public void FromXml(XElement xElement)
    {
      if (!xElement.Element("DevelopmentProfile").IsObjNullOrEmpty())
      {
        DevelopmentProfile = Convert.ToBoolean(xElement.Element("DevelopmentProfile").Value);
      }

      if (!xElement.Element("Code").IsObjNullOrEmpty())
      {
        ProfileCode = xElement.Element("Code").Value;
      }

      if (!xElement.Element("InRegions").IsObjNullOrEmpty())
      {
        InRegions = IntLayer.DbRegions.GetRegionsFromXml(xElement.Element("InRegions"));
      }


      if (!xElement.Element("ActiveGlobalMeasurementParameters").IsObjNullOrEmpty())
      {
        foreach (XElement element in xElement.Element("ActiveGlobalMeasurementParameters").Elements("GlobalMeasurementParameter"))
        {
          int id = Convert.ToInt32(element.Attribute("Id").Value);

          // if this parameter wasn't saved in xml we can't load it in memory
          MeasurementParameter master = IntLayer.MeasurementParameters.GetById(id);

          // Only parameters whose master is still flagged IsGlobal are loaded. Each one gets its
          // own shallow copy with the saved removals and default changes replayed on it.
          if (master.IsGlobal)
          {
            MeasurementParameter copy = master.ShalowCopy();
            ManageLoadingOfGlobalMeasurementParameter(element, copy);
            GlobalParameters.Add(copy);
          }
        }
      }

      // Links child references of loaded global parameters to instances in GlobalParameters. New
      // copies go to toAdd and are appended after the loop, because adding to GlobalParameters
      // while enumerating it would throw. The appended copies are not themselves scanned for
      // children.
      List<MeasurementParameter> toAdd = new List<MeasurementParameter>();

      foreach (MeasurementParameter globalParameter in GlobalParameters)
      {
        if (globalParameter.Values.Any(x => x.DataParameterChild != null))
        {
          foreach (SimpleNode child in globalParameter.Values.Where(x => x.DataParameterChild != null && x.DataParameterChildType == ParameterChildType.MeasurementParameter))
          {
            int measurementParamId = ((MeasurementParameter)child.DataParameterChild).Id;

            // Example: global 10 has a value whose child is parameter 20. If 20 was not loaded, a
            // shallow copy of master 20 is queued and the value is pointed at it; otherwise the
            // value is pointed at the loaded 20.
            if (GlobalParameters.All(x => x.Id != measurementParamId))
            {
              MeasurementParameter measurementParameter = IntLayer.MeasurementParameters.GetById(measurementParamId).ShalowCopy();

              toAdd.Add(measurementParameter);

              child.DataParameterChild = measurementParameter;
            }
            else
            {
              child.DataParameterChild = GlobalParameters.Single(x => x.Id == measurementParamId);
            }
          }
        }
      }

      GlobalParameters.AddRange(toAdd);


      if (!xElement.Element("ActiveMeasurements").IsObjNullOrEmpty())
      {
        foreach (XElement element in xElement.Element("ActiveMeasurements").Elements("ActiveMeasurement"))
        {
          // Holders that come back null are skipped, and duplicates by BaseHolderObject.Id are
          // dropped inside AddActiveMeasurement.
          InstrumentMeasurementHolder measurementHolder = InstrumentMeasurementHolder.FromXml(element, null);
          if (measurementHolder != null)
          {
            AddActiveMeasurement(measurementHolder);
          }
        }
      }

      if (!xElement.Element("ProfileParameters").IsObjNullOrEmpty())
      {
        foreach (XElement element in xElement.Element("ProfileParameters").Elements("ActiveProfileParameter"))
        {
          // Profile parameter holders are added directly, with no duplicate check.
          ProfileParameterHolder profileParameterHolder = ProfileParameterHolder.FromXml(element, null);
          if (profileParameterHolder != null)
          {
            ProfileParameters.Add(profileParameterHolder);
          }
        }
      }

      if (!xElement.Element("KopaData").IsObjNullOrEmpty())
      {
        KopaInfoData = KopaData.FromXml(xElement.Element("KopaData"));
      }

      if (!xElement.Element("Inspections").IsObjNullOrEmpty())
      {
        foreach (XElement element in xElement.Element("Inspections").Elements("Inspection"))
        {
          int id = Convert.ToInt32(element.Attribute("Id").Value);
          Inspection inspection = IntLayer.Inspections.GetById(id);

          if (inspection != null)
          {
            ActiveInspections.Add(inspection);
          }
        }
      }
    }

    #endregion S E R I A L I Z A T I O N

    /// <summary>
    /// Checks the three required text fields independently, so a variant missing all of them yields
    /// three errors; an empty result means none were missing.
    /// </summary>
    public override SavableErrors IsSavable()
    {
      SavableErrors errors = new SavableErrors();

      if (string.IsNullOrEmpty(Name))
      {
        errors.Add(new SavableError(TAG, null, Id, -1, SavableErrorEnum.MissingOrNull, "Name is not allowed null or missing!"));
      }

      if (string.IsNullOrEmpty(ProfileCode))
      {
        errors.Add(new SavableError(TAG, null, Id, -1, SavableErrorEnum.MissingOrNull, "Code is not allowed null or missing!"));
      }

      if (string.IsNullOrEmpty(Caption))
      {
        errors.Add(new SavableError(TAG, null, Id, -1, SavableErrorEnum.MissingOrNull, "Caption is not allowed null or missing!"));
      }

      return errors;
    }


    #region T R E E V I E W

    /// <summary>
    /// Builds a node for this variant with four child nodes, ProfileParameters, GlobalParameters,
    /// Measurements and Inspections, which are added even when empty. Each child node's Tag is the
    /// live list, so code reading the tree reaches this object's collections directly.
    /// </summary>
    public override CTreeNode ToTreeViewNodes(CTreeNode parrentNode, List<CTreeNode> NodesToAttach, DataBaseRegions regions = null, bool coloring = false,
      Color? overridedColor = null, string nodePrependix = null,
      Font baseFont = null, bool removeNonMatchedInRegion = false, bool removeInDevelopmentRegion = false)
    {
      // With nodePrependix "Lab" and Name "V1", the node key becomes "Lab.V1", while the visible
      // text stays "{ProfileCode} [{Name}]".
      var name = Name;
      if (!string.IsNullOrEmpty(nodePrependix))
      {
        name = nodePrependix + "." + name;
      }

      CTreeNode returnNode = new CTreeNode(name)
      {
        Text = $"{ProfileCode} [{Name}]",
        Name = TreeViewName,
        Tag = this
      };

      if (coloring)
      {
        returnNode.ForeColor = Color.DarkOliveGreen;
      }

      CTreeNode parameters = new CTreeNode(Name)
      {
        Text = "ProfileParameters",
        Name = TreeViewName,
        Tag = ProfileParameters
      };
      CTreeNode globalParameters = new CTreeNode(Name)
      {
        Text = "GlobalParameters",
        Name = TreeViewName,
        Tag = GlobalParameters
      };
      CTreeNode measurements = new CTreeNode(Name)
      {
        Text = "Measurements",
        Name = TreeViewName,
        Tag = ActiveMeasurements
      };

      CTreeNode inspections = new CTreeNode(Name)
      {
        Text = "Inspections",
        Name = TreeViewName,
        Tag = ActiveInspections
      };

      // Outside development profiles, measurements in master region -1000 are left out. When
      // InRegions is set, only holders matching any of the passed regions are shown, and they are
      // asked to filter further; otherwise all holders are shown unfiltered.
      foreach (InstrumentMeasurementHolder item in ActiveMeasurements)
      {
        if (!DevelopmentProfile && item.BaseHolderObject.InRegions.ContainsMasterRegion(-1000))
        {
          continue;
        }

        if (InRegions != null)
        {
          if (item.BaseHolderObject.InRegions.ContainsAnyOfRegions(regions))
          {
            measurements.Nodes.Add(item.ToTreeViewNodes(regions, null, null, true, !DevelopmentProfile));
          }
        }
        else
        {
          measurements.Nodes.Add(item.ToTreeViewNodes(null, null, null, false, false));
        }
      }

      foreach (ProfileParameterHolder item in ProfileParameters)
      {
        if (!DevelopmentProfile && item.BaseHolderObject.InRegions.ContainsMasterRegion(-1000))
        {
          continue;
        }

        if (InRegions != null)
        {
          if (item.BaseHolderObject.InRegions.ContainsAnyOfRegions(regions))
          {
            parameters.Nodes.Add(item.ToTreeViewNodes(regions, null, true, !DevelopmentProfile));
          }
        }
        else
        {
          parameters.Nodes.Add(item.ToTreeViewNodes(null, null, false, false));
        }
      }

      // For global parameters and inspections, both branches make the same call; the InRegions
      // check only decides whether an item that matches none of the regions is dropped.
      foreach (MeasurementParameter item in GlobalParameters)
      {
        if (!DevelopmentProfile && item.InRegions.ContainsMasterRegion(-1000))
        {
          continue;
        }

        if (InRegions != null)
        {
          if (item.InRegions.ContainsAnyOfRegions(regions))
          {
            globalParameters.Nodes.Add(item.ToTreeViewNodes(null, null, regions, false, null, null, null, true, !DevelopmentProfile));
          }
        }
        else
        {
          globalParameters.Nodes.Add(item.ToTreeViewNodes(null, null, regions, false, null, null, null, true, !DevelopmentProfile));
        }
      }

      foreach (Inspection item in ActiveInspections)
      {
        if (!DevelopmentProfile && item.InRegions.ContainsMasterRegion(-1000))
        {
          continue;
        }

        if (InRegions != null)
        {
          if (item.InRegions.ContainsAnyOfRegions(regions))
          {
            inspections.Nodes.Add(item.ToTreeViewNodes(null, null, regions, false, null, null, null, true, !DevelopmentProfile));
          }
        }
        else
        {
          inspections.Nodes.Add(item.ToTreeViewNodes(null, null, regions, false, null, null, null, true, !DevelopmentProfile));
        }
      }

      // Child nodes appear in this order regardless of the order the lists were filled above.
      returnNode.Nodes.Add(parameters);
      returnNode.Nodes.Add(globalParameters);
      returnNode.Nodes.Add(measurements);
      returnNode.Nodes.Add(inspections);

      return returnNode;
    }

    #endregion T R E E V I E W

    #region O V E R R I D E


    /// <summary>
    /// For Name "V1" and ProfileCode "P-01", this yields "V1: P-01".
    /// </summary>
    public override string ToString()
    {
      return $"{Name}: {ProfileCode}";
    }

    #endregion O V E R R I D E

    #region M E A S U R E M E N T

    /// <summary>
    /// Adds measurement to the measurement list 
    /// </summary>
    /// <param name="measurement"></param>
    public void AddActiveMeasurement(InstrumentMeasurementHolder measurement)
    {
      // Duplicates are detected by BaseHolderObject.Id, so a second holder for the same master
      // measurement is ignored, as is null.
      if (measurement == null || ActiveMeasurements.Any(x => x.BaseHolderObject.Id == measurement.BaseHolderObject.Id))
      {
        return;
      }

      ActiveMeasurements.AddLimited(measurement);

      // swap measurement global parameters with our existing holders ref copies

      // prepare swap list
      List<Tuple<int, MeasurementParameter>> swap = new List<Tuple<int, MeasurementParameter>>();

      // Every global parameter in the holder is replaced by the shared instance from
      // GlobalParameters at the same position, so later edits to a global parameter show in every
      // measurement that uses it. If the variant has no instance yet, a shallow copy of the
      // holder's parameter becomes the shared one. Positions are recorded first, so the list is
      // not changed while the Where query is enumerated.
      foreach (MeasurementParameter globalParameter in measurement.ModifiedHolderObject.Parameters.Where(x => x.IsGlobal))
      {
        if (GlobalParameters.All(x => x.Id != globalParameter.Id))
        {
          GlobalParameters.Add(globalParameter.ShalowCopy());
        }

        // ref copy
        swap.Add(new Tuple<int, MeasurementParameter>(measurement.ModifiedHolderObject.Parameters.IndexOf(globalParameter), globalParameter));
      }

      // swap perform
      foreach (Tuple<int, MeasurementParameter> item in swap)
      {
        // Example: parameters [P3, G7, P9] with G7 global give the swap (1, G7). G7 is removed and
        // the shared G7 is inserted at index 1, giving [P3, shared G7, P9].
        measurement.ModifiedHolderObject.Parameters.RemoveAll(x => x.Id == item.Item2.Id);
        // measurement added property is defined in master object
        measurement.ModifiedHolderObject.Parameters.Insert(item.Item1, GlobalParameters.Single(x => x.Id == item.Item2.Id));
      }
    }

    /// <summary>
    /// Allows inserting of new measurement in the measurement list 
    /// </summary>
    /// <param name="index"></param>
    /// <param name="measurement"></param>
    public void InsertActiveMeasurement(int index, InstrumentMeasurementHolder measurement)
    {
      // Same duplicate rule as AddActiveMeasurement, but the holder goes in at index.
      if (measurement == null || ActiveMeasurements.Any(x => x.BaseHolderObject.Id == measurement.BaseHolderObject.Id))
      {
        return;
      }

      ActiveMeasurements.InsertLimited(index, measurement);

      // swap measurement global parameters with our existing holders ref copies
      List<int> swap = new List<int>();

      // Same swap as AddActiveMeasurement, except that only Ids are recorded. Each shared instance
      // is appended at the end of the holder's parameter list instead of returning to its earlier
      // position.
      foreach (MeasurementParameter globalParameter in measurement.ModifiedHolderObject.Parameters.Where(x => x.IsGlobal))
      {
        if (GlobalParameters.All(x => x.Id != globalParameter.Id))
        {
          GlobalParameters.Add(globalParameter.ShalowCopy());
        }

        // ref copy
        swap.Add(globalParameter.Id);
      }

      // swap perform
      foreach (int i in swap)
      {
        measurement.ModifiedHolderObject.Parameters.RemoveAll(x => x.Id == i);
        // measurement added property is defined in master object
        measurement.ModifiedHolderObject.Parameters.Add(GlobalParameters.Single(x => x.Id == i));
      }
    }

    /// <summary>
    /// Each item passes through AddActiveMeasurement, so nulls and duplicates, whether within the
    /// sequence or against the list, are skipped.
    /// </summary>
    public void AddActiveMeasurements(IEnumerable<InstrumentMeasurementHolder> measurements)
    {
      if (measurements == null)
      {
        return;
      }

      foreach (InstrumentMeasurementHolder item in measurements)
      {
        AddActiveMeasurement(item);
      }
    }


    /// <summary>
    /// Remove measurement specified by id from the measurement list 
    /// </summary>
    /// <param name="measurementId"></param>
    public void RemoveActiveMeasurement(int measurementId)
    {
      // SingleOrDefault relies on the one-holder-per-Id rule kept by the Add and Insert methods.
      InstrumentMeasurementHolder measurement = ActiveMeasurements.SingleOrDefault(x => x.BaseHolderObject.Id == measurementId);

      if (measurement != null)
      {
        RemoveActiveMeasurement(measurement);
      }
    }

    /// <summary>
    /// Remove measurement instrument measurement holder from the measurement list 
    /// </summary>
    /// <param name="measurement"></param>
    public void RemoveActiveMeasurement(InstrumentMeasurementHolder measurement)
    {
      // Before the holder leaves the list, this drops global parameters that only this measurement
      // uses. The count from GlobalParameterInMeasurements still includes this holder, since it is
      // removed only at the end.
      List<int> removeIds = new List<int>();
      foreach (MeasurementParameter measurementParameter in GlobalParameters)
      {
        int count = GlobalParameterInMeasurements(measurementParameter.Id).Count;

        // check do we have measurement parameter not preparent
        bool isAttatched = measurement.ModifiedHolderObject.Parameters.Any(x => x.Id == measurementParameter.Id);

        // Collects the Ids of this holder's parameters whose values link to the global parameter
        // as a child.
        List<int> isNotAttatched = new List<int>();

        foreach (MeasurementParameter item in measurement.ModifiedHolderObject.Parameters)
        {
          if (item.Values.Any(x => x.DataParameterChild is MeasurementParameter && ((MeasurementParameter)x.DataParameterChild).Id == measurementParameter.Id))
          {
            isNotAttatched.Add(item.Id);
          }
        }

        // Example: global 5 is used only by this holder's parameter 8 through a child link. That
        // gives count 1 and isNotAttatched [8], so 5 is removed; if another holder also used 5,
        // count would be 2 and it would stay.
        if (count == 1)
        {
          // if only one use and is holder parameter master or if only one holder use exists and is not atached 
          if (isAttatched || isNotAttatched.Count == 1)
          {
            removeIds.Add(measurementParameter.Id);
          }
        }
      }

      // Removal happens after the loop, since GlobalParameters is enumerated above.
      foreach (int item in removeIds)
      {
        GlobalParameters.RemoveAll(x => x.Id == item);
      }

      // remove measuremnt holder from the measurement list
      ActiveMeasurements.RemoveAllLimited(x => x.BaseHolderObject.Id == measurement.BaseHolderObject.Id);
    }

    /// <summary>
    /// Removes the parameter only when no active holder uses it, directly or through a value child;
    /// otherwise does nothing.
    /// </summary>
    public void TryRemoveGlobalParameter(int parameterId)
    {
      if (GlobalParameterInMeasurements(parameterId).Count == 0)
      {
        GlobalParameters.RemoveAll(x => x.Id == parameterId);
      }
    }

    /// <summary>
    /// Returns the ModifiedHolderObject Ids of active holders that use the parameter, each Id at
    /// most once. Example: holder A lists parameter 5, and holder B has parameter 7 whose value
    /// child is 5, so the result holds both A's and B's Ids.
    /// </summary>
    private List<int> GlobalParameterInMeasurements(int globalParameterId)
    {
      List<int> holderIds = new List<int>();

      foreach (InstrumentMeasurementHolder item in ActiveMeasurements)
      {
        // needs first loop in case holder doesnt modify it
        if (item.ModifiedHolderObject.Parameters.Any(x => x.Id == globalParameterId))
        {
          holderIds.Add(item.ModifiedHolderObject.Id);
        }

        foreach (MeasurementParameter parameter in item.ModifiedHolderObject.Parameters)
        {
          if (parameter.Values.Any(x => x.DataParameterChild is MeasurementParameter && ((MeasurementParameter)x.DataParameterChild).Id == globalParameterId))
          {
            if (!holderIds.Contains(item.ModifiedHolderObject.Id))
            {
              holderIds.Add(item.ModifiedHolderObject.Id);
            }
          }
        }
      }

      return holderIds;
    }

    #endregion M E A S U R E M E N T

    #region G L O B A L   P A R A M E T E R S

    /// <summary>
    /// Writes each global parameter as a difference from its master rather than as full data:
    /// master values missing from the copy, default flags added or removed, and child values
    /// removed from referenced parameters. Example: master values {1,2,3} with defaults {1}, and
    /// copy values {1,3} with defaults {3}, give a removed entry for 2, an Operation -1 entry for 1
    /// and an Operation 1 entry for 3. Values present only in the copy are not written.
    /// </summary>
    private void WriteGlobalMeasurementParametersBase(XElement globalMeasurementParameters)
    {
      foreach (MeasurementParameter item in GlobalParameters)
      {
        MeasurementParameter master = IntLayer.MeasurementParameters.GetById(item.Id);
        XElement element = new XElement("GlobalMeasurementParameter");
        globalMeasurementParameters.Add(element);
        element.Add(new XAttribute("Id", item.Id));

        // formiranje liste uklonjenih value nodova
        XElement removeValues = new XElement("RemovedMeasurementParameterValues");
        element.Add(removeValues);

        XElement modifiedValues = new XElement("MeasurementParameterModifiedValues");
        element.Add(modifiedValues);

        foreach (SimpleNode value in master.Values)
        {
          // A removed value gets no further entries, hence the continue.
          if (item.Values.All(x => x.Id != value.Id))
          {
            XElement nodeRemove = new XElement("RemovedMeasurementParameterValue");
            nodeRemove.Add(new XAttribute("Id", value.Id));
            removeValues.Add(nodeRemove);
            continue;
          }

          // promjene u defaultValues
          if (master.DefaultValues.Any(x => x.Id == value.Id) && item.DefaultValues.All(x => x.Id != value.Id))
          {
            XElement nodeModifedRemove = new XElement("MeasurementParameterValueDefault");
            nodeModifedRemove.Add(new XAttribute("Id", value.Id));
            nodeModifedRemove.Add(new XAttribute("Operation", "-1"));
            modifiedValues.Add(nodeModifedRemove);
          }
          else if (item.DefaultValues.Any(x => x.Id == value.Id) && master.DefaultValues.All(x => x.Id != value.Id))
          {
            XElement nodeModifedAdd = new XElement("MeasurementParameterValueDefault");
            nodeModifedAdd.Add(new XAttribute("Id", value.Id));
            nodeModifedAdd.Add(new XAttribute("Operation", "1"));
            modifiedValues.Add(nodeModifedAdd);
          }

          // reference izmjene
          // promjene u child mastera
          if (value.DataParameterChild is MeasurementParameter)
          {
            MeasurementParameter valueChild = value.DataParameterChild as MeasurementParameter;
            MeasurementParameter itemChild = item.Values.GetById(value.Id).DataParameterChild as MeasurementParameter;

            foreach (SimpleNode valueInt in valueChild.Values)
            {
              if (itemChild.Values.All(x => x.Id != valueInt.Id))
              {
                XElement childRef = new XElement("MeasurementParameterReference");
                childRef.Add(new XAttribute("Id", value.Id));
                childRef.Add(new XAttribute("refParamId", itemChild.Id));
                childRef.Add(new XAttribute("remValueId", valueInt.Id));
                modifiedValues.Add(childRef);
              }
            }
          }
        }
      }
    }

    /// <summary>
    /// Replays the entries written by WriteGlobalMeasurementParametersBase on a shallow copy of the
    /// master: removed values first, then default flags. Both container elements must be present,
    /// as ToXml always writes them, because Element returns null otherwise.
    /// </summary>
    private void ManageLoadingOfGlobalMeasurementParameter(XElement element, MeasurementParameter parameter)
    {
      foreach (XElement item in element.Element("RemovedMeasurementParameterValues").Elements("RemovedMeasurementParameterValue"))
      {
        int removedId = Convert.ToInt32(item.Attribute("Id").Value);
        parameter.Values.RemoveAll(x => x.Id == removedId);
      }

      // MeasurementParameterModifiedValues MeasurementParameterValueDefault
      foreach (XElement item in element.Element("MeasurementParameterModifiedValues").Elements("MeasurementParameterValueDefault"))
      {
        int getId = Convert.ToInt32(item.Attribute("Id").Value);
        int operationValue = Convert.ToInt32(item.Attribute("Operation").Value);

        // A positive Operation adds the value to the defaults only if it still exists in Values, a
        // negative one removes it, and zero is ignored.
        if (operationValue > 0)
        {
          // dodana varijabla vidi
          SimpleNode defaultValue = parameter.Values.SingleOrDefault(x => x.Id == getId);

          if (defaultValue != null)
          {
            parameter.DefaultValues.Add(defaultValue, -1);
          }
        }
        else if (operationValue < 0)
        {
          // uklonjena varijabla
          parameter.DefaultValues.RemoveAll(x => x.Id == getId);
        }
      }
    }

    #endregion G L O B A L   P A R A M E T E R S

    #region R E S E T

    /// <summary>
    /// Discards the variant's changes to a global parameter by putting a fresh shallow copy of its
    /// master at the same position. It then relinks children and holders to the new instance. The
    /// parameter must already be in GlobalParameters, otherwise Single throws.
    /// </summary>
    public void ResetGlobalMeasurementParameter(MeasurementParameter measurementParam)
    {
      // varijanta se mora modificirati ovisno o promjeni  tj. kompletno izbacit parametar i ubacit upisat novi
      MeasurementParameter parameter = IntLayer.MeasurementParameters.GetById(measurementParam.Id).ShalowCopy();

      int indexOf = GlobalParameters.IndexOf(GlobalParameters.Single(x => x.Id == measurementParam.Id));

      GlobalParameters.RemoveAll(x => x.Id == measurementParam.Id);
      GlobalParameters.Insert(indexOf, parameter);

      // Child references are resolved as in FromXml. A missing child is inserted right after the
      // reset parameter, so several missing children end up in reverse order of discovery.
      foreach (SimpleNode child in parameter.Values.Where(x => x.DataParameterChild != null && x.DataParameterChildType == ParameterChildType.MeasurementParameter))
      {
        // reference to original child
        int measurementParamId = ((MeasurementParameter)child.DataParameterChild).Id;

        if (GlobalParameters.All(x => x.Id != measurementParamId))
        {
          MeasurementParameter measurementParameter = IntLayer.MeasurementParameters.GetById(measurementParamId).ShalowCopy();

          GlobalParameters.Insert(indexOf + 1, measurementParameter);

          child.DataParameterChild = measurementParameter;
        }
        else
        {
          child.DataParameterChild = GlobalParameters.Single(x => x.Id == measurementParamId);
        }
      }

      // measurementi zvaoju globalParameter koji je referenca varijante! 
      // promjene na globalParameteru izbaciti ih iz measurementa
      foreach (InstrumentMeasurementHolder holder in ActiveMeasurements)
      {
        if (holder.ModifiedHolderObject.Parameters.Any(x => x.Id == measurementParam.Id && x.IsGlobal))
        {
          holder.ModifiedHolderObject.Parameters.RemoveAll(x => x.Id == measurementParam.Id);
          holder.ModifiedHolderObject.Parameters.Add(GlobalParameters.Single(x => x.Id == measurementParam.Id));
        }
      }
    }

    /// <summary>
    /// Rebuilds a measurement holder from its master and ProfileCode while keeping its position.
    /// The index is read before RemoveActiveMeasurement shifts later holders;
    /// InsertActiveMeasurement then puts the fresh holder back at that index and rebinds its
    /// globals. Global parameters used only by this measurement are dropped and re-added as shallow
    /// copies from the new holder. The measurement must be active, otherwise Single throws.
    /// </summary>
    public void ResetMeasurement(Measurement measurement)
    {
      // master holder
      Measurement masterMeasurement = IntLayer.Measurements.GetById(measurement.Id);
      // u ovom trenutku je na parametar izgubljena referenca na one globalne na item2  azurirat objekte i sve će bit ok
      int indexOfHolder = ActiveMeasurements.IndexOf(ActiveMeasurements.Single(x => x.BaseHolderObject.Id == measurement.Id));

      InstrumentMeasurementHolder fixedHolder = new InstrumentMeasurementHolder(masterMeasurement, ProfileCode);

      RemoveActiveMeasurement(masterMeasurement.Id);

      InsertActiveMeasurement(indexOfHolder, fixedHolder);
    }

    /// <summary>
    /// Replaces one parameter of the holder's modified object with a shallow copy of the same
    /// parameter from its base object, at the same index. The copy is not taken from
    /// GlobalParameters. Both the holder and the parameter must exist, or Single throws.
    /// </summary>
    public void ResetMeasurementParameter(Measurement measurement, MeasurementParameter measurementParam)
    {
      InstrumentMeasurementHolder holder = ActiveMeasurements.Single(x => x.BaseHolderObject.Id == measurement.Id);

      MeasurementParameter current = holder.ModifiedHolderObject.Parameters.GetById(measurementParam.Id);

      int index = holder.ModifiedHolderObject.Parameters.IndexOf(current);

      holder.ModifiedHolderObject.Parameters.RemoveAll(x => x.Id == measurementParam.Id);
      holder.ModifiedHolderObject.Parameters.Insert(index, holder.BaseHolderObject.Parameters.Single(x => x.Id == measurementParam.Id).ShalowCopy());
    }

    /// <summary>
    /// Replaces the holder for a profile parameter with a new one built from its master in
    /// IntLayer.ProfileParameters and ProfileCode, at the same index, dropping all variant changes
    /// to it.
    /// </summary>
    public void ResetProfileParameter(ProfileParameter parameter)
    {
      ProfileParameterHolder current = ProfileParameters.Single(x => x.BaseHolderObject.Id == parameter.Id);

      int index = ProfileParameters.IndexOf(current);

      ProfileParameters.RemoveAll(x => x.BaseHolderObject.Id == parameter.Id);
      ProfileParameters.Insert(index, new ProfileParameterHolder(IntLayer.ProfileParameters.GetById(parameter.Id), ProfileCode));
    }

    #endregion R E S E T

    #region I N S P E C T I O N S

    /// <summary>
    /// Inspections are held as the shared objects from the caller and deduplicated by Id; null is
    /// ignored.
    /// </summary>
    public void AddActiveInspection(Inspection inspection)
    {
      if (inspection == null || ActiveInspections.Any(x => x.Id == inspection.Id))
      {
        return;
      }

      ActiveInspections.Add(inspection);
    }

    /// <summary>
    /// The index must lie between 0 and the list count, as List.Insert throws otherwise.
    /// </summary>
    public void InsertActiveInspection(int index, Inspection inspection)
    {
      if (inspection == null || ActiveInspections.Any(x => x.Id == inspection.Id))
      {
        return;
      }

      ActiveInspections.Insert(index, inspection);
    }

    public void AddActiveInspections(IEnumerable<Inspection> inspections)
    {
      if (inspections == null)
      {
        return;
      }

      // Each item goes through AddActiveInspection, so nulls and repeated Ids are skipped.
      foreach (Inspection item in inspections)
      {
        AddActiveInspection(item);
      }
    }

    public void RemoveActiveInspection(int inspectionId)
    {
      Inspection inspection = ActiveInspections.SingleOrDefault(x => x.Id == inspectionId);

      if (inspection != null)
      {
        RemoveActiveInspection(inspection);
      }
    }

    /// <summary>
    /// Removes by Id, so another instance with the same Id also removes the stored one.
    /// </summary>
    public void RemoveActiveInspection(Inspection inspection)
    {
      ActiveInspections.RemoveAll(x => x.Id == inspection.Id);
    }

    #endregion I N S P E C T I O N S
  }
}

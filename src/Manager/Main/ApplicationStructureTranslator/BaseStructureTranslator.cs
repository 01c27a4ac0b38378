/*
 * Turns a BaseStructureProject tree into a flat ListTreeViewData of tree-view entries, and moves
 * projects to and from an instrument through an AggregatorInterface. ReadFromInstrument stores the
 * serial settings, acquires and reads raw data, and builds _structureProject from it.
 * ParseStructureObjects, or the older ParseStructureObjectsOld that reads the stored project, then
 * walks that tree depth first: one node per structure object, one entry per measurement name not
 * yet in the list, and Instrument objects shared by name. SendToInstrument goes the other way,
 * mapping tree objects into a project and uploading it. The aggregator made in the constructor is
 * shared by every call and holds the last port, baud rate, region and downloaded data, which the
 * getters read back.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

using Manager.Database.GUIDataHelper;
using Manager.Database.Interfaces;
using Manager.Database.StructureHelper;
using Manager.Util.SPorts;
using Manager.Util;

using PhyInterface.Aggregator;

using PhyInterface.BaseStructures;

using PhyInterface.StructureTranslator.BaseObjectsAndInterfaces.CallBackObjects;
using PhyInterface.StructureTranslator.BaseObjectsAndInterfaces.CallBackObjects.GeneralCallBackObjects;

using PhyInterface.StructureTranslator.BaseObjectsAndInterfaces.RawData;

using PhyInterface.StructureTranslator.BaseStructureObjectsAndInterfaces.Enteties;
using PhyInterface.StructureTranslator.BaseStructureObjectsAndInterfaces.Enteties.BaseStructureCommon;
using PhyInterface.StructureTranslator.BaseStructureObjectsAndInterfaces.Enteties.BaseStructureMeasurements;
using PhyInterface.StructureTranslator.BaseStructureObjectsAndInterfaces.Enteties.BaseStructureObjects;
using Manager.Database;

using ResourceDealer;

namespace Manager.Main.ApplicationStructureTranslator
{
    public class BaseStructureTranslator : IDisposable
    {
        /// <summary>
        /// Signature of the DownloadCountReset event; the aggregator's CallBackDownloadEvents value
        /// is passed on as its ToString() name.
        /// </summary>
        public delegate void CountReset(int numberOfItemsExpected, string eventName);
        public event EventHandler EventNameChanged;
        /// <summary>
        /// Plain backing field; nothing in this class reads or writes it except the property.
        /// </summary>
        private String _FileName;
        public String FileName
        {
            get { return _FileName; }
            set { _FileName = value; }
        }
        /// <summary>
        /// Filled by ReadFromInstrument through the out parameter of CreateProjectFromRawFile, or
        /// set from outside through Project; ParseStructureObjectsOld and GetStructureObjectsCount
        /// read it.
        /// </summary>
        private BaseStructureProject _structureProject;
        public BaseStructureProject Project
        {
            get { return _structureProject; }
            set { _structureProject = value; }
        }
        
        /// <summary>
        /// Raises EventNameChanged with this object as sender; with no subscribers it does nothing.
        /// </summary>
        protected virtual void OnEventNameChanged(EventArgs e)
        {
            if (EventNameChanged != null)
                EventNameChanged(this, e);
        }
     
        /// <summary>
        /// Owned by this translator: created in the constructor, released in Dispose, and reused by
        /// every read, send and getter call, so its Settings keep the last port and baud rate
        /// between calls.
        /// </summary>
        private AggregatorInterface _aggreagtorTranslator;
        public AggregatorInterface AggregatorTranslator
        {
            get { return _aggreagtorTranslator; }
            set { _aggreagtorTranslator = value; }
        }
        
        #region methods
        /// <summary>
        /// Registers the two private forwarders with the aggregator so its download progress
        /// reaches subscribers of DownloadCountReset and DownloadStepExecutedHandler.
        /// </summary>
        public BaseStructureTranslator()
        {
            _aggreagtorTranslator = new AggregatorInterface();

            _aggreagtorTranslator.DownloadCountReset(_aggreagtorTranslator_DownloadCountReset);
            _aggreagtorTranslator.DownloadStepExecuted(_aggreagtorTranslator_DownloadStepExecuted);
        }

        #region aggregator_event_forwards
        #region DownloadCountReset
        /// <summary>
        /// Forwards the aggregator's count reset, turning the enum event name into its string form;
        /// skipped when nobody subscribes.
        /// </summary>
        private void _aggreagtorTranslator_DownloadCountReset(int numberOfItemsExpected, CallBackDownloadEvents eventName)
        {
            if (DownloadCountReset != null)
            {
                DownloadCountReset(numberOfItemsExpected, eventName.ToString());
            }
        }
        #endregion
        #region DownloadStepExecuted
        /// <summary>
        /// Forwards each executed download step as a parameterless EventHandler call with empty
        /// EventArgs; skipped when nobody subscribes.
        /// </summary>
        private void _aggreagtorTranslator_DownloadStepExecuted()
        {
            if (DownloadStepExecutedHandler != null)
            {
                DownloadStepExecutedHandler(this, new EventArgs());
            }
        }
        #endregion
        #endregion

        public event EventHandler DownloadStepExecutedHandler;
        public event CountReset DownloadCountReset;

        /// <summary>
        /// Appends to the list passed in rather than building a new one: first a root node created
        /// from the default structure image constant, then the stored project's objects with the
        /// root's name as their parent.
        /// </summary>
        public ListTreeViewData ParseStructureObjectsOld(ListTreeViewData list)
        {
            ITreeViewData itViewData = ObjectsHelper.treeViewDataCreator(Manager.Util.Constants.defaultStructureImage);
            list.Add(itViewData);

            if (_structureProject != null)
                foreach (var item in _structureProject.StructureObjects)
                    recursiveListView(list, item, itViewData.GetName());

            return list;
        }

        /// <summary>
        /// Adds or updates one node for the structure object, adds its measurements, then recurses
        /// into its children; any failure is rethrown wrapped, with the original exception kept as
        /// inner exception.
        /// </summary>
        private void recursiveListView(ListTreeViewData list, StructureObject item, string _structureParent)
        {
            ITreeViewData itViewData = null;

            try
            {
                // Nodes here are keyed by instrument name, falling back to the object's own name
                // when InstrumentName is null, so two objects with the same instrument name share
                // one node.
                String instrumentName = (item.Info.InstrumentName != null) ? item.Info.InstrumentName : item.Info.Name;
                // When a node with that name is already listed, only its text, tooltip and image
                // are refreshed; its parameters are not added again.
                if (list.Any(x => x.GetName().Equals(instrumentName)))
                {
                    itViewData = list.First(x => x.GetName().Equals(instrumentName));
                    itViewData.SetText(item.ObjectData.Name);
                    // The tooltip is the serial parameter's first value when there is one,
                    // otherwise the object data's ToString().
                    itViewData.SetToolTip(strIsPressentInTaggs(item) ?? item.ObjectData.ToString());
                    itViewData.RefreshImage();
                }
                else
                {
                    itViewData = ObjectsHelper.treeViewDataCreator(instrumentName, _structureParent);
                    (itViewData as TVDStructureObject).ResetInstrument();

                    itViewData.SetToolTip(strIsPressentInTaggs(item) ?? item.ObjectData.ToString());
                    itViewData.SetText(item.ObjectData.Name);
                    itViewData.RefreshImage();
                    // Only parameters that carry data become node entries.
                    foreach (var iterator in item.Parameters)
                    {
                        if (iterator.HasData)
                        {
                            itViewData.AddParameter(Manager.Util.MStructure.Parameters.ToString(), iterator.ObjectData.Name, iterator.Data);
                        }
                    }
                    list.Add(itViewData);
                }
                //Data for measurements
                int keyNumber = 0;
                TVDMeasurement oldMeasurement = null;
                Instrument i = null;

                foreach (var measurement in item.Measurements)
                {
                    // Measurement names are checked against the whole list, so a name already
                    // added anywhere in the tree is not added a second time.
                    if (list.Any(x => x.GetName().Equals(measurement.Name)))
                    {
                        //nothing to update
                        keyNumber = keyNumber + 4;
                        continue;
                    }

                    // The measurement entry is parented to the node resolved above, whether it was
                    // reused or new.
                    oldMeasurement = ObjectsHelper.measurementDataCreator(measurement.Name, itViewData.GetName());
                    oldMeasurement.ResetInstrument();
                    oldMeasurement.Description = measurement.Description;
                    oldMeasurement.MeasurementName = measurement.ObjectData.Name;
                    if (measurement.Instrument != null)
                    {
                        // Instruments are matched by name in the list's shared Instruments
                        // collection: the first measurement naming an instrument creates it, later
                        // ones point to the same object.
                        Instrument existing = instrumentFinder(list.Instruments, measurement.Instrument);
                        if (existing != null)
                        {
                            oldMeasurement.instrument = existing;
                        }
                        else
                        {
                            i = new Instrument(measurement.Instrument);
                            list.Instruments.Add(i);
                            oldMeasurement.instrument = i;
                        }
                    }
                    oldMeasurement.RefreshInstrument();

                    foreach (var param in measurement.Parameters)
                    {
                        if (param.HasData)
                        {
                            oldMeasurement.AddParameter(Manager.Util.MStructure.MeasurementParameters.ToString(), param.ObjectData.Name, param.Data);
                        }
                    }

                    // Results and extended results go under the same Results group, as limits and
                    // extended limits do under Limits.
                    foreach (var res in measurement.Results)
                    {
                        oldMeasurement.AddParameter(Manager.Util.MStructure.Results.ToString(), res.ObjectData.Name, res.Data);
                    }

                    foreach (var res in measurement.ExtendedResults)
                    {
                        oldMeasurement.AddParameter(Manager.Util.MStructure.Results.ToString(), res.ObjectData.Name, res.Data);
                    }

                    foreach (var lim in measurement.Limits)
                    {
                        oldMeasurement.AddParameter(Manager.Util.MStructure.Limits.ToString(), lim.ObjectData.Name, lim.Data);
                    }

                    foreach (var lim in measurement.ExtendedLimits)
                    {
                        oldMeasurement.AddParameter(Manager.Util.MStructure.Limits.ToString(), lim.ObjectData.Name, lim.Data);
                    }

                    list.Add(oldMeasurement);
                }
                //Data for measurements

                foreach (var iterator in item.StructureObjects)
                    recursiveListView(list, iterator, item.Info.Name);
            }
            catch (Exception e)
            {
                throw new Exception("REvo", e);
            }
        }

        /// <summary>
        /// Builds a new list rather than filling one passed in; a null project yields an empty
        /// list, and top-level objects are added in Index order under the default structure image
        /// constant as parent name.
        /// </summary>
        public ListTreeViewData ParseStructureObjects(BaseStructureProject project)
        {
            ListTreeViewData ltvd = new ListTreeViewData();
            if (project != null)
                foreach (StructureObject item in project.StructureObjects.OrderBy((x) => { return x.Index; }))
                    recursiveListViewNew(ltvd, item, Manager.Util.Constants.defaultStructureImage);
            return ltvd;
        }
        
        #region Structure objects
        /// <summary>
        /// Unlike the older walk, every structure object gets its own node keyed by Info.Name, with
        /// InstrumentName stored separately, and each measurement is also linked to its parent
        /// node.
        /// </summary>
        private void recursiveListViewNew(ListTreeViewData list, StructureObject item, string _structureParent)
        {
            ITreeViewData itViewData = ObjectsHelper.treeViewDataCreator(item.Info.Name, _structureParent);
            itViewData.SetInstrumentName(item.Info.InstrumentName);
            (itViewData as TVDStructureObject).ResetInstrument();

            // With Name "Pump" and Description "Main" the fallback tooltip is "Pump Main"; with an
            // empty or null description the text is "Pump " and TrimEnd leaves "Pump".
            string description = " " + item.Description;
            // Null means no single serial parameter with a value was found, which selects the
            // name-and-description fallback.
            string toolTip = strIsPressentInTaggs(item);
            if (toolTip == null)
            {
                toolTip = String.Copy(item.ObjectData.Name) + description.TrimEnd();
            }
            itViewData.SetToolTip(toolTip);
            itViewData.SetText(item.ObjectData.Name);
            itViewData.RefreshImage();
            foreach (var iterator in item.Parameters)
            {
                if (iterator.HasData)
                {
                    itViewData.AddParameter(Manager.Util.MStructure.Parameters.ToString(), iterator.ObjectData.Name, iterator.Data);
                }
            }
            list.Add(itViewData);

            //Data for measurements
            int keyNumber = Constants.startKeyNumberForMeasurements;
            TVDMeasurement oldMeasurement = null;
            Instrument i = null;

            foreach (var measurement in item.Measurements)
            {
                // Measurement names are checked across the whole list, so a measurement whose name
                // is already present is not added again, even under another object.
                if (list.Any(x => x.GetName().Equals(measurement.Name)))
                {
                    //nothing to update
                    keyNumber = keyNumber + Constants.incKeyValueForMeasurements;
                    continue;
                }

                oldMeasurement = ObjectsHelper.measurementDataCreator(measurement.Name, itViewData.GetName());
                // Index and ParentData are set on the entry so it keeps its order and a back
                // reference to the owning structure node.
                oldMeasurement.Index = measurement.Index;
                oldMeasurement.ParentData = itViewData;
                oldMeasurement.ResetInstrument();
                oldMeasurement.MeasurementName = measurement.ObjectData.Name;
                // The description text is looked up in the shared Dealer text store by the entry's
                // DescriptionKey, not copied from the measurement.
                oldMeasurement.Description = Dealer.GetInstance().Texts.GetText(oldMeasurement.DescriptionKey).ToString();
                oldMeasurement.MeasurementType = measurement.MeasurementType;
                // Instruments are shared by name through list.Instruments: the first measurement
                // naming an instrument creates it, later ones reuse the same object.
                if (measurement.Instrument != null)
                {
                    Instrument existing = instrumentFinder(list.Instruments, measurement.Instrument);
                    if (existing != null)
                    {
                        oldMeasurement.instrument = existing;
                    }
                    else
                    {
                        i = new Instrument(measurement.Instrument);
                        list.Instruments.Add(i);
                        oldMeasurement.instrument = i;
                    }
                }
                else
                {
                    // A measurement without an instrument is still added; the case is only logged.
                    Logger.Log("Measurement without instrument: " + oldMeasurement.MeasurementName);
                }
                oldMeasurement.RefreshInstrument();

                foreach (var param in measurement.Parameters)
                {
                    if (param.HasData)
                    {
                        oldMeasurement.AddParameter(Manager.Util.MStructure.MeasurementParameters.ToString(), param.ObjectData.Name, param.Data);
                    }
                }

                foreach (var res in measurement.Results)
                {
                    oldMeasurement.AddParameter(Manager.Util.MStructure.Results.ToString(), res.ObjectData.Name, res.Data);
                }

                foreach (var res in measurement.ExtendedResults)
                {
                    oldMeasurement.AddParameter(Manager.Util.MStructure.Results.ToString(), res.ObjectData.Name, res.Data);
                }

                foreach (var lim in measurement.Limits)
                {
                    oldMeasurement.AddParameter(Manager.Util.MStructure.Limits.ToString(), lim.ObjectData.Name, lim.Data);
                }

                foreach (var lim in measurement.ExtendedLimits)
                {
                    oldMeasurement.AddParameter(Manager.Util.MStructure.Limits.ToString(), lim.ObjectData.Name, lim.Data);
                }

                // Besides being listed, the measurement's tag object is added to the parent node's
                // measurements group, so the parent node holds its measurements.
                itViewData.Groups[ObjectsHelper.groupKey(Manager.Util.MStructure.Measurements.ToString())].Add(oldMeasurement.TagObj);
                list.Add(oldMeasurement);
            }

            // Children are walked in Index order, each with this object's Info.Name as parent,
            // giving a depth-first list where a parent always comes before its children.
            foreach (var iterator in item.StructureObjects.OrderBy((x) => { return x.Index; }))
                recursiveListViewNew(list, iterator, item.Info.Name);
        }
        #endregion

        #region instrumet info
        /// <summary>
        /// Linear search by name over the shared instrument list; returns the first match or null
        /// when none has that name.
        /// </summary>
        private Instrument instrumentFinder(Instruments _instruments, StructureInstrument instrument)
        {
            foreach (var item in _instruments)
                if (item.name == instrument.InstrumentName)
                {
                    return item;
                }
            return null;
        }

        /// <summary>
        /// Returns the first value of the object's serial parameter as text, or null when that
        /// parameter has no values or its first value is null. Single throws when no parameter or
        /// more than one matches the serial parameter's name, and the catch turns that, like any
        /// other exception here, into null.
        /// </summary>
        private string strIsPressentInTaggs(StructureObject item)
        {
            try
            {
                // The same Single lookup runs twice, once to test for values and once to take the
                // first one.
                if (item.Parameters.Single((x) => { return x.ObjectData.Name == item.ObjectData.SerialParameter.Name; }).Values.Any())
                {
                    DataValue dv = item.Parameters.Single((x) => { return x.ObjectData.Name == item.ObjectData.SerialParameter.Name; }).Values.First();
                    if (dv != null)
                        return dv.Value;
                }
            }
            catch
            {
                return null;
            }
            return null;
        }
        #endregion

        #endregion

        #region external methods
        /// <summary>
        /// Stores port and baud rate in the aggregator settings and runs the acquisition commands
        /// with them. The region is queried only after that, then the raw read runs; a read error
        /// is thrown as an exception carrying the error name, otherwise the project is built into
        /// _structureProject and that step's status is returned.
        /// </summary>
        public GeneralDownloadUploadErrors ReadFromInstrument(string portname, int baudRate)
        {
            _aggreagtorTranslator.Settings.SerialPortName = portname;
            _aggreagtorTranslator.Settings.BaudRate = baudRate;
            _aggreagtorTranslator.RunCommandsToAquireData(_aggreagtorTranslator.Settings.SerialPortName, _aggreagtorTranslator.Settings.BaudRate, true);
            _aggreagtorTranslator.Settings.Region = _aggreagtorTranslator.InstrumentRegion();
            List<BaseStructureErrorHolder> errors = new List<BaseStructureErrorHolder>();
            PhyInterface.StructureTranslator.BaseObjectsAndInterfaces.RawData.DownloadedRawData data = new DownloadedRawData();
            GeneralDownloadUploadErrors err = _aggreagtorTranslator.Aggregator.ExecuteAggregatorRead(data, errors);
            if (err != GeneralDownloadUploadErrors.NoError)
                throw new Exception(err.ToString());
            return _aggreagtorTranslator.Aggregator.CreateProjectFromRawFile(data, out _structureProject);
        }

        /// <summary>
        /// Maps the tree-object list into a project, with excludingRoot passed to the mapper,
        /// stores the port's SpecialName and the baud rate as settings, then lets the aggregator
        /// translate, upload and verify; returnedData comes from that call.
        /// </summary>
        public GeneralDownloadUploadErrors SendToInstrument(List<TransitionTreeObject> list, bool excludingRoot, Port comPortName, int baudRate, out List<BaseStructureErrorHolder> returnedData)
        {
            // The mapping runs before the try block, so a failure there is thrown directly from
            // the mapper.
            BaseStructureProject projectForSend = Manager.Database.Converters.Mapers.MapStructureProject.getProjectFromList(list, excludingRoot);
            try
            {
                _aggreagtorTranslator.Settings.SerialPortName = comPortName.SpecialName;
                _aggreagtorTranslator.Settings.BaudRate = baudRate;

                return _aggreagtorTranslator.Aggregator.InstrumentTranslationAndUploadAndVerify(projectForSend, out returnedData);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Reads the aggregator's last downloaded raw data; returns null when that data carries an
        /// error, otherwise the instrument's region converted to the database region type.
        /// </summary>
        public InterLayer.BaseClasses.Regions.DataBaseRegion GetInstrumentRegion()
        {
            DownloadedRawData data = _aggreagtorTranslator.Aggregator.GetDownnloadedRawData();
            if (data.errors != GeneralDownloadUploadErrors.NoError)
                return null;

            return data.Instrument.DataBaseRegionInterLayerConverter();
        }

        /// <summary>
        /// Gives back the instrument from the last download; on a stored download error it returns
        /// null and passes that error out through errors, else errors stays NoError.
        /// </summary>
        public StructureInstrument GetInstrument(out GeneralDownloadUploadErrors errors)
        {
            errors = GeneralDownloadUploadErrors.NoError;
            DownloadedRawData data = _aggreagtorTranslator.Aggregator.GetDownnloadedRawData();
            if (data.errors != GeneralDownloadUploadErrors.NoError)
            {
                errors = data.errors;
                return null;
            }

            return data.Instrument;
        }

        /// <summary>
        /// Both getters return whatever the last read or send call stored in the aggregator
        /// settings.
        /// </summary>
        public string GetSavedSerialPortName()
        {
            return _aggreagtorTranslator.Settings.SerialPortName;
        }

        public int GetSavedSerialBaudRate()
        {
            return _aggreagtorTranslator.Settings.BaudRate;
        }

        /// <summary>
        /// Releases the aggregator; the translator should not be used after this, since every other
        /// call goes through it.
        /// </summary>
        public void Dispose()
        {
            _aggreagtorTranslator.Dispose();
        }

        /// <summary>
        /// Requires a project, from ReadFromInstrument or the Project setter; counts only top-level
        /// structure objects, not nested ones.
        /// </summary>
        public int GetStructureObjectsCount()
        {
            return _structureProject.StructureObjects.Count;
        }
        #endregion

    }
}

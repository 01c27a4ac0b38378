/*
 * Builds a list of flow actions from XML and re-announces the commands' parameter edits as changes
 * to the list. LoadFromXml takes one action element and checks its local name. A
 * PrepareSystemStatus element becomes a wrapped PrepareSystemParams. A SendCommand element becomes
 * a copied cached command with its status and parameters applied. Each parameter change then
 * raises a Reset on this list, unless isBusy is set.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Collections.ObjectModel;
using System.Xml.Linq;
using App.Holders;
using AppUtility;
using InterLayer.Measurements.DataSets.Measurement;
using Manager.Database.StructureDefinition.Autotests;
using PhyInterface.BaseStructures;

namespace Manager.Database.AutotestDef
{
    public class FlowActions : ObservableCollection<FlowAction>
    {
        /// <summary>
        /// While true, parameter changes on held commands raise no Reset. LoadFromXml sets it from
        /// EmbeddedDataReader values at its start and end.
        /// </summary>
        private bool isBusy = false;

        public FlowActions() : base()
        {
        }

        internal void LoadFromXml(XElement xml)
        {
            isBusy = EmbeddedDataReader.ReadInt32(3012) != 0;

            FlowAction action = null;

            //загрузка параметров сброса состояния тестового узла
            if (xml.Name.LocalName == FlowActionType.PrepareSystemStatus.ToString())
            {
                // Matches by comparing each measurement's MeasureFlag text to the Measurement
                // element text. If none matches, null goes on into PrepareSystemParams.
                var measurement = DataExtensions.DataCache.Measurements.FirstOrDefault(c => c.MeasureFlag.ToString() == xml.Element(Stuff.Measurement).Value);

                action = new FlowCommandWrapper(new PrepareSystemParams(measurement, EmbeddedDataReader.ReadInt32(3016) != 0),
                        xml.Element(Stuff.ActionType).Value);
                Add(action);
            }

            // загрузка команд
            else if (xml.Name.LocalName == FlowActionType.SendCommand.ToString())
            {
                // Re-parses the Command attribute for each comparison. If no cached command has
                // that ID, no action is added.
                if (DataExtensions.DataCache.CommandsDict.FirstOrDefault(c => c.CmdID == int.Parse(xml.Attribute(Stuff.Command).Value)) != null)
                {
                    // Works on a recursive copy, so setting ControlCode and adding parameters
                    // leave the cached command unchanged.
                    var cmd = DataExtensions.ObjectCopyManager.GetRecursiveCopy(DataExtensions.DataCache.CommandsDict.FirstOrDefault(c => c.CmdID == int.Parse(xml.Attribute(Stuff.Command).Value)));
                    if (cmd != null)
                    {
                        // Starts from a status read via EmbeddedDataReader. The ControlCode text
                        // replaces it only when Enum.TryParse accepts it as a name or number.
                        var cmdState = (FlowCommandStatus)EmbeddedDataReader.ReadInt32(3020);
                        FlowCommandStatus parsedState;
                        if (Enum.TryParse(xml.Element(Stuff.ControlCode).Value, out parsedState))
                            cmdState = parsedState;
                        cmd.ControlCode = cmdState;

                        cmd.LoadMesParams(xml);
                        // The Parameters element is optional, and its children are added in
                        // document order.
                        if (xml.Element(Stuff.Parameters) != null)
                        {
                            var parameters = xml.Element(Stuff.Parameters).Elements();
                            foreach (var parameter in parameters)
                            {
                                cmd.AddParameter(parameter);
                            }
                        }
                        action = new FlowCommandWrapper(cmd, xml.Element(Stuff.ActionType).Value);
                        (action.Command as FlowCommand).Parameters.CollectionChanged += ActionPropertyChanged;
                        Add(action);
                    }
                }
            }

            isBusy = EmbeddedDataReader.ReadInt32(3024) != 0;
        }

        private void ActionPropertyChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (!isBusy)
            {
                OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
            }
        }

        private void ModifyPropertyChanged(object sender, ListChangedEventArgs e)
        {
            if (!isBusy)
            {
                OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
            }
        }
    }
}

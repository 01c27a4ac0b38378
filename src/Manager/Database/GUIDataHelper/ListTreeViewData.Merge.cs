/*
 * Brings the nodes of another list into this one by two routes. Both skip measurements unless
 * pasteMeasurements is set, add each instrument that no listed instrument is equivalent to, and
 * keep a dictionary of original ids that DataManipulationHelper extends after each item.
 * MergeRange attaches an item under an existing node that matches its parent ids, and creates
 * virtual result parents only when there is no match and the list has no root; AddNewRangeAsNew
 * always creates virtual parents. Each returns the first parent it found or created.
 */
using Manager.Database.Enums;
using Manager.Database.Interfaces;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using App.Holders;

namespace Manager.Database.GUIDataHelper
{
    public partial class ListTreeViewData : BindingList<ITreeViewData>, INotifyPropertyChanged
    {
        public ITreeViewData MergeRange(ITreeViewData parent, ListTreeViewData list, bool pasteMeasurements)
        {
            ITreeViewData parentTN = null;

            Dictionary<string, string> currentOriginalIDMapping = DataManipulationHelper.CreateOriginalIDMapping();
            if (parent != null)
            {
                // The mapping is seeded only when a parent is given, from the list item at the
                // index EmbeddedDataReader supplies.
                DataManipulationHelper.CreateResultIDsMapingRecursively(currentOriginalIDMapping, list[EmbeddedDataReader.ReadInt32(2244)].ParentOriginalResultID, DataManipulationHelper.GetTreeView(parent));
            }


            ITreeViewData result = null;
            foreach (ITreeViewData data in list)
            {
                // The check is on the exact runtime type, so only TVDMeasurement items are
                // skipped.
                if (!pasteMeasurements && data.GetType() == typeof(TVDMeasurement))
                {
                    continue;
                }

                if (data.GetInstrument() != null)
                {
                    // IsEquivalent, not reference or GUID equality, decides whether the instrument
                    // is already present.
                    if (!this.Instruments.Any(inst => { return inst.IsEquivalent(data.GetInstrument()); }))
                    {
                        this.Instruments.Add(data.GetInstrument());
                    }
                }

                // The parent is the first node whose IsEqual accepts the item's ParentIDs.
                parentTN = this.FirstOrDefault(p => p.IsEqual(data.ParentIDs));

                if (parentTN != null)
                {
                    DataManipulationHelper.SetParent(parentTN, data);

                    // If the item's original id is already mapped, the found parent is also
                    // attached to the node whose Id equals the item's ParentOriginalResultID.
                    if (currentOriginalIDMapping.Any(kvPair => kvPair.Key == data.OriginalId))
                    {
                        ITreeViewData parentData = this.FirstOrDefault(p => p.Id == data.ParentOriginalResultID);

                        DataManipulationHelper.SetParent(parentTN, DataManipulationHelper.GetTreeView(parentData));
                    }
                }
                else
                {
                    // When a root already exists and no parent matched, parentTN stays null and
                    // the item gets no parent.
                    if (this.FirstOrDefault(p => p.IsRoot()) == null)
                    {
                        // The virtual parents hang from the node with the matching original id
                        // only when that id was mapped earlier; otherwise they start without one.
                        if (currentOriginalIDMapping.Keys.Contains(data.ParentOriginalResultID))
                        {
                            parentTN = DataManipulationHelper.CreateVirtualResultParents(this, data.OriginalId, this.FirstOrDefault(p => p.OriginalId == data.ParentOriginalResultID), EmbeddedDataReader.ReadInt32(2248) != 0);
                        }
                        else
                        {
                            parentTN = DataManipulationHelper.CreateVirtualResultParents(this, data.OriginalId, null, EmbeddedDataReader.ReadInt32(2252) != 0);
                        }

                        ITreeViewData unknownTree = this.FirstOrDefault(parentTN.GetUnknownTree());


                        if (unknownTree != null)
                        {
                            bool added = DataManipulationHelper.SetParent(this, unknownTree);
                        }

                    }
                }

                // result keeps the first non-null parent, so it is null only when no item found or
                // created one.
                if (result == null)
                {
                    result = parentTN;
                }

                if (parentTN != null)
                {
                    // Only items that got a parent extend the mapping.
                    DataManipulationHelper.CreateResultIDsMapingRecursively(currentOriginalIDMapping, DataManipulationHelper.GetTreeView(data), DataManipulationHelper.GetTreeView(parentTN));
                }
            }

            return result;
        }

        public ITreeViewData AddNewRangeAsNew(ITreeViewData parent, ListTreeViewData list, HashSet<string> alreadyExistsResultIds, bool pasteMeasurements)
        {
            ITreeViewData result = null;
            bool pasteMeasurementsParent = false;
            Dictionary<string, string> currentOriginalIDMapping = DataManipulationHelper.CreateOriginalIDMapping();
            // Unlike in MergeRange, the mapping is seeded here whether or not a parent is given.
            DataManipulationHelper.CreateResultIDsMapingRecursively(currentOriginalIDMapping, list[EmbeddedDataReader.ReadInt32(2260)].ParentOriginalResultID, DataManipulationHelper.GetTreeView(parent));
            foreach (ITreeViewData data in list)
            {
                if (!pasteMeasurements && data.GetType() == typeof(TVDMeasurement))
                {
                    continue;
                }

                if (data.GetInstrument() != null)
                {
                    if (!this.Instruments.Any(inst => { return inst.IsEquivalent(data.GetInstrument()); }))
                    {
                        this.Instruments.Add(data.GetInstrument());

                    }
                }

                // Items whose tree view is in alreadyExistsResultIds get their virtual parents
                // built in that mode and receive an empty mapping.
                pasteMeasurementsParent = alreadyExistsResultIds.Contains(DataManipulationHelper.GetTreeView(data));


                // The parent is found by plain Id equality with ParentIDs, where MergeRange uses
                // IsEqual.
                ITreeViewData treeViewParent = DataManipulationHelper.CreateVirtualResultParents(this, data.OriginalId, this.FirstOrDefault(p => p.Id == data.ParentIDs), pasteMeasurementsParent);


                if (result == null)
                {
                    result = treeViewParent;
                }

                if (pasteMeasurementsParent)
                {
                    treeViewParent.OriginalIDMapping = DataManipulationHelper.CreateEmptyIDMapping();
                }


                DataManipulationHelper.CreateResultIDsMapingRecursively(currentOriginalIDMapping, DataManipulationHelper.GetTreeView(data), DataManipulationHelper.GetTreeView(treeViewParent));
            }

            return result;
        }


    }
}

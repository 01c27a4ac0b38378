/*
 * Holds the tree's nodes as a bindable list, together with the open archive, header, data source,
 * instruments, users and a modified flag. Property setters raise change events for the UI. The
 * paste methods copy nodes from another list into this one: instruments are added if missing, ids
 * that already exist are swapped for new GUIDs, and a pasted node goes under the copy of its own
 * parent when that parent was pasted earlier. A map from source ids to new ids lives as long as
 * the list and links those steps together.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Manager.Database.Interfaces;
using System.ComponentModel;
using System.Xml.Linq;
using Manager.Util;

namespace Manager.Database.GUIDataHelper
{
    public partial class ListTreeViewData : BindingList<ITreeViewData>, System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Starts with an empty archive, data source, instruments and users, and Modified false;
        /// Header stays null until it is set.
        /// </summary>
        public ListTreeViewData()
        {
            mFileArchiveInfo = new ZipFileInfo();
            mXDataSource = new XDataSource();
            mInstruments = new Instruments();
            mUsers = new Users();
            mModified = false;
        }

        /// <summary>
        /// The fields are created before SetDataSource runs, so that call works on initialised
        /// objects.
        /// </summary>
        public ListTreeViewData(ZipFileInfo zfi)
        {
            mFileArchiveInfo = new ZipFileInfo();
            mXDataSource = new XDataSource();
            mInstruments = new Instruments();
            mUsers = new Users();
            mModified = false;
            this.SetDataSource(zfi);
        }

        public event PropertyChangedEventHandler PropertyChanged;
        public event EventHandler ModifiedChanged;
        public event EventHandler ModifingChanged;

        /// <summary>
        /// Raised only for IsLoading in the code shown; the other property setters raise nothing
        /// through PropertyChanged.
        /// </summary>
        private void OnPropertyChanged(String sPropertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(sPropertyName));
            }
        }

        #region Public Properties

        private bool mIsLoading = false;
        public bool IsLoading
        {
            get { return mIsLoading; }
            set
            {
                mIsLoading = value;
                OnPropertyChanged("IsLoading");
            }
        }

        private ZipFileInfo mFileArchiveInfo;
        public ZipFileInfo FileArchiveInfo
        {
            set
            {
                mFileArchiveInfo = value;
            }
            get
            {
                return mFileArchiveInfo;
            }
        }

        private Header mHeader;
        public Header Header
        {
            set
            {
                mHeader = value;
            }
            get
            {
                return mHeader;
            }
        }

        private XDataSource mXDataSource;
        public XDataSource XDataSource
        {
            set
            {
                mXDataSource = value;
            }
            get
            {
                return mXDataSource;
            }
        }

        private String mName;
        public String Name
        {
            set
            {
                mName = value;
            }
            get
            {
                return mName;
            }
        }

        // instruments
        private Instruments mInstruments;
        public Instruments Instruments
        {
            set
            {
                mInstruments = value;
            }
            get
            {
                return mInstruments;
            }
        }

        // users
        private Users mUsers;
        public Users Users
        {
            set
            {
                mUsers = value;
            }
            get
            {
                return mUsers;
            }
        }

        private bool mModified;
        /// <summary>
        /// Every assignment raises ModifiedChanged, even when the value does not change.
        /// </summary>
        public Boolean Modified
        {
            set
            {
                mModified = value;
                OnModifiedChanged(EventArgs.Empty);
            }
            get
            {
                return mModified;
            }
        }

        private void OnModifiedChanged(EventArgs e)
        {
            if (this.ModifiedChanged != null)
            {
                // The sender passed to handlers is the new boolean value, not this list, so
                // handlers must not cast it to the list.
                this.ModifiedChanged(mModified, e);
            }
        }

        private bool mModifing = false;
        /// <summary>
        /// Every assignment raises ModifingChanged with this list as sender.
        /// </summary>
        public Boolean Modifing
        {
            set
            {
                mModifing = value;
                OnModifingChanged(EventArgs.Empty);
            }
            get
            {
                return mModifing;
            }
        }

        private void OnModifingChanged(EventArgs e)
        {
            if (this.ModifingChanged != null)
            {
                this.ModifingChanged(this, e);
            }
        }

        #endregion


        #region Public Methods

        /// <summary>
        /// Adds items one at a time through Add, so each addition raises its own list change
        /// notification.
        /// </summary>
        public void AddRange(IEnumerable<ITreeViewData> list)
        {
            foreach (var item in list)
            {
                this.Add(item);
            }
        }

        /// <summary>
        /// Pastes list under parent and returns the first node it added, or null if nothing was
        /// added. With pasteMeasurements false, measurements are skipped, so their children can
        /// still land under parent because their own parent was never pasted.
        /// </summary>
        public ITreeViewData AddNewRange(ITreeViewData parent, ListTreeViewData list, HashSet<String> alreadyExistsResultIds, bool pasteMeasurements)
        {
            bool pasteUniqueIds = false;
            HashSet<string> tagIds = new HashSet<string>(list.Select(item => item.Id));

            tagIds.Add(parent.Id);

            ITreeViewData retObj = null;

            foreach (var item in list)
            {
                var itemData = item;
                if (!pasteMeasurements)
                {
                    if (itemData.GetType() == typeof(TVDMeasurement))
                    {
                        continue;
                    }
                }


                // An instrument is added only when no instrument in this list has the same GuId,
                // so pasting the same instrument twice adds it once.
                if (itemData.GetInstrumentInfo() != null)
                {
                    if (this.Instruments.Where(instr => instr.GuId == itemData.GetInstrumentInfo().GuId).Count() == 0)
                    {
                        this.Instruments.Add(itemData.GetInstrumentInfo());
                    }

                }

                // A node whose id is in alreadyExistsResultIds is given a new GUID, so its id does
                // not clash with the one already present.
                pasteUniqueIds = alreadyExistsResultIds.Contains(itemData.Id);
                // parent is looked up again in this list by Equals; if it is not there, null is
                // passed on as the fallback parent.
                ITreeViewData treeViewData = this.AddNewRangeHelper(itemData, this.Where(it => it.Equals(parent)).FirstOrDefault(), pasteUniqueIds);

                if (retObj == null)
                {
                    retObj = treeViewData;
                }

                tagIds.Add(itemData.Id);
            }
            return retObj;

        }

        /// <summary>
        /// Does the same steps as AddNewRange, and its helper forwards to the same copy routine, so
        /// relocation and paste behave the same here.
        /// </summary>
        public ITreeViewData AddNewRangeRelocate(ITreeViewData parent, ListTreeViewData list, HashSet<String> alreadyExistsResultIds, bool pasteMeasurements)
        {
            bool pasteUniqueIds = false;

            HashSet<string> tagIds = new HashSet<string>(list.Select(item => item.Id));

            tagIds.Add(parent.Id);

            ITreeViewData retObj = null;

            foreach (var item in list)
            {
                var itemData = item;
                if (!pasteMeasurements)
                {
                    if (itemData.GetType() == typeof(TVDMeasurement))
                    {
                        continue;
                    }
                }


                if (itemData.GetInstrumentInfo() != null)
                {
                    if (this.Instruments.Where(instr => instr.GuId == itemData.GetInstrumentInfo().GuId).Count() == 0)
                    {
                        this.Instruments.Add(itemData.GetInstrumentInfo());
                    }
                }

                pasteUniqueIds = alreadyExistsResultIds.Contains(itemData.Id);
                ITreeViewData treeViewData = this.AddNewRangeRelocateHelper(itemData, this.Where(it => it.Equals(parent)).FirstOrDefault(), pasteUniqueIds);

                if (retObj == null)
                {
                    retObj = treeViewData;
                }

                tagIds.Add(itemData.Id);
            }
            return retObj;
        }

        /// <summary>
        /// Adds a copy of a pasted node: under the copy of its own parent when that was pasted in
        /// the same run, else under the given parent; with a new id when its id is taken.
        /// </summary>
        private ITreeViewData AddNewRangeHelper(ITreeViewData item, ITreeViewData parent, bool newId)
        {
            string ownerId;
            // If the item's parent was pasted earlier, through pastedIds, the node goes under that
            // new copy. This only works when parents come before their children in the pasted
            // list.
            ITreeViewData owner = item.ParentID != null && pastedIds.TryGetValue(item.ParentID, out ownerId)
                ? this.FirstOrDefault(x => x.Id == ownerId) : null;
            XElement copy = new XElement(item.Element);
            if (newId)
                copy.SetAttributeValue(MStructure.Id.ToString(), Guid.NewGuid().ToString());
            // The element is copied, so the pasted node never shares XML with the source list.
            ITreeViewData added = this.Add(copy, owner ?? parent, false);
            // Records where this source id ended up so later children can find it. A repeated
            // source id overwrites the earlier entry.
            pastedIds[item.Id] = added.Id;
            return added;
        }

        private ITreeViewData AddNewRangeRelocateHelper(ITreeViewData item, ITreeViewData parent, bool newId)
        {
            return AddNewRangeHelper(item, parent, newId);
        }

        /// <summary>
        /// Never cleared, so a later paste can still find copies made by earlier pastes into this
        /// list.
        /// </summary>
        private readonly Dictionary<string, string> pastedIds = new Dictionary<string, string>();

        #endregion
    }
}

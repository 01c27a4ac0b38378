using System;
using System.Collections.Generic;
using System.Linq;
using Manager.Database.Interfaces;
using System.ComponentModel;

namespace Manager.Database.GUIDataHelper
{
    public partial class ListTreeViewData : BindingList<ITreeViewData>, System.ComponentModel.INotifyPropertyChanged
    {
        public ListTreeViewData()
        {
            mFileArchiveInfo = new ZipFileInfo();
            mXDataSource = new XDataSource();
            mInstruments = new Instruments();
            mUsers = new Users();
            mModified = false;
        }

        public ListTreeViewData(ZipFileInfo zfi)
        {
            mFileArchiveInfo = new ZipFileInfo();
            mXDataSource = new XDataSource();
            mInstruments = new Instruments();
            mUsers = new Users();
            mModified = false;
            this.FileArchiveInfo = zfi;
        }

        public event PropertyChangedEventHandler PropertyChanged;
        public event EventHandler ModifiedChanged;
        public event EventHandler ModifingChanged;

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
                this.ModifiedChanged(this, e);
            }
        }

        private bool mModifing = false;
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

        public void AddRange(IEnumerable<ITreeViewData> list)
        {
            foreach (var item in list)
            {
                this.Add(item);
            }
        }

        public ITreeViewData AddNewRange(ITreeViewData parent, ListTreeViewData list, HashSet<String> alreadyExistsResultIds, bool pasteMeasurements)
        {
            bool pasteUniqueIds = false;
            HashSet<string> tagIds = new HashSet<string>(list.Select(item => item.TvdData.tagId));

            tagIds.Add(parent.TvdData.tagId);

            ITreeViewData retObj = null;

            foreach (var item in list)
            {
                var itemData = item.TvdData;
                if (!pasteMeasurements)
                {
                    if (itemData.GetType() == typeof(TVDMeasurement))
                    {
                        continue;
                    }
                }


                if (((TVData)itemData).UsedInstrument != null)
                {
                    if (this.Instruments.Where(instr => instr.InstrumentGUID == ((TVData)itemData).UsedInstrument.InstrumentGUID).Count() == 0)
                    {
                        this.Instruments.Add(((TVData)itemData).UsedInstrument);
                    }

                }

                pasteUniqueIds = alreadyExistsResultIds.Contains(itemData.tagId);
                ITreeViewData treeViewData = this.AddNewRangeHelper(itemData, this.Where(it => it.TvdData.Equals(parent.TvdData)).FirstOrDefault(), pasteUniqueIds);

                if (retObj == null)
                {
                    retObj = treeViewData;
                }

                if (pasteUniqueIds)
                {
                    treeViewData.TvdData.Unique_ID = Guid.NewGuid();
                }
                tagIds.Add(itemData.tagId);
            }
            return retObj;

        }

        public ITreeViewData AddNewRangeRelocate(ITreeViewData parent, ListTreeViewData list, HashSet<String> alreadyExistsResultIds, bool pasteMeasurements)
        {
            bool pasteUniqueIds = false;

            HashSet<string> tagIds = new HashSet<string>(list.Select(item => item.TvdData.tagId));

            tagIds.Add(parent.TvdData.tagId);

            ITreeViewData retObj = null;

            foreach (var item in list)
            {
                var itemData = item.TvdData;
                if (!pasteMeasurements)
                {
                    if (itemData.GetType() == typeof(TVDMeasurement))
                    {
                        continue;
                    }
                }


                if (((TVData)itemData).UsedInstrument != null)
                {
                    if (this.Instruments.Where(instr => instr.InstrumentGUID == ((TVData)itemData).UsedInstrument.InstrumentGUID).Count() == 0)
                    {
                        this.Instruments.Add(((TVData)itemData).UsedInstrument);
                    }
                }

                pasteUniqueIds = alreadyExistsResultIds.Contains(itemData.tagId);
                ITreeViewData treeViewData = this.AddNewRangeRelocateHelper(itemData, this.Where(it => it.TvdData.Equals(parent.TvdData)).FirstOrDefault(), pasteUniqueIds);

                if (retObj == null)
                {
                    retObj = treeViewData;
                }

                if (pasteUniqueIds)
                {
                    treeViewData.TvdData.Unique_ID = Guid.NewGuid();
                }
                tagIds.Add(itemData.tagId);
            }
            return retObj;
        }

        #endregion
    }
}

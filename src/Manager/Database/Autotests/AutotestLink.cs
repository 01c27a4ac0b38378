using System;
using System.ComponentModel;
using System.Linq;
using System.Xml.Linq;

namespace Manager.Database.Autotests
{
    /// <summary>
    /// Record that can have links 
    /// Records: 
    ///     AT_Link, 
    ///     AT_Non_RMB_Op, 
    ///     AT_List 
    /// </summary>
    public class AutotestLink : IAutotestTreeListItem, INotifyPropertyChanged, IDisposable
    {
        // Id (Unique)
        private string Id_mod;

        //AT_Structure owner
        private string ParentId_mod = null;


        // ATList
        private AutotestTemplate AutotestTemplate_mod;

        // Link
        private Autotest Autotest_mod;

        // User custom label 
        private string addedName;


        /// <summary>
        /// Constructor to create AutotestLink in context of updating AutotestTemplate.
        /// 
        /// This AutotestLink (used as item in AutotestTreeView) is populated with data from autotestTemplate.
        /// If used in the context of creating new item then from AutotestTemplate created copy represents
        /// a new object for read/write operations. Also, new object will be populated with new guid. 
        /// If used by AutotestTreeView then this AutotestTreeView is tied with AutotestTemplate and for each node in the structure tree a separate AutotestLink is created.
        /// Same AutotestLink is being referred to when adding/removing/moving nodes in the AutotestTreeView.
        /// 
        /// Lastly, if AutotestLink is created in the context of loading AutotestTemplate from XML. In those cases nothing changes. To achive this, 
        /// a bool flag called AutotestTemplateBeingLoaded (2017-07-17) is used with very little execution branching to detemine which comination is at hand.
        /// </summary>
        /// <param name="template"></param>
        /// <param name="name"></param>
        /// <param name="parentID"></param>
        public AutotestLink( AutotestTemplate template, string name, string parentId)
        {
            this.AutotestTemplate = template;
            this.ParentId = parentId;
            this.addedName = name;
            this.Id = Guid.NewGuid().ToString();
        }

        public AutotestLink ( AutotestTemplate template, XElement xLink)
        {
            this.Id = xLink.Element(Manager.Util.MStructure.Id.ToString()).Value;
            this.ParentId = xLink.Element(Manager.Util.MStructure.ParentID.ToString()).Value;
            this.AutotestTemplate = template;
        }



        /// <summary>
        /// Constructor is used in the context of querying AutotestTemplate from DB.
        /// If  autotestTemplate operation is new then this record will have retreived name and id from AT_X record but Autotest_mod will reference AT_Structure
        /// with data related to current item. This is like a preload. Data can be transferef from AT_Structure to object being constructed in this constructor.
        /// </summary>
        /// <param name="template"></param>
        /// <param name="name"></param>
        /// <param name="parentID"></param>
        /// <param name="at"></param>
        public AutotestLink(AutotestTemplate template, string name, string parentID, Autotest at)
            : this(template, name, parentID)
        {
            this.Autotest = at;
        }


        #region Properties
        public string Id { get => Id_mod; set => Id_mod = value; }
        public string ParentId
        {
            get => ParentId_mod;
            set
            {
                ParentId_mod = value;
                OnPropertyChanged("ParentId");              
            }
        }
        public AutotestTemplate AutotestTemplate { get => AutotestTemplate_mod; private set => AutotestTemplate_mod = value; }
        public Autotest Autotest { get => Autotest_mod; set => Autotest_mod = value; }
        public string Name
        {
            get
            {
                if (this.Autotest != null)
                    return Autotest.Name;
                else
                    return this.addedName;
            }
            set
            {
                this.addedName = value;
                if (this.Autotest != null)
                {
                    this.Autotest.Name = value;
                }
                else
                {
                    Logger.LogMessage("Unintended application flow: Name cannot be set because this instance has Autotest_mod=NULL.");
                }
            }
        }
        #endregion


        #region Methods

        /// <summary>
        /// Copies this AutotestLink to generate new instance.
        /// 
        /// 
        /// </summary>
        /// <param name="createUniqueId">
        /// If true, new Id is generated for the new instance.
        /// 
        /// 
        /// </param>
        /// <returns></returns>
        public IAutotestTreeListItem DeepCopy(bool createUniqueId = false)
        {

            AutotestLink copy = new AutotestLink(AutotestTemplate, Name, ParentId, Autotest);

            if (createUniqueId)
            {
                // Will generate a new GUID
                copy.Id = Guid.NewGuid().ToString();
            }
            else
            {
                copy.Id = this.Id;
            }

            return copy;
        }


        /// <summary>
        /// If this AutotestLink object is linked to original AutotestTemplate instance then disconnect.
        /// </summary>
        public void Dispose()
        {
            if (this.AutotestTemplate != null)   // If AutotestTemplate_mod==NULL then this AutotestLink object does not reference original
            {
                this.AutotestTemplate = null;
            }
        }
        #endregion


        public XElement ToXML()
        {
            XElement xAT_Node = new XElement(Manager.Util.MStructure.AT_Node.ToString());
            xAT_Node.SetElementValue(Manager.Util.MStructure.Id.ToString(), this.Id);
            xAT_Node.SetElementValue(Manager.Util.MStructure.AT_Type.ToString(), LinkNodeType.Autotest);
            xAT_Node.SetElementValue(Manager.Util.MStructure.Name.ToString(), this.Autotest.Name);
            xAT_Node.SetElementValue(Manager.Util.MStructure.AT_Link.ToString(), this.Autotest.Id);
            xAT_Node.SetElementValue(Manager.Util.MStructure.AT_ParentId.ToString(), this.ParentId);
            return xAT_Node;
        }


        #region PropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        private void OnPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion
    }
}

using System.ComponentModel;
using System.Xml.Linq;
using Manager.Util;
using WData.Interfaces;


namespace WData
{
    /// <summary>
    /// For Project/Admin/Topics : PAT stands for Project/Admin/Topics
    /// in this case each parent will be represented as a separate object through its MainWizardStructureObjectID.
    /// </summary>
    public class WizardPATObject : IWizardObject, INotifyPropertyChanged
    {
        private IWizardObjectDataClass wizardObjectData = new WizardObjectDataClassPAT();
        public event PropertyChangedEventHandler PropertyChanged;
        public WizardPATObject() { }
       //if Deserialize Structure File
        public WizardPATObject(XElement x) : this()
        {
            if (x != null)
            {
                ObjectID = Manager.Parser.getIntValue(Manager.Parser.getAttributeValue(x, MStructure.Id.ToString())); 
                ParentId = Manager.Parser.getAttributeValue(x, MStructure.ParentID.ToString());
                MainWizardStructureObjectId = Manager.Parser.getAttributeValue(x, MStructure.ObjectID.ToString());
                Id = Manager.Parser.getAttributeValue(x, MStructure.MainWizardStructureObjectId.ToString());
                Name = Manager.Parser.getAttributeValue(x, MStructure.Name.ToString());
                WizardObjectData = new WizardObjectDataClassPAT(Manager.Parser.getAttributeValue(x, WizardObjectType.PAT.ToString()));
            }
        }


        //Wizard ,structure ID  for example: 12322  "Structure file   EN- US - (new windows)   - Manual - (V10.3)
        public int ObjectID { get; set; }

        //Tech doc
        public string Name { get; set; }

        public string Id { get; set; }
        public string ParentId { get; set; }
        /// <summary>
        /// Return ID for parent 0 l
        /// </summary>
        public string MainWizardStructureObjectId { get; set; }

        public IWizardObject ParentObject { get; set; }

        public WizardObjectType ObjectType
        {
            get { return WizardObjectType.PAT; }
        }
        public IWizardObjectDataClass WizardObjectData
        {
            get
            {
                return this.wizardObjectData;
            }
            set
            {
                this.wizardObjectData = value;
                onPropertyChanged(MStructure.ObjectData.ToString());
            }
        }
        private void onPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        public WizardPATObject(WizardPATObject wo)
        {
            ObjectID = wo.ObjectID;
            ParentId = wo.ParentId;
            MainWizardStructureObjectId = wo.MainWizardStructureObjectId;
            Id = wo.Id;
            ParentObject = wo.ParentObject;
            Name = wo.Name;
            WizardObjectData = new WizardObjectDataClassPAT(wo.WizardObjectData);
        }

        //bool to know if the node is new or does it contain modifications
        private bool _Modified;
        /// <summary>
        /// has wizardobject
        /// </summary>
        public bool Modified
        {
            get { return _Modified; }
            set
            {
                _Modified = value;
                onPropertyChanged("Modified");
            }
        }


    }
}

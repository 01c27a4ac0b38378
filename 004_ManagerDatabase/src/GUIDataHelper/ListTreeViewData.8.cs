namespace Manager.Database.GUIDataHelper
{
    using Manager.Database.Interfaces;
    using System;
    using System.ComponentModel;
    using System.Linq;
    using System.Xml.Linq;

    public partial class ListTreeViewData : BindingList<ITreeViewData>, INotifyPropertyChanged
    {
        public void CopyInstrumentDefinitionsFrom(ListTreeViewData list)
        {
            foreach (ITreeViewData d in (from x in list
                where x.InstrumentDefinition != null
                select x))
            {
                if (!this.OfType<Instrument>().Any<Instrument>(x => (x.InstrDef.Guid == ((InstrumentDefinitionObject) d).ObjectGUID)))
                {
                    base.Add(d.InstrumentDefinition);
                }
            }
        }

        public Instrument GetInstrumentData(XElement xElement)
        {
            if (xElement != null)
            {
                return this.OfType<Instrument>().FirstOrDefault<Instrument>(x => ((x.DropGuid != null) && (x.DropGuid == xElement.Element(Util.MStructure.InstrumentGuid).Value.ToGuid())));
            }
            return null;
        }

        public UserData GetUserData(XElement xElement)
        {
            if (xElement != null)
            {
                return this.OfType<UserData>().FirstOrDefault<UserData>(x => ((x.DropItem != null) && (x.DropItem.Guid == xElement.Element(Util.MStructure.UserInfoGuid).Value.ToGuid())));
            }
            return null;
        }
    }
}

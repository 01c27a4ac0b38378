/*
 * Shares instrument definitions between lists and looks up an instrument or a user by the GUID
 * child of an element. Copying skips any instrument whose GuId is already present, and a lookup
 * returns null for a null element or when nothing matches.
 */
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
            foreach (Instrument d in list.Instruments)
            {
                if (!this.Instruments.Any<Instrument>(x => x.GuId == d.GuId))
                {
                    this.Instruments.Add(d);
                }
            }
        }

        public Instrument GetInstrumentData(XElement xElement)
        {
            if (xElement != null)
            {
                // Entries with a null GuId are skipped, so an element without InstrumentGuid,
                // whose cast yields null, matches nothing.
                return this.Instruments.FirstOrDefault<Instrument>(x => ((x.GuId != null) && (x.GuId == (string)xElement.Element(Util.MStructure.InstrumentGuid.ToString()))));
            }
            return null;
        }

        public UserData GetUserData(XElement xElement)
        {
            if (xElement != null)
            {
                return this.Users.FirstOrDefault<UserData>(x => ((x.GuId != null) && (x.GuId == (string)xElement.Element(Util.MStructure.UserGuid.ToString()))));
            }
            return null;
        }
    }
}

/*
 * Bindable list of IBaseObject items that raises list-change events for bound Windows Forms views.
 */
using System.ComponentModel;
using Manager.Database.Interfaces;

namespace Manager.Database.DataSets {
	public class InterlayerObjectCollection:BindingList<IBaseObject> {
		public InterlayerObjectCollection() { }
	}
}

/*
 * Contract for items of the autotest tree: named, linked to a parent by id, copyable, and writable
 * as XML.
 */
using System.Xml.Linq;
using System.ComponentModel;

using Manager.Util;
using Manager.Database.GUIDataHelper;
using Manager.Database.Autotests;

namespace Manager.Database.Autotests
{
	public interface IAutotestTreeListItem : INotifyPropertyChanged
	{
		string Name { get; set; }
		string Id { get; set; }
		string ParentId { get; set; }
		AutotestTemplate AutotestTemplate { get; }

		/// <summary>
		/// With createUniqueId true, the copy is expected to get a new Id rather than share the
		/// original's.
		/// </summary>
		IAutotestTreeListItem DeepCopy(bool createUniqueId = false);

		XElement ToXML();
	}

}

/*
 * Holds what the editor has selected (the tree node, the shown definition, the tree list and the
 * parameter collection) and writes parameter values into the selected node's XML. SaveToXML finds
 * or creates the Parameters element under the node, then updates or adds the Parameter whose Id
 * attribute equals the given id. It then raises PropertyChanged as "Node_Property" so listeners
 * refresh. TvData must be set before SaveToXML is called with an id.
 */
namespace Manager.Database
{
	using System;
	using System.Reflection;
	using System.Linq;
	using System.Xml.Linq;
	using System.ComponentModel;

    using Manager.Database.Interfaces;
    using Manager.Database.GUIDataHelper;
    using Manager.Database.StructureDefinition.Parameters;

	public class SelectedObject : INotifyPropertyChanged
	{
		ITreeViewData _selectedTreeViewData;
        public ITreeViewData TvData
		{
			get { return _selectedTreeViewData; }
			set
			{
				_selectedTreeViewData = value;
			}
		}

		object _selectedObjectDefinition;
        public object ShownObjectDefinition
		{
			get { return _selectedObjectDefinition; }
			set
			{
				_selectedObjectDefinition = value;
			}
		}

		ListTreeViewData _datasourceTV;
        public ListTreeViewData DatasourceTV
		{
            get { return _datasourceTV; }
			set 
            { 
                _datasourceTV = value;
			}
		}
		
		PropertyParameterCollection _propertyParameterCollection;
        public PropertyParameterCollection PropertyParameterCollection
		{
			get { return _propertyParameterCollection; }
			set { _propertyParameterCollection = value; } 
		}
		
		/// <summary>
		/// A null pid does nothing and raises no event. For example, pid 7 with no Parameter Id="7"
		/// adds &lt;Parameter Id="7" Value="..."/&gt;, and a second call with pid 7 only rewrites
		/// its Value attribute.
		/// </summary>
		public void SaveToXML(object value, int? pid)
		{
			if(pid.HasValue)
			{
				if (_selectedTreeViewData.Element.Element(XName.Get(Util.MStructure.Parameters.ToString())) == null)
				{
                    _selectedTreeViewData.Element.Add(new XElement(XName.Get(Util.MStructure.Parameters.ToString())));
				}
				
				// Precondition: every Parameter under Parameters has an Id attribute, because the
				// comparison reads it without a null check.
				XElement xp = _selectedTreeViewData.Element.Element(XName.Get(Util.MStructure.Parameters.ToString())).Elements(XName.Get(Util.MStructure.Parameter.ToString())).FirstOrDefault(r => r.Attribute(XName.Get(Util.MStructure.Id.ToString())).Value == pid.ToString());

				if (xp != null)
				{
					xp.SetAttributeValue(Util.MStructure.Value.ToString(), value.ValueToString());
				}
				else
				{
					XElement xe = new XElement(XName.Get(Util.MStructure.Parameter.ToString()));
					xe.SetAttributeValue(Util.MStructure.Id.ToString(), pid.ToString());
					xe.SetAttributeValue(Util.MStructure.Value.ToString(), value.ValueToString());
					_selectedTreeViewData.Element.Element(XName.Get(Util.MStructure.Parameters.ToString())).Add(xe);
				}

				this.ChangeProperty("Node_Property");
			}
		}
        
		#region event handling
		#region INotifyPropertyChanged Members

		public event PropertyChangedEventHandler PropertyChanged;

		private void ChangeProperty(string propName)
		{
			if (PropertyChanged != null)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(propName));
			}
		}

		#endregion
		#endregion
	}
}

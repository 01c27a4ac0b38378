/*
 * Abstract wrapper for a typed data-set definition, keeping an ID, function path, presenter
 * status, tree and row display data, a values list and one bindable value. Every constructor
 * chains to the parameterless one, which builds basicImplementation around this instance. Only
 * setting Value raises PropertyChanged; the other setters change state silently.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Linq;
using basic;
using basic.Interface;
using Manager.Database.Interfaces;
using Manager.Database.uBasic;
using InterLayer.BaseClasses;
using App.Holders;

namespace Manager.Database.DataSets {
	public abstract class InterlayerObjectBase<T> : IBaseObject, INotifyPropertyChanged where T:RawDataSetsBaseObject {
		private string uniqueId;
		private string functionPath;
		private PresenterStatus status;
		private ITreeViewData treeViewDataInfo;
		private ListTableRowData rowDataSets;
		private List<object> values;
		protected Interpreter interpreter = new Interpreter();
		protected BasicInterlayerInterface basicImplementation;
		private T baseInterlayerObjectDefinition;
		private bool isLoading = false;
		/// <summary>
		/// The initial IsNew comes from an embedded integer and is true when that integer is
		/// nonzero.
		/// </summary>
		private bool isNew = EmbeddedDataReader.ReadInt32(2848) != 0;
		private object value;
		public InterlayerObjectBase() { basicImplementation = new BasicImplementationBaseObject(this);}
		public InterlayerObjectBase(T baseobject) : this() {
			BaseInterlayerObjectDefinition = baseobject;
		}

		//=> Constructor sets inheritance the DataSet BaseInterlayer Object
		public InterlayerObjectBase(object inspectionDefinition):this() {
			// Only an exact type match passes, so a subclass of T throws InvalidCastException, and
			// a null argument throws NullReferenceException from GetType.
			if(inspectionDefinition.GetType() != typeof(T))
				throw new InvalidCastException("Wrong Object Cast");
			BaseInterlayerObjectDefinition = (T)inspectionDefinition;
		}

		//=> Properties of the Interlayer declared in BaseObject
		public string UniqueId { get { return uniqueId; } set { uniqueId = value; } }
		public string FunctionPath { get { return functionPath; } set { functionPath = value; } }
		public PresenterStatus Status { get { return status; } set { status = value; } }
		public ITreeViewData TreeVieeDataInfo { get { return treeViewDataInfo; } set { treeViewDataInfo = value; } }
		public ListTableRowData RowDataSets { get { return rowDataSets; } set { rowDataSets = value; } }
		public List<object> Values { get { return values; } set { values = value; } }
		[Browsable(false)]public T BaseInterlayerObjectDefinition {
			get { return baseInterlayerObjectDefinition; }
			// The setter is protected, so only constructors and subclasses can replace the
			// definition.
			protected set {
				baseInterlayerObjectDefinition = value;
			}
		}
		[Browsable(false)]public bool IsLoading { get { return isLoading; } set { isLoading = value; } }
		[Browsable(false)]public bool IsNew { get { return isNew; } set { isNew = value; } }
		/// <summary>
		/// The property name sent comes from the string table, so a bound view refreshes only if it
		/// matches a name that view watches.
		/// </summary>
		[Browsable(false)]public object Value { get { return this.value; } set { this.value = value; Notify(StringTable.ReadString(932)); } }
		/// <summary>
		/// This throws NullReferenceException when no definition was set, as after the
		/// parameterless constructor.
		/// </summary>
		public string Name { get { return ((object)BaseInterlayerObjectDefinition).ToString(); } }
		public XElement ToXML() {
			throw Tundra.Create();
		}
		#region INotifyPropertyChanged implementation
		public event PropertyChangedEventHandler PropertyChanged;
		void Notify(string propertyName) {
			if (PropertyChanged != null)
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}
		#endregion
	}
}

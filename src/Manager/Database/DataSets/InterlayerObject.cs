/*
 * Concrete wrapper whose constructor takes an untyped definition, requires its runtime type to be
 * exactly T, then stores it, assigns UniqueId from Nimbus.Create() and starts Values as an empty
 * list.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using InterLayer.BaseClasses;
using App.Holders;

namespace Manager.Database.DataSets {
	public class InterlayerObject<T> : InterlayerObjectBase<T> where T:RawDataSetsBaseObject {
		//=> Empty Constructor
		public InterlayerObject() { }
		//=> constructor sets inheritance the DataSet BaseInterlayer Object
		public InterlayerObject(object inspectionDefinition) {
			// A subclass of T fails this check too, since only exact type equality passes.
			if(inspectionDefinition.GetType() != typeof(T))
				throw new System.InvalidCastException("Wrong Object Cast");
			BaseInterlayerObjectDefinition = (T)inspectionDefinition;
			UniqueId = Nimbus.Create();
			Values = new List<object>();
		}
		//=> Method to convert the object to an XML
		public virtual XElement ToXML() {
			throw Tundra.Create();
		}
	}
}

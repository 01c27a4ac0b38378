using System;
using System.Collections.Generic;
using System.Linq;
using InterLayer.Measurements.DataSets.Result;
using InterLayer.Measurements.DataSets.Parameter;
using InterLayer.Common.CommonSimpleNodes;
using Manager.Database.GUIDataHelper;

using System.ComponentModel;
using InterLayer.Measurements.DataSets;
using Manager.Database.Interfaces;
using Manager.Util;
using Manager.AppUtility;
using InterLayer.Fuses;
using Manager.Database.StructureDefinition;


namespace Manager.Database.GUIDataHelper {
/// <summary>
/// Erweiterung der MvvCollection (aus dem PlugIn-Framework)
/// Diese Liste wird für die Anzeige und den AUfbau der Measurements-View genutzt 
/// </summary>
[Serializable]
public class MvvCollection : BindingList<IMeasurementViewValue> {
	
	#region Constructor	

	/// <summary>
	/// Constructor 
	/// </summary>
	public MvvCollection() :
		base() {
	} // Constructor 

	/// <summary>
	/// Copy-Constructor
	/// </summary>
	public MvvCollection( MvvCollection values ) {
		try {
			foreach( IMeasurementViewValue ivvi in values ) {
				this.Add( new MvvResult( ivvi ) );
			}
		}
		catch( Exception ex ) {
			throw ex;
		}
	} // Constructor


	#endregion Constructor
	
	#region FilterParameters
	
	/// <summary>
	/// Diese Methode liefert alle Parameter zurück.
	/// </summary>
	public IEnumerable<MvvResult> GetParameters()
	{
		return this.Where(x => x.CategoryIndex == DataHelper.CategoryIndex.Parameters).Select(x => x as MvvResult);
	}

	/// <summary>
	/// Diese Methode liefert alle Güteoperatoren zurück.
	/// </summary>
	public IEnumerable<MvvResult> GetLimits()
	{
		return this.Where(x => x.CategoryIndex == DataHelper.CategoryIndex.Limits).Select(x => x as MvvResult);
	}
	/// <summary>
	/// Diese Methode liefert alle Werte (Ergebnisse) zurück.
	/// </summary>
	public IEnumerable<MvvResult> GetResults()
	{
		return this.Where(x => x.CategoryIndex == DataHelper.CategoryIndex.Results).Select(x => x as MvvResult);
	}
	/// <summary>
	/// Diese Methode liefert alle Unterergebnisse zurück.
	/// </summary>
	public IEnumerable<MvvResult> GetSubResults()
	{
		return this.Where(x => x.CategoryIndex == DataHelper.CategoryIndex.SubResults).Select(x => x as MvvResult);
	}
	/// <summary>
	/// Hole Wert des übergebenen Parameters.
	/// </summary>
	public object GetValue(MvvResult parameter)
	{
		return (parameter != null) ? parameter.Value : null;
	}
	
	#endregion
	#region Events
	
	protected override void OnListChanged(ListChangedEventArgs e) {
		base.OnListChanged(e);
	}
	
	#endregion Events
	#region MembersExchange	

	/// <summary>
	/// Diese Methode fügt eine IEnumerable-Liste von IMeasurementViewValue-Einträgen zur MvvCollection hinzu.
	/// </summary>
	internal void AddItems(System.Collections.IEnumerable items) {
		foreach(var item in items) {
			this.Add(item as IMeasurementViewValue);
		}
	}

	#endregion MembersExchange
} // MvvCollection
}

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
			foreach( var vsl_P in from vsl in values where vsl is MvvResult && ( vsl as MvvResult ).SubResults.Count() > 0 select new { Vsl = vsl } ) {
				var first = this.FirstOrDefault( rsl => ( rsl is MvvResult && rsl.WrappedValue == vsl_P.Vsl.WrappedValue ) ) as MvvResult;
				first.SubResults.AddItems(  this.SubLows( vsl_P.Vsl as MvvResult ) );
			}
		}
		catch( Exception ex ) {
			throw ex;
		}
	} // Constructor

	/// <summary>
	/// SubLows-Methode
	/// </summary>
	private IEnumerable<MvvResult> SubLows( MvvResult vsl ) {
		var qrrLl = new List<MvvResult> ();
		foreach( var sli_P in from sli in vsl.SubResults select new { Sli = sli } ) {
			qrrLl.AddRange( 
				from sbRsltLmt in ( from imvv in this where imvv.WrappedValue == sli_P.Sli.WrappedValue select imvv ) select sbRsltLmt as MvvResult
			);
		}
		return qrrLl;
	} // SubLows

	#endregion Constructor
	
	#region FindParameter
	
	/// <summary>
	/// Diese Methode liefert einen Parameter mit der entsprechenden Id
	/// </summary>
	public MvvResult GetFunctionViewParameterValue(int id)
	{
		return this.FirstOrDefault(mvv => mvv.WrappedValue.Parameter is MeasurementParameter
				&& mvv.WrappedValue.Id == id) as MvvResult;
	}
	
	#endregion FindParameter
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
	
	/// <summary>
	/// Parse das direkt übergebene Item auf seine Selection auf SimpleNodes
	/// </summary>
	public void ParseSelFromFile(IMeasurementViewValue item)	{
		double xsn_rt1;
		double xsn_rt2;	
		if( item is MvvResult ) {
			if ((item as MvvResult).LimitCollection != null) {
				MvvResult subRs_P01 = null;
				var fuse = new Fuse( FuseColumnName.None, null );
				try {
					foreach( var cis in from cis in this where cis.WrappedValue.Parameter is ResultLimitWithComparer
					         && ( cis.WrappedValue.Parameter as ResultLimitWithComparer ).Comparer.Limits.Count == 1 select cis ) {
						( item as MvvResult ).LimitCollection.parseSelectionFromFileObjectSimpleNode(
							( List<SimpleNode> )( ( cis.WrappedValue.Parameter as ResultLimitWithComparer ).Comparer.GetSimpleNodes() ), this );
						foreach( var lmi_loKi in ( item as MvvResult ).LimitCollection.ParameterIndexes ) {
							subRs_P01 = this.FirstOrDefault( lmi => lmi.WrappedValue.Parameter is MeasurementParameter
							                                 && ( lmi.WrappedValue.Parameter as MeasurementParameter ).Index == lmi_loKi ) as MvvResult;
							if ( subRs_P01 != null && subRs_P01.GetStoredValue() != null ) {
								var dataProv = new SelectionFromFileAttributesObject();
								dataProv.parseSelectionFromFileObjectSimpleNode(
									( List<SimpleNode> )( ( subRs_P01.WrappedValue.Parameter as MeasurementParameter )
									   .GetSimpleNodes() ), this
								);
								switch (dataProv.GetFuseColumnName()) {
									case FuseColumnName.IsUsed:
										if ( double.TryParse( subRs_P01.GetStoredValue().ToString(), System.Globalization.NumberStyles.Any,
										                       System.Globalization.CultureInfo.InvariantCulture, out xsn_rt1)	) {
											fuse.SetIsUsed( Convert.ToBoolean( xsn_rt1 ) );
										}
										break;
									case FuseColumnName.Value:
										if ( double.TryParse( subRs_P01.GetStoredValue().ToString(), System.Globalization.NumberStyles.Any,
										                       System.Globalization.CultureInfo.InvariantCulture, out xsn_rt2) ) {
											fuse.SetValue( Convert.ToBoolean( xsn_rt2 ) );
										}
										break;
									default:
										break;
								} // switch
							}
						}
						if (fuse != null) {
							var storedvalueUpdate = new StoredValue(
								( item as MvvResult ).LimitCollection.GetFuseValue( fuse ),
								( cis.WrappedValue.Parameter as ResultLimitWithComparer ).Comparer.Value
							);
							if ( ( cis as MvvResult ).GetStoredValue() != null ) {
								if ( storedvalueUpdate.ToString().Equals( ( cis as MvvResult ).GetStoredValue().ToString() ) ) { continue; }
							}
							( cis as MvvResult ).SetStoredValue( storedvalueUpdate );
						}
					}
				}
				catch (System.Exception ex) {
					Logging.Logger.Error (Localization.Localization.G (UtilsStrings.FileImportError),
					                      ex);
				}
			}
		}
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

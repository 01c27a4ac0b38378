/*
 * Declares the core contracts of the manager's object model: IBaseObject for data objects that
 * serialize to XML and track loading and new state, ITreeViewData for tree nodes with owner and
 * child links, attachments and reports, IMeasurementViewValue for editable values with a temporary
 * value and status, IHeader for a database region header, and IManagedForm for forms asked before
 * closing. The first three extend INotifyPropertyChanged so bound views can observe changes.
 */
using System;
using System.Collections.Generic;
using InterLayer.BaseClasses.Regions;
using InterLayer.Common.Statuses;
using System.Xml.Linq;
using Manager.Database.DataSets;
using Manager.Util;
using System.ComponentModel;
using Manager.Database.GUIDataHelper;
using InterLayer.Common.CommonSimpleNodes;

namespace Manager.Database.Interfaces
{
	public interface IBaseObject : INotifyPropertyChanged
	{
		string FunctionPath { get; set; }
		ITreeViewData TreeVieeDataInfo { get; set; }
		ListTableRowData RowDataSets { get; set; }
		List<object> Values { get; set; }

		#region need to be avoided

		string UniqueId { get; set; }

		#endregion
		string Name { get; }

		object Value { get; set; }
		PresenterStatus Status { get; set; }

		bool IsLoading { get; set; }

		bool IsNew { get; set; }

		XElement ToXML();
	}
	public interface ITreeViewData : INotifyPropertyChanged
	{
		XElement Element { get; set; }
		GeneralStatus Status { get; set; }
		string Name { get; set; }
		string Id { get; set; }
		string ParentID { get; set; }
		string OriginalId { get; set; }
		string BaseId { get; set; }
		int ObjectID { get; set; }
		string Comment { get; set; }
		int Index { get; set; }
		bool IsLoading { get; set; }
		bool IsEmpty { get; }
		bool IsModified { get; set; }
		BindingList<string> Attachments { get; set; }

		BindingList<string> Reports { get; set; }

		bool HasAttachments { get; set; }
		bool HasReports { get; set; }
		byte AttachmentImageIndex { get; set; }

		bool IsMeasurementType { get; }
		ITreeViewData DataOwner { get; set; }

		/// <summary>
		/// DataOwner and ObjectOwner are two separate back-references to other tree nodes, while
		/// Childreen lists the nodes below this one.
		/// </summary>
		ITreeViewData ObjectOwner { get; set; }

		List<ITreeViewData> Childreen { get; set; }
		void CreateXMLElement();

		string GetDetailsForHoveredNode();

		Instrument GetInstrumentInfo();

		bool CheckIsVirtualInstument();

		/// <summary>
		/// ObjectOrder is read-only, unlike the settable Index.
		/// </summary>
		int ObjectOrder { get; }

		void Update(ITreeViewData tVDStructureObject);

		XElement ToXML();
	}
	public interface IMeasurementViewValue : INotifyPropertyChanged
	{
		GeneralStatus Status { get; set; }
		object Value { get; set; }
		string Name { get; set; }
		string Category { get; set; }
		bool Visible { get; set; }
		DataHelper.CategoryIndex CategoryIndex { get; set; }
		bool HasStatus { get; }

		void SetAttributeVisible(string attributeName, bool visible);

		void SetTempValue(Object editvalue);

		void SetTempStatus(GeneralStatus status);

		/// <summary>
		/// GetTempValue is the read side of SetTempValue; SetTempStatus has no matching getter in
		/// this interface.
		/// </summary>
		Object GetTempValue();
	}
	public interface IHeader
	{
		DataBaseRegion DatabaseRegion { get; set; }
		string DataDisplayVersion { get; }
		XElement XHeader { get; set; }
		XElement ToXML();
	}

	public interface IManagedForm
	{
		/// <summary>
		/// Receives caller-defined parameters as a plain object and answers whether the form may
		/// close.
		/// </summary>
		bool CanIBeClosed(Object someParams);

	}
}

/*
 * Declares the contract for one row of GUI table data, which wraps an XElement and exposes
 * read-only name, caption, category, value type and object id, beside settable status, value,
 * visibility, formulas and a link back to its IBaseObject, plus an enum for drop positions.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using Manager.Util;
using InterLayer.Common.Statuses;
using Manager.Database.Interfaces;
using System.ComponentModel;
using System.Collections;
using Manager.Database.DataSets;
using Manager.Database.Rules;
using Ionic.Zip;
using InterLayer.Common.CommonSimpleNodes;

namespace Manager.Database.GUIDataHelper
{
	public interface ITableRowData
	{
		System.Xml.Linq.XElement Xml
		{
			get;
			set;
		}
		String Name
		{

			get;
		}

		String Caption
		{
			get;
		}

		string ObjectPresenter
		{
			get;
			set;
		}
		string Category
		{
			get;
		}
		DataHelper.CategoryIndex CategoryIndex
		{
			get;
			set;
		}
		ITableRowData ChildViewValue
		{

			get;
			set;
		}

		bool HasReference
		{
			get;
			set;
		}
		GeneralStatus Status
		{
			get;
			set;
		}
		CaptionObjectPair Value
		{
			get;
			set;
		}
		bool Visible
		{
			get;
			set;
		}
		List<string> Formulas
		{
			get;
			set;
		}
		int ValueType
		{
			get;
		}
		int ObjectId
		{
			get;

		}
		IBaseObject BaseObject
		{
			get;
			set;
		}
		SimpleNodes Values
		{
			get;
		}

		void SetChildViewValue(IEnumerable<XElement> enumerable);

		event PropertyChangedEventHandler PropertyChanged;
	}

	public enum DragDropDirection
	{
		None,
		Before,
		After,
		/// <summary>
		/// Besides landing before or after a node, a dropped item can be placed as a child of the
		/// target node.
		/// </summary>
		AsChildrenToNode,
	}
}

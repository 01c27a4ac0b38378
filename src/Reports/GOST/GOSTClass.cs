/*
 * Builds the input data for a report wizard from a DevExpress tree list. CreateWizardData stores
 * the controls, moves focus to the nearest node whose record has ObjectID 2 (the "Bay" level), and
 * then calls fillStructureCollection on that node. fillStructureCollection recurses through the
 * node's children. Each ObjectID 2 node becomes a WizardStructureObject. Other node kinds add
 * stored property values, or add rows to numbered pairs of WizardTables together with their
 * instrument lists. Derived classes must supply addResultsToStoredDataCollection and
 * fillStructureObjectWithResults. Every tree access is wrapped in Invoke when InvokeRequired.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using System.Data;
using DevExpress.XtraGrid;
using DevExpress.XtraTreeList.Nodes;
using InterLayer;
using InterLayer.Common.CommonSimpleNodes;
using InterLayer.DBParameters.DataSets.DataBaseBase;
using InterLayer.DBParameters.DataSets.DataBaseParameters;
using InterLayer.Wizard.WizardParameters;
using Manager.Database;
using Manager.Database.GUIDataHelper;
using Manager.Database.Interfaces;
using Manager.Database.StructureDefinition.Parameters;
using Manager.DevHelper;
using Manager.Util;
using WData;
using WData.Exceptions;

namespace Reports.GOST
{
	/// <summary>
	/// Abstract base for GOST report plugins. The treeList field must be set by CreateWizardData
	/// before any of the filling or data-source methods run, because they all read records through
	/// it.
	/// </summary>
	public abstract class GOSTClass : ReportPlugin
	{
		#region Fields

		/// <summary>
		/// The result being built; CreateWizardData replaces it with a new instance on each call,
		/// and every filling method adds to this instance.
		/// </summary>
		protected WizardData wizard;
		/// <summary>
		/// Source of every ITreeViewData record read by the filling methods and by
		/// CreateDataSource.
		/// </summary>
		protected MyTreeList treeList;
		/// <summary>
		/// Only stored here; nothing in this class reads it.
		/// </summary>
		protected GridControl gridControl;
		/// <summary>
		/// Only stored here; nothing in this class reads it.
		/// </summary>
		protected MyTreeList treeListHelper;

		#endregion

		#region Methods

		/// <summary>
		/// The base version throws, yet fillStructureCollection calls it for most child kinds and
		/// createObjektWizardStructureData calls it for every object it builds. Any derived class
		/// that processes an ObjectID 2 node must therefore override it.
		/// </summary>
		protected virtual void addResultsToStoredDataCollection(WizardStructureObject objekt, ITreeViewData data) { throw new NotSupportedException(); }

		/// <summary>
		/// Called right after a table row has been filled from properties. protocolNum is 2, 3, 4,
		/// 5 or 7 for the table pairs 1/2, 3/4, 5/6, 7/8 and 11/12 respectively.
		/// </summary>
		protected virtual void fillStructureObjectWithResults(DataRow row, ITreeViewData viewdata, int protocolNum) { throw new NotSupportedException(); }

		/// <summary>
		/// Fills the structures needed for the like famous wizard input data
		/// </summary>
		/// <param name="treelist"></param>
		/// <param name="gridcontrol"></param>
		/// <returns></returns>
		public override WizardData CreateWizardData(MyTreeList treelist, GridControl gridcontrol, MyTreeList treelistHelper)
		{
			// These must be assigned before fillStructureCollection runs, since it and its helpers
			// read this.treeList rather than the parameter.
			this.treeList       = treelist;
			this.gridControl    = gridcontrol;
			this.treeListHelper = treelistHelper;

			this.wizard = new WizardData();

			// fNode is moved down or up the tree below until it points at an ObjectID 2 node; the
			// focused node itself is changed only at the end.
			TreeListNode fNode = treelist.FocusedNode;
			try
			{
				// viewData is re-read together with fNode at every step so that the ObjectID tests
				// always describe the current fNode.
				ITreeViewData viewData = treelist.GetDataRecordByNode(treelist.FocusedNode) as TreeViewData;
				// An ObjectID 0 node must have children, and its first child must be ObjectID 1;
				// otherwise PARAMETER_MISSING is thrown. Only the first child is examined.
				if (viewData.ObjectID == 0) //Obekt
				{
					if (fNode.Nodes.Count == 0)
						throw new WizardDataException(WData.Exceptions.WizardDataErrorType.PARAMETER_MISSING, 1, this.wizard);
					// The lambda assigns the captured locals. Invoke is synchronous, so fNode and
					// viewData hold the new values once it returns.
					if (treelist.InvokeRequired)
						treelist.Invoke(new MethodInvoker(() => { fNode = fNode.Nodes.FirstNode; viewData = treelist.GetDataRecordByNode(fNode) as TreeViewData; }));
					else
					{
						fNode = fNode.Nodes.FirstNode;
						viewData = treelist.GetDataRecordByNode(fNode) as TreeViewData;
					}
					if (viewData.ObjectID != 1) //PS
						throw new WizardDataException(WData.Exceptions.WizardDataErrorType.PARAMETER_MISSING, 1, this.wizard);
				}
				// Also reached after the step above. The first child with ObjectID 2 is chosen. If
				// no child matches, FirstOrDefault yields null and the check below throws.
				if (viewData.ObjectID == 1) //PS
				{
					if (fNode.Nodes.Count == 0)
						throw new WizardDataException(WData.Exceptions.WizardDataErrorType.PARAMETER_MISSING, 1, this.wizard);
					if (treelist.InvokeRequired)
						treelist.Invoke(new MethodInvoker(() => { fNode = fNode.Nodes.FirstOrDefault(x => (treelist.GetDataRecordByNode(x) as TreeViewData).ObjectID == 2); viewData = treelist.GetDataRecordByNode(fNode) as TreeViewData; }));
					else
					{
						fNode = fNode.Nodes.FirstOrDefault(x => (treelist.GetDataRecordByNode(x) as TreeViewData).ObjectID == 2);
						viewData = treelist.GetDataRecordByNode(fNode) as TreeViewData;
					}
					if (viewData == null || viewData.ObjectID != 2) //Bay
						throw new WizardDataException(WData.Exceptions.WizardDataErrorType.PARAMETER_MISSING, 1, this.wizard);
				}
				// This tests treelist.FocusedNode, the node focused originally, and not fNode.
				// When the resolved node is already ObjectID 2 and has no children, neither branch
				// runs and fNode is kept as is.
				if (viewData.ObjectID == 2 && treelist.FocusedNode.Nodes.Count != 0)
				{
					if (treelist.InvokeRequired)
						treelist.Invoke(new MethodInvoker(() => { viewData = treelist.GetDataRecordByNode(fNode) as TreeViewData; }));
					else
						viewData = treelist.GetDataRecordByNode(fNode) as TreeViewData;
				}
				else if (viewData.ObjectID != 2)
				{
					// Climbs toward the root while the record is not ObjectID 2 and the level is
					// above 2. For example, a node at level 4 moves to level 3 and then to level
					// 2, where the loop stops even if level 2 is not ObjectID 2. The check below
					// then throws.
					while ((viewData.ObjectID != 2) & fNode.Level > 2)
					{
						if (treelist.InvokeRequired)
							treelist.Invoke(new MethodInvoker(() => { fNode = fNode.ParentNode; viewData = treelist.GetDataRecordByNode(fNode) as TreeViewData; }));
						else
						{
							fNode = fNode.ParentNode;
							viewData = treelist.GetDataRecordByNode(fNode) as TreeViewData;
						}
					}
				}
				// Single exit check: from here on fNode is guaranteed to be an ObjectID 2 node.
				if (viewData == null || viewData.ObjectID != 2)
					throw new WizardDataException(WData.Exceptions.WizardDataErrorType.PARAMETER_MISSING, 1, this.wizard); //Bay

				// Moves the visible focus to the resolved node and records its Id as the
				// certificate creator.
				if (treelist.InvokeRequired)
					treelist.Invoke(new MethodInvoker(() => { treelist.FocusedNode = fNode; this.wizard.Header.CertificateCreatorId = (treelist.GetDataRecordByNode(fNode) as TreeViewData).Id; }));
				else
				{
					treelist.FocusedNode = fNode;
					this.wizard.Header.CertificateCreatorId = (treelist.GetDataRecordByNode(fNode) as TreeViewData).Id;
				}
				// This object is only a placeholder pageObject. Because fNode is ObjectID 2,
				// fillStructureCollection replaces it with the object it creates and adds to the
				// wizard list.
				WizardStructureObject versionObject = new WizardStructureObject();
				this.fillStructureCollection(fNode, versionObject);
			}
			catch (Exception ex)
			{
				throw ex;
			}
			// Reached only when filling succeeds, because any exception is rethrown above.
			treelist.ResumeLayout();

			return this.wizard;
		}

		// ReSharper disable once FunctionComplexityOverflow
		protected virtual void fillStructureCollection(TreeListNode treeListNode, WizardStructureObject pageObject)
		{
			// wRefDs is never assigned in this method. fillTableWithProperties reassigns only its
			// own parameter copy, so null is passed on every call.
			ITreeViewData viewData           = null;
			WizardTable   wizardTable        = null;
			List<ReferenceWizardData> wRefDs = null;
			TreeViewDataMask dataMask        = null;
			DataRow       dataRow            = null;
			try
			{
				viewData           = this.treeList.GetDataRecordByNode(treeListNode) as ITreeViewData;
				// Childreen is filled with the direct child records before viewData is handed to
				// later calls, so those calls can see the children.
				viewData.Childreen = treeListNode.Nodes.Select
				(
					x => this.treeList.GetDataRecordByNode(x) as ITreeViewData
				).ToList();
				int   objectId    = viewData.ObjectID;
				// An ObjectID 2 node starts a new WizardStructureObject, which becomes pageObject
				// for everything beneath it. Any other node keeps the caller's pageObject.
				if (objectId == 2)
				{
					WizardStructureObject wizardObjectData = this.createObjektWizardStructureData(treeListNode, viewData);
					this.wizard.WizardStructureObjectList.Add(wizardObjectData);
					pageObject = wizardObjectData;
				}
				// Only direct children are visited here. Deeper levels are reached only through
				// the recursive calls in case 13 and in the table group.
				foreach (TreeListNode node in treeListNode.Nodes)
				{
					viewData           = this.treeList.GetDataRecordByNode(node) as ITreeViewData;
					viewData.Childreen = node.Nodes.Select
					(
						x => this.treeList.GetDataRecordByNode(x) as ITreeViewData
					).ToList();
					dataMask           = new TreeViewDataMask(viewData);

					#region Add row for wizard
					// Exact type match: records of any other type, including subclasses of
					// TVDStructureObject, are skipped entirely.
					if (viewData.GetType() == typeof(TVDStructureObject))
					{
						int objectID = viewData.ObjectID;
						switch (objectID)
						{
							// Grouping node: it contributes nothing itself, and its children are
							// added to the same pageObject.
							case 13:
								// Rekurzivt hinzu
								this.fillStructureCollection(node, pageObject);
								break;

							// These kinds contribute only subclass results, with no properties and
							// no table rows.
							case 15:
							case 16:
							case 17:
							case 18:
							case 19:
							case 20:
							case 21:
							case 22:
							case 23:
							case 24:
							case 25:
							case 26:
							case 27:
							case 28:
								this.addResultsToStoredDataCollection(pageObject, viewData);
								break;

							// Table kinds: each of up to five blocks below adds one row to an
							// odd-numbered table and its instruments to the paired even-numbered
							// table. Results are then added, and the recursion continues into the
							// node's children.
							case 9:
							case 10:
							case 12:
							case 46:
							case 48:
							case 50:
							case 52:
								// instruments is passed by ref and collects the instruments behind
								// the returned values; each block clears both lists before
								// querying.
								List<RowDataValueObject> rowDataValues = new List<RowDataValueObject>();
								Instruments instruments                = new Instruments();
								#region FillFirstWizardTableWithData

								rowDataValues.Clear();
								instruments.Clear();
								rowDataValues.AddRange(WizardDataHelper.GetRowDataValueObject(viewData, 20, null, 43, ref instruments));
								if (rowDataValues.Count != 0)
								{
									// The pair is created together, so once table 1 exists, table
									// 2 is looked up and expected to exist as well. On first use,
									// the instrument table 2 is created, filled and added before
									// table 1 and its first row are added.
									if (pageObject.WizardObjectData.WizardTables.Count != 0 && pageObject.WizardObjectData.WizardTables.FirstOrDefault(t => t.TableId == 1) != null)
									{
										wizardTable = pageObject.WizardObjectData.WizardTables.FirstOrDefault(t => t.TableId == 1);
										dataRow     = wizardTable.Table.Rows.Add();
										wizardTable = pageObject.WizardObjectData.WizardTables.FirstOrDefault(t => t.TableId == 2);
										this.FillInstrumentTable(wizardTable, instruments);
									}
									else
									{
										wizardTable = new WizardTable();
										WizardTable.addAutoIncrementColumn(wizardTable.Table);
										wizardTable.TableId = 2;
										this.FillInstrumentTable(wizardTable, instruments);
										pageObject.WizardObjectData.WizardTables.Add(wizardTable);
										wizardTable = new WizardTable();
										WizardTable.addAutoIncrementColumn(wizardTable.Table);
										dataRow     = wizardTable.Table.Rows.Add();
										wizardTable.TableId = 1;
										pageObject.WizardObjectData.WizardTables.Add(wizardTable);
									}

									// The new row first gets the node's property columns, and then
									// the subclass fills in the results for protocol 2.
									this.fillTableWithProperties(wRefDs, dataMask, dataRow);
									this.fillStructureObjectWithResults(dataRow, viewData, 2);
								}
								#endregion

								#region FillSecondWizardTableWithData

								rowDataValues.Clear();
								instruments.Clear();
								rowDataValues.AddRange(WizardDataHelper.GetRowDataValueObject(viewData, 7, 152, 21, ref instruments));
								if (rowDataValues.Count != 0)
								{
									if (pageObject.WizardObjectData.WizardTables.Count != 0 && pageObject.WizardObjectData.WizardTables.FirstOrDefault(t => t.TableId == 3) != null)
									{
										wizardTable = pageObject.WizardObjectData.WizardTables.FirstOrDefault(t => t.TableId == 3);
										dataRow     = wizardTable.Table.Rows.Add();
										wizardTable = pageObject.WizardObjectData.WizardTables.FirstOrDefault(t => t.TableId == 4);
										this.FillInstrumentTable(wizardTable, instruments);
									}
									else
									{
										wizardTable = new WizardTable();
										WizardTable.addAutoIncrementColumn(wizardTable.Table);
										wizardTable.TableId = 4;
										this.FillInstrumentTable(wizardTable, instruments);
										pageObject.WizardObjectData.WizardTables.Add(wizardTable);
										wizardTable = new WizardTable();
										WizardTable.addAutoIncrementColumn(wizardTable.Table);
										dataRow     = wizardTable.Table.Rows.Add();
										wizardTable.TableId = 3;
										pageObject.WizardObjectData.WizardTables.Add(wizardTable);
									}

									this.fillTableWithProperties(wRefDs, dataMask, dataRow);
									this.fillStructureObjectWithResults(dataRow, viewData, 3);
								}
								#endregion

								#region FillThirdWizardTableWithData

								rowDataValues.Clear();
								instruments.Clear();
								rowDataValues.AddRange(WizardDataHelper.GetRowDataValueObject(viewData, 4, 11, 9, ref instruments));
								// Unlike the first two blocks, a row is added only if at least one
								// returned value carries one of the listed pair labels. Other
								// values alone do not count.
								if (rowDataValues.Count(p => p.ParameterValue == "L1/L2" ||
															 p.ParameterValue == "L1/L3" ||
															 p.ParameterValue == "L2/L3" ||
															 p.ParameterValue == "L1/N" ||
															 p.ParameterValue == "L2/N" ||
															 p.ParameterValue == "L3/N" ||
															 p.ParameterValue == "L1/PE" ||
															 p.ParameterValue == "L2/PE" ||
															 p.ParameterValue == "L3/PE" ||
															 p.ParameterValue == "N/PE") != 0)
								{
									if (pageObject.WizardObjectData.WizardTables.Count != 0 && pageObject.WizardObjectData.WizardTables.FirstOrDefault(t => t.TableId == 5) != null)
									{
										wizardTable = pageObject.WizardObjectData.WizardTables.FirstOrDefault(t => t.TableId == 5);
										dataRow     = wizardTable.Table.Rows.Add();
										wizardTable = pageObject.WizardObjectData.WizardTables.FirstOrDefault(t => t.TableId == 6);
										this.FillInstrumentTable(wizardTable, instruments);
									}
									else
									{
										wizardTable = new WizardTable();
										WizardTable.addAutoIncrementColumn(wizardTable.Table);
										wizardTable.TableId = 6;
										this.FillInstrumentTable(wizardTable, instruments);
										pageObject.WizardObjectData.WizardTables.Add(wizardTable);
										wizardTable = new WizardTable();
										WizardTable.addAutoIncrementColumn(wizardTable.Table);
										dataRow     = wizardTable.Table.Rows.Add();
										wizardTable.TableId = 5;
										pageObject.WizardObjectData.WizardTables.Add(wizardTable);
									}

									this.fillTableWithProperties(wRefDs, dataMask, dataRow);
									this.fillStructureObjectWithResults(dataRow, viewData, 4);
								}
								#endregion

								#region FoorthWizardTableWithData

								rowDataValues.Clear();
								instruments.Clear();
								// Four queries are merged, and instruments accumulate across all
								// four before the label check.
								rowDataValues.AddRange(WizardDataHelper.GetRowDataValueObject(viewData, 15, 166, 205, ref instruments));
								rowDataValues.AddRange(WizardDataHelper.GetRowDataValueObject(viewData, 15, 166, 34, ref instruments));
								rowDataValues.AddRange(WizardDataHelper.GetRowDataValueObject(viewData, 17, 166, 205, ref instruments));
								rowDataValues.AddRange(WizardDataHelper.GetRowDataValueObject(viewData, 17, 166, 34, ref instruments));
								if (rowDataValues.Count(p => p.ParameterValue == "L1/N" ||
															 p.ParameterValue == "L2/N" ||
															 p.ParameterValue == "L3/N" ||
															 p.ParameterValue == "L1/PE" ||
															 p.ParameterValue == "L2/PE" ||
															 p.ParameterValue == "L3/PE") != 0)
								{
									if (pageObject.WizardObjectData.WizardTables.Count != 0 && pageObject.WizardObjectData.WizardTables.FirstOrDefault(t => t.TableId == 7) != null)
									{
										wizardTable = pageObject.WizardObjectData.WizardTables.FirstOrDefault(t => t.TableId == 7);
										dataRow     = wizardTable.Table.Rows.Add();
										wizardTable = pageObject.WizardObjectData.WizardTables.FirstOrDefault(t => t.TableId == 8);
										this.FillInstrumentTable(wizardTable, instruments);
									}
									else
									{
										wizardTable = new WizardTable();
										WizardTable.addAutoIncrementColumn(wizardTable.Table);
										wizardTable.TableId = 8;
										this.FillInstrumentTable(wizardTable, instruments);
										pageObject.WizardObjectData.WizardTables.Add(wizardTable);
										wizardTable = new WizardTable();
										WizardTable.addAutoIncrementColumn(wizardTable.Table);
										dataRow     = wizardTable.Table.Rows.Add();
										wizardTable.TableId = 7;
										pageObject.WizardObjectData.WizardTables.Add(wizardTable);
									}

									this.fillTableWithProperties(wRefDs, dataMask, dataRow);
									this.fillStructureObjectWithResults(dataRow, viewData, 5);
								}
								#endregion

								#region FifthWizardTableWithData

								rowDataValues.Clear();
								instruments.Clear();
								rowDataValues.AddRange(WizardDataHelper.GetRowDataValueObject(viewData, 13, 166, 31, ref instruments));
								rowDataValues.AddRange(WizardDataHelper.GetRowDataValueObject(viewData, 14, 166, 124, ref instruments));
								rowDataValues.AddRange(WizardDataHelper.GetRowDataValueObject(viewData, 14, 166, 125, ref instruments));
								rowDataValues.AddRange(WizardDataHelper.GetRowDataValueObject(viewData, 12, 166, 28, 19, ref instruments));
								rowDataValues.AddRange(WizardDataHelper.GetRowDataValueObject(viewData, 14, 166, 116, ref instruments));
								rowDataValues.AddRange(WizardDataHelper.GetRowDataValueObject(viewData, 14, 166, 117, ref instruments));
								// Besides one of the three PE labels, a value must have
								// AditionalParameterValue "1" or null to count.
								if (rowDataValues.Count(p => (p.ParameterValue == "L1/PE" ||
															  p.ParameterValue == "L2/PE" ||
															  p.ParameterValue == "L3/PE") &&
															 (p.AditionalParameterValue == "1" ||
															  p.AditionalParameterValue == null)) != 0)
								{
									if (pageObject.WizardObjectData.WizardTables.Count != 0 && pageObject.WizardObjectData.WizardTables.FirstOrDefault(t => t.TableId == 11) != null)
									{
										wizardTable = pageObject.WizardObjectData.WizardTables.FirstOrDefault(t => t.TableId == 11);
										dataRow     = wizardTable.Table.Rows.Add();
										wizardTable = pageObject.WizardObjectData.WizardTables.FirstOrDefault(t => t.TableId == 12);
										this.FillInstrumentTable(wizardTable, instruments);
									}
									else
									{
										wizardTable = new WizardTable();
										WizardTable.addAutoIncrementColumn(wizardTable.Table);
										wizardTable.TableId = 12;
										this.FillInstrumentTable(wizardTable, instruments);
										pageObject.WizardObjectData.WizardTables.Add(wizardTable);
										wizardTable = new WizardTable();
										WizardTable.addAutoIncrementColumn(wizardTable.Table);
										dataRow     = wizardTable.Table.Rows.Add();
										wizardTable.TableId = 11;
										pageObject.WizardObjectData.WizardTables.Add(wizardTable);
									}

									this.fillTableWithProperties(wRefDs, dataMask, dataRow);
									this.fillStructureObjectWithResults(dataRow, viewData, 7);
								}
								#endregion

								// Results go to pageObject after all tables, and then the node's
								// own children are processed with the same pageObject.
								this.addResultsToStoredDataCollection(pageObject, viewData);
								this.fillStructureCollection(node, pageObject);
								break;

							case 11:
							case 14:
							case 47:
							case 49:
							case 51:
							// Catches the listed kinds and every ObjectID not handled above.
							default:

								#region Filling all properties to structure
								// Properties are read only when the record's element has the
								// StringValue parameters child; otherwise only results are added.
								if (viewData.Element.Element(MStructure.Parameters.StringValue) != null)
								{
									PropertyParameterCollection properties = ParameterHelper.getParameterCollection(new SelectedObject { TvData = viewData, ShownObjectDefinition = InterLayer.InterLayer.IntLayer.DbBaseObjects.GetById(viewData.ObjectID) });
									this.addPropertiesToStoredDataCollection(pageObject, properties);
								}
								#endregion

								this.addResultsToStoredDataCollection(pageObject, viewData);
								break;
						}
					}
					#endregion
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		// ReSharper disable once FunctionComplexityOverflow
		private void FillInstrumentTable(WizardTable table, Instruments listInstr)
		{
			// A table that already holds 5 or more rows gets no instruments. The check runs once
			// on entry, so a table with 4 rows and 3 new distinct instruments can grow to 7 rows.
			if (table.Table.Rows.Count >= 5)
				return;

			#region Initialization

			// Columns are named by the Id string of these wizard parameters, which are fetched by
			// fixed ids from CertificateDefinition.
			WizardParameter parameterInstrumentManufacturer = InterLayer.InterLayer.IntLayer.WizardParameters(CertificateDefinition).GetById(186);
			WizardParameter parameterInstrumentToolsName    = InterLayer.InterLayer.IntLayer.WizardParameters(CertificateDefinition).GetById(187);
			WizardParameter parametersInstrumentToolsSerial = InterLayer.InterLayer.IntLayer.WizardParameters(CertificateDefinition).GetById(188);
			WizardParameter parameterDateCalibratingTools   = InterLayer.InterLayer.IntLayer.WizardParameters(CertificateDefinition).GetById(191);
			#endregion
			// Distinct uses Instrument's own equality; a further check on name and serial follows
			// below.
			foreach (Instrument instr in listInstr.Distinct().ToList())
			{
				// The row is added before it is filled, so Rows.Count already includes it. For
				// example, a table with 2 rows makes this row 3, and "3" becomes its running
				// number in the manufacturer column.
				DataRow row = table.Table.Rows.Add();
				if (!row.Table.Columns.Contains(parameterInstrumentManufacturer.Id.ToString()))
					row.Table.Columns.Add(parameterInstrumentManufacturer.Id.ToString());

				if (!row.Table.Columns.Contains(parameterInstrumentToolsName.Id.ToString()))
					row.Table.Columns.Add(parameterInstrumentToolsName.Id.ToString());

				if (!row.Table.Columns.Contains(parametersInstrumentToolsSerial.Id.ToString()))
					row.Table.Columns.Add(parametersInstrumentToolsSerial.Id.ToString());

				if (!row.Table.Columns.Contains(parameterDateCalibratingTools.Id.ToString()))
					row.Table.Columns.Add(parameterDateCalibratingTools.Id.ToString());

				row[parameterInstrumentManufacturer.Id.ToString()]   = ReportUtils.ConvertStoredValue(parameterInstrumentManufacturer, ((object)(table.Table.Rows.Count)).ToString());
				row[parameterInstrumentToolsName.Id.ToString()]      = ReportUtils.ConvertStoredValue(parameterInstrumentToolsName, instr.MIName);
				row[parametersInstrumentToolsSerial.Id.ToString()]   = ReportUtils.ConvertStoredValue(parametersInstrumentToolsSerial, instr.Serial);
				// The date is written as dd/MM/yyyy only when one is present; otherwise that cell
				// stays empty.
				if (instr.CalibrationDate.HasValue)
					row[parameterDateCalibratingTools.Id.ToString()] = ReportUtils.ConvertStoredValue(parameterDateCalibratingTools, instr.CalibrationDate.Value.ToString("dd/MM/yyyy"));

				// Compares the new last row against every earlier row by tool name and serial. On
				// a match the new row is removed, so its running number is reused by the next
				// instrument.
				for (int i = 0; i < table.Table.Rows.Count - 1; i++)
				{
					if (object.Equals(table.Table.Rows[table.Table.Rows.Count - 1][parameterInstrumentToolsName.Id.ToString()],
						table.Table.Rows[i][parameterInstrumentToolsName.Id.ToString()]) &
						object.Equals(table.Table.Rows[table.Table.Rows.Count - 1][parametersInstrumentToolsSerial.Id.ToString()],
						table.Table.Rows[i][parametersInstrumentToolsSerial.Id.ToString()]))
					{
						table.Table.Rows.Remove(row);
						break;
					}
				}
			}
		}

		private List<ReferenceWizardData> fillTableWithProperties(List<ReferenceWizardData> wList, TreeViewDataMask dataMask, DataRow dataRow)
		{
			#region Writing Properties to DataObject
			// Only non-null properties are mapped. Each property is looked up by its parameter
			// definition Id among the certificate's wizard references.
			foreach (PropertyParameter property in dataMask.GetParameterCollection())
			{
				if (property.Value != null)
				{
					wList = CertificateDefinition.WizardParameters.GetWizardTParameterReferenceById(property.ParameterDefinition.Id);
					if (wList != null && wList.Count != 0)
					{
						foreach (ReferenceWizardData wD in wList)
						{
							// A reference with an attribute id is written only when the property
							// value, looked up by name, resolves to a simple node with that Id.
							// The inner loop scans the whole list, so a matching reference may be
							// written more than once with the same value.
							if (wD.DataBaseAttributeId.HasValue)
							{
								SimpleNode simpleNode = property.ParameterDefinition.Values.GetByName(property.Value.ToString());
								foreach (ReferenceWizardData r in wList.Where(f => simpleNode != null && f.DataBaseAttributeId == simpleNode.Id))
								{
									if (r != null)
									{
											this.fillWizardRowData(r.WizardParameter, dataRow, property.Value);
									}
								}
							}
							else
							{
								// References without an attribute id always receive the raw
								// property value.
								this.fillWizardRowData(wD.WizardParameter, dataRow, property.Value);
							}
						}
					}
				}
			}
			#endregion
			// Returns the last list looked up, or the incoming list if no property had a value.
			return wList;
		}

		protected virtual WizardStructureObject createObjektWizardStructureData(TreeListNode treeListNode, ITreeViewData data)
		{
			// Only TVDStructureObject records produce an object; any other type yields null.
			if (data.GetType() == typeof(TVDStructureObject))
			{
				// MainWizardStructureObjectId starts as the node's own Id. For ObjectID 2 it is
				// later replaced by the Id of the nearest ObjectID 1 ancestor.
				WizardStructureObject wizardObjectData = new WizardStructureObject { Id = data.Id, MainWizardStructureObjectId = data.Id, ObjectID = data.ObjectID, Name = data.Name, ParentId = data.ParentID };

				TreeListNode  node         = null;
				TreeViewData  bayData      = null;
				TreeViewData  nodeData     = null;

				#region Filling all properties to structure

				if (data.Element.Element(MStructure.Parameters.StringValue) != null)
				{
					PropertyParameterCollection properties = ParameterHelper.getParameterCollection(new SelectedObject { TvData = data, ShownObjectDefinition = InterLayer.InterLayer.IntLayer.DbBaseObjects.GetById(data.ObjectID) });
					this.addPropertiesToStoredDataCollection(wizardObjectData, properties);
					node     = treeListNode;
					bayData  = this.treeList.GetDataRecordByNode(node) as TreeViewData;
					// Walks up from the node itself until a record with ObjectID 1 is found, or
					// until a record is null.
					while (bayData != null && bayData.ObjectID != 1)
					{
						node    = node.ParentNode;
						bayData = this.treeList.GetDataRecordByNode(node) as TreeViewData;
					}

					// The ancestor's properties go into the same object. Through addStoredData, a
					// parameter the node already set gets the new value appended: "A" plus "B"
					// becomes "A, B".
					if (bayData != null & wizardObjectData.ObjectID == 2)
					{
						properties = ParameterHelper.getParameterCollection(new SelectedObject { TvData = (bayData as ITreeViewData), ShownObjectDefinition = InterLayer.InterLayer.IntLayer.DbBaseObjects.GetById(bayData.ObjectID) });
						this.addPropertiesToStoredDataCollection(wizardObjectData, properties);
						wizardObjectData.MainWizardStructureObjectId = bayData.Id;
					}
					// Children with ObjectID 2 also add their properties to this object. The
					// collection is built for every child but used only for those.
					foreach (TreeListNode childeNode in treeListNode.Nodes)
					{
						nodeData   = this.treeList.GetDataRecordByNode(childeNode) as TreeViewData;
						properties = ParameterHelper.getParameterCollection(new SelectedObject { TvData = nodeData as ITreeViewData, ShownObjectDefinition = InterLayer.InterLayer.IntLayer.DbBaseObjects.GetById(nodeData.ObjectID) });
						if (nodeData.ObjectID == 2)
						{
						this.addPropertiesToStoredDataCollection(wizardObjectData, properties);

						}
					}
				}
				#endregion

				// Childreen is set before the subclass adds results, so
				// addResultsToStoredDataCollection sees the direct children.
				data.Childreen                    = treeListNode.Nodes.Select
				(
					x => this.treeList.GetDataRecordByNode(x) as ITreeViewData
				).ToList();
				this.addResultsToStoredDataCollection(wizardObjectData, data);

				return wizardObjectData;
			}
			else return null;
		}

		protected void addPropertiesToStoredDataCollection(WizardStructureObject objekt, PropertyParameterCollection coll)
		{
			WizardParameter wP = null;
			foreach (PropertyParameter property in coll)
			{
				if (property.Value != null)
				{
					// This Id is used both for the reference lookup and for the filter below.
					int referenceId = property.ParameterDefinition.Id;// idParDb
					#region Get correspondence parameter in wizard
					List<ReferenceWizardData> refs = CertificateDefinition.WizardParameters.GetWizardTParameterReferenceById(referenceId);

					if (refs != null && refs.Count > 0)
					{
						#region Filling properties to
						foreach (ReferenceWizardData refwData in refs.Where(p => p.DataBaseParameter.Id == property.ParameterDefinition.Id))
						{
							// References whose wizard parameter is marked IsObjectStandAlone are
							// never written as stored data here.
							if (!refwData.WizardParameter.IsObjectStandAlone)
							{
								wP = refwData.WizardParameter;

								if (refwData.DataBaseAttributeId != null)
								{
									//to find right simplInf 
									if (refwData.DataBaseParameter.ValueDataType.Id == 10)
									{
									}
									else
									{
										// For attribute references, the value's name must resolve
										// to a non-empty simple node whose Id equals the
										// reference's attribute id. Parameters whose value type Id
										// is 10 add nothing.
										SimpleNode simpleNode = property.ParameterDefinition.Values.GetByName(property.Value.ToString());
										if ( simpleNode != null && simpleNode.ToString() !="" )
										{
											if (simpleNode.Id == refwData.DataBaseAttributeId)
												this.addStoredData(refwData.WizardParameter, objekt, property.Value.ToString());
										}
									}
								}
								else
								{
									this.addStoredData(wP, objekt, property.Value.ToString());
								}
							}

						}
						#endregion
					}
					#endregion
				}
			}
		}

		/// <summary>
		/// Keeps one StoredData per wizard parameter Id on the object. A repeated parameter appends
		/// ", " plus the new value instead of adding a second entry; a null parameter is ignored.
		/// </summary>
		private void addStoredData(WizardParameter wizardParameter, WizardStructureObject objekt, string propertyValue)
		{
			StoredData sD = null;
			if (wizardParameter != null)
			{
				sD = objekt.WizardObjectData.WizardStoredData.FirstOrDefault(x => x.WizardParameterId == wizardParameter.Id);
				if (sD == null)
				{
					sD                   = new StoredData();
					sD.WizardParameterId = wizardParameter.Id;
					sD.Value             = propertyValue;
					objekt.WizardObjectData.WizardStoredData.Add(sD);
				}
				else
					sD.Value = sD.Value + ", " + propertyValue;
			}
		}

		/// <summary>
		/// Columns are created on demand and named by the parameter Id string. A second write for
		/// the same parameter overwrites the cell with the converted value.
		/// </summary>
		private void fillWizardRowData(WizardParameter wizardParameter, DataRow row, object propertyValue)
		{
			if (!row.Table.Columns.Contains(wizardParameter.Id.ToString()))
				row.Table.Columns.Add(wizardParameter.Id.ToString());
			row[wizardParameter.Id.ToString()] = ReportUtils.ConvertStoredValue(wizardParameter,propertyValue);
		}

		#region Object creation for treeview

		/// <summary>
		/// Depth-first, parent before children: it collects every TVDStructureObject record under
		/// node, including node itself, into tvdSource. It reads records through this.treeList.
		/// </summary>
		protected void CreateDataSource(TreeListNode node, ListTreeViewData tvdSource)
		{
			if ((this.treeList.GetDataRecordByNode(node) as ITreeViewData).GetType() == typeof(TVDStructureObject))
				tvdSource.Add(this.treeList.GetDataRecordByNode(node) as ITreeViewData);

			foreach (TreeListNode childeNode in node.Nodes)
				this.CreateDataSource(childeNode, tvdSource);
		}

		#endregion
		#endregion
	}
}

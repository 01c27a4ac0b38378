/*
 * Hosts a DevExpress tree of records bound to DatasourceTv (structure objects, measurements,
 * autotests and inspections) beside a docked properties panel that is filled from the focused node
 * and its ancestors. The mouse, keyboard, popup-menu and custom-draw handlers that
 * InitializeComponent wires up call into helpers here that edit the tree, the XML behind it and
 * the attachment archive. Delete, drag-drop, paste and name edits are wrapped in user-action
 * objects and passed to userActionManager, whose history ProcessCmdKey drives for undo and redo.
 * The nested action classes keep Ids, parent Ids and sibling indices, not only node references,
 * and find nodes again by the "Id" field when they run. setTreeListDataSource has to supply
 * DatasourceTv before the tree is loaded or focused, because the load and focus handlers
 * dereference it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using DevExpress.XtraTreeList.Columns;
using System.ComponentModel;
using System.Windows.Forms;
using Manager.AppUtility;
using Manager.Database.Interfaces;
using Manager.Database;
using Manager.DevHelper;
using Manager.WindowsComponents;
using Manager.Properties;
using Manager.Util;
using System.IO;
using Manager.Controls.Browser;
using Manager.Database.GUIDataHelper;
using Manager.ReportWizard;
using ResourceDealer.Properties;
using DevExpress.XtraEditors;
using System.Xml.Linq;
using Manager.Database.StructureHelper;
using Manager.Database.AutotestDef;
using System.Diagnostics;
using DevExpress.Utils;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraVerticalGrid;
using DevExpress.XtraTreeList;
using DevExpress.XtraBars;
using DevExpress.XtraPrinting;
using DevExpress.XtraEditors.Repository;
using DevExpress.LookAndFeel;
using Manager.Helpers;
using Manager.Util.UndoRedo;
using InterLayer.BaseClasses;


namespace Manager.Controls.Browser
{
	/// <summary>
	/// Base browser form which shows the structure tree together with its properties panel.
	/// </summary>
	public partial class BaseBrowser : Browser, IUserActionManageble
	{
		protected DevExpress.XtraTreeList.Nodes.TreeListNode savedFocused;
		/// <summary>
		/// Client-space point of the last mouse press on the tree. It is set to Point.Empty when a
		/// left press hits no node, and TreeList1_MouseMove reads that value as "do not start a
		/// drag".
		/// </summary>
		protected Point startPoint;
		#region atributu


		protected TreeListHitInfo hoveredInfo = new TreeListHitInfo();


		/// <summary>
		/// Undo/redo history. Delete, drag-drop, paste and name-edit actions are recorded here with
		/// Do; UserActionManager exposes it and ProcessCmdKey feeds it the undo/redo keys.
		/// </summary>
		private UserActionManager userActionManager = new UserActionManager(128);
		/// <summary> Saved reference to the last background worker. </summary>
		protected System.ComponentModel.BackgroundWorker lastWorker;

		/// <summary>
		/// Backing field of SelectedElement. Several handlers read this field directly, and only
		/// assignments made through the property setter also refresh the ribbon and edit buttons.
		/// </summary>
		private ITreeViewData selectedElement;


		#endregion

		#region metody

		/// <summary>
		/// Only builds the designer controls. The data source comes later through
		/// setTreeListDataSource and has to arrive before load and focus handling runs.
		/// </summary>
		public BaseBrowser()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Lets the user pick one or more files and attaches each one to the focused record. Each
		/// file is passed to FileArchiveInfo.AddAttachment, and the destination it returns is
		/// stored in the record's XML. If the archive's database file does not exist yet, the user
		/// is asked to save first; cancelling that prompt or a failed save aborts the whole attach.
		/// </summary>
		protected void AddAttachment_Click(object sender, ItemClickEventArgs e)
		{
			try
			{
				DialogResult dialogResult;
				string[] fileNames;
				// The dialog's result and chosen names are copied into locals so the dialog can be
				// disposed before any further prompt appears.
				using (OpenFileDialog openFileDialog = new OpenFileDialog())
				{
					openFileDialog.Multiselect = true;
					dialogResult = openFileDialog.ShowDialog();
					fileNames = openFileDialog.FileNames;
				}

				if (dialogResult == DialogResult.OK)
				{
					FileInfo attachedFile;
					if (!DatasourceTv.FileArchiveInfo.FileInfo.Exists)
					{
						if (XtraMessageBox.Show("New Database file must be saved, before the file can be attached", "Warning",
							MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
						{
							if (!SaveDatabase(true))
							{
								return;
							}
						}
						else
						{
							return;
						}
					}

					// The focused record is read once, so every chosen file attaches to the same
					// node. A missing focus makes the loop throw, and the catch below handles it.
					ITreeViewData selectedObject = treeList1.GetDataRecordByNode(treeList1.FocusedNode) as ITreeViewData;
					for (int i = 0; i < fileNames.Count(); i++)
					{
						attachedFile = new FileInfo(fileNames[i]);
						// A null destination means the archive did not accept the file. That file
						// is skipped and no save follows it.
						string destination = DatasourceTv.FileArchiveInfo.AddAttachment(attachedFile);
						if (destination != null)
						{
							// Duplicate guard: an Attachment element anywhere under this record
							// with exactly the same value blocks a second entry. For example,
							// attaching the same path twice leaves one entry.
							if (selectedObject.Element.Descendants(MStructure.Attachment.StringValue)
								.FirstOrDefault(x => x.Value.Equals(destination)) == null)
							{
								AddAttachmentToObject(selectedObject, destination);
							}
							// The data source is saved after each accepted file, not once after
							// the loop.
							DatasourceTv.Save();
						}
					}
				}
			}
			catch (Exception ex)
			{
				// The error box is posted with BeginInvoke so it shows after this click handler
				// has returned. The exception itself goes to the log.
				BeginInvoke(new Action(() => Prompt.ShowMessageBoxError(Messages.ErrorOccured)));
				MLogger.WriteError("add attachmebnt error", ex);
			}
		}

		/// <summary>
		/// Builds a path under a folder named after the database file with its extension removed
		/// plus ".docs". For example, database "plant.db" and file "a.pdf" give
		/// "\plant.docs\a.pdf". Replace removes every occurrence of the extension text in the name,
		/// not only the trailing one.
		/// </summary>
		private string getRelativePathOfAttachedFile(FileInfo databaseFile, string fileName)
		{
			return "\\" + databaseFile.Name.Replace(databaseFile.Extension, "") + ".docs\\" + fileName;
		}

		private void OpenWith_Click(object sender, ItemClickEventArgs e)
		{
		}

		/// <summary>
		/// A right click on the attachment list opens attachmentRightClickpopupMenu at the screen
		/// cursor position.
		/// </summary>
		private void listBoxControl_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			try
			{
				if (e.Button == MouseButtons.Left)
				{
				}
				else if (e.Button == MouseButtons.Right)
				{
					attachmentRightClickpopupMenu.ShowPopup(Control.MousePosition);
				}
			}
			catch (System.Security.SecurityException ex)
			{
				// A SecurityException is reported to the user as a folder-permission message; any
				// other exception is only logged.
				MLogger.WriteError("Security Exception", ex);
				BeginInvoke(new Action(() => Prompt.ShowMessageBoxError(Messages.SecurityExceptionOnFolder)));
			}
			catch (Exception ex)
			{
				MLogger.WriteError("Error edit attachment", ex);
			}
		}

		/// <summary>
		/// Appends an Attachment child holding destination to the element's Attachments container,
		/// creating an empty container first when it is missing. It then sets HasAttachments so the
		/// attachments column shows the attachment image for this node.
		/// </summary>
		private void AddAttachmentToObject(ITreeViewData selectedObject, string destination)
		{
			XElement element = selectedObject.Element;
			if (element.Element(MStructure.Attachments.StringValue) == null)
			{
				element.SetElementValue(MStructure.Attachments.StringValue, "");
			}
			if (element.Element(MStructure.Attachments.StringValue) != null)
			{
				XElement attachment = new XElement(MStructure.Attachment.StringValue);
				attachment.SetValue(destination);
				element.Element(MStructure.Attachments.StringValue).Add(attachment);
			}
			selectedObject.HasAttachments = true;
		}

		protected void AddNewDocument_Click(object sender, ItemClickEventArgs e)
		{
		}

		/// <summary>
		/// Opens the attachments popup under the clicked button of an attachments cell. The sender
		/// is the in-place ButtonEdit, not the tree, so the row is found by hit-testing the current
		/// mouse position. Rows with no record or no attachments return before the list box is
		/// touched.
		/// </summary>
		protected void repositoryDocument_Click(object sender, EventArgs e)
		{
			ButtonEdit buttonEdit = sender as ButtonEdit;
			Point p = treeList1.PointToClient(Control.MousePosition);
			TreeListHitInfo hInfo = treeList1.CalcHitInfo(p);
			if (hInfo != null)
			{
				try
				{
					var selectedObject = treeList1.GetDataRecordByNode(hInfo.Node) as ITreeViewData;
					if (selectedObject == null || !selectedObject.HasAttachments)
					{
						return;
					}

					// The list is emptied and its DisplayMember set to "Name" before the popup
					// opens.
					docsListBoxControl.Items.Clear();
					docsListBoxControl.DisplayMember = "Name";

					// Finds the first XML element anywhere in the data whose Id attribute equals
					// the record's Id; FirstOrDefault gives null when nothing matches.
					var temp = DatasourceTv.XDataSource.XData.Descendants()
						.Where(
							element =>
							element.Attribute(MStructure.Id.ToString()) != null &&
							element.Attribute(MStructure.Id.ToString()).Value == selectedObject.Id)
						.FirstOrDefault();

					// The popup is anchored at the button's lower-left corner, converted from
					// tree-client to screen coordinates.
					popupControlContainerDocs.ShowPopup(treeList1.PointToScreen(new Point(buttonEdit.Left, buttonEdit.Bottom)));
				}
				catch (Exception ex)
				{
					MLogger.WriteError("Error on show attachments", ex);
				}
			}
		}

		private void DeleteItem_ItemClick(object sender, ItemClickEventArgs e)
		{
		}

		/// <summary>
		/// Appends one Measurement element to xAutotest for each action, in each step of the
		/// sequence, whose flow object is an ObjectFunctionViewData. Each element gets a fresh
		/// unique Id attribute, the step index, the function definition's Id as MeasurementID and
		/// its Caption as Name. Other flow-object types are skipped, and the cast throws if a
		/// definition is not a RawDataSetsBaseObject.
		/// </summary>
		private void addAutotestsFunctions(XElement xAutotest, AutoSequence clickedSequence)
		{
			foreach (SequenceStep step in clickedSequence.Steps)
			{
				foreach (FlowAction action in step.Actions)
				{
					if (action.FlowObject is ObjectFunctionViewData)
					{
						RawDataSetsBaseObject functionDefinition = (RawDataSetsBaseObject)(action.FlowObject as ObjectFunctionViewData).FunctionDefinition;
						xAutotest.Add(new XElement(MStructure.Measurement.StringValue,
							new XAttribute(MStructure.Id.StringValue, DatabaseUtils.GetUniqueKey()),
							new XElement(MStructure.StepIndex.StringValue, step.Index.ToString()),
							new XElement(MStructure.MeasurementID.StringValue, functionDefinition.Id),
							new XElement(MStructure.Name.StringValue, functionDefinition.Caption)));
					}
				}
			}
		}

		/// <summary>
		/// Builds a tooltip titled with the sequence name whose body lists each step name on its
		/// own line. For example, steps A and B give "A\nB\n", with a trailing newline.
		/// </summary>
		private SuperToolTip GetSuperTip(AutoSequence sequence)
		{
			SuperToolTip superTip = new SuperToolTip();
			SuperToolTipSetupArgs args = new SuperToolTipSetupArgs();
			args.Title.Text = sequence.Name;
			foreach (SequenceStep step in sequence.Steps)
			{
				args.Contents.Text = args.Contents.Text + step.Name + "\n";
			}
			superTip.Setup(args);
			return superTip;
		}

		/// <summary>
		/// Binds the data source and subscribes this browser to its modified, modifying and
		/// list-changed events. Each call adds another subscription to the given source; nothing is
		/// unsubscribed from an earlier one.
		/// </summary>
		public void setTreeListDataSource(ListTreeViewData dsTV)
		{
			DatasourceTv = dsTV;
			DatasourceTv.ModifiedChanged += DatasourceTv_ModifiedChanged;
			DatasourceTv.ModifingChanged += DatasourceTv_ModifingChanged;
			DatasourceTv.ListChanged += pItems_ListChanged;
		}

		/// <summary>
		/// Override point for derived browsers; the base ignores the event.
		/// </summary>
		protected virtual void DatasourceTv_ModifingChanged(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Mirrors the modified flag in the window caption. A trailing "*" is added when the data
		/// is modified and is cut off when it is not. The flag arrives as the event's sender,
		/// unboxed to bool, not in the event args. When the event comes from another thread, the
		/// same logic runs through a blocking Invoke.
		/// </summary>
		private void DatasourceTv_ModifiedChanged(object sender, EventArgs e)
		{

			// A sender that is not a boxed bool throws InvalidCastException here.
			bool modified = (bool)sender;

			if (InvokeRequired)
			{
				Invoke(
					new EventHandler(
						delegate
						{
							if (modified)
							{
								if (!this.Text.EndsWith("*"))
								{
									this.Text = this.Text + "*";
								}
							}
							else
							{
								if (this.Text.EndsWith("*"))
								{
									// The text is cut at the first "*", not just the last
									// character. For example, "Plant*" becomes "Plant", and "A*B*"
									// becomes "A".
									this.Text = this.Text.Substring(0, (this.Text.IndexOf("*")));
								}
							}
						}
						)
					);

			}
			else
			{
				if (modified)
				{
					if (!this.Text.EndsWith("*"))
					{
						this.Text = this.Text + "*";
					}
				}
				else
				{
					if (this.Text.EndsWith("*"))
					{
						this.Text = this.Text.Substring(0, (this.Text.IndexOf("*")));
					}
				}
			}
		}

		/// <summary>
		/// Forwards the selected element's ObjectID to the parent MainForm. ParentForm must be a
		/// MainForm and an element must be selected.
		/// </summary>
		private void BaseBrowser_SelectedRibbonPageChanged(object sender, EventArgs e)
		{
			((MainForm)this.ParentForm).EnableRibbonButtons(selectedElement.ObjectID);
		}

		/// <summary>
		/// Setting this property refreshes the ribbon and asks the MDI parent to enable edit
		/// buttons for the new element and the focused node. MdiParent must be a MainForm, or the
		/// setter throws a NullReferenceException.
		/// </summary>
		public ITreeViewData SelectedElement
		{
			get { return selectedElement; }
			set
			{
				selectedElement = value;
				EnableRibbonButtons();
				(this.MdiParent as MainForm).setEditButtonsEnabled(selectedElement, treeList1.FocusedNode);
			}


		}

		/// <summary>
		/// Decides what ribbon state to request from the parent MainForm. An exact
		/// TVDStructureObject whose XML has an ObjectID child passes its ObjectID. Measurements,
		/// autotests and an empty selection pass null. Because the types are compared exactly,
		/// other record types reach no branch and leave the ribbon as it was. Any failure, such as
		/// a parent that is not a MainForm, is logged.
		/// </summary>
		public void EnableRibbonButtons()
		{
			try
			{
				if (SelectedElement != null)
				{
					if (selectedElement.GetType() == typeof(TVDStructureObject))
					{
						if (selectedElement.Element != null && selectedElement.Element.Element(MStructure.ObjectID.StringValue) != null)
						{
							(ParentForm as MainForm).EnableRibbonButtons(selectedElement.ObjectID);
						}
					}
					else if (selectedElement.GetType() == typeof(TVDMeasurement) || selectedElement.GetType() == typeof(TVDAutotest))
					{
						(ParentForm as MainForm).EnableRibbonButtons(null);
					}

				}
				else
				{
					(ParentForm as MainForm).EnableRibbonButtons(null);
				}
			}
			catch (Exception ex)
			{
				MLogger.WriteError("Can not enable Ribbon buttons", ex);
			}
		}


		protected virtual void Properties_ListChanged(object sender, ListChangedEventArgs e)
		{
		}

		#region TreeList events

		/// <summary>
		/// Picks the in-place editor for a cell of the selected node, by column and record type.
		/// The attachments column gets the document button only when the record has attachments.
		/// TestDate gets a date editor only on measurements, and RetestDate only on structure
		/// objects; other rows get the read-only button with hidden text. Unselected nodes keep
		/// their column's default editor.
		/// </summary>
		protected void treeList_CustomNodeCellEdit(object sender, DevExpress.XtraTreeList.GetCustomNodeCellEditEventArgs e)
		{
			try
			{
				if (e.Node.Selected == true && e.Column == this.colAttachments)
				{
					if ((treeList1.GetDataRecordByNode(e.Node) as ITreeViewData).HasAttachments)
					{
						e.RepositoryItem = this.repositoryItemButtonDocument;
					}
				}
				else if (e.Node.Selected == true && e.Column.FieldName.Equals("TestDate"))
				{
					if (treeList1.GetDataRecordByNode(e.Node).GetType() == typeof(TVDMeasurement))
					{
						e.RepositoryItem = this.repositoryItemDateEdit;
					}
					else
					{
						e.RepositoryItem = this.repositoryItemButtonEditFalse;
						e.RepositoryItem.AllowFocused = false;
					}
				}
				else if (e.Node.Selected == true && e.Column.FieldName.Equals("RetestDate"))
				{
					if (treeList1.GetDataRecordByNode(e.Node).GetType() == typeof(TVDStructureObject))
					{
						e.RepositoryItem = this.repositoryItemDateEdit;
					}
					else
					{
						e.RepositoryItem = this.repositoryItemButtonEditFalse;
					}
				}
				else if (e.Node.Selected == true && e.Column.FieldName.Equals("Name"))
				{
					if (treeList1.GetDataRecordByNode(e.Node).GetType() == typeof(TVDMeasurement))
					{
						// e.RepositoryItem here is the Name column's own editor, so these flags
						// are set on that shared item. Both branches set both flags so that a
						// measurement row does not leave the editor locked for the next row.
						e.RepositoryItem.AllowFocused = false;
						e.RepositoryItem.ReadOnly = true;
					}
					else
					{
						e.RepositoryItem.AllowFocused = true;
						e.RepositoryItem.ReadOnly = false;
					}

				}
			}
			catch (Exception ex)
			{
				MLogger.WriteError(ex.Message);
			}

		}

		/// <summary>
		/// Supplies hover tooltips for the tree. Only an existing node, hit in the Name column or
		/// with no column at all, gets a tip; the tip text comes from the record's
		/// GetDetailsForHoveredNode. The tip is keyed by the node, so it changes as the mouse
		/// crosses rows. The finally block assigns e.Info on every path, so early returns clear the
		/// tip with null, and it is set even when an exception propagates.
		/// </summary>
		protected void toolTipController1_getActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
		{
			DevExpress.Utils.ToolTipControlInfo info = null;
			ToolTipController toolTip = sender as ToolTipController;
			try
			{
				// The runtime type must be exactly MyTreeList; other controls using this
				// controller get no tip.
				if (toolTip.ActiveControlClient.GetType().Equals(typeof(MyTreeList)))
				{
					Point p = e.ControlMousePosition;
					TreeListHitInfo hoveredInfo =
						treeList1.CalcHitInfo(p);
					if (hoveredInfo.Node == null)
						return;
					if (hoveredInfo.Column != null && !hoveredInfo.Column.FieldName.Equals("Name"))
					{
						return;
					}
					ITreeViewData selectedTreeViewData = (ITreeViewData)treeList1.GetDataRecordByNode(hoveredInfo.Node);
					info = new DevExpress.Utils.ToolTipControlInfo(hoveredInfo.Node, selectedTreeViewData.GetDetailsForHoveredNode(), DevExpress.Utils.ToolTipIconType.Application);
				}
			}
			finally
			{
				e.Info = info;
			}

		}

		/// <summary>
		/// A plain left double-click on a cell focuses that node. Unless the node is a measurement,
		/// it also unlocks the Name column and opens the editor. repositoryItemTextEdit2_Leave
		/// locks the column again when editing ends.
		/// </summary>
		protected void treeList_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			var tlList = (sender as TreeList);
			if (e.Button == MouseButtons.Left && Control.ModifierKeys == Keys.None)
			{
				Point p = tlList.PointToClient(Control.MousePosition);
				TreeListHitInfo hitInfo =
					tlList.CalcHitInfo(p);
				if (hitInfo.HitInfoType == HitInfoType.Cell)
				{
					tlList.FocusedNode = hitInfo.Node;
					if (tlList.GetDataRecordByNode(hitInfo.Node).GetType() != typeof(TVDMeasurement))
					{
						tlcName.OptionsColumn.AllowEdit = true;
						tlList.ShowEditor();
					}
				}
			}
		}

		/// <summary>
		/// Collects the node's record followed by all descendant records in depth-first pre-order.
		/// For example, A with children B (which has child C) and D gives A, B, C, D.
		/// DeleteSelectedNodes saves this list so its undo can re-add the whole subtree.
		/// </summary>
		private IEnumerable<ITreeViewData> GetDataRecordsFromChildNodes(DevExpress.XtraTreeList.Nodes.TreeListNode node)
		{

			List<ITreeViewData> childList = new List<ITreeViewData>();
			childList.Add(treeList1.GetDataRecordByNode(node) as ITreeViewData); // add the node to the list

			if (node.HasChildren)
			{
				foreach (DevExpress.XtraTreeList.Nodes.TreeListNode childNode in node.Nodes)
				{
					childList.AddRange(GetDataRecordsFromChildNodes(childNode));
				}
			}


			return childList;
		}

		/// <summary>
		/// After a Yes answer (No is the default button), deletes the focused node through the undo
		/// manager. First it saves the subtree records, the focused record and that record's index
		/// among its siblings. Do and redo find the node by Id, focus it and delete the selection.
		/// Undo re-adds every saved record and relocates it, then puts the top record back at its
		/// old index.
		/// </summary>
		public override void DeleteSelectedNodes()
		{
			if (XtraMessageBox.Show(Messages.DeleteNode, ResourceDealer.Properties.Resources.DeletenodeCaption, MessageBoxButtons.YesNo,
									 MessageBoxIcon.Information, MessageBoxDefaultButton.Button2)
				 ==
				 DialogResult.Yes)
			{
				IEnumerable<ITreeViewData> childToRemove = GetDataRecordsFromChildNodes(treeList1.FocusedNode);
				ITreeViewData itemToRemove = treeList1.GetDataRecordByNode(treeList1.FocusedNode) as ITreeViewData;
				int itemToRemoveIndex = treeList1.GetNodeIndex(treeList1.FocusedNode);
				// Function for undo (and also for do)
				Func<ITreeViewData, bool> undoAndDo = delegate(ITreeViewData value)
				{
					try
					{
						// The node is looked up by Id and focused before the tree's
						// DeleteSelectedNodes, which removes the tree's current selection.
						treeList1.FocusedNode = treeList1.FindNodeByFieldValue("Id", value.Id);
						treeList1.BeginUpdate();
						treeList1.DeleteSelectedNodes();
						treeList1.EndUpdate();
						// The focus logic is run by hand so SelectedElement and the properties
						// panel follow the node that gets focus after the deletion.
						treeList1_FocusedNodeChanged(treeList1.FocusedNode);
						return true;
					}
					catch (Exception ex)
					{
						MLogger.WriteError("error on DeleteSelectedNodes", ex);
						return false;
					}
				};

				Func<Tuple<IEnumerable<ITreeViewData>, ITreeViewData, int>,
					 bool> undo = delegate(
									Tuple
									<IEnumerable<ITreeViewData>, ITreeViewData,
									int
									> tuple)
							  {
								  treeList1.BeginUpdate();
								  foreach (ITreeViewData item in tuple.Item1)
								  {
									  // Records are re-added in the saved pre-order, so each
									  // parent is added before its children.
									  DatasourceTv.Add(item);
									  FindAndRelocateNode(item.Id, StructureObjectDataType.RootNodeValues);
									  TreeListNode newNode = treeList1.FindNodeByFieldValue("Id", item.Id);
									  treeList1.FocusedNode = newNode;
									  treeList1.FocusedNode.Expanded = true;
								  }

								  // Puts the deleted node back at its old position among its
								  // siblings; for example, a saved index of 2 makes it the third
								  // child again.
								  treeList1.SetNodeIndex(treeList1.FindNodeByFieldValue("Id", tuple.Item2.Id), tuple.Item3);

								  treeList1.EndUpdate();


								  return true;
							  };


				// By the generic types, the removed record is the value given to undoAndDo, and
				// the tuple holding subtree, record and index is the value given to undo.
				userActionManager.Do(new UserActionWithSavedValues
				   <
				   ITreeViewData,
					Tuple<IEnumerable<ITreeViewData>, ITreeViewData,
					int
					>
					>(itemToRemove, new Tuple
					<IEnumerable<ITreeViewData>, ITreeViewData,
					int
					>(childToRemove, itemToRemove,
					itemToRemoveIndex), undoAndDo, undo));


			}
		}

		/// <summary>
		/// Gives the nested user-action classes access to the tree so they can look nodes up by Id.
		/// </summary>
		public MyTreeList GetTreeList()
		{
			return treeList1;
		}

		/// <summary>
		/// Saves the bound data source through the base Browser overload. AddAttachment_Click
		/// treats a false result as "stop".
		/// </summary>
		public bool SaveDatabase(bool showSaveDialog)
		{
			return SaveDatabase(showSaveDialog, DatasourceTv);
		}

		/// <summary>
		/// Expands the first selected node; it throws when nothing is selected.
		/// </summary>
		internal void ExpandSelectedNode()
		{
			treeList1.Selection[0].Expanded = true;

		}

		/// <summary>
		/// Turns a drop into a DragDropUserAction recorded in the undo history. Drops with no
		/// MyTreeListNode in their data are ignored. The drop is refused when the tree reports no
		/// insert position or when the node came from a different tree.
		/// </summary>
		protected void treeList_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{
			var tree = sender as TreeList;
			if (!e.Data.GetDataPresent(typeof(MyTreeListNode)))
				return;

			// Reads the tree that owns the dragged node, so drops coming from another tree can be
			// refused below.
			TreeList sourceTreeList = ((TreeListNode)(MyTreeListNode)e.Data.GetData(typeof(MyTreeListNode))).TreeList;
			MyTreeListNode sourceNode = GetDragNode(e.Data);

			ITreeViewData sourceTVD = sourceTreeList.GetDataRecordByNode(sourceNode) as ITreeViewData;

			// Compute drag location
			Point tp = tree.PointToClient(new Point(e.X, e.Y));
			// The target is hit-tested at the drop point, converted from screen to client
			// coordinates. It can be null when the drop lands on empty space.
			TreeListNode targetNode = tree.CalcHitInfo(tp).Node;
			ITreeViewData destinationNTVD = tree.GetDataRecordByNode(targetNode) as ITreeViewData;

			DragInsertPosition insertPosition = tree.GetDXDragEventArgs(e).DragInsertPosition;
			if (insertPosition == DragInsertPosition.None)
			{
				e.Effect = DragDropEffects.None;
				return;
			}

			if (tree != sourceTreeList)
			{
				e.Effect = DragDropEffects.None;
				return;
			}

			// The action's constructor runs MoveNodes(false), which updates the data source and
			// the selection without moving tree nodes itself.
			DragDropUserAction userAction =
				new DragDropUserAction(sourceNode, targetNode, sourceTVD, destinationNTVD, insertPosition, this, treeList1_AfterDragNode);
			userActionManager.Do(userAction);
		}

		/// <summary>
		/// Copies the subtree at node from tloriginal into a new ListTreeViewData, under the record
		/// of targetNode, using the private overload. An Abort answer gives an empty list and Retry
		/// starts the whole copy over. Any other result deletes the source node from tloriginal, so
		/// the subtree is moved rather than copied.
		/// </summary>
		public ListTreeViewData InsertBrunch(TreeList list, DevExpress.XtraTreeList.Nodes.TreeListNode targetNode, TreeList tloriginal, DevExpress.XtraTreeList.Nodes.TreeListNode node)
		{
			DialogResult dr = DialogResult.None;
			ListTreeViewData newList = new ListTreeViewData();


			ITreeViewData destinationData = list.GetDataRecordByNode(targetNode) as ITreeViewData;


			dr = InsertBrunch(newList, destinationData, tloriginal, node);

			switch (dr)
			{
				case DialogResult.Abort:
					return new ListTreeViewData();
				case DialogResult.Retry:
					// Retry calls this method again with the same arguments; it stops only when
					// the user gives another answer.
					return InsertBrunch(list, targetNode, tloriginal, node);
				default:
					tloriginal.DeleteNode(node);
					break;
			}

			return newList;
		}

		/// <summary>
		/// Adds the record of node to list under destinationData, then recurses into its children.
		/// A record whose Id already exists in DatasourceTv is not added; instead the user is asked
		/// Abort, Retry or Ignore, and that answer is returned at once. A child answered with Retry
		/// is tried again in the loop, and an Abort stops the remaining children.
		/// </summary>
		private DialogResult InsertBrunch(ListTreeViewData list, ITreeViewData destinationData, TreeList tloriginal, DevExpress.XtraTreeList.Nodes.TreeListNode node)
		{

			DialogResult result = DialogResult.None;
			ITreeViewData newTreeViewData = null;
			TreeListNode copiedNode = null;

			ITreeViewData originalData = tloriginal.GetDataRecordByNode(node) as ITreeViewData;
			if (originalData != null)
			{
				if (DatasourceTv.FirstOrDefault(x => x.Id.Equals(originalData.Id)) == null)
				{
					newTreeViewData = list.Add(originalData.Element, destinationData, false);
					foreach (TreeListNode child in node.Nodes)
					{
						copiedNode = child;
						do
						{
							result = InsertBrunch(list, newTreeViewData, tloriginal, child);
						}
						while (result == DialogResult.Retry);
						if (result == DialogResult.Abort)
						{
							break;
						}
					}
				}
				else
				{
					return result = MessageBox.Show(Messages.IDExists + "\r"
						+ Messages.OnIgnoreNodeCopied, ResourceDealer.Properties.Resources.WarningCaption, MessageBoxButtons.AbortRetryIgnore, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
				}

				// Abort is passed up so callers can stop. Other answers are returned as they are,
				// including None when the node had no children.
				switch (result)
				{
					case DialogResult.Abort:
						return DialogResult.Abort;
					case DialogResult.Retry:
						break;
					default:
						return result;
				}

				result = InsertBrunch(list, newTreeViewData, tloriginal, copiedNode);
			}
			return result;
		}

		/// <summary>
		/// Sets Selected on every descendant of the node, recursively; the node itself is left
		/// unchanged.
		/// </summary>
		protected void setSelectedNodes(DevExpress.XtraTreeList.Nodes.TreeListNode treeListNode, bool isSelected)
		{
			if (treeListNode.HasChildren)
			{
				foreach (DevExpress.XtraTreeList.Nodes.TreeListNode node in treeListNode.Nodes)
				{
					node.Selected = isSelected;
					if (node.HasChildren)
					{
						setSelectedNodes(node, isSelected);
					}
				}
			}
		}

		/// <summary>
		/// Flattens the subtree into a pre-order list, optionally starting with the node itself. A
		/// node's children are walked only when that node has a data record.
		/// </summary>
		protected List<TreeListNode> getChildrenToList(TreeListNode treeListNode, bool addSelf)
		{
			List<TreeListNode> nodes = new List<TreeListNode>();

			if (addSelf)
			{
				nodes.Add(treeListNode);
			}



			if (treeList1.GetDataRecordByNode(treeListNode) != null)
			{


				foreach (DevExpress.XtraTreeList.Nodes.TreeListNode node in treeListNode.Nodes)
				{

					nodes.Add(node);
					nodes.AddRange(getChildrenToList(node, false));
				}
			}

			return nodes;

		}

		/// <summary>
		/// Returns null when the drag data holds no TreeListMultiSelection.
		/// </summary>
		protected TreeListMultiSelection GetDragNodes(IDataObject data)
		{
			return data.GetData(typeof(TreeListMultiSelection)) as
					TreeListMultiSelection;
		}

		/// <summary>
		/// Sets the drag cursor effect. Move is the default. It becomes None for drags from another
		/// tree and on any exception, such as drag data with no MyTreeListNode. For Before, After
		/// and AsChild the effect comes from CopyPasteHelper.GetDragDropEffect; other insert
		/// positions keep Move.
		/// </summary>
		protected void treeList_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
		{
			e.Effect = DragDropEffects.Move;
			try
			{
				var tree = sender as TreeList;
				// Compute drag location
				Point tp = tree.PointToClient(new Point(e.X, e.Y));

				MyTreeListNode sourceNode = e.Data.GetData(typeof(MyTreeListNode)) as MyTreeListNode;
				TreeList sourceTL = sourceNode.TreeList;

				// The target is hit-tested from the current cursor position converted to client
				// coordinates.
				Point p = tree.PointToClient(Control.MousePosition);
				TreeListNode targetNode = tree.CalcHitInfo(p).Node;
				DragInsertPosition insertPosition = tree.GetDXDragEventArgs(e).DragInsertPosition;


				if (sourceTL != tree)
				{
					e.Effect = DragDropEffects.None;
					return;
				}
				switch (insertPosition)
				{
					case DragInsertPosition.Before:
						e.Effect = CopyPasteHelper.GetDragDropEffect(sender as TreeList, sourceNode, targetNode, insertPosition);
						break;
					case DragInsertPosition.After:
						e.Effect = CopyPasteHelper.GetDragDropEffect(sender as TreeList, sourceNode, targetNode, insertPosition);
						break;
					case DragInsertPosition.AsChild:
						e.Effect = CopyPasteHelper.GetDragDropEffect(sender as TreeList, sourceNode, targetNode, insertPosition);
						break;
					default:
						break;
				}
			}
			catch (Exception ex)
			{
				e.Effect = DragDropEffects.None;
				Util.MLogger.Logger.Trace("Drag over exception", ex);
			}
		}

		/// <summary>
		/// Prefers a single MyTreeListNode in the drag data. Otherwise it takes the first node of a
		/// multi-selection, which is null if that node is not a MyTreeListNode. It throws when
		/// neither format is present.
		/// </summary>
		private MyTreeListNode GetDragNode(System.Windows.Forms.IDataObject data)
		{
			if (data.GetDataPresent(typeof(MyTreeListNode)))
			{
				return (MyTreeListNode)(MyTreeListNode)data.GetData(typeof(MyTreeListNode));
			}
			if (data.GetDataPresent(typeof(TreeListMultiSelection)))
			{
				return ((TreeListMultiSelection)
						data.GetData(typeof(TreeListMultiSelection)))[0] as MyTreeListNode;
			}

			throw new Exception("Can not find drag data");
		}

		/// <summary>
		/// Remembers where a left press landed so TreeList1_MouseMove can start a drag, and clears
		/// that point when the press missed every node. A left press on an attachments cell also
		/// opens the attachment popup under that cell, as repositoryDocument_Click does for its
		/// button. Browser_Load calls this handler directly with a synthetic click on the first
		/// node.
		/// </summary>
		protected void treeList1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			try
			{
				DevExpress.XtraTreeList.TreeList clickedTreeList = sender as DevExpress.XtraTreeList.TreeList;
				startPoint = new Point(e.X, e.Y);

				TreeListHitInfo info = clickedTreeList.CalcHitInfo(startPoint);
				TreeListNode node = info.Node;
				if (info.HitInfoType != HitInfoType.RowIndicator)
				{
					if (e.Button == MouseButtons.Left)
					{


						if (node == null)//e.Location is empty rectangle
						{
							startPoint = Point.Empty;
						}
						else if ((info.HitInfoType == HitInfoType.Cell && info.Column.Name.Equals("colAttachments")))
						{
							Point p = treeList1.PointToClient(Control.MousePosition);
							TreeListHitInfo hInfo =
								treeList1.CalcHitInfo(p);
							if (hInfo != null)
							{
								try
								{
									var selectedObject = treeList1.GetDataRecordByNode(hInfo.Node) as ITreeViewData;
									if (selectedObject == null || !selectedObject.HasAttachments)
									{
										return;
									}

									docsListBoxControl.Items.Clear();

									docsListBoxControl.DisplayMember = "Name";

									var temp = DatasourceTv.XDataSource.XData.Descendants()
										.Where(
											element =>
											element.Attribute(MStructure.Id.ToString()) != null &&
											element.Attribute(MStructure.Id.ToString()).Value == selectedObject.Id)
										.FirstOrDefault();

									// The popup is anchored at the lower-left corner of the hit
									// cell's bounds, converted to screen coordinates.
									popupControlContainerDocs.ShowPopup(treeList1.PointToScreen(new Point(info.Bounds.Left, info.Bounds.Bottom)));
								}
								catch (Exception ex)
								{
									MLogger.WriteError(ex.StackTrace);
								}
							}
						}


					}

				}
			}
			catch (Exception crex)
			{

				// Logs the inner exception when there is one, otherwise the exception itself.
				MLogger.WriteError((crex.InnerException ?? crex).ToString());
			}



		}

		/// <summary>
		/// A right click with no modifier keys while the tree is idle, landing on a cell, row
		/// indicator, state image or column, focuses the hit node. It then adapts the menu items to
		/// that node's record and opens the tree popup menu at the cursor.
		/// </summary>
		protected void treeList_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			DevExpress.XtraTreeList.TreeList tlList = sender as DevExpress.XtraTreeList.TreeList;
			if (e.Button == MouseButtons.Right && (int)Control.ModifierKeys == 0 && tlList.State == TreeListState.Regular)
			{
				Point p = tlList.PointToClient(Control.MousePosition);
				TreeListHitInfo info =
					tlList.CalcHitInfo(p);
				if (info.HitInfoType == HitInfoType.Cell || info.HitInfoType == HitInfoType.RowIndicator || info.HitInfoType == HitInfoType.StateImage || info.HitInfoType == HitInfoType.Column)
				{
					tlList.FocusedNode = info.Node;
					showOrHideItemLinks(tlList.GetDataRecordByNode(info.Node) as ITreeViewData);
					treeListPopupMenu.ShowPopup(Cursor.Position);
				}
			}
		}

		/// <summary>
		/// Starts a Move drag of the tree's whole selection once the left button has travelled past
		/// the system drag size from startPoint on either axis. For example, with a 4-pixel drag
		/// width, moving 5 pixels sideways starts the drag.
		/// </summary>
		protected void TreeList1_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			var tList = sender as TreeList;
			if (e.Button == MouseButtons.Left && startPoint != Point.Empty)
			{
				if (Math.Abs(e.X - startPoint.X) > SystemInformation.DragSize.Width
					|| Math.Abs(e.Y - startPoint.Y) > SystemInformation.DragSize.Height)
				{
					tList.DoDragDrop(tList.Selection, DragDropEffects.Move);
				}
			}
		}

		/// <summary>
		/// After a drop, moves a structure object that landed after a measurement back in front of
		/// the measurements, then reloads the properties panel for the moved node.
		/// DragDropUserAction also calls this handler after it moves a node itself.
		/// </summary>
		private void treeList1_AfterDragNode(object sender, DevExpress.XtraTreeList.NodeEventArgs e)
		{
			var tList = sender as TreeList;
			setNodeIndexForTVDStructureObject(e.Node, tList);
			RefreshGridView(e.Node);
		}

		/// <summary>
		/// Children of an autotest cannot be dragged; other nodes with a parent can. Root nodes
		/// keep whatever value e.CanDrag already has.
		/// </summary>
		private void treeList1_BeforeDragNode(object sender, DevExpress.XtraTreeList.BeforeDragNodeEventArgs e)
		{
			var tl = sender as TreeList;
			if (e.Node.ParentNode != null)
			{
				if (tl.GetDataRecordByNode(e.Node.ParentNode) is TVDAutotest)
				{
					e.CanDrag = false;
				}
				else
				{
					e.CanDrag = true;
				}
			}
		}


		#endregion

		/// <summary>
		/// Adapts the tree popup menu to the clicked record. Measurements and autotests hide Edit
		/// and Add attachment, and show instrument data only for a non-virtual instrument; a
		/// virtual one leaves that item's visibility as it was. All other records show Edit and Add
		/// attachment, hide instrument data and enable Copy, Cut and Delete.
		/// </summary>
		private void showOrHideItemLinks(ITreeViewData treeViewData)
		{
			if (treeViewData.GetType() == typeof(TVDMeasurement) || treeViewData.GetType() == typeof(TVDAutotest))
			{
				if (!treeViewData.GetInstrumentInfo().IsVirtual)
				{
					bbiInstrumentData.Visibility = BarItemVisibility.Always;
				}
				bbiEdit.Visibility = BarItemVisibility.Never;

				bbiAddAttachment.Visibility = BarItemVisibility.Never;


				// The result is false only for a measurement whose parent is an autotest. For
				// example, a measurement under a structure object keeps Copy, Cut and Delete
				// enabled.
				bool result = (!(treeViewData is TVDMeasurement) || !(treeList1.GetDataRecordByNode(treeList1.FindNodeByKeyID(treeViewData.ParentID)) is TVDAutotest));
				bbiCopy.Enabled = result;
				bbiCut.Enabled = result;
				bbiDelete.Enabled = result;
			}
			else
			{
				bbiInstrumentData.Visibility = BarItemVisibility.Never;
				bbiEdit.Visibility = BarItemVisibility.Always;

				bbiAddAttachment.Visibility = BarItemVisibility.Always;

				bbiCopy.Enabled = true;
				bbiCut.Enabled = true;
				bbiDelete.Enabled = true;


			}
		}

		/// <summary>
		/// Refreshes the properties panel for the focused node.
		/// </summary>
		public virtual void RefreshGridView()
		{
			RefreshGridView(treeList1.FocusedNode);
		}

		protected virtual void RefreshGridView(List<XElement> elements)
		{
		}


		/// <summary>
		/// Derived browsers override this to refresh their own views. The base fills the property
		/// items from the node and its ancestors.
		/// </summary>
		protected virtual void RefreshGridView(TreeListNode selectedNode)
		{
			fillStructureObjects(selectedNode);
		}

		/// <summary>
		/// Rebuilds PropertyItems from the node and each of its ancestors, nearest first. For each
		/// exact TVDStructureObject it creates a SelectedObject, stores it on the record as
		/// ParameterCollection and adds it to the list. A null node just empties the list, and any
		/// failure is rethrown wrapped in a new exception.
		/// </summary>
		protected void fillStructureObjects(TreeListNode selectedNode)
		{
			TVDStructureObject tvdStructure = null;
			try
			{
				PropertyItems.Items.Clear();
				if (selectedNode != null)
				{

					List<TreeListNode> parents = getParents(selectedNode);

					foreach (TreeListNode node in parents)
					{
						tvdStructure = treeList1.GetDataRecordByNode(node) as TVDStructureObject;
						if (tvdStructure != null)
						{
							if (tvdStructure.GetType() == typeof(TVDStructureObject))
							{
								tvdStructure.ParameterCollection = fillStructureObject(tvdStructure);
								PropertyItems.Items.Add(tvdStructure.ParameterCollection);
							}

						}
					}
				}
				// The change event is raised once after all additions, including when the list
				// ended up empty.
				PropertyItems.RaiseChangeEvent();
			}
			catch (Exception ex)
			{
				throw new Exception("Error on fill structure parameter objects", ex);
			}
		}

		/// <summary>
		/// Any change in the data source list marks it modified, which also updates the "*" in the
		/// caption.
		/// </summary>
		private void pItems_ListChanged(object sender, ListChangedEventArgs e)
		{
			DatasourceTv.Modified = true;

		}

		/// <summary>
		/// Returns the node followed by its ancestors up to the root; for example, C under B under
		/// A gives C, B, A.
		/// </summary>
		private List<TreeListNode> getParents(TreeListNode treeListNode)
		{
			List<TreeListNode> nodes = new List<TreeListNode>();
			nodes.Add(treeListNode);
			TreeListNode parent = treeListNode.ParentNode;
			while (parent != null)
			{
				nodes.Add(parent);
				parent = parent.ParentNode;
			}
			return nodes;
		}

		/// <summary>
		/// Looks up the object definition by the record's ObjectID among the InterLayer database
		/// objects. It bundles that definition with the record and the data source for the
		/// properties panel.
		/// </summary>
		private SelectedObject fillStructureObject(TVDStructureObject tvd)
		{
			InterLayer.DBParameters.DataSets.DataBaseBase.DataBaseBaseObject selectedStructureObject = ((InterLayer.InterLayer.IntLayer.DbBaseObjects.GetById(tvd.ObjectID)));
			return new SelectedObject { TvData = tvd, ShownObjectDefinition = selectedStructureObject, DatasourceTV = DatasourceTv };
		}

		/// <summary>
		/// Adds the structure images to TreeViewImages, then binds DatasourceTv to the tree inside
		/// BeginUpdate, with IsLoading set around the assignment. It then simulates a left click on
		/// the first node's first cell and expands and selects that node. On error, the data source
		/// reference is cleared and the error is logged and rethrown; EndUpdate runs in every case.
		/// </summary>
		protected virtual void Browser_Load(object sender, System.EventArgs e)
		{
			if (!this.DesignMode)
			{
				foreach (StructureImageInfo imageInfo in StructureImageHelper.ImageList)
				{
					TreeViewImages.AddImage(imageInfo.Bitmap);
				}


				treeList1.BeginUpdate();
				try
				{
					DatasourceTv.IsLoading = true;
					treeList1.DataSource = DatasourceTv;
					DatasourceTv.IsLoading = false;
					TreeListNode selectedNode = treeList1.MoveFirst();
					// a new project has no node yet
					if (selectedNode != null)
					{
					// GetCellBounds returns an empty rectangle when the row has no view info yet,
					// and the synthetic click then lands at (0,0).
					treeList1_MouseDown(treeList1, new MouseEventArgs(MouseButtons.Left, 1, GetCellBounds(treeList1, selectedNode, 0).Location.X, GetCellBounds(treeList1, selectedNode, 0).Location.Y, 0));
					selectedNode.Expanded = true;
					selectedNode.Selected = true;
					}
				}
				catch (Exception ex)
				{
					DatasourceTv = null;
					MLogger.WriteError("Load BaseBrowser ", ex);
					throw ex;
				}
				finally
				{
					treeList1.EndUpdate();
				}

			}
		}

		/// <summary>
		/// Returns a cell's bounds from the tree's view info. It returns Rectangle.Empty when the
		/// row or the cell has no view info, for example a row that has not been laid out.
		/// </summary>
		private Rectangle GetCellBounds(TreeList tree, TreeListNode node, int cellIndex)
		{
			try
			{
				if (tree.ViewInfo.RowsInfo[node] == null)
					return Rectangle.Empty;
				DevExpress.XtraTreeList.ViewInfo.CellInfo cell =
					tree.ViewInfo.RowsInfo[node].Cells[cellIndex] as DevExpress.XtraTreeList.ViewInfo.CellInfo;
				if (cell == null) return Rectangle.Empty;
				return cell.Bounds;
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Parses the parameter's string value as a date under current-culture rules. A missing or
		/// unparsable value gives null.
		/// </summary>
		private DateTime? getDateTimeParameter(XElement el, string parameterId)
		{
			DateTime result;
			try
			{
				if (DateTime.TryParse(getParameterValue(el, parameterId), out result))
				{
					return result;
				}
				else
				{
					return null;
				}
			}
			catch
			{
				MLogger.WriteError(" can not parse getDateTimeParameter:");
				return null;
			}
		}

		/// <summary>
		/// Returns the string value of the first Parameter under Parameters whose Id attribute
		/// equals parameterId. It returns null when there is no Parameters element or no match. A
		/// Parameter with no Id attribute makes the comparison throw; that is logged and also gives
		/// null.
		/// </summary>
		private string getParameterValue(XElement el, string parameterId)
		{
			try
			{
				if (el.Element(MStructure.Parameters.StringValue) != null)
				{
					return
						(string)
						(el.Element(MStructure.Parameters.StringValue).Elements(MStructure.Parameter.StringValue)
							.FirstOrDefault(x => ((string) x.Attribute(MStructure.Id.StringValue)).Equals(parameterId)));
				}

				return null;
			}
			catch
			{
				MLogger.WriteError(" can not parse getParameter:");
				return null;
			}
		}

		/// <summary>
		/// Highlights the list item under the mouse pointer, so the right-click menu acts on the
		/// item being pointed at.
		/// </summary>
		private void ListBoxControl_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			(sender as ImageListBoxControl).SelectedIndex = (sender as ImageListBoxControl).IndexFromPoint(e.Location);
		}
		/// <summary>
		/// Builds a SuperToolTip with the given title, an optional title image and the body text.
		/// </summary>
		public static SuperToolTip GetSuperTip(string title, string content, Image image)
		{
			SuperToolTip s1 = new SuperToolTip();
			SuperToolTipSetupArgs args = new SuperToolTipSetupArgs();
			// Setup the tooltip text.
			args.Title.Text = title;
			if (image != null)
			{
				args.Title.Image = image;
			}
			args.Contents.Text = content;
			s1.Setup(args);
			return s1;
		}

		/// <summary>
		/// Shows the SuperTip of the highlighted menu item through toolTipController1, hiding any
		/// earlier hint first. No link, or a large button item, leaves no hint shown.
		/// </summary>
		private void barManager1_HighlightedLinkChanged(object sender, HighlightedLinkChangedEventArgs e)
		{
			toolTipController1.HideHint();
			if (e.Link == null) return;
			if (e.Link.Item is BarLargeButtonItem) return;
			ToolTipControlInfo info = new ToolTipControlInfo();
			info.Object = e.Link.Item;
			info.SuperTip = e.Link.Item.SuperTip;
			toolTipController1.ShowHint(info);

		}
		/// <summary>
		/// While the data source reports Modifing, focus changes are ignored completely. Otherwise
		/// the focused record becomes SelectedElement, or null when no node has focus, and the
		/// properties panel is refreshed. Errors are logged.
		/// </summary>
		private void treeList1_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
		{
			if (!DatasourceTv.Modifing)
			{
				try
				{
					if (e.Node != null)
					{
						// Assigning through the property, not the field, also updates the ribbon
						// and the parent's edit buttons.
						SelectedElement = treeList1.GetDataRecordByNode(e.Node) as ITreeViewData;
					}
					else
					{
						SelectedElement = null;
					}
					RefreshGridView(e.Node);


				}
				catch (Exception ex)
				{
					MLogger.WriteError(ex.Message);
				}
			}
		}

		/// <summary>
		/// Loads the focused record's comment into the memo, split on "\n" so each part becomes a
		/// memo line; a null comment gives one empty line. It then opens the comment popup below
		/// the focused row's first cell. popupControlContainer_CloseUp writes the text back.
		/// </summary>
		private void btnAddComment_ItemClick(object sender, ItemClickEventArgs e)
		{
			var treelistNode = treeList1.GetDataRecordByNode(treeList1.FocusedNode) as ITreeViewData;

			if (treelistNode.Comment != null)
				memoEdit1.Lines = treelistNode.Comment.Split(new string[] { "\n" }, StringSplitOptions.None);
			else
				memoEdit1.Lines = new string[] { "" };

			var bounds = (treeList1.ViewInfo.RowsInfo[treeList1.FocusedNode].Cells[0] as DevExpress.XtraTreeList.ViewInfo.CellInfo).Bounds;
			popupControlContainer.ShowPopup(treeList1.PointToScreen(new Point(bounds.Left, bounds.Bottom)));
		}
		/// <summary>
		/// Writes the memo text back as the focused record's comment whenever the popup closes,
		/// even when nothing was edited. The refresh updates the preview line, which shows the
		/// Comment field.
		/// </summary>
		private void popupControlContainer_CloseUp(object sender, EventArgs e)
		{
			(treeList1.GetDataRecordByNode(treeList1.FocusedNode) as ITreeViewData).Comment = memoEdit1.Text;
			treeList1.Refresh();
		}


		/// <summary>
		/// Draws node images itself. SetParentNodesOperation first runs over the node's children;
		/// its Status and IsEmpty then decide which extra markers a structure object or autotest
		/// gets next to its type image. Measurements get their function image instead. e.Handled is
		/// set before any drawing, so the default image stays hidden even when drawing fails.
		/// </summary>
		private void treeList1_CustomDrawNodeImages(object sender, DevExpress.XtraTreeList.CustomDrawNodeImagesEventArgs e)
		{
			SetParentNodesOperation treeListOperation = new SetParentNodesOperation(treeList1);
			if (e.Node != null) treeList1.NodesIterator.DoLocalOperation(treeListOperation, e.Node.Nodes);
			try
			{
				e.Handled = true;
				var tvData = treeList1.GetDataRecordByNode(e.Node) as ITreeViewData;
				if (tvData != null)
				{
					if (tvData.GetType() == typeof(TVDStructureObject) || tvData.GetType() == typeof(TVDAutotest))
					{
						customDrawNodeImage(e, treeListOperation, tvData);
					}
					else if (tvData.GetType() == typeof(TVDMeasurement))
					{
						e.Graphics.DrawImage(UIHelper.GetFunctionImage(tvData), e.SelectImageLocation);
					}
				}

			}
			catch (Exception ex)
			{
				MLogger.WriteError(ex.StackTrace);
			}
			treeList1.ViewInfo.CalcViewInfo();

		}

		/// <summary>
		/// Draws the type image at the select-image location and places markers 16 pixels to its
		/// right and 10 pixels down. The red failure dot shifts the next marker 8 pixels further
		/// right. For example, with the image at (40,2), the red dot goes to (56,12) and the empty
		/// dot to (64,12).
		/// </summary>
		private static void customDrawNodeImage(CustomDrawNodeImagesEventArgs e, SetParentNodesOperation treeListOperation, ITreeViewData tvData)
		{
			e.Graphics.DrawImage(StructureImageHelper.GetImage(tvData.GetType(), tvData.ObjectID) as Bitmap, e.SelectImageLocation);
			int xPoint = e.SelectImageLocation.X + 16;
			((e.Node as MyTreeListNode)).ImageAreaWidth = 16;
			if (treeListOperation.Status == InterLayer.Common.Statuses.GenStatus.Failure)
			{
				e.Graphics.DrawImage(Manager.Properties.Resources.dotRed, new Point(xPoint, (e.SelectImageLocation.Y + 10)));
				xPoint += 8;
			}
			if (treeListOperation.IsEmpty)
			{
				e.Graphics.DrawImage(Manager.Properties.Resources.dotEmpty, new Point(xPoint, (e.SelectImageLocation.Y + 10)));
			}
		}

		/// <summary>
		/// Lets code reruns the focus logic for a given node; the previous node passed on is null.
		/// </summary>
		protected virtual void treeList1_FocusedNodeChanged(DevExpress.XtraTreeList.Nodes.TreeListNode eNode)
		{
			treeList1_FocusedNodeChanged(null, new FocusedNodeChangedEventArgs(null, eNode));
		}

		public void UpdateDatasource()
		{
			ReSortXMLElements();
		}

		/// <summary>
		/// Rebuilds the XML data in tree order. Structure-object elements are collected depth-first
		/// into a temporary "Data" element, each with its Measurements container rebuilt from its
		/// child nodes. The data's contents are then replaced by those elements.
		/// </summary>
		protected override void ReSortXMLElements()
		{
			XElement result = new XElement("Data");
			addnodeTo(result, treeList1.Nodes);
			DatasourceTv.XDataSource.XData.RemoveAll();
			DatasourceTv.XDataSource.XData.Add(result.Elements());
		}

		/// <summary>
		/// Walks every node depth-first and adds the element of each exact TVDStructureObject
		/// straight to datanode, in pre-order; for example, A with child B gives A and then B.
		/// Nodes of other types are recursed into but are not added.
		/// </summary>
		private void addnodeTo(XElement datanode, TreeListNodes nodes)
		{
			ITreeViewData treeViewData;
			foreach (TreeListNode node in nodes)
			{
				treeViewData = treeList1.GetDataRecordByNode(node) as ITreeViewData;
				if (treeViewData.GetType() == typeof(TVDStructureObject))
				{
					createMeasurementsXElement(node, treeViewData);
					datanode.Add(treeViewData.Element);
				}
				addnodeTo(datanode, node.Nodes);
			}
		}

		/// <summary>
		/// For each measurement child of an autotest node, detaches the measurement's element and
		/// adds the record's ToXML result to the same former parent. The regenerated elements end
		/// up after that parent's other children, in tree order. Elements that have no parent are
		/// left alone.
		/// </summary>
		private void createAutotestMeasurementsXElement(TreeListNode node, ITreeViewData tvdAutotest)
		{
			ITreeViewData itvd;
			foreach (TreeListNode childNode in node.Nodes)
			{
				itvd = treeList1.GetDataRecordByNode(childNode) as ITreeViewData;
				if (itvd.GetType() == typeof(TVDMeasurement))
				{
					XElement oldParent = itvd.Element.Parent;
					if (oldParent != null)
					{
						itvd.Element.Remove();
						oldParent.Add(itvd.ToXML());
					}
				}
			}
		}

		/// <summary>
		/// Builds a fresh Measurements element from the node's direct children, in tree order.
		/// Measurements contribute their ToXML output. Autotests contribute their element after
		/// their own measurements are regenerated, and inspections contribute their existing
		/// element. The new container replaces an existing Measurements element or is appended when
		/// there is none.
		/// </summary>
		private void createMeasurementsXElement(TreeListNode node, ITreeViewData treeViewData)
		{
			XElement measurements = new XElement(MStructure.Measurements.StringValue);
			ITreeViewData newData;
			foreach (TreeListNode childNode in node.Nodes)
			{
				newData = treeList1.GetDataRecordByNode(childNode) as ITreeViewData;
				if (newData.GetType() == typeof(TVDMeasurement))
				{
					// Detaching first matters because LINQ to XML adds a copy of an element that
					// still has a parent; the record would then keep pointing at the old element
					// instead of the one placed in the new container.
					if (newData.Element.Parent != null)
					{
						newData.Element.Remove();
					}
					measurements.Add(newData.ToXML());
				}
				else if (newData.GetType() == typeof(TVDAutotest))
				{
					if (newData.Element.Parent != null)
					{
						newData.Element.Remove();
					}
					createAutotestMeasurementsXElement(childNode, newData);
					measurements.Add(newData.Element);
				}
				else if (newData.GetType() == typeof(TVDInspection))
				{
					if (newData.Element.Parent != null)
					{
						newData.Element.Remove();
					}
					measurements.Add(newData.Element);
				}

			}
			if (treeViewData.Element.Element(MStructure.Measurements.StringValue) != null)
			{
				treeViewData.Element.Element(MStructure.Measurements.StringValue)
					 .ReplaceWith(measurements);
			}
			else
			{
				treeViewData.Element.Add(measurements);
			}
		}

		/// <summary>
		/// Returns name followed by the first number, from i upward, that no sibling uses. Siblings
		/// are the focused node's children, or the root-level nodes when nodeIsRoot is true. For
		/// example, with siblings "Obj1" and "Obj2", ("Obj", 1) rejects both and returns "Obj3".
		/// With no focused node it returns name+i unchecked.
		/// </summary>
		internal string findNameForNewObject(string name, int i, bool nodeIsRoot)
		{

			if (treeList1.FocusedNode != null)
			{

				if (!nodeIsRoot)
				{
					foreach (TreeListNode childNode in treeList1.FocusedNode.Nodes)
					{
						if ((treeList1.GetDataRecordByNode(childNode) as ITreeViewData).Name.Equals(name + i.ToString()))
						{
							return findNameForNewObject(name, ++i, nodeIsRoot);
						}
					}
				}
				else
				{
					TreeListNode childNode = treeList1.Nodes.FirstNode;
					while (childNode != null)
					{
						if ((treeList1.GetDataRecordByNode(childNode) as ITreeViewData).Name.Equals(name + i.ToString()))
						{
							return findNameForNewObject(name, ++i, nodeIsRoot);
						}
						childNode = childNode.NextNode;
					}

				}
			}

			return name + i.ToString();
		}

		/// <summary>
		/// Moves the node with the given Id within its parent. RootNodeValues moves it to the index
		/// of the first sibling that is a measurement, inspection or autotest. For example,
		/// children S1, S2, M1, M2, S3 become S1, S2, S3, M1, M2. A root node, or a parent with no
		/// such sibling, stays put. NodeValues moves the node to the last sibling's index and needs
		/// a parent.
		/// </summary>
		internal void FindAndRelocateNode(string id, StructureObjectDataType type)
		{
			TreeListNode nodeToRelocate = treeList1.FindNodeByFieldValue("Id", id);
			TreeListNode siblingNode = null;
			switch (type)
			{
				case StructureObjectDataType.RootNodeValues:
					if (nodeToRelocate.ParentNode != null)
					{
						siblingNode = nodeToRelocate.ParentNode.FirstNode;
						while (siblingNode != null)
						{
							object siblingData = treeList1.GetDataRecordByNode(siblingNode);
							if ((siblingData is TVDMeasurement) || (siblingData is TVDInspection) || (siblingData is TVDAutotest))
							{
								break;
							}
							siblingNode = siblingNode.NextNode;
						}
					}
					break;
				case StructureObjectDataType.NodeValues:
					siblingNode = nodeToRelocate.ParentNode.LastNode;
					break;
			}
			if (siblingNode != null)
			{
				treeList1.SetNodeIndex(nodeToRelocate, treeList1.GetNodeIndex(siblingNode));
			}
		}

		/// <summary>
		/// Walks from the node with the given Id up through its ancestors and returns the Id of the
		/// first one whose record type equals type exactly; the node itself counts. If nothing
		/// matches, the walk passes the root and fails on a null node.
		/// </summary>
		internal string FindParentNodeIdByType(string id, Type type)
		{
			bool found = false;
			TreeListNode node = treeList1.FindNodeByFieldValue("Id", id);
			found = (treeList1.GetDataRecordByNode(node) as ITreeViewData).GetType().Equals(type);
			while (!found)
			{
				node = node.ParentNode;
				found = (treeList1.GetDataRecordByNode(node) as ITreeViewData).GetType().Equals(type);
			}

			return (treeList1.GetDataRecordByNode(node) as ITreeViewData).Id;

		}

		/// <summary>
		/// Left collapses and Right expands the focused node. Escape on the node currently marked
		/// as copied clears the copied data and repaints the node, removing its dotted frame.
		/// Errors are logged.
		/// </summary>
		private void treeList1_KeyDown(object sender, KeyEventArgs e)
		{
			try
			{
				Keys keyCode = e.KeyCode;
				switch (keyCode)
				{
					case Keys.Left:
						(sender as TreeList).FocusedNode.Expanded = false;
						break;
					case Keys.Right:
						(sender as TreeList).FocusedNode.Expanded = true;
						break;
					case Keys.Escape:
						{
							TreeList tl = sender as TreeList;
							if (tl.FocusedNode == SelectedDataHelper.CopiedTreeListNode)
							{
								SelectedDataHelper.ClearCopiedData();
								tl.RefreshNode(tl.FocusedNode);
							}
						}
						break;
					default:
						break;
				}

			}
			catch (Exception ex)
			{
				Manager.Util.MLogger.WriteError(ex.StackTrace);
			}
		}

		/// <summary>
		/// Shows the selected element's instrument info in a read-only property grid inside a new
		/// window that uses the parent form's icon. The window is sized from the grid's size before
		/// docking.
		/// </summary>
		private void getInstrumentData_Click(object sender, ItemClickEventArgs e)
		{
			XtraForm dataForm = new XtraForm();
			dataForm.Icon = ParentForm.Icon;
			PropertyGridControl pgInstrumentData = new PropertyGridControl();
			pgInstrumentData.SelectedObject = selectedElement.GetInstrumentInfo();
			pgInstrumentData.Dock = DockStyle.Fill;
			pgInstrumentData.OptionsView.ShowRootCategories = false;
			pgInstrumentData.OptionsBehavior.Editable = false;
			Size size = pgInstrumentData.Size;
			dataForm.Controls.Add(pgInstrumentData);
			dataForm.Size = size;
			dataForm.LostFocus += form_LostFocus;
			dataForm.Show();
		}

		/// <summary>
		/// Closes and disposes the instrument-data window as soon as it loses focus.
		/// </summary>
		private void form_LostFocus(object sender, EventArgs e)
		{
			XtraForm form = (sender as XtraForm);
			form.Close();
			form.Dispose();
		}

		/// <summary>
		/// Owner-draws the attachments and Name columns and sets e.Handled for every cell it
		/// reaches. The attachments image index comes from SetParentAttachmentOperation run over
		/// the node's children, with bit 2 added when the node itself has attachments. For example,
		/// an operation index of 1 plus own attachments gives 1|2 = 3, which is
		/// "attacmentplus.png".
		/// </summary>
		private void treeList1_CustomDrawNodeCell(object sender, DevExpress.XtraTreeList.CustomDrawNodeCellEventArgs e)
		{
			SetParentAttachmentOperation operation = new SetParentAttachmentOperation(treeList1);
			if (e.Node != null) treeList1.NodesIterator.DoLocalOperation(operation, e.Node.Nodes);
			try
			{
				if (e.Column.Name.Equals("colAttachments"))
				{
					int imageIndex = ((ITreeViewData)treeList1.GetDataRecordByNode(e.Node)).HasAttachments == true ? operation.AttachmentImageIndex | 2 : operation.AttachmentImageIndex;
					e.Graphics.DrawImage(imagesAttachment.Images[imageIndex], new Rectangle(e.Bounds.Location, new Size(16, 16)));
				}
				else if (e.Column.FieldName.Equals("Name"))
				{
					Brush textBrusch = new SolidBrush(e.Appearance.ForeColor);
					// The node marked as copied or cut gets a dotted black frame around its name
					// text.
					if (e.Node.Equals(SelectedDataHelper.CopiedTreeListNode))
					{
						using (Pen p = new Pen(Color.Black))
						{
							p.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
							Rectangle r = e.Bounds;
							// Shrinking by one pixel keeps the right and bottom edges inside the
							// cell, because DrawRectangle draws one pixel past the given width and
							// height.
							r.Size = new Size(r.Width - 1, r.Height - 1);
							e.Graphics.DrawRectangle(p, r);
						}

						e.Graphics.DrawString(e.CellText, e.Appearance.Font, textBrusch, e.Bounds, e.Appearance.GetStringFormat());
					}
					else
					{
						e.Graphics.DrawString(e.CellText, e.Appearance.Font, textBrusch, e.Bounds, e.Appearance.GetStringFormat());
					}
					textBrusch.Dispose();
				}
				e.Handled = true;

			}
			catch (Exception ex)
			{
				MLogger.WriteError(ex.StackTrace);
			}
		}

		/// <summary>
		/// Marks the focused node as cut, but only when the tree accepts focus.
		/// </summary>
		private void bbiCut_ItemClick(object sender, ItemClickEventArgs e)
		{
			if (treeList1.Focus())
			{
				SetCopiedNode(true);

			}
		}

		/// <summary>
		/// Enables both paste items only when SelectedDataHelper allows pasting the copied data at
		/// the focused node for this database region. Delete is disabled on a structure object with
		/// ObjectID 0 when it is the only such record; two such records keep Delete enabled.
		/// </summary>
		private void treeListPopupMenu_BeforePopup(object sender, CancelEventArgs e)
		{
			bbiPaste.Enabled = SelectedDataHelper.AllowPaste(DatasourceTv.Header.DatabaseRegion, SelectedElement, treeList1.FocusedNode);
			btnPasteAsSame.Enabled = bbiPaste.Enabled;

			bool x = (SelectedElement as TVDStructureObject != null) && selectedElement.ObjectID == 0;
			if (x)
			{
				bbiDelete.Enabled = DatasourceTv.Where(y => (y as TVDStructureObject != null) && y.ObjectID == 0).Count() > 1;
			}
			else
			{
				bbiDelete.Enabled = true;
			}
		}

		private void bbiCopy_ItemClick(object sender, ItemClickEventArgs e)
		{
			if (treeList1.Focus())
			{
				SetCopiedNode(false);
			}
		}

		/// <summary>
		/// Records the focused node in SelectedDataHelper as the copied or cut node, puts its name
		/// on the clipboard as text, and repaints both the previous and the new copied node so the
		/// dotted frame moves. The previous node is saved before SetCopiedNode replaces it, so its
		/// frame can be repainted away.
		/// </summary>
		internal void SetCopiedNode(bool isCutted)
		{
			SelectedDataHelper.OldCopiedTreeListNode = SelectedDataHelper.CopiedTreeListNode;
			SelectedDataHelper.SetCopiedNode(DatasourceTv.Header.DatabaseRegion, treeList1, treeList1.FocusedNode, isCutted);
			Clipboard.SetDataObject(SelectedDataHelper.GetName());
			treeList1.SuspendLayout();
			treeList1.RefreshNode(SelectedDataHelper.OldCopiedTreeListNode);
			treeList1.RefreshNode(SelectedDataHelper.CopiedTreeListNode);
			treeList1.ResumeLayout();
			treeList1_FocusedNodeChanged(treeList1.FocusedNode);
		}

		/// <summary>
		/// Pastes either copied tree data or clipboard text. With a copied node, the paste is
		/// checked against the focused node and passed to pasteItemsAsNew or pasteItemsAsSame, or a
		/// "not allowed" hint is shown. Without one, clipboard text renames the selected element
		/// through an undoable action. The data source is marked modified on every path that
		/// returns normally.
		/// </summary>
		internal void PasteCopiedNode(bool pasteAsNew)
		{
			if (!treeList1.Focused)
			{
				treeList1.Focus();
			}

			if (SelectedDataHelper.CopiedTreeListNode != null)
			{
				if (SelectedDataHelper.AllowPaste(DatasourceTv.Header.DatabaseRegion, SelectedElement, treeList1.FocusedNode))
				{
					if (pasteAsNew)
					{
						pasteItemsAsNew();
					}
					else
					{
						pasteItemsAsSame();
					}
				}
				else
				{
					ToolTipControlInfo info = new ToolTipControlInfo();
					info.IconType = ToolTipIconType.Application;
					info.Text = Messages.PasteIsNotAllowed;
					toolTipController1.ShowHint(info);
				}
			}
			else if (Clipboard.ContainsText())
			{
				ITreeViewData vtd = SelectedElement;

				Func<string, bool> undoAndDo = delegate(string name)
				{
					vtd.Name = name;
					treeList1.SuspendLayout();
					treeList1.CloseEditor();
					treeList1.ShowEditor();
					treeList1.ResumeLayout();
					DatasourceTv.Modified = true;
					return true;
				};

				// One delegate serves both do and undo; the action holds the clipboard text and
				// the current name as its two saved values.
				UserActionWithSavedValues<string, string> ua = new UserActionWithSavedValues<string, string>(Clipboard.GetText(), vtd.Name, undoAndDo, undoAndDo);
				userActionManager.Do(ua);
			}
			DatasourceTv.Modified = true;
		}

		/// <summary>
		/// Pastes while keeping the copied Ids. A copy from this same tree falls back to
		/// pasteItemsAsNew after an auto-closing notice. Otherwise the copied measurement-type and
		/// structure-object Ids are checked against DatasourceTv. Existing measurements need
		/// confirmation to merge; existing structures (when no merge was confirmed) ask merge or
		/// relocate, and closing that dialog cancels.
		/// </summary>
		private void pasteItemsAsSame()
		{
			bool merge = true;
			bool pasteMeasurements = true;

			bool merged = false;

			if (SelectedDataHelper.SourceList == this.treeList1)
			{
				Prompt.AutoCloseMessageBox(Messages.SameItemsFound + Environment.NewLine + Messages.ContinueWithPasteAsNew, 1500);
				pasteItemsAsNew();
			}
			else
			{
				try
				{
					ListTreeViewData list = SelectedDataHelper.GetListTreeViewData();

					HashSet<string> ids =
						new HashSet<string>(list.Where(x => x.IsMeasurementType).Select(x => x.Id));


					HashSet<string> alreadyExistingResultIds =
						new HashSet<string>(
						(DatasourceTv.Where(x => ids.Contains(x.Id))).Select(y => y.Id));

					HashSet<string> structureIds =
						new HashSet<string>(list.Where(x => x.GetType() == typeof(TVDStructureObject)).
												 Select(x => x.Id));
					HashSet<string> alreadyExistingStructures =
						new HashSet<string>(
						(DatasourceTv.Where(x => structureIds.Contains(x.Id))).Select(y => y.Id));

					if (alreadyExistingResultIds.Count > 0)
					{
						if (!Prompt.ShowMessageBoxOKCancel(Messages.SameMeasurementWasFound + Environment.NewLine
							+ Messages.WantMerge + Environment.NewLine + "(" + Messages.SomeItemCanMoved + ")"))
						{
							return;
						}
						merged = true;
					}

					if (!merged && alreadyExistingStructures.Count > 0)
					{

						using (DoubleButtonDialog dialog = new DoubleButtonDialog(Messages.SameStructureObjectsWasFound,
							   Messages.MergeDuplicateUsingSource, Messages.RelocateStructure))
						{
							dialog.ShowDialog();
							if (dialog.ButtonPressed == 1)
							{
								merge = true;
							}
							else if (dialog.ButtonPressed == 2)
							{
								merge = false;
							}
							else
							{
								return;
							}
						}
					}

					// For undo action. We want to see which node will be selected, before we do the do
					TreeListNode selectedNode = treeList1.FocusedNode;
					ITreeViewData vTd = treeList1.GetDataRecordByNode(treeList1.FocusedNode) as ITreeViewData;

					// The merge path records no undoable action. After confirmation it only
					// refreshes focus, marks the data modified and resets the undo history, which
					// matches the CannotUndo prompt.
					if (merge)
					{
						if (Prompt.ShowMessageBoxQuestion(Messages.CannotUndo + " " + Messages.WishToProceed))
						{
							treeList1_FocusedNodeChanged(selectedNode);
							DatasourceTv.Modified = true;
							userActionManager.Reset();
						}
					}
					else
					{
						// Relocate path: PasteSameUserAction adds the copied records under the
						// focused record through AddNewRangeRelocate.
						PasteSameUserAction ua = new PasteSameUserAction(DatasourceTv, list, pasteMeasurements, merge, selectedNode, ids, alreadyExistingResultIds, vTd, treeList1_FocusedNodeChanged, this);
						userActionManager.Do(ua);
					}
				}
				catch (Exception ex)
				{
					MLogger.WriteError("error on Copy Paste", ex);
				}
			}
		}

		/// <summary>
		/// Pastes the copied records as new items under the focused record through
		/// PasteNewUserAction, then relocates the pasted root in front of its measurement-type
		/// siblings when the action reports one. When the region's parent Id is 4000 and a
		/// structure object was copied, the user chooses whether measurements come along: No leaves
		/// them out and Cancel aborts.
		/// </summary>
		private void pasteItemsAsNew()
		{
			bool pasteMeasurements = true;

			try
			{
				DialogResult dialogResult = DialogResult.Yes;

				if (DatasourceTv.Header.DatabaseRegion.Parrent.Id == 4000)
				{
					if (SelectedDataHelper.CopiedTvData != null && SelectedDataHelper.CopiedTvData.GetType() == typeof(TVDStructureObject))
					{
						dialogResult = Prompt.ShowMessageBoxQuestionYesNoCancel(string.Format(Messages.WantToPasteMeasurements, ""));
					}
					if (dialogResult == DialogResult.Cancel)
					{
						return;
					}
				}

				TreeListNode newCopiedNode = treeList1.FocusedNode;

				if (dialogResult == DialogResult.No)
				{
					pasteMeasurements = false;
				}

				ListTreeViewData list = SelectedDataHelper.GetListTreeViewData();

				HashSet<string> ids =
						new HashSet<string>(list.Where(x => x.GetType() == typeof(TVDMeasurement)).Select(x => x.Id));

				HashSet<string> alreadyExistingResultIds =
						new HashSet<string>(
						(DatasourceTv.Where(x => ids.Contains(x.Id))).Select(y => y.Id));


				ITreeViewData newParentTvd = treeList1.GetDataRecordByNode(treeList1.FocusedNode) as ITreeViewData;
				PasteNewUserAction ua = new PasteNewUserAction(DatasourceTv, list, pasteMeasurements, newCopiedNode, ids, alreadyExistingResultIds, newParentTvd, treeList1_FocusedNodeChanged, this);
				userActionManager.Do(ua);
				if (ua.RootCopiedTVD != null)
				{
					FindAndRelocateNode(ua.RootCopiedTVD.Id, StructureObjectDataType.RootNodeValues);
				}
			}
			catch (Exception ex)
			{
				MLogger.WriteError("Error on copy paste to another datasource", ex);

			}

		}

		/// <summary>
		/// The plain Paste item pastes copies as new items.
		/// </summary>
		private void bbiPaste_ItemClick(object sender, ItemClickEventArgs e)
		{
			PasteCopiedNode(true);
		}

		/// <summary>
		/// Paste-as-same keeps the copied Ids when the source is another tree.
		/// </summary>
		private void btnPasteAsSame_ItemClick(object sender, ItemClickEventArgs e)
		{
			PasteCopiedNode(false);
		}

		/// <summary>
		/// Errors during deletion are logged, not shown to the user.
		/// </summary>
		private void bbiDelete_ItemClick(object sender, ItemClickEventArgs e)
		{
			try
			{
				this.DeleteSelectedNodes();
			}
			catch (Exception ex)
			{
				MLogger.WriteError("Error on Delete Selected Nodes", ex);
			}
		}

		/// <summary>
		/// Unlocks the Name column and opens the editor on the focused cell; the column is locked
		/// again when its editor is left.
		/// </summary>
		private void bbiEdit_ItemClick(object sender, ItemClickEventArgs e)
		{
			tlcName.OptionsColumn.AllowEdit = true;
			treeList1.ShowEditor();
		}

		/// <summary>
		/// Locks the Name column again whenever its editor loses focus, so names are editable only
		/// after Edit or a double-click.
		/// </summary>
		private void repositoryItemTextEdit2_Leave(object sender, EventArgs e)
		{
			tlcName.OptionsColumn.AllowEdit = false;
		}

		/// <summary>
		/// When the in-place text editor has a selection, Left moves the caret to the selection
		/// start and Right moves it to one position before the end. The key is not marked handled,
		/// so the editor then applies its own caret move. For example, start 2 and length 5 put the
		/// caret at 6, and Right then ends at 7.
		/// </summary>
		private void treeList1_EditorKeyDown(object sender, KeyEventArgs e)
		{
			DevExpress.XtraTreeList.TreeList tlList = sender as DevExpress.XtraTreeList.TreeList;
			if (tlList.ActiveEditor as TextEdit != null && (tlList.ActiveEditor as TextEdit).SelectionLength != 0)
			{
				TextEdit txtEdit = tlList.ActiveEditor as TextEdit;
				switch (e.KeyCode)
				{
					case Keys.Left:
						txtEdit.Select(txtEdit.SelectionStart, 0);
						break;
					case Keys.Right:
						txtEdit.Select(txtEdit.SelectionStart + txtEdit.SelectionLength - 1, 0);
						break;
					default:
						break;
				}
			}
		}

		/// <summary>
		/// Any key released in an editor marks the data modified, including keys that change
		/// nothing.
		/// </summary>
		private void treeList1_EditorKeyUp(object sender, KeyEventArgs e)
		{
			DatasourceTv.Modified = true;
		}

		/// <summary>
		/// Starts from the node that TreeListHelper.GetHasParentRootNode returns for the focused
		/// node.
		/// </summary>
		public List<TransitionTreeObject> getTransitionTreeObjectChildren(Type dataType)
		{
			return getTransitionTreeObjectChildren(TreeListHelper.GetHasParentRootNode(treeList1.FocusedNode), dataType);
		}

		/// <summary>
		/// Returns a one-element list holding this node and, recursively, those children whose
		/// record type is exactly dataType. A node of another type gives an empty list and cuts off
		/// its whole subtree. For example, a structure object under a measurement is never reached.
		/// </summary>
		public List<TransitionTreeObject> getTransitionTreeObjectChildren(TreeListNode treeListNode, Type dataType)
		{
			var children = new List<TransitionTreeObject>();
			var temp = new TransitionTreeObject();
			temp.ObjectData = treeList1.GetDataRecordByNode(treeListNode) as ITreeViewData;
			temp.Children = new List<TransitionTreeObject>();
			if ((temp.ObjectData).GetType() == dataType)
			{
				foreach (TreeListNode child in treeListNode.Nodes)
				{
					temp.Children.AddRange(getTransitionTreeObjectChildren(child, dataType));
				}
				children.Add(temp);
			}
			return children;
		}

		/// <summary>
		/// Returns the Id of the focused node's root record, or "-1" on any failure, such as no
		/// focused node.
		/// </summary>
		internal string GetSelectedRoot()
		{
			try
			{
				return (treeList1.GetDataRecordByNode(treeList1.FocusedNode.RootNode) as ITreeViewData).Id;
			}
			catch
			{
				return "-1";
			}
		}

		/// <summary>
		/// Finds the record with the given Id and builds its structure path through TreeListHelper.
		/// A null or empty Id, or no matching record, gives an empty path and a null tvData.
		/// </summary>
		internal string GetStructurePathForReport(string soid, out ITreeViewData tvData)
		{
			string path = "";
			tvData = null;
			if (!String.IsNullOrEmpty(soid))
			{
				tvData = DatasourceTv.FirstOrDefault(x => x.Id.Equals(soid));
			}
			if (tvData != null)
			{
				TreeListNode node = treeList1.FindNodeByKeyID(tvData.Id);
				path = TreeListHelper.GetStructurePath(path, treeList1, node);

			}

			return path;
		}

		/// <summary>
		/// Takes the report list from the file archive and fills in each item's structure path and
		/// record from its StructureObjectId.
		/// </summary>
		internal ReportInfoCollection GetReportInfoList()
		{
			ReportInfoCollection items = DatasourceTv.FileArchiveInfo.GetReportInfoList();
			foreach (var item in items)
			{
				ITreeViewData tvData;
				item.StructurePath = GetStructurePathForReport(item.StructureObjectId, out tvData);
				item.TvData = tvData;

			}
			return items;
		}

		/// <summary>
		/// Print PreView
		/// </summary>
		private void btnPrintAllNodes_ItemClick(object sender, ItemClickEventArgs e)
		{
			// The PrintAllNodes flag is set right before each preview, because both print items
			// share the same tree print options.
			using (new WindowsComponents.WaitCursor())
			{
				treeList1.OptionsPrint.PrintAllNodes = true;
				using (PrintHelper printHelper = new PrintHelper())
				{
					printHelper.ShowPrintPreview(treeList1, LookAndFeel);
				}
			}
		}

		/// <summary>
		/// Print Treeview
		/// </summary>
		private void btnPrintTreeView_ItemClick(object sender, ItemClickEventArgs e)
		{
			using (new WindowsComponents.WaitCursor())
			{
				// With PrintAllNodes off, the preview follows the tree's current expansion state.
				treeList1.OptionsPrint.PrintAllNodes = false;
				using (PrintHelper printHelper = new PrintHelper())
				{
					printHelper.ShowPrintPreview(treeList1, LookAndFeel);
				}
			}
		}

		/// <summary>
		/// Moves a structure object that was dropped after a measurement
		/// in front of the first measurement of its parent.
		/// </summary>
		private void setNodeIndexForTVDStructureObject(TreeListNode node, TreeList tl)
		{

			// For example, children S1, M1, M2 and then S2 dropped after M2 become S1, S2, M1, M2.
			// A null previous node gives a null prevtvd and leaves the order unchanged.
			ITreeViewData tvd = tl.GetDataRecordByNode(node) as ITreeViewData;
			ITreeViewData prevtvd = tl.GetDataRecordByNode(node.PrevNode) as ITreeViewData;
			ITreeViewData nexttvd = tl.GetDataRecordByNode(node.ParentNode) as ITreeViewData;


			if (prevtvd != null && tvd.GetType() == typeof(TVDStructureObject) && prevtvd.GetType() == typeof(TVDMeasurement))
			{
				tl.SetNodeIndex(node, tl.GetNodeIndex(node.ParentNode.Nodes.FirstOrDefault(x => tl.GetDataRecordByNode(x).GetType() == typeof(TVDMeasurement))));
			}
		}
		/// <summary>
		/// Before this browser closes, closes every open ReportWizardForm bound to the same
		/// database file. If one of them refuses through CanIBeClosed, the close is cancelled and
		/// the remaining forms are left open. The loop runs backwards so indices stay valid as
		/// closed forms leave Application.OpenForms.
		/// </summary>
		private void BaseBrowser_FormClosing(object sender, FormClosingEventArgs e)
		{
			try
			{
				for (int i = Application.OpenForms.Count - 1; i >= 0; i--)
				{
					if (Application.OpenForms[i] is ReportWizardForm)
					{
						if ((Application.OpenForms[i] as ReportWizardForm).DatasourceTV.FileArchiveInfo.FileInfo.FullName.Equals(this.DatasourceTv.FileArchiveInfo.FileInfo.FullName))
						{
							if ((Application.OpenForms[i] as Manager.Database.Interfaces.IManagedForm).CanIBeClosed(null))
							{
								(Application.OpenForms[i] as ReportWizardForm).Close();
							}
							else
							{
								e.Cancel = true;
								break;
							}
						}
					}
				}

			}
			catch (Exception ex)
			{
				MLogger.WriteError("Error on exit", ex);
				return;
			}
		}

		/// <summary>
		/// Creates the properties tab control bound to PropertyItems and docks it into the
		/// right-hand panel. Errors are logged and loading continues.
		/// </summary>
		private void BaseBrowser_Load(object sender, EventArgs e)
		{
			try
			{
				PropertiesTabControl pTabControl = new PropertiesTabControl();
				pTabControl.Props = this.PropertyItems;
				pTabControl.Dock = DockStyle.Fill;
				pTabControl.HeaderButtonsShowMode = DevExpress.XtraTab.TabButtonShowMode.Always;

				this.dockProperties2.Controls.Add(pTabControl);
			}
			catch (Exception ex)
			{
				MLogger.WriteError("Error while loading Base Browser", ex);
			}
		}

		public UserActionManager UserActionManager { get { return userActionManager; } }

		/// <summary>
		/// Undo/redo shortcuts are taken at command-key level, before the focused control sees
		/// them.
		/// </summary>
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			// Let the undo/redo helper handle undo/redo keys first
			if (UndoRedoHelper.HandleUndoRedoKeys(keyData, userActionManager))
			{
				return true;
			}

			// otherwise, handle all other keys as usual
			return base.ProcessCmdKey(ref msg, keyData);
		}

		/// <summary>
		/// Records each edit-value change of the Name editor as an already completed undoable
		/// action. The node and column are captured as ids because the delegate later refocuses the
		/// node with FindNodeByID and writes the saved value into that column.
		/// </summary>
		private void OnEditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
		{
			int focusedNodeId = treeList1.FocusedNode.Id;
			int columnId = treeList1.FocusedColumn.AbsoluteIndex;


			Func<object, bool> undoAndDo = delegate(object value)
			{

				treeList1.FocusedNode = treeList1.FindNodeByID(focusedNodeId);
				treeList1.FocusedNode.SetValue(columnId, value);
				return true;
			};

			CompletedUserActionWithSavedValues<object> ua =
				new CompletedUserActionWithSavedValues<object>(e.NewValue, e.OldValue, undoAndDo, undoAndDo);

			userActionManager.Do(ua);
		}




		#endregion
		#region Undo/redo

		/// <summary>
		/// Undoable tree move. It keeps the Ids, parent Ids and sibling indices of source and
		/// target captured at construction, and MoveNodes finds nodes again by Id. With
		/// shouldMoveManually false it only updates the data source for measurement-type records
		/// and the selection. With true it also moves the tree node and calls the after-drag
		/// handler. Undo puts the node back under its old parent at its old index.
		/// </summary>
		public class DragDropUserAction : UserActionBase
		{
			MyTreeListNode sourceNode;
			TreeListNode destinationNode;
			ITreeViewData sourceTVD;
			ITreeViewData destinationTVD;
			private DragInsertPosition direction;
			BaseBrowser baseBrowser;

			int sourceNodeIndex;
			int destinationNodeIndex;
			string sourceNodeId;
			string sourceNodeParentId;
			string destinationNodeId;
			string destinantionNodeParentId;
			NodeEventHandler afterDragNodeHandler;


			void MoveNodes(bool shouldMoveManually)
			{
				MyTreeList tList = baseBrowser.GetTreeList();
				TreeListNode sourceNode = tList.FindNodeByFieldValue("Id", sourceNodeId);
				ITreeViewData sourceTVD = tList.GetDataRecordByNode(sourceNode)
					 as ITreeViewData;
				switch (direction)
				{
					case DragInsertPosition.After:
						TreeListNode destinationNode = tList.FindNodeByFieldValue("Id",
						  destinationNodeId);
						if (shouldMoveManually)
						{
							tList.MoveNode(sourceNode, destinationNode, true);
						}
						if (sourceTVD.IsMeasurementType)
						{
							ITreeViewData destinationTVD = tList.GetDataRecordByNode(destinationNode) as ITreeViewData;
							baseBrowser.DatasourceTv.MoveFunction(sourceTVD,
								destinationTVD,
								DragDropDirection.After);
						}
						baseBrowser.SelectedElement = tList.GetDataRecordByNode(destinationNode)
							as ITreeViewData;
						break;
					case DragInsertPosition.Before:
						{
							TreeListNode destinationNode2 = tList.FindNodeByFieldValue("Id",
							  destinantionNodeParentId);
							if (shouldMoveManually)
							{
								// Before: the destination is the target's parent, and the source
								// is placed at the target's index minus one. For example, dropping
								// before the child at index 3 sets index 2.
								if (sourceNodeParentId != destinantionNodeParentId)
								{
									tList.MoveNode(sourceNode, destinationNode2, true);
								}
								tList.SetNodeIndex(sourceNode, this.destinationNodeIndex - 1);
							}

							if (sourceTVD.IsMeasurementType)
							{
								ITreeViewData destinationTVD2 = tList.GetDataRecordByNode(destinationNode2) as ITreeViewData;
								baseBrowser.DatasourceTv.MoveFunction(sourceTVD,
								  destinationTVD2, DragDropDirection.Before);
							}
							baseBrowser.SelectedElement = tList.GetDataRecordByNode(destinationNode2)
							  as ITreeViewData;
						}

						break;
					case DragInsertPosition.AsChild:
						{
							TreeListNode destinationNode3 = tList.FindNodeByFieldValue("Id",
							  destinationNodeId);
							if (shouldMoveManually)
							{
								// AsChild: the node is moved only if it is not already a child of
								// the target. The target's own sibling index is then used as the
								// child index.
								if (sourceNodeParentId != destinationNodeId)
								{
									tList.MoveNode(sourceNode, destinationNode3, true);
								}
								tList.SetNodeIndex(sourceNode, destinationNodeIndex);
							}

							if (sourceTVD.IsMeasurementType)
							{
								ITreeViewData destinationTVD3 = tList.GetDataRecordByNode(destinationNode3) as ITreeViewData;
								baseBrowser.DatasourceTv.MoveFunction(sourceTVD,
								  destinationTVD3, DragDropDirection.AsChildrenToNode);
							}
							baseBrowser.SelectedElement = tList.GetDataRecordByNode(destinationNode3)
							  as ITreeViewData;
						}
						break;
					default:
						break;
				}
				baseBrowser.DatasourceTv.Modified = true;
				// The after-drag handler runs only for moves this action performed itself, not for
				// the move recorded at construction.
				if (shouldMoveManually && afterDragNodeHandler != null)
				{
					afterDragNodeHandler(tList, new NodeEventArgs(sourceNode));
				}
			}
			protected override bool DoAction()
			{
				MoveNodes(true);
				return true;
			}

			/// <summary>
			/// Moves the node back under its original parent and restores its original index.
			/// Measurement records are also moved back in the data source, placed after the old
			/// parent.
			/// </summary>
			protected override bool UndoAction()
			{
				TreeList tList = (TreeList)baseBrowser.GetTreeList();
				TreeListNode originalNode = tList.FindNodeByFieldValue("Id", sourceNodeId);
				ITreeViewData sourceTVD = tList.GetDataRecordByNode(originalNode) as ITreeViewData;
				TreeListNode originalParentNode = tList.FindNodeByFieldValue("Id", sourceNodeParentId);
				ITreeViewData oldParentTVD = tList.GetDataRecordByNode(originalParentNode) as ITreeViewData;
				tList.MoveNode(originalNode, originalParentNode, true);
				tList.SetNodeIndex(originalNode, this.sourceNodeIndex);
				if (this.sourceTVD.GetType() == typeof(TVDMeasurement))
				{
					baseBrowser.DatasourceTv.MoveFunction(sourceTVD,
							  oldParentTVD, DragDropDirection.After);
				}
				baseBrowser.DatasourceTv.Modified = true;
				return true;
			}

			/// <summary>
			/// Captures indices and Ids before anything changes, then runs MoveNodes(false) and
			/// starts out in the done state.
			/// </summary>
			public DragDropUserAction(MyTreeListNode sourceNode, TreeListNode destinationNode, ITreeViewData sourceTVD, ITreeViewData destinationTVD,
				DragInsertPosition direction, BaseBrowser baseBrowser, NodeEventHandler afterDragNodeHandler)
			{
				this.sourceNode = sourceNode;
				this.destinationNode = destinationNode;
				this.sourceTVD = sourceTVD;
				this.destinationTVD = destinationTVD;
				this.direction = direction;
				this.baseBrowser = baseBrowser;
				this.afterDragNodeHandler = afterDragNodeHandler;
				this.sourceNodeIndex = this.baseBrowser.GetTreeList().GetNodeIndex(sourceNode);
				this.destinationNodeIndex = this.baseBrowser.GetTreeList().GetNodeIndex(destinationNode);
				this.sourceNodeId = sourceTVD.Id;
				this.sourceNodeParentId = sourceTVD.ParentID;
				this.destinationNodeId = destinationTVD.Id;
				this.destinantionNodeParentId = destinationTVD.ParentID;
				MoveNodes(false);

				IsDone = true;
			}

		}

		/// <summary>
		/// Undoable relocate-paste. DoAction adds the copied list under the parent with
		/// AddNewRangeRelocate and keeps the returned root; undo deletes the node with that root's
		/// Id. Merge mode throws NotSupportedException in both directions, and undo returns false
		/// when Do produced no root.
		/// </summary>
		private class PasteSameUserAction : UserActionBase
		{
			bool merge;
			bool pasteMeasurement;
			TreeListNode destinationNode;
			HashSet<string> ids;
			HashSet<string> alreadyExistsResultIds;
			ITreeViewData parentTreeViewData;
			ITreeViewData rootCopiedTVD;
			ListTreeViewData dataSourceTv;
			Action<TreeListNode> onFocusedNodeChanged;
			ListTreeViewData list;
			BaseBrowser baseBrowser;
			protected override bool DoAction()
			{
				if (merge)
				{
					throw new NotSupportedException("Merging is not supported!");
				}

				rootCopiedTVD = dataSourceTv.AddNewRangeRelocate(parentTreeViewData, list, alreadyExistsResultIds,
					pasteMeasurement);


				onFocusedNodeChanged(destinationNode);
				dataSourceTv.Modified = true;
				return true;
			}

			protected override bool UndoAction()
			{
				if (rootCopiedTVD == null) return false;

				Action<string> removeItem = delegate(string id)
				{
					TreeList tList = (TreeList)baseBrowser.GetTreeList();
					TreeListNode node = tList.FindNodeByFieldValue("Id", id);
					tList.DeleteNode(node);

				};

				if(merge)
				{
					throw new NotSupportedException("Merging is not supported!");
				}
				else
				{
					removeItem(rootCopiedTVD.Id);

				}
				return true;
				
			}

			public PasteSameUserAction(ListTreeViewData dataSourceTv, ListTreeViewData list,
				bool pasteMeasurement, bool merge,
				TreeListNode destinationNode, HashSet<string> ids, HashSet<string> alreadyExistsResultIds,
				ITreeViewData parentTreeViewData, Action<TreeListNode> onFocusedNodeChanged, BaseBrowser baseBrowser)
			{
				this.pasteMeasurement = pasteMeasurement;
				this.merge = merge;
				this.destinationNode = destinationNode;
				this.ids = ids;
				this.alreadyExistsResultIds = alreadyExistsResultIds;
				this.parentTreeViewData = parentTreeViewData;
				this.rootCopiedTVD = null;
				this.dataSourceTv = dataSourceTv;
				this.onFocusedNodeChanged = onFocusedNodeChanged;
				this.list = list;
				this.baseBrowser = baseBrowser;
			}

		}

		/// <summary>
		/// Undoable paste-as-new action. DoAction refocuses the destination node and marks the data
		/// modified. Undo deletes the node whose Id matches RootCopiedTVD and returns false while
		/// RootCopiedTVD is null.
		/// </summary>
		private class PasteNewUserAction : UserActionBase
		{
			bool pasteMeasurement;
			TreeListNode destinationNode;
			HashSet<string> ids;
			HashSet<string> alreadyExistsResultIds;
			ITreeViewData parentTreeViewData;
			ITreeViewData rootCopiedTVD;
			ListTreeViewData dataSourceTv;
			Action<TreeListNode> onFocusedNodeChanged;
			ListTreeViewData list;
			BaseBrowser baseBrowser;
			/// <summary>
			/// pasteItemsAsNew reads this after Do and relocates the pasted root only when it is
			/// not null.
			/// </summary>
			public ITreeViewData RootCopiedTVD
			{
				get	{ return rootCopiedTVD; }
			}
			protected override bool DoAction()
			{


				onFocusedNodeChanged(destinationNode);
				dataSourceTv.Modified = true;
				return true;
			}

			protected override bool UndoAction()
			{
				if (rootCopiedTVD == null)
					return false;
				TreeList tList = (TreeList)baseBrowser.GetTreeList();
				TreeListNode node = tList.FindNodeByFieldValue("Id", rootCopiedTVD.Id);
				tList.DeleteNode(node);
				return true;
			}

			public PasteNewUserAction(ListTreeViewData dataSourceTv, ListTreeViewData list, bool pasteMeasurement,
				TreeListNode destinationNode, HashSet<string> ids, HashSet<string> alreadyExistsResultIds,
				ITreeViewData parentTreeViewData, Action<TreeListNode> onFocusedNodeChanged, BaseBrowser baseBrowser)
			{
				this.pasteMeasurement = pasteMeasurement;
				this.destinationNode = destinationNode;
				this.ids = ids;
				this.alreadyExistsResultIds = alreadyExistsResultIds;
				this.parentTreeViewData = parentTreeViewData;
				this.rootCopiedTVD = null;
				this.dataSourceTv = dataSourceTv;
				this.onFocusedNodeChanged = onFocusedNodeChanged;
				this.list = list;
				this.baseBrowser = baseBrowser;
			}
		}

		#endregion


	}
}

/*
 * Represents a database object that owns parameters, comments, attachments and parent links, and
 * converts it between three forms: XML elements, SQLite rows and WinForms tree nodes. FromXml and
 * FromSqLite resolve every parameter, comment and attachment id through the shared
 * IntLayer.DbParameters registry. In FromXml, ids not found there are skipped. ToXml writes each
 * parameter with its position in Parameters and, when the parameter sits in a named group for this
 * object, the group GUID and its index inside that group. FromXml reads those back to rebuild the
 * same order, grouped parameters first. ToTreeViewNodes draws the same grouping through
 * CreateGroupParameterTreeView and highlights the naming parameter.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;

using InterLayer.BaseClasses;
using InterLayer.BaseClasses.Regions;
using InterLayer.Common;
using InterLayer.Common.Errors;
using InterLayer.DataSets;
using InterLayer.DBParameters.DataSets.DataBaseParameters;

using SmartHelpers;

using SqlLitePhyInterface;
using static InterLayer.InterLayer;

namespace InterLayer.DBParameters.DataSets.DataBaseBase
{
	/// <summary>
	/// 
	/// Auf Basis von DataBaseBaseObject sind sämtliche 
	/// DataBase Parameter Typen aufgebaut
	/// 
	/// </summary>
    [Serializable]
	public class DataBaseBaseObject : DataSetsBaseObject<DataBaseBaseObject>
	{
		/// <summary>
		/// Source tag written into each SavableError that IsSavable produces.
		/// </summary>
		private const string TAG = "DataBaseBaseObject";


		#region Construktor(s)

		/// <summary>
		/// Gruendet ein neues Objekt
		/// </summary>
		/// <param name="id"></param>
		/// <param name="name"></param>
		public DataBaseBaseObject(int id, string name) : base(id, name)
		{
			// Both constructors create the four collections, so Parents, Parameters, Comments and
			// Attachments are non-null on every new object and the loaders can add to them
			// directly.
			InitLists();
		}


		/// <summary>
		/// Grueundet ein neues Objekt mit einem Parent
		/// </summary>
		/// <param name="id"></param>
		/// <param name="name"></param>
		/// <param name="parrent"></param>
		public DataBaseBaseObject(int id, string name, DataBaseBaseObject parrent)
			: base(id, name, parrent)
		{
			InitLists();
		}

		#endregion Construktor(s)


		#region public Properties

        /// <summary>
        /// The parameter that names the object
        /// </summary>
        public DataBaseParameter ObjectNamingParameter { get; set; }

		/// <summary>
		/// The icon, since we are familiar with icons
		/// </summary>
		public IconData Icon { get; set; }

		/// <summary>
		/// The Parents of this baseObject
		/// </summary>
		public ParentNodes Parents { get; set; }

		/// <summary>
		/// The parameters of this base object
		/// </summary>
		public DataBaseBaseObjectParameters Parameters { get; set; }

		/// <summary>
		/// Comments of this base object
		/// </summary>
		public List<DataBaseParameter> Comments { get; set; }

		/// <summary>
		/// The attachments of this base object
		/// </summary>
		public List<DataBaseParameter> Attachments { get; set; }

		#endregion public Properties


		#region public Methods

		/// <summary>
		/// The string override
		/// </summary>
		/// <returns>The baseObject Name</returns>
		public override String ToString()
		{
			return Name;
		}

		/// <summary>
		/// Adds a new parent to this base object
		/// </summary>
		/// <param name="Dbobject">The objecct itself</param>
		/// <param name="region">The region where is located</param>
		public void AddParentAndRegion(DataBaseBaseObject Dbobject, DataBaseRegion region)
		{
			if (Dbobject != null)
			{
				// A parent is matched by its Id, not by reference. SingleOrDefault throws if
				// Parents already holds two nodes with the same Id. This method itself adds at
				// most one node per Id.
				var parentNode = Parents.SingleOrDefault(x=>x.baseObject.Id == Dbobject.Id);
				if (parentNode == null)
				{
					parentNode = new ParentNode(this, Dbobject);
					Parents.Add(parentNode);
				}

				// Regions are deduplicated by Name, so repeating a call with the same parent and
				// region changes nothing, while a new region is added to the existing node. region
				// must not be null here because its Name is read.
				if (!parentNode.InRegions.Exists(x => x.Name == region.Name))
					parentNode.InRegions.Add(region);
			}	
		}

		#endregion public Methods


		#region private Methods

		/// <summary>
		/// Initialisierung von Listen
		/// </summary>
		private void InitLists()
		{
			Parents = new ParentNodes();
			// Parameters receives this object as its owner; the three other lists start empty.
			Parameters = new DataBaseBaseObjectParameters(this);
			Comments = new List<DataBaseParameter>();
			Attachments = new List<DataBaseParameter>();
		}

		#endregion private Methods


		#region public Methods

		public void RemoveParentById(DataBaseBaseObject Dbobject)
		{
			// Removal goes by Id, so the node for any parent with the same Id is removed, whatever
			// instance is passed.
			RemoveParentById(Dbobject.Id);
		}

		public void RemoveParentById(int Id)
		{
			var parentNode = Parents.SingleOrDefault(x=>x.baseObject.Id == Id);
			Parents.Remove(parentNode);
		}

		/// <summary>
		/// konvetiert ein DbElement in mehrer TreeView Nodes
		/// </summary>
		/// <returns> tvn_DbElement !</returns>
		public CTreeNode ToTreeViewNodes(List<CTreeNode> NodesToAttach, GenericNamedGroups<DataBaseObjectParameterWithBaseObject> parameterGroups,bool coloring = false,String nodePrependix = null)
		{
			// The root shows name and Id, e.g. an object named Valve with Id 12 reads "Valve (Id =
			// 12)". Its Tag is this object, and it gets four children: Parents, Parameters,
			// Comments and Attachment.
			var tvn_DbElement = new CTreeNode(String.Format("{0} (Id = {1})", Name, Id)) {Name = TreeViewName, Tag = this};

			#region parents
			// Each section node uses "BaseObject.<letter>.<Id>" as both Name and Tag, e.g.
			// BaseObject.P.12, so section keys differ between sections and between objects.
			var tvnParents = new CTreeNode("Parents") { Name = String.Format("BaseObject.P.{0}", Id), Tag = String.Format("BaseObject.P.{0}", Id) };
			tvn_DbElement.Nodes.Add(tvnParents);
			foreach (var parentNode in Parents)
			{
				// Each parent node's key is prefixed with this object's TreeViewName followed by
				// ".Parents.".
				tvnParents.Nodes.Add(parentNode.ToTreeViewNodes(null,String.Format("{0}.Parents.",TreeViewName)));
			}
			#endregion parents

			#region parameters
			var tvnParameters = new CTreeNode("Parameters") { Name = String.Format("BaseObject.Par.{0}", Id), Tag = String.Format("BaseObject.Par.{0}", Id) };
		    tvn_DbElement.Nodes.Add(tvnParameters);
		    // Parameters are laid out group by group, with ungrouped ones last; see
		    // CreateGroupParameterTreeView.
		    CreateGroupParameterTreeView(tvnParameters, Id, Parameters, parameterGroups, "Parameters");
		    #endregion parameter

		    #region Comments

		    var tvnComments = new CTreeNode("Comments") {Name = String.Format("BaseObject.C.{0}", Id), Tag = String.Format("BaseObject.C.{0}", Id)};
		    foreach (var comment in Comments)
		    {
		        tvnComments.Nodes.Add(comment.ToTreeViewNodes());
		    }
		    tvn_DbElement.Nodes.Add(tvnComments);

		    #endregion Comments

		    #region Attachments

		    var tvnAttachments = new CTreeNode("Attachment") {Name = String.Format("BaseObject.A.{0}", Id), Tag = String.Format("BaseObject.A.{0}", Id)};
		    foreach (var attachment in Attachments)
		    {
		        // Attachment nodes are built with "Attachments." as the sixth argument, while
		        // comment nodes use the parameter's default arguments.
		        tvnAttachments.Nodes.Add(attachment.ToTreeViewNodes(null,null,null,false,null,"Attachments."));
		    }
		    tvn_DbElement.Nodes.Add(tvnAttachments);
		    #endregion Attachments

			return tvn_DbElement;
		}

        /// <summary>
        /// The method that creates the Parameter Subnotes
        /// from the Descriptions
        /// </summary>
        /// <param name="parentNode">The parent node in the desription tree</param>
        /// <param name="baseObjectId">the baseobject id</param>
        /// <param name="paramsIn">the parameters</param>
        /// <param name="parameterNamedGroups">parameter Groups</param>
        /// <param name="preString">the group prestring so that we know that this is a group</param>
        private void CreateGroupParameterTreeView(CTreeNode parentNode, int baseObjectId, DataBaseBaseObjectParameters paramsIn, GenericNamedGroups<DataBaseObjectParameterWithBaseObject> parameterNamedGroups, string preString)
        {
            // add the grouped parameters first .....

            // get all parameters without group key

            List<DataBaseBaseObjectParameter> paraWithoutGroup = new List<DataBaseBaseObjectParameter>();
            // A parameter with a null or empty group GUID counts as ungrouped and is drawn after
            // every group.
            paraWithoutGroup.AddRange(paramsIn.Where(x => string.IsNullOrEmpty(x.ParameterBaseObjectsGroupGuId)));

            // get the grouping keys

            var groupGroups = paramsIn.Where(x => !string.IsNullOrEmpty(x.ParameterBaseObjectsGroupGuId)).GroupBy(y => y.ParameterBaseObjectsGroupGuId).ToList();
          
            // join the usedGuIds with the parameter subtree

            foreach (var pgroup in parameterNamedGroups.Where(x => groupGroups.Any(y => y.Key == x.GroupGuId)).OrderBy(x => x.GroupName).ToList())
            {
                // A named group can hold entries for several base objects. Only entries for
                // baseObjectId produce a node here, one node per matching entry.
                foreach (var pgroupParameter in pgroup.Where(x =>x.BaseObject.Id == baseObjectId))
                {
                    // The key joins the prefix, this object's Id, the group name and the GUID,
                    // e.g. GeneralGroup.Parameters.12.Pressure.<guid>. The GUID keeps two groups
                    // with the same name apart.
                    string paramGroupNodeTag = string.Format("GeneralGroup.{0}.{1}.{2}.{3}",preString, Id, pgroup.GroupName, pgroup.GroupGuId);
                    var parameterNode = new CTreeNode(paramGroupNodeTag) { Name = paramGroupNodeTag, ForeColor = Color.SlateGray, Tag = pgroup};
                    // When a language is locked (Id above -1), the caption is appended in
                    // brackets, e.g. "Pressure [Druck]"; otherwise only the group name is shown.
                    if (IntLayer.LockedLanguage != null && IntLayer.LockedLanguage.Id > -1)
                    {
                        parameterNode.Text = pgroup.GroupName + string.Format(" [{0}]",pgroup.GroupCaption);
                    }
                    else
                    {
                        parameterNode.Text = pgroup.GroupName;
                    }
                    foreach (var parameter in pgroupParameter.BaseObjectParameterList)
                    {
                        // The naming parameter gets a node built with default arguments and
                        // recoloured BlueViolet. Every other parameter is built with true as the
                        // fourth argument.
                        if (ObjectNamingParameter != null && ObjectNamingParameter.Id == parameter.Parameter.Id)
                        {
                            var paramNode = parameter.Parameter.ToTreeViewNodes();
                          paramNode.ForeColor = Color.BlueViolet;
                          parameterNode.Nodes.Add(paramNode);
                        }
                        else
                        {
                          parameterNode.Nodes.Add(parameter.Parameter.ToTreeViewNodes(null, null, null, true));
                        }

                    }

                    parentNode.Nodes.Add(parameterNode);
                }
            }

            // .. then add non grouped parameters ... 

             foreach (var parameter in paraWithoutGroup)
             {
                 // get the naming attribute

                 if (ObjectNamingParameter != null && ObjectNamingParameter.Id == parameter.Parameter.Id)
                 {
                     // The same highlighting rule as inside groups, applied to ungrouped
                     // parameters.
                     var paramNode = parameter.Parameter.ToTreeViewNodes();
                     paramNode.ForeColor = Color.BlueViolet;
                     parentNode.Nodes.Add(paramNode);
                 }
                 else
                 {
                     parentNode.Nodes.Add(parameter.Parameter.ToTreeViewNodes(null, null, null, true));
                 }
             }

        }

	    /// <summary>
		/// creates a description entry out from an XML Element in a XML file
		/// </summary>
		/// <param name="xElement">the input xml element</param>
		/// <returns>a description element</returns>
		public static DataBaseBaseObject FromXml(XElement xElement)
		{
		    // The Id attribute and the Name element are required. A non-numeric Id makes
		    // Convert.ToInt32 throw, and a missing Name element causes a NullReferenceException.
		    var dbBase = new DataBaseBaseObject(Convert.ToInt32(xElement.Attribute("Id").Value),
		                                        xElement.Element("Name").Value);
		    // Caption and Description are optional and keep their base values when absent.
		    if (xElement.Element("Caption") != null)
		    {
		        dbBase.Caption = xElement.Element("Caption").Value;
		    }
		    if (xElement.Element("Description") != null)
		    {
		        dbBase.Description = xElement.Element("Description").Value;
		    }

		    // Only the file name of IconFile is kept and joined to the configured XML icon folder,
		    // e.g. "old/dir/pump.png" becomes <XmlBaseIconsFolder>/pump.png. If that file does not
		    // exist, the object gets no icon.
		    if (!xElement.Element("IconFile").IsObjNullOrEmpty())
		    {
		        var icon = new FileInfo(
		            Path.Combine(AppConfigInstance.XmlAppConfig.Icons.XmlBaseIconsFolder,
		                         Path.GetFileName(xElement.Element("IconFile").Value)));
		        if (icon.Exists)
		        {
		            dbBase.Icon = new IconData {IconFile = icon};
		        }
		    }

		    // Obsolete From Version
            if (xElement.Element("ObsoleteFromVersion") != null)
            {
                dbBase.ObsoleteFromVersion = xElement.Element("ObsoleteFromVersion").Value;
            }

		    // Each tuple holds (group GUID or null, stored pIndex or -1, parameter). Entries are
		    // collected first so that grouped and ungrouped parameters can be added in two
		    // separate sorted passes.
		    var parameterBaseObjects = new List<Tuple<string, int, DataBaseParameter>>();

            // Parameter

            foreach (var xmlnode in xElement.Element("Parameters").Elements("Parameter"))
            {
                // Entries without dbElementID, or whose id is unknown to IntLayer.DbParameters,
                // are skipped. The Parameters element itself must exist.
                if (xmlnode.Attribute("dbElementID") != null)
                {
                    var param = IntLayer.DbParameters.GetById(Convert.ToInt32(xmlnode.Attribute("dbElementID").Value));
                    if (param != null)
                    {
                        // A grouped parameter takes its index from pIndex on its GroupGuId
                        // element, an ungrouped one from pIndex on the Parameter element. A
                        // missing index becomes -1 and therefore sorts first.
                        if (xmlnode.Element("GroupGuId") != null)
                        {
                            int IndexInSubParametergroupBaseObject = -1;
                            string GroupGuId = xmlnode.Element("GroupGuId").Value;
                            if (!xmlnode.Element("GroupGuId").Attribute("pIndex").IsObjNullOrEmpty())
                            {
                                IndexInSubParametergroupBaseObject = Convert.ToInt32(xmlnode.Element("GroupGuId").Attribute("pIndex").Value);
                            }

                            parameterBaseObjects.Add(new Tuple<string, int, DataBaseParameter>(GroupGuId, IndexInSubParametergroupBaseObject, param));

                        }
                        else
                        {
                            int indexInBaseobjectParameters = -1;
                            if (!xmlnode.Attribute("pIndex").IsObjNullOrEmpty())
                            {
                                indexInBaseobjectParameters = Convert.ToInt32(xmlnode.Attribute("pIndex").Value);
                            }
                            parameterBaseObjects.Add(new Tuple<string, int, DataBaseParameter>(null, indexInBaseobjectParameters, param));
                        }
                        
                    }
                }
            }

             // first init the groups in the correct order ... 

            foreach (var parameterBaseObject in parameterBaseObjects.Where(x=>!string.IsNullOrEmpty(x.Item1)).OrderBy(x=>x.Item2))
            {
                // All grouped parameters go in first, sorted by stored index regardless of group.
                // Example: (g1, 1, A), (g2, 0, B), (null, 3, C), (null, 2, D) gives the order B,
                // A, D, C.
                dbBase.Parameters.Add(parameterBaseObject.Item3, parameterBaseObject.Item1);
            }

            // add the ungrouped parameter after the groups 

            foreach (var parameterBaseObject in parameterBaseObjects.Where(x => string.IsNullOrEmpty(x.Item1)).OrderBy(x => x.Item2))
            {
                // Ungrouped parameters follow, sorted by their own stored index.
                dbBase.Parameters.Add(parameterBaseObject.Item3);
            }

            // Comments

			foreach (var xmlnode in xElement.Element("Comments").Elements("Comment"))
			{
				// Comments and Attachments use the same id lookup as parameters, so unknown ids
				// are dropped. Both wrapper elements must be present.
				if (xmlnode.Attribute("dbElementID") != null)
				{
				    var param = IntLayer.DbParameters.GetById(Convert.ToInt32(xmlnode.Attribute("dbElementID").Value));
				    if (param != null)
				        dbBase.Comments.Add(param);
				}
			}

			// Attachments
			foreach (var xmlnode in xElement.Element("Attachments").Elements("Attachment"))
			{
				if (xmlnode.Attribute("dbElementID") != null)
				{
					var param = IntLayer.DbParameters.GetById(Convert.ToInt32(xmlnode.Attribute("dbElementID").Value));
					if (param != null)
						dbBase.Attachments.Add(param);
				}
			}

            // The naming parameter is accepted only if it is among the parameters loaded above, so
            // an id skipped there leaves ObjectNamingParameter null. This check needs Parameters
            // filled first.
            if (!xElement.Element("ObjectNamingParameter").IsObjNullOrEmpty())
            {
                var paramId = Convert.ToInt32(xElement.Element("ObjectNamingParameter").Value);
                if (dbBase.Parameters.Any(x => x.Parameter.Id == paramId))
                {
                    dbBase.ObjectNamingParameter = IntLayer.DbParameters.GetById(paramId);
                }
            }


           
		    return dbBase;
		}
        
		/// <summary>
		/// creates a description element from a database
		/// </summary>
		/// <param name="row">the input row from the base element table</param>
		/// <param name="parameters">the parameters (all connected to the base element, not only naming or comments)</param>
		/// <returns>a description element</returns>
		public static DataBaseBaseObject FromSqLite(DataRow row, IEnumerable<DataRow> parameters)
		{
			// The Id and Name columns are required. Caption, Description, ObsoleteFromVersion and
			// IconFile are read only when the row's table has those columns.
			var dbBase = new DataBaseBaseObject(Convert.ToInt32(row["Id"].ToString()),
													row["Name"].ToString());
			if (row.Table.Columns.Contains("Caption"))
			{
				dbBase.Caption = row["Caption"].ToString();
			}
			if (row.Table.Columns.Contains("Description"))
			{
				dbBase.Description = row["Description"].ToString();
			}
            // ObsoleteFromVersion
            if (row.Table.Columns.Contains("ObsoleteFromVersion"))
            {
                dbBase.ObsoleteFromVersion = row["ObsoleteFromVersion"].ToString();
            }

			// Icon 
			if (row.Table.Columns.Contains("IconFile"))
			{
				// Uses the database config's icon folder rather than the XML one and, as in
				// FromXml, keeps only the file name.
				var icon = new FileInfo(Path.Combine(AppConfigInstance.DataBaseAppConfig.Icons.XmlBaseIconsFolder, Path.GetFileName(row["IconFile"].ToString())));
				if (icon.Exists)
				{
					dbBase.Icon = new IconData { IconFile = icon };
				}
			}
            

			// Parameters
			foreach (var parameter in parameters)
			{
				// Each row links one DataBaseParameter to this object. ConnectionType chooses
				// between parameter and comment, and the switch has no case for any other type.
				var connectionType = (ItemsConnectedToBaseBaseObjects)Convert.ToInt32(parameter["ConnectionType"].ToString());
			    // regionMask holds the DataBaseParameterId column and is used below as the
			    // parameter id.
			    var regionMask = Convert.ToInt32(parameter["DataBaseParameterId"].ToString());
				var inregion = parameter["InRegionMask"].ToString();
                var isNamingParameter = false;
                // IsNamingParameter is optional per row. Convert.ToBoolean accepts "True" or
                // "False" in any case and throws on other text such as "1".
                if (parameter["IsNamingParameter"] != null && !string.IsNullOrEmpty(parameter["IsNamingParameter"].ToString()))
                {
                    isNamingParameter = Convert.ToBoolean(parameter["IsNamingParameter"].ToString());
                }

                // Parameter
				switch (connectionType)
				{
					case ItemsConnectedToBaseBaseObjects.Parameter:
						var param = IntLayer.DbParameters.GetById(regionMask);
					    if (isNamingParameter)
					    {
					        // If several rows are flagged as naming parameter, the last one read
					        // wins.
					        dbBase.ObjectNamingParameter = param;
					    }
					    // A non-empty parameterGroupGuId adds the parameter into that group.
					    // Unlike FromXml, rows are added in the order given, with no sorting by
					    // index.
					    if (!string.IsNullOrEmpty(parameter["parameterGroupGuId"].ToString()))
					    {
                            dbBase.Parameters.Add(param,parameter["parameterGroupGuId"].ToString());
					    }
					    else
					    {
					        dbBase.Parameters.Add(param);
					    }
						break;
					case ItemsConnectedToBaseBaseObjects.Comment:
						var comment = IntLayer.DbParameters.GetById(regionMask);
						dbBase.Comments.Add(comment);
						break;
				    
				}
			}

			return dbBase;
		}

		/// <summary>
		/// create an xml element
		/// </summary>
		/// <param name="baseName"></param>
		/// <param name="groups"></param>
		/// <param name="possitionIndex"></param>
		/// <returns></returns>
		public XElement ToXml(string baseName, GenericNamedGroups<DataBaseObjectParameterWithBaseObject> groups, int possitionIndex)
		{
			// Init the Element
			var xElement = new XElement(baseName, new XAttribute("Id", Id));

			// pIndex records this object's position in its list, as passed in by the caller.
			xElement.Add(new XAttribute("pIndex", possitionIndex));

			// Id (guid), database Name and Caption
			xElement.Add(new XElement("Name", Name));
			// Caption and Description are always written, even when empty; ObsoleteFromVersion
			// only when set.
			xElement.Add(new XElement("Caption", Caption));

			xElement.Add(new XElement("Description", Description));
            if (!string.IsNullOrEmpty(ObsoleteFromVersion))
                xElement.Add(new XElement("ObsoleteFromVersion", ObsoleteFromVersion));

            // NamingParameter
            // Just to be save ... 
            if (ObjectNamingParameter != null && Parameters.Any(x=>x.Parameter.Id == ObjectNamingParameter.Id))
            {
                // Written only when the naming parameter is also one of Parameters, which mirrors
                // the check FromXml makes on load.
                xElement.Add(new XElement("ObjectNamingParameter",ObjectNamingParameter.Id));
            }
           

			// Icon
			if (Icon != null && Icon.IconFile != null)
				xElement.Add(new XElement("IconFile", Path.GetFileName(Icon.IconFile.FullName)));

			// Parents
			var xmlParentsArc = new XElement("Parents");
			foreach (var parentNode in Parents)
			{
				// Each parent is written with its Id and ObjectName, plus an InRegions element
				// when it has any regions.
				var parernt = new XElement("Parent", new XAttribute("Id",parentNode.baseObject.Id));
				parernt.Add(new XElement("ObjectName",parentNode.baseObject.Name));
				if (parentNode.InRegions.Count > 0)
				{
					parernt.Add(parentNode.InRegions.ToRegionXml("InRegions"));
				}
				xmlParentsArc.Add(parernt);
			}
			
			// Parameters
			var xmlParameters = new XElement("Parameters");

		    // ADD THE GROUPING INDIZES end the possition indizes ... 
			foreach (var reportNode in Parameters.OrderBy(x => x.Parameter.Id))
			{
				// are the baseParmeters in a group ... 
				var theGroup = groups.SingleOrDefault(x => x.Any(y=>y.BaseObject.Id == Id && y.ParameterList.Any(z=>z.Id == reportNode.Parameter.Id)));
			    // theGroup is the named group holding an entry for this object that lists this
			    // parameter. SingleOrDefault throws if two groups qualify, so a parameter may
			    // belong to at most one group per object.
			    string parameterBaseObjectsGroupGuId = theGroup != null ? theGroup.GroupGuId : null;
                int indexInGroup = -1;
                if (theGroup != null)
                {
                     // The in-group index is the parameter's position in this object's entry of
                     // that group, or -1 when ungrouped; FromXml sorts grouped parameters by it.
                     indexInGroup = theGroup.Single(x => x.BaseObject.Id == Id).BaseObjectParameterList.IndexOf(reportNode);
                }

                // Elements are emitted in parameter Id order but carry their position in
                // Parameters. Example: Ids 9 then 4 are written as 4 with index 1, then 9 with
                // index 0, and FromXml restores the order 9, 4.
                var prams = reportNode.Parameter.ToDataBaseObjectAttributes(Parameters.IndexOf(reportNode),parameterBaseObjectsGroupGuId,indexInGroup);
              
				xmlParameters.Add(new XElement("Parameter", prams));

			}

			// comments
			var xmlComments = new XElement("Comments");
			foreach (var comment in Comments)
			{
				// Comments and attachments are written as id plus name; on load only the
				// dbElementID attribute is read.
				var cmElem = new XElement("Comment", new XAttribute("dbElementID", comment.Id));
				cmElem.Add(new XElement("Name", comment.Name));
				xmlComments.Add(cmElem);
			}

			// attachments
			var xmlAttachments = new XElement("Attachments");
			foreach (var attachment in Attachments)
			{
				var cmElem = new XElement("Attachment", new XAttribute("dbElementID", attachment.Id));
				cmElem.Add(new XElement("Name", attachment.Name));
				xmlAttachments.Add(cmElem);

			}
			
			// finish
			xElement.Add(xmlParentsArc);
			// Child order is the scalar elements, then Parents, Parameters, Comments and
			// Attachments.
			xElement.Add(xmlParameters);
			xElement.Add(xmlComments);
			xElement.Add(xmlAttachments);

			return xElement;
		}

		public override SavableErrors IsSavable()
		{
			var sErrors = new SavableErrors();

			// Only the name is checked. A name with a non-ANSI character yields one WrongValue
			// error; an empty result means the object may be saved.
			if (!Name.TextContainsOnlyAnsiCcharachters())
			{
				sErrors.Add(new SavableError(TAG, "DataBaseObjects", Id, -1, SavableErrorEnum.WrongValue,
											 "Text (Name) contains illegal chars!")); 
			}

			return sErrors;
		}

		#endregion public Methods
	}
}

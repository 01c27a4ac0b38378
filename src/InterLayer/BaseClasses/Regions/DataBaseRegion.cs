/*
 * Models one region in a tree: each region holds its children in a DataBaseRegions collection and
 * reaches its parent through Parrent. FromXml and FromSqLite read regions in, and ToXml writes a
 * region and, recursively, all of its children. ChildRegions carries two limits, MaximumChildId
 * and MaximumChildRegion, and IsSavable checks the children's Ids and mask values against them.
 * Clone and CloneWithNewId make copies. TranslateElements and TranslateBaseElement export and load
 * per-language captions and descriptions for a region and its children.
 */
using System;
using System.Data;
using System.Linq;
using System.Xml.Linq;
using InterLayer.Common.Errors;
using InterLayer.LanguageSupport;
using SmartHelpers;

namespace InterLayer.BaseClasses.Regions
{
	[Serializable]
	public class DataBaseRegion : DataSetsBaseObject<DataBaseRegion>
	{
		public string RegionCode { get; set; }
		public long MaskValue { get; set; }

		public long OldMaskValue { get; set; }

        public bool IsMasterRegion { get; set; }

		/// <summary>
		/// Type name used as the source tag on every SavableError raised by IsSavable.
		/// </summary>
		private string TAG = typeof(DataBaseRegion).ToString();

		public DataBaseRegion(int id, string name)
			: base(id, name)
		{
			// Both constructors start with an empty child collection, so ChildRegions.Any() in
			// ToXml and IsSavable has a list to test unless a caller replaces it.
			ChildRegions = new DataBaseRegions();
		}

		public DataBaseRegion(int id, string name, DataBaseRegion parrent)
			: base(id, name, parrent)
		{
			ChildRegions = new DataBaseRegions();
		}

		public DataBaseRegions ChildRegions { get; set; }

		/// <summary>
		/// The region's Id under the name the application side uses.
		/// </summary>
		public int RegionId
		{
			get { return Id; }
		}

		/// <summary>
		/// The master region of a child region; null for a master region.
		/// </summary>
		public DataBaseRegion ParentRegion
		{
			get { return Parrent; }
		}

		/// <summary>
		/// The regions above this one, nearest first; null for a master region.
		/// </summary>
		public DataBaseRegions ParentRegions
		{
			get
			{
				if (Parrent == null)
					return null;
				var parents = new DataBaseRegions();
				// Climbs through Parrent until a region with no parent, which is included, so a
				// grandchild yields its parent and then its grandparent.
				for (var region = Parrent; region != null; region = region.Parrent)
					parents.Add(region);
				return parents;
			}
		}

		/// <summary>
		/// The master region (scheme) the child region belongs to.
		/// </summary>
		public DataBaseRegion GetScheme()
		{
			return Parrent;
		}

		public override string ToString()
		{
			return Name + ": " + Id;
		}

		/// <summary>
		/// Id, Name and MaskValue must be present or the reads throw. A missing Caption or
		/// Description falls back to Name. Only the two child limits are read from the element; any
		/// ChildRegions element is not read here.
		/// </summary>
		public static DataBaseRegion FromXml(XElement xElement)
		{
			int id = Convert.ToInt32(xElement.Attribute("Id").Value);
			string name = xElement.Element("Name").Value;
			DataBaseRegion dataBaseRegion = new DataBaseRegion(id, name);
			if (xElement.Element("Caption") != null)
			{
				dataBaseRegion.Caption = xElement.Element("Caption").Value;
			}
			else
			{
				dataBaseRegion.Caption = dataBaseRegion.Name;
			}
			if (xElement.Element("Description") != null)
			{
				dataBaseRegion.Description = xElement.Element("Description").Value;
			}
			else
			{
				dataBaseRegion.Description = dataBaseRegion.Name;
			}
			dataBaseRegion.MaskValue = Convert.ToInt64(xElement.Element("MaskValue").Value);
			if (xElement.Element("OldMaskValue") != null)
			{
				dataBaseRegion.OldMaskValue = Convert.ToInt64(xElement.Element("OldMaskValue").Value);
			}
			if (!xElement.Element("MaximumChildRegion").IsObjNullOrEmpty())
			{
				dataBaseRegion.ChildRegions.MaximumChildRegion = Convert.ToInt64(xElement.Element("MaximumChildRegion").Value);
			}
			if (!xElement.Element("MaximumChildId").IsObjNullOrEmpty())
			{
				dataBaseRegion.ChildRegions.MaximumChildId = Convert.ToInt32(xElement.Element("MaximumChildId").Value);
			}
			if (!xElement.Element("RegionExternalCode").IsObjNullOrEmpty())
			{
				dataBaseRegion.RegionCode = xElement.Element("RegionExternalCode").Value;
			}
			return dataBaseRegion;
		}

		/// <summary>
		/// The region's Id comes from the MaskId column. An empty Caption or Description falls back
		/// to Name. The child limits and the region code are not set from the row.
		/// </summary>
		public static DataBaseRegion FromSqLite(DataRow row)
		{
			int id = Convert.ToInt32(row["MaskId"].ToString());
			string name = row["Name"].ToString();
			DataBaseRegion dataBaseRegion = new DataBaseRegion(id, name);
			if (!string.IsNullOrEmpty(row["Caption"].ToString()))
			{
				dataBaseRegion.Caption = row["Caption"].ToString();
			}
			else
			{
				dataBaseRegion.Caption = dataBaseRegion.Name;
			}
			if (!string.IsNullOrEmpty(row["Description"].ToString()))
			{
				dataBaseRegion.Description = row["Description"].ToString();
			}
			else
			{
				dataBaseRegion.Description = dataBaseRegion.Name;
			}
			dataBaseRegion.MaskValue = Convert.ToInt64(row["MaskValue"].ToString());
			return dataBaseRegion;
		}

		public XElement ToXml()
		{
			string elementName = "DataBaseRegion";
			// Only a region with no Parrent that is also flagged IsMasterRegion is written as
			// DataBaseMasterRegion. Every other region is written as DataBaseRegion.
			if (Parrent == null && IsMasterRegion)
			{
				elementName = "DataBaseMasterRegion";
			}
			XElement returnElement = new XElement(elementName);
			returnElement.Add(new XAttribute("Id", Id));
			returnElement.Add(new XElement("Name", Name));
			returnElement.Add(new XElement("Caption", Caption));
			returnElement.Add(new XElement("Description", Description));
			returnElement.Add(new XElement("MaskValue", MaskValue));
			returnElement.Add(new XElement("OldMaskValue", OldMaskValue));
			returnElement.Add(new XElement("RegionExternalCode", RegionCode));
			// The limits and the ChildRegions element are written only when at least one child
			// exists. For a leaf they are absent, so FromXml leaves the collection's own values.
			if (ChildRegions.Any())
			{
				returnElement.Add(new XElement("MaximumChildId", ChildRegions.MaximumChildId));
				returnElement.Add(new XElement("MaximumChildRegion", ChildRegions.MaximumChildRegion));
				XElement childreElements = new XElement("ChildRegions");
				returnElement.Add(childreElements);
				foreach (DataBaseRegion childRegion in ChildRegions)
				{
					childreElements.Add(childRegion.ToXml());
				}
			}
			return returnElement;
		}

		/// <summary>
		/// Copies values one by one into a fresh region. With the default clearChilds of true, the
		/// copy keeps the empty ChildRegions from its constructor.
		/// </summary>
		public DataBaseRegion Clone(bool clearChilds = true)
		{
			DataBaseRegion returnRemion = new DataBaseRegion(Id, Name);
			returnRemion.Caption = Caption;
			returnRemion.MaskValue = MaskValue;
			returnRemion.OldMaskValue = OldMaskValue;
			returnRemion.IsMasterRegion = IsMasterRegion;
			returnRemion.RegionCode = RegionCode;
			returnRemion.Description = Description;
			returnRemion.ObsoleteFromVersion = ObsoleteFromVersion;
			returnRemion.AllowCustomDropDownValues = AllowCustomDropDownValues;
			returnRemion.AllowCustomValues = AllowCustomValues;
			returnRemion.GenericGroup = GenericGroup;
			returnRemion.Parrent = Parrent;
			returnRemion.Showable = Showable;
			returnRemion.groupGuIdCode = groupGuIdCode;
			if (!clearChilds)
			{
				// Reached only when clearChilds is false, so false is what gets passed on to the
				// child collection.
				returnRemion.ChildRegions = ChildRegions.Clone(clearChilds);
			}
			return returnRemion;
		}

		/// <summary>
		/// Problems are collected rather than thrown, and an empty result means no check failed.
		/// </summary>
		public SavableErrors IsSavable()
		{
			SavableErrors savableErrors = new SavableErrors();

			// A region that is not flagged as master must not hold children.
			if (!IsMasterRegion && ChildRegions.Any())
			{
				savableErrors.Add(new SavableError(TAG, Name, Id, -1, SavableErrorEnum.WrongCombo,
					"Napacna kombinacia IsMasterRegion in Childs"));
			}

			if (Name.IsObjNullOrEmpty()) { savableErrors.Add(new SavableError(TAG, Name, Id, -1, SavableErrorEnum.MissingOrNull, "Manjka")); }
			if (Caption.IsObjNullOrEmpty()) { savableErrors.Add(new SavableError(TAG, Caption, Id, -1, SavableErrorEnum.MissingOrNull, "Manjka")); }


			if (ChildRegions.Any())
			{
				// For example, children with Ids 3 and 5 against a MaximumChildId of 4 add a
				// WrongCombo error, because 5 > 4. MaskValue is checked against MaximumChildRegion
				// in the same way below.
				if (ChildRegions.Max(x => x.Id) > ChildRegions.MaximumChildId)
				{
					savableErrors.Add(new SavableError(TAG, "ChildRegions", Id, -1, SavableErrorEnum.WrongCombo,
						"ChildRegions.Max(x=>x.Id) > ChildRegions.MaximumChildId"));
				}

				if (ChildRegions.Max(x => x.MaskValue) > ChildRegions.MaximumChildRegion)
				{
					savableErrors.Add(new SavableError(TAG, "ChildRegions", Id, -1, SavableErrorEnum.WrongCombo,
						"ChildRegions.Max(x=>x.MaskValue) > ChildRegions.MaximumChildRegion"));
				}
			}

			return savableErrors;
		}

		/// <summary>
		/// Unlike Clone, this starts from ObjectCopier.Clone of the whole region and then gives it
		/// the new Id through ResetId. It appends "_New" to the texts, so Name "North" becomes
		/// "North_New", and it takes mask as MaskValue.
		/// </summary>
		public DataBaseRegion CloneWithNewId(int Id, long mask)
		{
			DataBaseRegion clonedRegion = SmartHelpers.ObjectCopier.Clone(this);
			clonedRegion.ResetId(Id);
			clonedRegion.Name = clonedRegion.Name + "_New";
			clonedRegion.Caption = clonedRegion.Caption + "_New";
			clonedRegion.Description = clonedRegion.Description + "_New";
			clonedRegion.MaskValue = mask;
			// The copy has no earlier mask to carry, so OldMaskValue is reset to 0.
			clonedRegion.OldMaskValue = 0;
			return clonedRegion;
		}

		/// <summary>
		/// Builds an element named elementName holding the Id and this region's caption and
		/// description for the given language. Children go under ChildRegions as ChildRegion
		/// elements, which is the shape TranslateBaseElement reads back.
		/// </summary>
		internal XElement TranslateElements(Language language, string elementName)
		{
			XElement returnElem = new XElement(elementName);
			returnElem.Add(new XAttribute("Id", Id));
			returnElem.Add(new XElement("Caption", this.GetCaption(language)));
			returnElem.Add(new XElement("Description", this.GetDescription(language)));

			if (this.ChildRegions.Any())
			{
				XElement elChilds = new XElement("ChildRegions");
				returnElem.Add(elChilds);
				foreach (DataBaseRegion dataBaseRegion in ChildRegions)
				{
					elChilds.Add(dataBaseRegion.TranslateElement(language, "ChildRegion"));
				}
			}
			return returnElem;
		}

		internal void TranslateBaseElement(Language language, XElement elementIn)
		{
			this.LoadTranslatedElement(language, elementIn);
			if (elementIn.Element("ChildRegions") == null)
			{
				return;
			}
			// Only direct children are matched by Id; regions deeper in the tree are not visited
			// here.
			foreach (XElement elChild in elementIn.Element("ChildRegions").Elements("ChildRegion"))
			{
				int id = Convert.ToInt32(elChild.Attribute("Id").Value);
				DataBaseRegion dataBaseRegion = this.ChildRegions.GetById(id);
				// A ChildRegion whose Id matches no child is skipped rather than treated as an
				// error.
				if (dataBaseRegion == null)
					continue;
				dataBaseRegion.LoadTranslatedElement(language, elChild);
			}
		}
	}
}

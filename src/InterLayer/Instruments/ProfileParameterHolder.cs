using static InterLayer.InterLayer;
/*
 * Records how one profile parameter differs from its database original, and rebuilds it from that
 * record. The base class supplies two objects: BaseHolderObject holds the parameter as loaded and
 * ModifiedHolderObject holds the edited copy. ToXml compares them attribute by attribute and
 * writes only the differences. FromXml looks the parameter up again by Id and replays those
 * differences on the edited copy. ToXml and FromXml must agree on element names and on the
 * Operation values 1 and -1.
 */
namespace InterLayer.Instruments
{
    using System;
    using System.Drawing;
    using System.Linq;
    using System.Xml.Linq;
    using global::InterLayer.Common.CommonSimpleNodes;
    using global::InterLayer.BaseClasses;
    using global::InterLayer.BaseClasses.Regions;
    using global::InterLayer.DBParameters.DataSets.DataBaseParameters;
    using global::InterLayer.DBParameters.DataSets.ProfileParameters;

    using SmartHelpers;
    using global::InterLayer.Helpers;

    /// <summary>
    /// Definice uzlu prirazeného k parametru 
    /// </summary>
    [Serializable()]
    public class ProfileParameterHolder : BaseHolderBlock<ProfileParameter>
    {
        public const string TAG = "ProfileParameterHolder : DataSetsBaseObject<Dealer>";

        public const string XmlBaseString = "ActiveProfileParameter";

        public ProfileParameterHolder(ProfileParameter parameter, string holderCode)
            : base(parameter, holderCode)
            {
            }

        /// <summary>
        /// Draws the edited copy, not the original, with colouring always on and with no parent
        /// node or list of nodes to attach, so the caller controls only the region filters and the
        /// colour.
        /// </summary>
        public CTreeNode ToTreeViewNodes(DataBaseRegions regions = null,
                                         Color? overrideColor = null,
                                         bool removeNonMatchedInRegion = false,
                                         bool removeInDevelopmentRegion = false)
        {
            var result = ModifiedHolderObject.ToTreeViewNodes(null, null, regions: regions, coloring: true, overridedColor: overrideColor,
                                                              removeNonMatchedInRegion: removeNonMatchedInRegion,
                                                              removeInDevelopmentRegion: removeInDevelopmentRegion);
            return result;
        }

        public XElement ToXml()
            {
                var xParameter = new XElement(XmlBaseString);
                xParameter.Add(new XAttribute("Id", BaseHolderObject.Id));

                var xRemovedAttributesList = new XElement("RemovedProfileParameterAttributes");
                var xDefaultAttributesList = new XElement("DefaultAttributes");

                // Only attributes of the original are walked, and the else-if chain records at
                // most one change per attribute, with removal checked first. Example: original
                // values 1,2,3 with default 2, and edited values 1,2 with default 1, give
                // RemovedAttribute 3, DefaultAttribute 2 with Operation -1 and DefaultAttribute 1
                // with Operation 1.
                foreach (SimpleNode sn in BaseHolderObject.Values)
                {
                    if (ModifiedHolderObject.Values.All(x => x.Id != sn.Id))
                    {
                        xRemovedAttributesList.Add(new XElement("RemovedAttribute", sn.Id));
                    }
                    else if (BaseHolderObject.DefaultValues.Any(x=>x.Id==sn.Id)  
                          && ModifiedHolderObject.DefaultValues.All(x => x.Id != sn.Id))
                    {
                        XElement xDefaultElement = new XElement("DefaultAttribute", sn.Id, new XAttribute("Operation",-1));
                        xDefaultAttributesList.Add(xDefaultElement);
                    }
                    else if (BaseHolderObject.DefaultValues.All(x => x.Id != sn.Id)
                     && ModifiedHolderObject.DefaultValues.Any(x => x.Id == sn.Id))
                    {
                        XElement xDefaultElement = new XElement("DefaultAttribute", sn.Id, new XAttribute("Operation", 1));
                        xDefaultAttributesList.Add(xDefaultElement);
                    }
                }

                // Empty lists are left out, so an unchanged parameter is written as just its
                // element with the Id attribute.
                if (xRemovedAttributesList.Elements().Any()) xParameter.Add(xRemovedAttributesList);
                if (xDefaultAttributesList.Elements().Any()) xParameter.Add(xDefaultAttributesList);

                return xParameter;
            }

        public static ProfileParameterHolder FromXml(XElement xElement, string codeForTreeView = null)
            {
                var parameter = IntLayer.ProfileParameters.GetById(Convert.ToInt32(xElement.Attribute("Id").Value));
                var result = new ProfileParameterHolder(parameter, codeForTreeView);
                // A parameter that is not found, or one without an edited copy, yields null
                // instead of a holder.
                if (parameter == null || result.ModifiedHolderObject == null) return null;

                // Removals are replayed before default changes. Adding a default looks the
                // attribute up in Values with Single, which throws if the attribute is absent or
                // appears more than once.
                if (!xElement.Element("RemovedProfileParameterAttributes").IsObjNullOrEmpty())
                {
                    foreach (XElement removedATTRIBUTEItem in xElement.Element("RemovedProfileParameterAttributes").Elements("RemovedAttribute"))
                    {
                        var attributeId = Convert.ToInt32(removedATTRIBUTEItem.Value);
                        result.ModifiedHolderObject?.Values.RemoveAll(x => x.Id == attributeId);
                        result.ModifiedHolderObject?.DefaultValues.RemoveAll(x => x.Id == attributeId);
                    }
                }

                if (!xElement.Element("DefaultAttributes").IsObjNullOrEmpty())
                {
                    foreach (XElement xDefAttrib in xElement.Element("DefaultAttributes").Elements("DefaultAttribute"))
                    {
                        var attributeId = Convert.ToInt32(xDefAttrib.Value);
                        // Operation values other than 1 and -1 are ignored. A missing Operation
                        // attribute or non-numeric text makes this line throw.
                        var operationId = Convert.ToInt32(xDefAttrib.Attribute("Operation").Value);
                        if (operationId == 1)
                        {
                            result.ModifiedHolderObject?.DefaultValues.Add(result.ModifiedHolderObject.Values.Single(x => x.Id == attributeId),-1);
                        }
                        else if (operationId == -1)
                        {
                            result.ModifiedHolderObject?.DefaultValues.RemoveAll(x => x.Id == attributeId);
                        }
                    }
                }


                return result;
            }
    }
}

/*
 * Turns one simple node into a tree node. It checks the runtime type of the node's
 * DataParameterChild and calls that type's own ToTreeViewNodes, then adds the result as a child of
 * trnodeCh. The handlers differ in which arguments they pass on. Database, wizard and measurement
 * parameters receive the attach list, prefix, regions and region filter flag. A Measurement
 * receives regions and the filter flag, but null for the attach list and the prefix. FuseType and
 * SimpleWizardAttributeReference receive only the coloring flag. Any other type is reported
 * through the exception handler, with the type name in the message.
 */
using System;
using System.Windows.Forms;
using TraceAndConsoleHelper;

namespace InterLayer.Common
{
  public class SimpleNodeTypeSwitch
  {
    public static void ToTreeViewNode(CommonSimpleNodes.SimpleNode simpleNode, CTreeNode trnodeCh, System.Collections.Generic.List<CTreeNode> NodesToAttach, bool coloring, string nodePrependix, BaseClasses.Regions.DataBaseRegions regions=null, bool removeNonMatchedInRegion = false)
    {
        // Each case casts DataParameterChild to the type it matched, so the cast inside the lambda
        // cannot fail for that case.
        SmartHelpers.TypeSwitch.Do(
            simpleNode.DataParameterChild,
            SmartHelpers.TypeSwitch.Case<DBParameters.DataSets.DataBaseParameters.DataBaseParameter>(() =>
                 trnodeCh.Nodes.Add(((DBParameters.DataSets.DataBaseParameters.DataBaseParameter)(simpleNode.
                     DataParameterChild)).ToTreeViewNodes(null, NodesToAttach, regions, coloring,
                     null, nodePrependix, null, removeNonMatchedInRegion))),
            SmartHelpers.TypeSwitch.Case<Wizard.WizardParameters.WizardParameter>(() =>
                 trnodeCh.Nodes.Add(((Wizard.WizardParameters.WizardParameter)(simpleNode.DataParameterChild)).
                     ToTreeViewNodes(null, NodesToAttach, regions, coloring, null,
                     nodePrependix, null, removeNonMatchedInRegion))),
            SmartHelpers.TypeSwitch.Case<Measurements.DataSets.Parameter.MeasurementParameter>(() =>
                 trnodeCh.Nodes.Add(((Measurements.DataSets.Parameter.MeasurementParameter)(simpleNode.
                     DataParameterChild)).ToTreeViewNodes(null, NodesToAttach, regions, coloring, null, nodePrependix, null, removeNonMatchedInRegion))),
            SmartHelpers.TypeSwitch.Case<Measurements.DataSets.Measurement.Measurement>(() =>
                 trnodeCh.Nodes.Add(((Measurements.DataSets.Measurement.Measurement)(simpleNode.DataParameterChild)).
                     ToTreeViewNodes(null, null, regions, coloring, null, null, null, removeNonMatchedInRegion))),
            SmartHelpers.TypeSwitch.Case<Fuses.FuseType>(() =>
                 trnodeCh.Nodes.Add(((Fuses.FuseType)(simpleNode.DataParameterChild)).
                     ToTreeViewNodes(null, coloring, null))),
            SmartHelpers.TypeSwitch.Case<Wizard.SimpleWizardAttributeReference>(() =>
                 trnodeCh.Nodes.Add(((Wizard.SimpleWizardAttributeReference)simpleNode.DataParameterChild).
                     ToTreeViewNodes(null, coloring))),
            SmartHelpers.TypeSwitch.Default(() => ExceptionHandler.ExceptionHandler.ThrowException("SimpleNodeTypeSwitch", "ToTreeViewNode",
                    string.Format("Type {0} not supported!", (simpleNode.DataParameterChild.GetType())), true)));
    }
  }
}

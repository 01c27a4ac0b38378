using System;
using System.Collections.Generic;
using InterLayer.BaseClasses;
using InterLayer.Common;
using InterLayer.Common.CommonSimpleNodes;
using InterLayer.Common.Errors;
using InterLayer.DBParameters;
using SmartHelpers;

namespace InterLayer.Wizard.WizardParameters
{
  internal class SortValuesByAttributes : IComparer<SimpleNode>
  {
    public int Compare(SimpleNode x, SimpleNode y)
    {
      if (ExcludedAtributes.StartsWithExceptionParameter(x.Name) && !ExcludedAtributes.StartsWithExceptionParameter(y.Name))
        return -1;
      if (!ExcludedAtributes.StartsWithExceptionParameter(x.Name) && ExcludedAtributes.StartsWithExceptionParameter(y.Name))
        return +1;
      return x.Id.CompareTo(y.Id);
    }
  }

  public static class WizardParameterExtends
  {
    public static string ToCombinedIdAndName(this WizardParameter paramIn)
    {
      return string.Format("{0}.{1}", paramIn.Id, paramIn.Name);
    }
  }
}

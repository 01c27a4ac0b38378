/*
 * Keeps a list of marker prefixes, collected by reflection from the string constants of the nested
 * ExcludedAttributesStrings class. The list is built on first read of ExceptionAttributeList.
 * StartsWithExceptionParameter then tests a name against every prefix in it.
 */
using System.Collections.Generic;
using System.Reflection;

namespace InterLayer.Common
{
  public class ExcludedAtributes
  {
    private static List<string> _exceptionList;
    private static Dictionary<string, string> _hashtable;

    public static List<string> ExceptionAttributeList
    {
      get
      {
        // Built lazily, so the reflection runs only once, on first use.
        if (_exceptionList == null)
        {
          FillUpValues();
        }
        return _exceptionList;
      }
    }

    public static bool StartsWithExceptionParameter(string nameIn)
    {
      var isMatch = false;
      foreach (var exceptionParameter in ExceptionAttributeList)
      {
        if (nameIn.StartsWith(exceptionParameter))
        {
          isMatch = true;
          break;
        }
      }
      return isMatch;
    }

    private static void FillUpValues()
    {
      _hashtable = new Dictionary<string, string>();
      _exceptionList = new List<string>();
      // GetFields returns the public constants, and GetValue(null) reads each one because
      // constants are static.
      var fields = typeof (ExcludedAttributesStrings).GetFields();
      foreach (var fieldInfo in fields)
      {
        var fieldVal = fieldInfo.GetValue(null) as string;
        if (!string.IsNullOrEmpty(fieldVal))
        {
          // Dictionary.Add throws on a repeated key, so two constants with the same text would
          // make the first read fail.
          _hashtable.Add(fieldVal, fieldVal);
          _exceptionList.Add(fieldVal);
        }
      }
    }

    public class ExcludedAttributesStrings
    {
      public const string Table = "@T@";
      public const string Setting = "@S@";
      public const string TableContinuityPref = "@cT@";

      public const string ArgumentIn = "<@Ain@>";
      public const string ArgumentOut = "<@Aout@>";

      public const string Formula = "<@Formula@>";

      public const string TableLinesLineCount = "@S@lineCnt";
      public const string TableLinesDy = "@S@dy";
      public const string TableObject = "@T@TableObject";
      public const string TableContinue = "@cT@ContinuesTable";
    }
  }
}

/*
 * Describes raw parameter data types: an Id, a name, an optional base type, a set of boolean
 * flags, default value members and allowed predefined values. GlobalParameterDataTypes fills a
 * list of them either from an XML file or from a SQLite database. Both paths first read the shared
 * predefined values into the collection and then attach them to each type by Id, so that order
 * must be kept. Two data types count as equal when their Ids match, whatever their other contents.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using SmartHelpers;
using SqlLitePhyInterface;
using static InterLayer.InterLayer;

namespace InterLayer.Common
{
  [Serializable]
  public class GlobalParameterDataType
  {
    public int Id { get; private set; }
    public string Name { get; private set; }
    public string GUI { get; private set; }
    public int? BaseDataTypeId { get; private set; }
    public GlobalParameterDataTypeBoolProperties BoolProperties { get; private set; }
    private readonly List<string> _defaultValMember = new List<string>();

    private readonly List<GlobalParameterDataTypePredefinedValue> _predefinedValues =
      new List<GlobalParameterDataTypePredefinedValue>();

    public List<string> DefaultValMembers
    {
      get { return _defaultValMember; }
    }

    public List<GlobalParameterDataTypePredefinedValue> PredefinedValues
    {
      get { return _predefinedValues; }
    }

    public GlobalParameterDataType(int id, string name)
    {
      Id = id;
      Name = name;
    }

    /// <summary>
    /// The Id attribute and the Name element are required; reading a missing one throws.
    /// BaseDataTypeId stays null when its element is absent.
    /// </summary>
    public static GlobalParameterDataType LoadFromXml(XElement xElement, List<GlobalParameterDataTypePredefinedValue> predefinedValues)
    {
      var idVal = Convert.ToInt32(xElement.Attribute("Id").Value);
      var nameVal = xElement.Element("Name").Value;

      var dataType = new GlobalParameterDataType(idVal, nameVal)
      {
        BoolProperties = new GlobalParameterDataTypeBoolProperties(xElement.Element("BoolProperties"))
      };

      if (xElement.Element("BaseDataTypeId") != null)
      {
        dataType.BaseDataTypeId = Convert.ToInt32(xElement.Element("BaseDataTypeId").Value);
      }

      if (!StringExtension.IsObjNullOrEmpty(xElement.Element("DefaultValueMembers")))
      {
        foreach (var valMember in xElement.Element("DefaultValueMembers").Elements("DefaultValueMember"))
        {
          dataType.DefaultValMembers.Add(valMember.Value);
        }
      }

      if (!StringExtension.IsObjNullOrEmpty(xElement.Element("PredefinedValues")))
      {
        foreach (var element in xElement.Element("PredefinedValues").Elements("PredefinedValue"))
        {
          // Ids are looked up in the shared list passed in; an Id with no entry is skipped without
          // error. SingleOrDefault throws if the shared list holds that Id twice.
          var preDefVal = predefinedValues.SingleOrDefault(x => x.Id == Convert.ToInt32(element.Attribute("Id").Value));
          if (preDefVal != null)
          {
            // Listing the same predefined value twice under one data type is rejected with an
            // exception.
            if (dataType.PredefinedValues.Any(x => x.Id == preDefVal.Id))
            {
              throw new Exception(string.Format("PredefinedValue allready in DataType - double entry DataTypleId: {0}!", dataType.Id));
            }
            dataType.PredefinedValues.Add(preDefVal);
          }
        }
      }

      return dataType;
    }

    public static GlobalParameterDataType FromDataRow(DataRow sqlDataRow)
    {
      var globalDataType = new GlobalParameterDataType(SmartConverter.ToInt32(sqlDataRow["Id"].ToString()),
        sqlDataRow["DataType"].ToString())
      {
        BoolProperties = new GlobalParameterDataTypeBoolProperties()
      };
      // Each public flag property is read from a column of the same name, so the row must contain
      // one column per flag.
      var properties = globalDataType.BoolProperties.GetType().GetProperties();
      foreach (var propertyInfo in properties)
      {
        // Convert.ToBoolean on a string accepts only "True" or "False" in any case; a value such
        // as "1" throws a FormatException.
        var val = Convert.ToBoolean(sqlDataRow[propertyInfo.Name].ToString());
        propertyInfo.SetValue(globalDataType.BoolProperties, val, null);
      }

      return globalDataType;
    }

    /// <summary>
    /// Only Id is compared, so two instances with different names or flags but the same Id are
    /// equal.
    /// </summary>
    public override bool Equals(Object obj)
    {
      // If parameter is null return false.
      if (ReferenceEquals(obj, null))
      {
        return false;
      }

      // If parameter cannot be cast to GlobalParameterDataType return false.
      var p = obj as GlobalParameterDataType;
      if (ReferenceEquals(p, null))
      {
        return false;
      }

      // Return true if the fields match:
      return p.Id == Id;
    }

    public Boolean Equals(GlobalParameterDataType p)
    {
      // If parameter is null return false:
      if (ReferenceEquals(p, null))
      {
        return false;
      }

      // Return true if the fields match:
      return (p.Id == Id);
    }

    public override int GetHashCode()
    {
      // Returning Id keeps the hash in line with the Id-only equality.
      return Id;
    }

    /// <summary>
    /// Null-aware: two nulls are equal, and one null is never equal to a non-null instance.
    /// </summary>
    public static bool operator ==(GlobalParameterDataType a, GlobalParameterDataType b)
    {
      // If both are null, or both are same instance, return true.
      if (ReferenceEquals(a, b))
      {
        return true;
      }

      // If one is null, but not both, return false.
      if (ReferenceEquals(a, null) || ReferenceEquals(b, null))
      {
        return false;
      }

      // Return true if the fields match:
      return a.Id == b.Id;
    }

    public static bool operator !=(GlobalParameterDataType a, GlobalParameterDataType b)
    {
      return !(a == b);
    }
  }

  [Serializable]
  public class GlobalParameterDataTypes : List<GlobalParameterDataType>, BaseClasses.ILoadFromTheList
  {
    /// <summary>
    /// Shared predefined values for the whole collection; each data type holds entries from this
    /// list.
    /// </summary>
    private readonly List<GlobalParameterDataTypePredefinedValue> _predefinedValues =
      new List<GlobalParameterDataTypePredefinedValue>();

    public List<GlobalParameterDataTypePredefinedValue> PredefinedValues
    {
      get { return _predefinedValues; }
    }

    public GlobalParameterDataTypes()
      : base()
    {
    }

    /// <summary>
    /// Matching ignores case. SingleOrDefault returns null when no name matches and throws when two
    /// names match.
    /// </summary>
    public GlobalParameterDataType GetByName(string name)
    {
      return this.SingleOrDefault(x => string.Compare(x.Name, name, StringComparison.OrdinalIgnoreCase) == 0);
    }

    public GlobalParameterDataType GetById(int id)
    {
      return this.SingleOrDefault(x => x.Id == id);
    }

    /// <summary>
    /// The stream is closed by LoadFromStream, even when parsing fails.
    /// </summary>
    public void LoadList(string filePath)
    {
      var stream = new System.IO.FileStream(filePath,
        System.IO.FileMode.Open, System.IO.FileAccess.Read);
      LoadFromStream(stream);
    }

    /// <summary>
    /// Loaders only append, and no list is cleared first, so a second call adds the entries again.
    /// </summary>
    public void LoadFromSqLite(string path)
    {
      // Whether the database is opened as password protected follows the configured password
      // handling mode.
      var passwordProtected = AppConfigInstance.DataBaseAppConfig.PasswordManaging ==
                              global::InterLayer.AppConfiguration.DataBaseAppConfig.DataBaseSchemaPasswordManaging.Integrated;
      var dbConn = new SqlLitePhyInterface.SqlLitePhyInterface(path, false, passwordProtected, SqlLitePhyInterface.SqlLitePhyInterface.DataBaseType.GeneralDataBase);
      var dataTypeTable = dbConn.GetDataTable(string.Format("SELECT * FROM {0}", "RawDataType"));
      var preDefTable = dbConn.GetDataTable(string.Format("SELECT * FROM {0}", "RawDataTypePredefinedValues"));
      var defaultsVals = dbConn.GetDataTable(string.Format("SELECT * FROM {0}", "RawDataTypeDefaultValues"));

      var preDefConnTable = dbConn.GetDataTable(string.Format("SELECT * FROM {0}", "RawDataTypePredefinedConnections"));
      // Predefined values are loaded before the data types, because the connection rows below
      // resolve them by Id.
      foreach (DataRow preDefRow in preDefTable.Rows)
      {
        PredefinedValues.Add(new GlobalParameterDataTypePredefinedValue(preDefRow["Name"].ToString(),
          Convert.ToInt32(preDefRow["Id"].ToString()), Convert.ToInt32(preDefRow["EnumValue"].ToString())));
      }

      foreach (DataRow dataRow in dataTypeTable.Rows)
      {
        var dataType = GlobalParameterDataType.FromDataRow(dataRow);
        // Field<long> expects DataTypeId to come back as a 64-bit integer; any other column type
        // makes the cast throw.
        foreach (var selectedRow in preDefConnTable.AsEnumerable().Where(selectedRow => selectedRow.Field<long>("DataTypeId") == dataType.Id))
        {
          // Single throws if a connection row names a predefined value Id that is absent or
          // repeated.
          dataType.PredefinedValues.Add(PredefinedValues.Single(x => x.Id == Convert.ToInt32(selectedRow["PredefinedValueId"])));
        }
        var defVals = defaultsVals.AsEnumerable().Where(selectedRow => selectedRow.Field<long>("DataTypeId") == dataType.Id);
        foreach (var defVal in defVals)
        {
          dataType.DefaultValMembers.Add(defVal["Value"].ToString());
        }
        Add(dataType);
      }
    }

    private void LoadFromStream(System.IO.Stream strmIn)
    {
      try
      {
        var doc = XElement.Load(strmIn);
        if (doc != null)
        {
          LoadFromXml(doc);
        }
      }
      finally
      {
        strmIn.Close();
      }
    }

    private void LoadFromXml(XElement element)
    {
      // As in the database path, shared predefined values must be read before the types that refer
      // to them.
      if (!StringExtension.IsObjNullOrEmpty(element.Elements("PredefinedParameterValues")))
      {
        foreach (var predefinedVal in element.Element("PredefinedParameterValues").Elements("PredefinedValue"))
        {
          PredefinedValues.Add(new GlobalParameterDataTypePredefinedValue(predefinedVal.Attribute("Name").Value,
            Convert.ToInt32(predefinedVal.Attribute("Id").Value),
            Convert.ToInt32(predefinedVal.Attribute("EnumeratedValue").Value)));
        }
      }

      foreach (var xEle in element.Elements("ParameterRawDataType"))
      {
        var parameterDataType = GlobalParameterDataType.LoadFromXml(xEle, PredefinedValues);
        Add(parameterDataType);
      }
    }
  }

  [Serializable]
  public class GlobalParameterDataTypeBoolProperties
  {
    public bool IsGeneralDataType { get; internal set; }
    public bool IsLanguageTranslatable { get; internal set; }
    public bool IsWizardDataType { get; internal set; }
    public bool IsInspectionTestDataType { get; internal set; }
    public bool IsConvertableToValueWithUnit { get; internal set; }
    public bool IsAxesDataType { get; internal set; }
    public bool IsStreamDataType { get; internal set; }
    public bool HasKeyString { get; internal set; }

    public GlobalParameterDataTypeBoolProperties()
      : base()
    {
    }

    public GlobalParameterDataTypeBoolProperties(XElement xElement)
    {
      // When the helper reports the element null or empty, the constructor returns and every flag
      // stays false.
      if (StringExtension.IsObjNullOrEmpty(xElement))
      {
        return;
      }

      var properties = GetType().GetProperties();

      // Flags with no matching child element keep their default of false.
      foreach (var info in properties)
      {
        if (xElement.Element(info.Name) != null)
        {
          info.SetValue(this, Convert.ToBoolean(xElement.Element(info.Name).Value), null);
        }
      }
    }
  }
}

/*
 * Keeps one process-wide list of generic value parameters that is read lazily from an XML file in
 * the application data folder and written back whole. The first read of AffObjectColl calls
 * createList, which loads the file or creates it with an empty GenericValue root, then turns each
 * matching element below the root into a GenericValueParameter. Save rebuilds the document from
 * the in-memory list and overwrites the file, and EraseList removes items by parameter id before
 * saving. The list type is a BindingList that, through ITypedList, offers bound controls an Action
 * and an Id column plus one column per distinct table name of the database parameters; the two
 * descriptor classes fill the first two columns from each item's Parameter_Id and Id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Manager.Database.StructureDefinition.Parameters;
using System.Xml.Linq;
using System.IO;
using System.ComponentModel;
using InterLayer.DBParameters.DataSets.DataBaseParameters;
using InterLayer.Common.CommonSimpleNodes;
using Manager.AppUtility;
using System.Collections;
using System.Resources;
using Manager.Util;
using System.Windows.Forms;
using App.Holders;

namespace Manager.Database.AffiliationFromFile
{
    public class AffiliationObjectCollection
    {
        /// <summary>
        /// Shared by createList and Save; Save replaces it with a freshly built document each time,
        /// so it mirrors the file only as of the last load or save.
        /// </summary>
        private static XDocument doc;
        /// <summary>
        /// Resolved once, when the class is first used, from the application data folder and the
        /// data file name.
        /// </summary>
        private static readonly String docDataPath = System.IO.Path.Combine(Constants.ApplicationDataFolder, EvritorFile.AffiliationObjectData);

        public AffiliationObjectCollection() 
        {
        }

        /// <summary>
        /// Null until the first read through AffObjectColl; Save does nothing while it is null, so
        /// the file is not written before the list has been loaded or assigned.
        /// </summary>
        private static AffiliationObjectTypedList affObjectColl = null;

        public static AffiliationObjectTypedList AffObjectColl
        {
            get 
            {
                // Assigning null through the setter makes the next read reload everything from the
                // file.
                if (affObjectColl == null)
                {
                    createList();
                }

                return AffiliationObjectCollection.affObjectColl;
            }
            set { AffiliationObjectCollection.affObjectColl = value; }
        }

        private static void createList()
        {
            try
            {
                // When the file is missing, a file holding only an empty root is written, so the
                // list comes out empty but the file exists for the next load.
                if (File.Exists(Path.GetFullPath(docDataPath)))
                {
                    doc = XDocument.Load(docDataPath, LoadOptions.PreserveWhitespace);
                }
                else
                {
                    StructureTranslator.Output.LogWriter.Instance.LogWithoutDate(System.Reflection.MethodInfo.GetCurrentMethod(), docDataPath + I18N.Strings.FromDBByDefault);

                    // CreateDirectory also succeeds when the folder already exists.
                    DirectoryInfo di = Directory.CreateDirectory(Constants.ApplicationDataFolder);

                    doc = new System.Xml.Linq.XDocument();
                    doc.Add(new XElement("GenericValue"));

                    doc.Save(docDataPath);
                }
            }
            catch (Exception ex)
            {
                // On any load or create failure the list falls back to an empty one, so
                // AffObjectColl still returns a non-null value; no items from the file are read.
                StructureTranslator.Output.LogWriter.Instance.ErrorWithoutDate(System.Reflection.MethodInfo.GetCurrentMethod(), I18N.Strings.ErrorCreatingCollectionObjectFromFile + docDataPath, ex.Message);
                affObjectColl = new AffiliationObjectTypedList();
                return;
            }

            StructureTranslator.Output.LogWriter.Instance.EndLineWriter();

            if (doc != null)
            {
                affObjectColl = new AffiliationObjectTypedList();

                // Descendants searches every level below the root but never includes the root
                // element itself, so the root is not turned into an item.
                foreach (XElement elem in doc.Root.Descendants(Util.MStructure.GenericValue.ToString()))
                {
                    try
                    {
                        affObjectColl.Add(new GenericValueParameter(elem));
                    }
                    catch
                    {
                        // An entry that can not be read is skipped; the others are still read and the file is not rewritten.
                    }
                }
            }
        }

        public static void Save()
        {
            if (affObjectColl != null)
            {
                try
                {
                    if (!File.Exists(Path.GetFullPath(Constants.ApplicationDataFolder)))
                    {
                        DirectoryInfo di = Directory.CreateDirectory(Constants.ApplicationDataFolder);
                    }

                    // The document is rebuilt from scratch, so items removed from the list
                    // disappear from the file and the saved order follows the list order.
                    doc = new System.Xml.Linq.XDocument();
                    doc.Add(new XElement("GenericValue"));
                    
                    foreach (var item in AffiliationObjectCollection.affObjectColl)
                    {
                        // The flag passed is true only when ComplexParam equals 1; any other value
                        // passes false.
                        doc.Element("GenericValue").Add(item.XElementParameter(item.ComplexParam == 1));
                    }

                    doc.Save(docDataPath);
                }
                catch (Exception ex)
                {
                    // Errors are shown to the user in a message box and not rethrown, so callers
                    // such as EraseList continue as if the save had run.
                    DialogResult res = MessageBox.Show(I18N.Strings.ErrorWhileSavingData + ex.Message);
                }
            }
        }

        public static void EraseList(int parameterId)
        {
            // Going through the getter loads the file first if needed. Matches are copied into a
            // separate list because removing items from a BindingList while the Where query is
            // still enumerating it would throw. Example: Parameter_Id values 3, 5, 3 with
            // parameterId 3 leave only the item with 5; Save runs even when nothing matched.
            List<GenericValueParameter> aux = AffObjectColl.Where<GenericValueParameter>(gv => gv.Parameter_Id == parameterId).ToList<GenericValueParameter>();

            foreach (GenericValueParameter gvp in aux)
            {
                bool w = AffObjectColl.Remove(gvp);
            }

            Save();
        }
    }

    /// <summary>
    /// A BindingList whose columns for data binding come from CalculatePropertyDescriptors instead
    /// of from the public properties of GenericValueParameter.
    /// </summary>
    public class AffiliationObjectTypedList: BindingList<GenericValueParameter>, System.ComponentModel.ITypedList
    { 
        PropertyDescriptorCollection _itemProperties;
        /// <summary>
        /// Starts at 0 and is only stored and returned through FilterParameterId within this class.
        /// </summary>
        int _filterParameterId = 0; 

        #region constructors.
        public AffiliationObjectTypedList() 
        {
        }

        /// <summary>
        /// Items are added one at a time through Add, so ListChanged is raised once per item.
        /// </summary>
        public AffiliationObjectTypedList(BindingList<GenericValueParameter> bindingList) 
        {
            AddRange(bindingList);
        }
        #endregion

        #region Properties
        public int FilterParameterId
        {
            get 
            {
                return this._filterParameterId;
            }
            set
            {
                this._filterParameterId = value;
            }
        }

        #endregion

        #region Methods.

        public void AddRange(BindingList<GenericValueParameter> list) 
        {
            foreach (GenericValueParameter item in list)
                this.Add(item); 
        }

        /// <summary> Returns the property descriptors used to display the items of this list. </summary>
        public PropertyDescriptorCollection GetItemProperties(PropertyDescriptor[] listAccessors) 
        { 
            // Create a collection of property descriptors. 
            // The parameter(listAccesors) is not important to this solution, which is based on static buildiing of the ProperdyDescriptorCollection

            CalculatePropertyDescriptors(); 
            return _itemProperties; 
        }
        
        // Unused, but required by ITypedList.
        public string GetListName(PropertyDescriptor[] listAccessors) 
        {
            throw new Exception("The method or operation is not implemented."); 
        }

        /// <summary>
        /// Rebuilt on every GetItemProperties call, so the columns follow the current parameter
        /// definitions. The order is fixed: the Action column, then the Id column, then the table
        /// columns.
        /// </summary>
        public void CalculatePropertyDescriptors() 
        {
            DataBaseParameter paraValues = null;
            
            ArrayList propertyDescripts = new ArrayList(); 
            ArrayList tableNames = new ArrayList(); 

            try
            {
                paraValues = DataBaseParameters.CreateDataBaseParameter(TrasladateObject.EvritorDBNameParameters(), GetType()); 

                propertyDescripts.Add(new IndexDescriptor("Action"));
                propertyDescripts.Add(new IdDescriptor(Util.MStructure.Id.ToString())); 

                if (paraValues != null)
                {
                    IEnumerable<SimpleNode> ookoo = paraValues.GetAllParameterNames().ToList();
                    foreach (SimpleNode item in ookoo)
                    {
                        // Only the first node seen for each table name gets a column. Example:
                        // nodes with table names A, A, B give two columns, built from the first A
                        // node and the B node.
                        if (!tableNames.Contains(item.TableName))
                        {
                            propertyDescripts.Add(new GenericValueParameterDescriptor2(item));
                            tableNames.Add(item.TableName);
                        }
                    }
                }

                // Store the property descriptors 
                this._itemProperties = new PropertyDescriptorCollection((PropertyDescriptor[])propertyDescripts.ToArray(typeof(PropertyDescriptor)));
            }
            catch (Exception ex)
            {
                StructureTranslator.Output.LogWriter.Instance.ErrorWithoutDate(System.Reflection.MethodInfo.GetCurrentMethod(), ex.GetType().Name, ex.Message);
                // Whatever descriptors were added before the failure are kept, so a failure in
                // CreateDataBaseParameter still leaves the Action and Id columns in place.
                this._itemProperties = new PropertyDescriptorCollection((PropertyDescriptor[])propertyDescripts.ToArray(typeof(PropertyDescriptor)));
            }
        }
        #endregion
    }
}

namespace App.Holders
{
    #region Implementation.
    // Describes the parameter id of a GenericValueParameter.
    internal sealed class IndexDescriptor : PropertyDescriptor
    {
        // Saves the name of the property represented by this descriptor.
        private string propertyName;

        /// <summary>
        /// Although the list creates it with the name Action, the values it returns come from
        /// Parameter_Id.
        /// </summary>
        public IndexDescriptor(string propertyName)
            : base(propertyName, null)
        {
            // Save the attribute data
            this.propertyName = propertyName;
        }

        public override bool CanResetValue(object component)
        {
            return false;
        }

        public override Type ComponentType
        {
            get
            {
                return typeof(String);
            }
        }

        public override bool IsReadOnly
        {
            get
            {
                return false;
            }
        }

        public override Type PropertyType
        {
            get
            {
                return typeof(String);
            }
        }

        // Called when the element is supposed to reset its value. The default does nothing.
        // We don't need to do anything; we don't have a "RESET".
        public override void ResetValue(object component)
        {
        }

        public override bool ShouldSerializeValue(object component)
        {
            return false;
        }

        public override bool IsBrowsable
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// IsReadOnly is false, so binding may call this, but the value is discarded and the item
        /// is left unchanged.
        /// </summary>
        public override void SetValue(object component, object value)
        {
            // We want no setting! only getting.
        }

        /// <summary>
        /// A null component yields an empty string, and a component that is not a
        /// GenericValueParameter makes the cast throw. Example: Parameter_Id 42 is returned as
        /// "42".
        /// </summary>
        public override object GetValue(object component)
        {
            GenericValueParameter comp = (GenericValueParameter)component;

            if (comp != null)
            {
                int idParam1 = comp.Parameter_Id;

                return idParam1.ToString();
            }
            else
            {
                return "";
            }
        }
    }

    // Describes the id of a GenericValueParameter.
    internal sealed class IdDescriptor : PropertyDescriptor
    {
        // Saves the name of the property represented by this descriptor.
        private string propertyName;

        /// <summary>
        /// The list builds it with the name taken from MStructure.Id, so the column carries that
        /// name.
        /// </summary>
        public IdDescriptor(string propertyName)
            : base(propertyName, null)
        {
            // Save the attribute data
            this.propertyName = propertyName;
        }

        public override bool CanResetValue(object component)
        {
            return false;
        }

        public override Type ComponentType
        {
            get
            {
                return typeof(String);
            }
        }

        public override bool IsReadOnly
        {
            get
            {
                return false;
            }
        }

        public override Type PropertyType
        {
            get
            {
                return typeof(String);
            }
        }

        public override void ResetValue(object component)
        {
        }

        public override bool ShouldSerializeValue(object component)
        {
            return false;
        }

        public override bool IsBrowsable
        {
            get
            {
                return false;
            }
        }

        public override void SetValue(object component, object value)
        {
            // We want no setting! only getting.
        }

        /// <summary>
        /// Id is returned as it is, without the string conversion that IndexDescriptor applies; a
        /// null component yields an empty string.
        /// </summary>
        public override object GetValue(object component)
        {
            GenericValueParameter comp = (GenericValueParameter)component;

            if (comp != null)
            {
                return comp.Id;
            }
            else
            {
                return "";
            }
        }
    }
    #endregion
}

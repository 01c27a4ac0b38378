/*
 * Holds the parameters shown in a property grid and makes each visible one appear there as its own
 * property. Adding an item triggers ParameterHelper.RefreshParameterValue for it. Most
 * ICustomTypeDescriptor members pass through to the default TypeDescriptor behaviour.
 * GetProperties with attributes builds one PropertyParameterDescriptor per non-null, visible item.
 */
using System;
using System.ComponentModel;
using System.Linq;
using Manager.Util;
using InterLayer.Common.CommonSimpleNodes;
using InterLayer.DBParameters.DataSets.DataBaseParameters;

namespace Manager.Database
{
    /// <summary>
    /// Klasa zbiorcza przechowujaca kolekcje parametrow
    /// </summary>
    public class PropertyParameterCollection : BindingList<PropertyParameter>,ICustomTypeDescriptor
    {
        protected override void OnListChanged(ListChangedEventArgs e)
        {
            // The base call runs first, so ListChanged subscribers hear about the addition before
            // the new item is refreshed.
            base.OnListChanged(e);
            if (e.ListChangedType == System.ComponentModel.ListChangedType.ItemAdded)
            {
                // NewIndex is the position of the item just added; other change kinds such as
                // removals do nothing here.
                ParameterHelper.RefreshParameterValue(this[e.NewIndex]);
            }
        }
        /// <summary>
        /// Zwraca parametr o podanym Id
        /// </summary>
        /// <param name="id">Id parametru</param>
        public PropertyParameter GetPropertyParameter(int id)
        {
            // Returns null when no item matches. Every item must have a ParameterDefinition,
            // because the lambda reads its Id.
            return this.FirstOrDefault(c => c.ParameterDefinition.Id == id);
        }
        #region ICustomTypeDescriptor
        public String GetClassName()
        {
            // Passing true makes TypeDescriptor ignore this class's own ICustomTypeDescriptor
            // implementation, which keeps these calls from coming back here.
            return TypeDescriptor.GetClassName(this, true);
        }
        public AttributeCollection GetAttributes()
        {
            return TypeDescriptor.GetAttributes(this, true);
        }
        public String GetComponentName()
        {
            return TypeDescriptor.GetComponentName(this, true);
        }
        public TypeConverter GetConverter()
        {
            return TypeDescriptor.GetConverter(this, true);
        }
        public EventDescriptor GetDefaultEvent()
        {
            return TypeDescriptor.GetDefaultEvent(this, true);
        }
        public PropertyDescriptor GetDefaultProperty()
        {
            return TypeDescriptor.GetDefaultProperty(this, true);
        }
        public object GetEditor(Type editorBaseType)
        {
            return TypeDescriptor.GetEditor(this, editorBaseType, true);
        }
        public EventDescriptorCollection GetEvents(Attribute[] attributes)
        {
            return TypeDescriptor.GetEvents(this, attributes, true);
        }
        public EventDescriptorCollection GetEvents()
        {
            return TypeDescriptor.GetEvents(this, true);
        }
        public PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            // Built anew on every call, so changes to Visible or to the list show up the next time
            // the grid asks.
            PropertyDescriptorCollection col = new PropertyDescriptorCollection(null);
            for (int i = 0; i < base.Count; i++)
            {

                // Null entries are skipped instead of producing a descriptor.
                if (this[i] != null)
                {
                    // If visible then property is constructed
                    if (this[i].Visible)
                    {
                        // Choosing the right descriptor of the parameter
                        Manager.Database.PropertyParameterDescriptor c = new Manager.Database.PropertyParameterDescriptor(this[i], attributes);
                        col.Add(c);
                    }
                }
            }
            return col;

        }
       

        public PropertyDescriptorCollection GetProperties()
        {
            // Unlike the overload above, this returns the reflected properties of the collection
            // itself, not the parameter descriptors.
            return TypeDescriptor.GetProperties(this, true);
        }
        public Object GetPropertyOwner(PropertyDescriptor pd)
        {
            // The collection is reported as the owner of every descriptor, including those built
            // for individual parameters.
            return this;
        }
        #endregion
    }
}

/*
 * Wraps a list for data binding and controls which properties of T a bound control sees, and under
 * what list name.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace Manager.Util
{
    public class TypedBindingList<T> : BindingList<T>, ITypedList
    {
        private IList<string> _properties;
        private string _name;

        public TypedBindingList(IList<T> list, string name) : base(list) { _name = name; }
        public TypedBindingList(IList<T> list, IList<string> properties, string name) : base(list)
        {
            _name = name;
            _properties = properties;
        }

        #region ITypedList Members

        /// <summary>
        /// Without a property list, all properties of T are returned. Otherwise only the named ones
        /// are returned, in list order, e.g. Name and Id yield those two columns. A name that T
        /// lacks leaves a null entry. listAccessors is ignored.
        /// </summary>
        public PropertyDescriptorCollection GetItemProperties(PropertyDescriptor[] listAccessors)
        {
            PropertyDescriptorCollection pds = TypeDescriptor.GetProperties(typeof(T));
            if (_properties == null)
                return pds;
            PropertyDescriptor[] pdCollection = new PropertyDescriptor[_properties.Count];
            int i = 0;
            foreach (string prop in _properties)
            {
                pdCollection[i++] = pds[prop];
            }
            return new PropertyDescriptorCollection(pdCollection);
        }

        public string GetListName(PropertyDescriptor[] listAccessors)
        {
            return _name;
        }

        #endregion
    }
}

/*
 * Presents one parameter as a property-grid entry, pairing its repository definition with the XML
 * element it belongs to. Name, Description, Type and Values are read through the definition and
 * fall back to an empty string or null when no definition is set. The current value lives only
 * here, and setting it raises PropertyChanged. Attributes turns the element's XML attributes into
 * caption/name pairs the first time it is read and keeps them. Visible, Category and Mutable
 * decide whether and how the owning collection shows the parameter.
 */
using System;
using System.Linq;
using System.ComponentModel;
using System.Xml.Linq;
using InterLayer.Common.CommonSimpleNodes;
using InterLayer.DBParameters.DataSets.DataBaseParameters;
using Manager.Database.StructureDefinition;
using Manager.Util;
using Manager.Database.StructureDefinition.Parameters;

namespace Manager.Database
{
    /// <summary>
    /// Klasa parametru wyswietlanego we wlasciwosciach
    /// </summary>
        public class PropertyParameter : INotifyPropertyChanged,IReferencedParameter
    {
        
        #region Private fields
        DataBaseParameter _BaseParameterDef;	// Definicja bazowa z repozytorium
        XElement _ParameterXMLElement;	// Referencja do elementu w strukturze

        object _PropertyValue;		// Wartosc jaka ma dzisiaj dany parametr

        /// <summary>
        /// Only stored and handed back here; nothing in this class reads it.
        /// </summary>
        SelectionFromFileAttributesObject _SelectionForFileObject;
        /// <summary>
        /// Cache filled on the first read of Attributes; null until then.
        /// </summary>
        CaptionNamePairCollection _PropertyAttributes;
        bool _Visible;

        // Grupa w jakiej jest parametr wyswietlany
        string _Category;
        #endregion
        public PropertyParameter()
        {
            // New parameters start visible, so the owning collection builds a descriptor for them
            // unless Visible is cleared.
            _Visible = true;
        }

        // Reszta funkcji waznych, dostepnych publicznie
        #region Public properties
        public DataBaseParameter ParameterDefinition
        {
            get { return _BaseParameterDef; }
            set { _BaseParameterDef = value; }
        }

        public XElement XMLElement
        {
            get { return _ParameterXMLElement; }
            set { _ParameterXMLElement = value; }
        }

        public object Value
        {
            get { return _PropertyValue; }
            // The event is raised on every assignment, even when the new value equals the old one.
            set { _PropertyValue = value;
                  OnNotificationTarget("Value");
            }
        }

        public SimpleNodes Values
        {
            get
            {
                // Null when no definition is attached, so callers must handle a missing list of
                // allowed values.
                return _BaseParameterDef==null?
                    null:_BaseParameterDef.Values;
            }
        }

        /// <summary>
        /// The parameter takes its value from another parameter.
        /// </summary>
        public Boolean HasReference
        {
            get
            {
                return _BaseParameterDef != null && _BaseParameterDef.ParameterPointer != null;
            }
        }

        public string Name
        {
            // Name comes from the definition's ToString(), while Description below uses the
            // definition's Name property.
            get { return _BaseParameterDef == null ? String.Empty : _BaseParameterDef.ToString(); }
        }

        public string Description
        {
            get { return _BaseParameterDef == null ? String.Empty : _BaseParameterDef.Name; }
        }

        /// <summary>
        /// Name of the value data type (text, date, time...).
        /// </summary>
        public string Type
        {
            get { return _BaseParameterDef == null || _BaseParameterDef.ValueDataType == null ? String.Empty : _BaseParameterDef.ValueDataType.Name; }
        }

        /// <summary>
        /// Defaults to true, so a parameter is editable unless a caller turns this off; IsReadOnly
        /// is its inverse.
        /// </summary>
        public bool Mutable { get; set; } = true;

        public bool IsReadOnly
        {
            get { return !Mutable; }
        }

        public bool IsBrowsable
        {
            get { return true; }
        }

        public SelectionFromFileAttributesObject SelectionFromFileObject
        {
            get { return _SelectionForFileObject; }
            set { _SelectionForFileObject = value; }
        }

        //Attributes added dynamically
        public Manager.Util.CaptionNamePairCollection Attributes
        {
            get
            {
                // Without an XML element there are no attributes, and the result is null rather
                // than an empty collection.
                if (_ParameterXMLElement!=null)
                {
                    if (_PropertyAttributes==null)
                    {
                        // Built once: later reads return this same collection, even if XMLElement
                        // is replaced afterwards. For example, an element with attributes a="1"
                        // and b="x" yields the pairs (a, "1") and (b, "x"), using local names
                        // without namespace.
                        _PropertyAttributes = new CaptionNamePairCollection();
                            foreach(XAttribute attribute in _ParameterXMLElement.Attributes())
                            {
                                     _PropertyAttributes.Add(
                                         new CaptionNamePair(attribute.Name.LocalName, attribute.Value)
                                           );   
                            }
                    }
                    return _PropertyAttributes;
                }
                else
                    return null;

            }
        }

        public Boolean Visible
        {
            get { return _Visible; }
            set { _Visible = value; }
        }

        public override string ToString()
        {
            // XName.ToString() gives "{namespace}local" when the element has a namespace,
            // otherwise just the local name.
            if (_ParameterXMLElement!=null)
            return _ParameterXMLElement.Name.ToString();
            return "";
        }

        public String Category
        {
            get { return _Category; }
            set { _Category = value; }
        }
 
        #endregion
        #region Events
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Only the Value setter calls this, so no other property change is announced.
        /// </summary>
        void OnNotificationTarget(string p)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(p));
        }

        #endregion
    }
}

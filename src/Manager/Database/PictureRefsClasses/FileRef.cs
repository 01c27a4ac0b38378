/*
 * Represents file references read from XML as a name plus a path, and holds them in a list. A
 * FileRef can come from an XmlReader, from explicit values, from a bare path whose name is derived
 * from it, or from an XElement whose text is the path. Only the XElement form remembers its source
 * element. FileRefCollection builds one FileRef per element, in order, and RemoveItem takes a
 * reference out of the list and, where there is one, out of the XML tree.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;
using Manager.Util;
using App.Holders;

namespace Manager.Database.PictureRefsClasses
{
    public class FileRef
    {
        #region fields

        private string _filePath;
        private string _name;
        private XElement _xElement;

        #endregion

        #region c'tor

        public FileRef (XmlReader xmlReader)
        {
            _name = xmlReader.GetAttribute (Constants.NameAttr);
            // ReadString consumes the element's text content, so the name attribute must be read
            // first, while the reader is still on the start tag.
            _filePath = xmlReader.ReadString ();
        }

        public FileRef(string _name, string _filePath)
        {
            this._name = _name;
            this._filePath = _filePath;
        }

        public FileRef(string filePath)
        {
            // Takes the text after the last occurrence of a separator string, then takes the name
            // after the first dot in that text. If either marker is absent, IndexOf returns -1 and
            // the added offsets decide where the substring starts.
            string tempName = filePath.Substring(filePath.LastIndexOf(StringTable.ReadString(3883)) + EmbeddedDataReader.ReadInt32(2792));
            Name = tempName.Substring(tempName.IndexOf(".") + EmbeddedDataReader.ReadInt32(2796));
            _filePath = filePath;
        }

        /// <summary>
        /// The element's text is passed on as the path, so the name is derived as in the path
        /// constructor.
        /// </summary>
        public FileRef (XElement el) : this (el.Value)
        {
            _xElement = el;
        }

        #endregion

        #region properties
        public string FilePath
        {
            get { return _filePath; }
            set { _filePath = value; }
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public XElement Xelement
        {
            get { return _xElement; }
            set { _xElement = value; }
        }

        #endregion
    }

    public class FileRefCollection : List <FileRef>
    {
        public FileRefCollection (IEnumerable <XElement> elements)
        {
            FileRef inst = null;

            foreach (XElement element in elements)
            {
                inst = new FileRef (element);
                this.Add (inst);
            }
        }

        public FileRefCollection() { }

        public void RemoveItem(FileRef item)
        {
            // Only references built by the XElement constructor are detached from their XML
            // parent. XElement.Remove throws if the element has no parent.
            if (item.Xelement != null)
                item.Xelement.Remove();
            bool result = this.Remove(item);
        }
    }
}

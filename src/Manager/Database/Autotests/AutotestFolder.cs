/*
 * Defines a folder node that groups autotests in a tree owned by an AutotestTemplate. A folder is
 * created either new, with a freshly generated Id, or from an XML node element. It points to its
 * parent only by an Id string, not by an object reference. ToXML writes the folder back out as an
 * AT_Node element tagged with LinkNodeType.Folder. DeepCopy produces a shallow clone that may
 * optionally get a new Id.
 */
using Manager.Util;
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using System.ComponentModel;

namespace Manager.Database.Autotests
{
    /// <summary>
    /// Папка для группирования автотестов в автотест
    /// </summary>
    public partial class AutotestFolder : IAutotestTreeListItem, INotifyPropertyChanged, IDisposable
    {
        /// <summary>
        /// private идентификатор папки
        /// </summary>
        private String _id;
        /// <summary>
        /// private идентификатор родителя
        /// </summary>
        private String _parentId;
        /// <summary>
        /// private имя папки 
        /// </summary>
        private String _name;  
        /// <summary>
        /// private Шаблон автотестов
        /// </summary>       
        private AutotestTemplate _autotestTemplate;

        #region Конструкторы
        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="name">Наименование папки</param>
        public AutotestFolder(AutotestTemplate template, String name, String parentId)
        {
            // A new folder always gets a fresh Id from IdGenerator; the parent is linked only
            // through the parentId string passed in.
            Name = name;
            Id = IdGenerator.CreateUniqueId();
            ParentId = parentId;
            AutotestTemplate = template;
        }

        /// <summary>
        /// Конструктор
        /// </summary>
        public AutotestFolder(AutotestTemplate template, XElement folder)
        {
            // Element() returns null for a missing child, so if the Id, Name or ParentID element
            // is absent, reading .Value throws a NullReferenceException.
            Id = folder.Element(Util.MStructure.Id.Str()).Value;
            Name = folder.Element(Util.MStructure.Name.Str()).Value;
            ParentId = folder.Element(Util.MStructure.ParentID.Str()).Value;
            AutotestTemplate = template;
        }
        #endregion

        #region Свойства
        /// <summary>
        /// Идентификатор папки
        /// </summary>
        public String Id
        {
            get { return _id; }

            set { _id = value; }
        }
        /// <summary>
        /// идентификатор родителя
        /// </summary>
        public String ParentId
        {
            get { return _parentId; }
            set { _parentId = value; }
        }
        /// <summary>
        /// Имя папки
        /// </summary>
        public String Name
        {
            get { return _name; }
            set { _name = value; }
        }
        /// <summary>
        /// Шаблон автотестов
        /// </summary>
        public AutotestTemplate AutotestTemplate
        {
            get { return _autotestTemplate; }
            private set { _autotestTemplate = value; }
        }
        #endregion

        /// <summary>
        /// Получить глубокую копию 
        /// </summary>
        public IAutotestTreeListItem DeepCopy(Boolean createUniqueId = false)
        {
            // MemberwiseClone is shallow, so the copy shares the same AutotestTemplate reference
            // and also copies the PropertyChanged delegate field, which carries the original's
            // subscribers over.
            AutotestFolder folder = (AutotestFolder)this.MemberwiseClone();
            if (createUniqueId)
            {
                // When createUniqueId is false, the copy keeps the original Id. With either
                // setting it keeps ParentId, so it sits under the same parent.
                folder.Id = IdGenerator.CreateUniqueId();
            }
            folder.Name = this.Name;
            return folder;
        }

        /// <summary>
        /// Освобождение занятых объектом ресурсов
        /// </summary>
        public void Dispose()
        {
            // Only the reference to the template is dropped; the template itself is not disposed,
            // and AutotestTemplate reads null afterwards.
            if (AutotestTemplate != null)
            {
                AutotestTemplate = null;
            }
        }

        /// <summary>
        /// Создать представление узла в виде XML
        /// </summary>
        public XElement ToXML()
        {
            XElement folder = new XElement(Util.MStructure.AT_Node.Str());

            folder.SetElementValue(Util.MStructure.Id.Str(), this.Id);
            // SetElementValue with a null value adds no element, so a folder whose ParentId is
            // null is written without a parent element.
            folder.SetElementValue(Util.MStructure.AT_Type.Str(), LinkNodeType.Folder);
            folder.SetElementValue(Util.MStructure.Name.Str(), this.Name);
            folder.SetElementValue(Util.MStructure.AT_ParentId.Str(), this.ParentId);

            

            return folder;
        }

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;
        private void OnPropertyChanged(String propertyname)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyname));
            }

        }
        #endregion
    }
}

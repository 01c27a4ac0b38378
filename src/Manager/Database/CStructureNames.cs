/*
 * Keeps an in-memory map from integer ids to custom structure names, loaded lazily from an XML
 * file in the application data folder on first read of DefaultStructureNames. SetCustomName and
 * EraseCustomStructureNames change only that map. SaveCustomStructureNames rewrites the file's
 * CustomNames element from the map, reusing the document kept from loading. GetName prefers a
 * non-empty custom name and otherwise falls back to the text of the base object with that id. The
 * public members log errors rather than throw them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.IO;
using System.Xml.Serialization;
using AppUtility;
using Manager.AppUtility;
using Manager.Util;

namespace Manager.Database
{
    /// <summary>
    /// Clase 'static'. Mantiene una referencia a los nombres de estructura por defecto
    /// </summary>
    public static class CStructureNames
    {
        private const string ROOT_ELEMENT = "Lists";
        private const string SUBELEMENT = "CustomNames";
        private const string SUBELEMENT2 = "CustomStructureName";
        /// <summary>
        /// Null until the first read of DefaultStructureNames. Once it is set, even to an empty map
        /// after a failed load, the file is not read again.
        /// </summary>
        private static Dictionary<int, string> _defaultStructures;
        private static string fileName = System.IO.Path.Combine(Constants.ApplicationDataFolder, Constants.CustomStructureNamesFile);
        /// <summary>
        /// Root element kept between loading and saving, so a save rewrites the same tree that was
        /// read.
        /// </summary>
        private static XElement _document = null;

        /// <summary>
        /// Devuelve una referencia a la lista de nombres de estructura por defecto
        /// </summary>
        public static Dictionary<int, string> DefaultStructureNames
        {
            get
            {
                try
                {
                    if (_defaultStructures == null)
                    {
                        LoadCustomStructureNames();
                    }
                }
                catch (Exception ex)
                {
                    LogHelper.Log("CStructureNames.DefaultStructureNames:", ex);
                }
                return _defaultStructures;
            }
        }

        private static void LoadCustomStructureNames()
        {
            // Assigned before the file is read, so if parsing throws, the getter still returns
            // this empty map.
            _defaultStructures = new Dictionary<int, string>();

            try
            {
                if (System.IO.File.Exists(fileName))
                {
                    _document = XElement.Load(fileName);

                    if (null != _document.Element(SUBELEMENT))
                    {
                        // Each CustomStructureName child needs an integer Id and a Value
                        // attribute. A missing attribute, a non-numeric Id or a repeated Id
                        // throws, and the getter logs it.
                        _defaultStructures = _document.Element(SUBELEMENT).Elements(SUBELEMENT2).ToDictionary(d => int.Parse(d.Attribute("Id").Value),
                                                                                                             d => d.Attribute("Value").Value);
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
        
        public static void SaveCustomStructureNames()
        {
            try
            {
                if (!File.Exists(fileName))
                {
                    DirectoryInfo di = Directory.CreateDirectory(Path.GetDirectoryName(fileName));
                    // With no file yet, a new tree is built: Lists with an empty CustomNames
                    // child.
                    _document = new XElement(ROOT_ELEMENT, new XElement(SUBELEMENT, ""));
                }

                if (_document.Element(SUBELEMENT) == null)
                {
                    _document.Add(new XElement(SUBELEMENT, new XAttribute(MStructure.Id.ToString(), 0)));
                }

                var customNames = _document.Element(SUBELEMENT);

                // RemoveNodes drops the child elements but keeps any attributes on CustomNames, so
                // the file ends up holding exactly the entries of the current map.
                customNames.RemoveNodes();

                foreach (var customName in DefaultStructureNames.Select(i => new XElement(SUBELEMENT2,
                                                                                     new XAttribute("Id", i.Key),
                                                                                     new XAttribute("Value", i.Value))))
                {
                    customNames.Add(customName);
                }
                _document.Save(fileName);
            }
            catch (Exception ex)
            {
                LogHelper.Log("CStructureNames.SaveCustomStructureNames:", ex);
            }
        }
        
        public static string GetName(int id)
        {
            string structureName = "";

            try
            {
                // For example, id 7 stored with "" (as after erasing) leaves structureName empty,
                // so the base-object lookup below supplies the name.
                if (DefaultStructureNames.Any(i => i.Key == id))
                {
                    KeyValuePair<int, string> entry = DefaultStructureNames.FirstOrDefault(i => i.Key == id);

                    structureName = entry.Value;
                }

                //Si el identificador no tiene nombre personalizado, devolvemos el nombre del tipo de estructura
                if (String.IsNullOrEmpty(structureName))
                {
                    var baseObject = InterLayer.InterLayer.IntLayer.DbBaseObjects.GetById(id);
                    // Returns null when no base object has this id.
                    return baseObject == null ? null : baseObject.ToString();
                }

                return structureName;
            }
            catch (Exception ex)
            {
                LogHelper.Log("CStructureNames.GetName", ex);
                // On an exception, the custom name found so far, or "", is returned.
                return structureName;
            }
        }

        /// <summary>
        /// Añade o actualiza un nombre de estructura
        /// </summary>
        /// <param name="id"></param>
        /// <param name="value"></param>
        public static void SetCustomName(int id, string value)
        {
            try
            {
                if (DefaultStructureNames.Any(i => i.Key == id))
                {
                    // Changes stay in memory until SaveCustomStructureNames is called.
                    DefaultStructureNames[id] = value;
                }
                else
                {
                    DefaultStructureNames.Add(id, value);
                }
            }
            catch (Exception ex)
            {
                LogHelper.Log("CStructureNames.SetCustomName", ex);
            }
        }

        /// <summary>
        /// Limpia los valores de los nombres de estructura.
        /// </summary>
        public static void EraseCustomStructureNames()
        {
            try
            {
                // Keys are copied to a list so values can be reassigned while looping. Entries are
                // kept with empty values rather than removed, so the saved file still lists each
                // id and GetName falls back to base-object names.
                foreach (var id in DefaultStructureNames.Keys.ToList())
                {
                    DefaultStructureNames[id] = "";
                }
                SaveCustomStructureNames();
            }
            catch (Exception ex)
            {
                LogHelper.Log("CStructureNames.EraseCustomStructureNames", ex);
            }
        }
    }
}

using System.Xml.Serialization;

namespace Manager.Database
{
    /// <summary>
    /// Tipo para serializar nombres de estructura personalizados.
    /// </summary>
    public class DefaultStructureName
    {
        private int _id;
        private string _value;

        /// <summary>
        /// Identificador del nombre de estructura personalizado.
        /// </summary>
        [XmlAttribute]
        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// Valor por defecto del nombre de estructura
        /// </summary>
        [XmlAttribute]
        public string Value
        {
            get { return _value; }
            set { _value = value; }
        }
    }
}

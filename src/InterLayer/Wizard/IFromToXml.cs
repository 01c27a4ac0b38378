using System.Xml.Linq;

// This one is declared as the internal, because it is used for supporting classes on the lowest level, and there is no need for exposing it upper.

namespace InterLayer.Wizard
{
    internal interface IFromToXml<T>
    {
        XElement ToXml();

        T FromXml(XElement xElement);
    }
}

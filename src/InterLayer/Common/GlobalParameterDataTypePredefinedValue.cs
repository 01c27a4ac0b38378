/*
 * Holds a serializable name, id and enum value that are set once through the constructor and
 * cannot be changed from outside.
 */
using System;

namespace InterLayer.Common
{
    [Serializable]
    public class GlobalParameterDataTypePredefinedValue
    {
        public string Name { get; private set; }
        public int Id { get; private set; }
        public int EnumValue { get; private set; }

        public GlobalParameterDataTypePredefinedValue(string name, int id, int enumVal)
        {
            Name = name;
            Id = id;
            EnumValue = enumVal;
        }
    }
}

using System;

namespace InterLayer.BaseClasses
{
    public static class EnumToString
    {
        public static string ToFormated(this ParameterType dataIn)
        {
            String tmp = String.Empty;
            switch (dataIn)
            {
                case ParameterType.BaseParameter: tmp ="DataBase parameter";
                    break;
                case ParameterType.MeasurmentParameter: tmp = "Measurment parameter";
                    break;
                case ParameterType.WizardParameter: tmp = "Wizard parameter";
                    break;
            }
            return tmp;
        }
    }
}

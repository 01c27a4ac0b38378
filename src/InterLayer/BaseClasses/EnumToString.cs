/*
 * Gives each ParameterType value a readable label through an extension method.
 */
using System;

namespace InterLayer.BaseClasses
{
    public static class EnumToString
    {
        public static string ToFormated(this ParameterType dataIn)
        {
            String text = String.Empty;
            switch (dataIn)
            {
                case ParameterType.BaseParameter: text ="DataBase parameter";
                    break;
                case ParameterType.MeasurmentParameter: text = "Measurment parameter";
                    break;
                case ParameterType.WizardParameter: text = "Wizard parameter";
                    break;
            }
            // A value that matches no case returns String.Empty.
            return text;
        }
    }
}

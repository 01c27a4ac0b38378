using System.Xml.Linq;

namespace Manager.Database.Autotests
{
    /// <summary>
    /// Writes a step of an autotest: its element and its uBasic code.
    /// </summary>
    internal static class StepAdapter
    {
        public static XElement ToXML(IATStep step, int index)
        {
            return step.ToXML(index);
        }

        public static string ToString(IATStep step, int index)
        {
            return step.ToUBasicCode(index);
        }

        public static string ToString(IATStep step)
        {
            return step.Name;
        }
    }

    /// <summary>
    /// The lines around the uBasic code of an autotest: the variables at its start, the end of
    /// each step's loop.
    /// </summary>
    internal static class StructureCommon
    {
        public const string XML_HEADER = AutotestDataDisplay.UBasicStartLines;
        public const string XML_FOOTER = AutotestDataDisplay.UBasicEndStep;
    }
}

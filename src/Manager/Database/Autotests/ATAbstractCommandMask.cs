/*
 * Wraps an XML command element and, on construction, builds the concrete command object it
 * describes, exposing it through ICommand. The command type is read from an attribute, or from a
 * child element when the attribute is absent, and parsed into CommandType. Control and command
 * types each map to their own conversion extension. Measurements are further split by whether the
 * Measurements child holds a Measurement or an InspectionTest element.
 */
using System;
using Manager.Util;
using System.Xml.Linq;
using Manager.Database.AutotestDef;

namespace Manager.Database.Autotests
{
    public class ATAbstractCommandMask
    {
        public ATAbstractCommandMask(XElement xCommand)
        {
            xML = xCommand;
            Load_Command_File(xCommand);
        }

        private IATCommand iCommand;

        public IATCommand ICommand
        {
            get { return iCommand; }
            set { iCommand = value; }
        }

        private XElement xML;

        private void Load_Command_File(System.Xml.Linq.XElement xCommand)
        {


            CommandType ct;

                // If neither the attribute nor the element is present, or the text doesn't parse,
                // no branch runs and ICommand stays null.
                if (Enum.TryParse<CommandType>((string)xCommand.Attribute(MStructure.AT_CommandType.ToString()) ?? (string)xCommand.Element(MStructure.AT_CommandType.ToString()), out ct))
                {
                    switch (ct)
                    {
                        case CommandType.control:
                            ICommand = xCommand.ToATCFlowCommand();
                            break;

                        case CommandType.command:
                            ICommand = xCommand.ToATCCommand();
                            break;

                        case CommandType.measurement:
                            if (xCommand.Element(MStructure.Measurements.ToString()).Element(MStructure.Measurement.ToString()) != null)
                            {
                                ICommand = xCommand.ToATCMeasCommand();
                            }
                            else if (xCommand.Element(MStructure.Measurements.ToString()).Element(MStructure.InspectionTest.ToString()) != null)
                            {
                                ICommand = xCommand.ToATCITUCommand();
                            }
                            // When the Measurements child has neither a Measurement nor an
                            // InspectionTest element, ICommand is left unset.
                            break;
                    }
                }
        }
    }
}

using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;

namespace Manager.Util
{
    /// <summary>
    /// The serial ports of the computer, by name.
    /// </summary>
    public static class MSerialPorts
    {
        public static List<string> GetSerialPortNames()
        {
            return SerialPort.GetPortNames().Distinct().OrderBy(x => x, StringComparer.OrdinalIgnoreCase).ToList();
        }
    }

    /// <summary>
    /// The serial ports offered for selection.
    /// </summary>
    public static class SPorts
    {
        /// <summary>
        /// A serial port: Name opens it, Caption shows it.
        /// </summary>
        public class Port
        {
            public string Name { get; private set; }
            public string Caption { get; private set; }

            /// <summary>
            /// The name as the port is opened with.
            /// </summary>
            public string SpecialName
            {
                get { return Name; }
            }

            public Port(string name)
            {
                Name = name;
                Caption = name;
            }

            public override string ToString()
            {
                return Caption;
            }
        }

        /// <summary>
        /// The ports present now; read anew on every call.
        /// </summary>
        public static List<Port> AvailablePorts
        {
            get { return MSerialPorts.GetSerialPortNames().Select(x => new Port(x)).ToList(); }
        }
    }
}

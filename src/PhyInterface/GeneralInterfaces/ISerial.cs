/*
 * Declares the serial-port operations for an instrument: checking it is ready on a given port and
 * speed, reading its info, ending communication and releasing the port.
 */
using PhyInterface.BaseStructures;

namespace PhyInterface.GeneralInterfaces
{
    public interface ISerial
    {
        bool IsInstrumentReady(string defaultComPort, int defaultSpeed, int? bluetoothLagOnConnect, int communicationRetryMultiplier = 6);
        bool DisposeComPort();
        StructureInstrument ReadInstrumentInfo();
        bool ExitCommunication();

    }
}

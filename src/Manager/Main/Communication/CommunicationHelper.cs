using System;
using System.IO.Ports;
using Manager.Util;
using PhyInterface.Aggregator;
using PhyInterface.BaseStructures;

namespace Manager.Main.Communication
{
  static public class CommunicationHelper
  {
    /// <summary>
    /// Find Serial port that is connected to the aggregator
    /// </summary>
    /// <returns>COM name</returns>
    public static String FindConnectedPort(int speed, int? btLag)
    {
      StructureInstrument deviceData;
      foreach (String serialPortName in MSerialPorts.GetSerialPortNames())
      {
        using (AggregatorInterface aggregatorInterface = new AggregatorInterface(serialPortName, speed, btLag))
        {
          //set the port
          aggregatorInterface.AggregatorSettings.SavedSerialPortName = serialPortName;

          //set the speed
          aggregatorInterface.AggregatorSettings.SavedSerialPortSpeed = speed;
          // reinit aggregator interface
          aggregatorInterface.ChangeSerialPortValues(aggregatorInterface.AggregatorSettings.SavedSerialPortName, aggregatorInterface.AggregatorSettings.SavedSerialPortSpeed, true);

          aggregatorInterface.AggregatorSettings.Serialize(aggregatorInterface.SerialPort);

          if (aggregatorInterface.IsInstrumentOnLineAndCompatible(out deviceData, 6) == AggregatorInterface.InstrumentState.Compatible)//If the desired instrument is connected...
          {
            aggregatorInterface.SaveAggregatorSettings();//use this speed and the port
            return serialPortName;
          }
        }

      }
      return ""; //no instruments connected
    }
  }
}

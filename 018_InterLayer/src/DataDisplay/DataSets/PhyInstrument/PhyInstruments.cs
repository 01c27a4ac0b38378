using InterLayer;
using InterLayer.BaseClasses;


namespace DataDisplay.DataSets.PhyInstrument
{
    public class PhyInstruments : DataSetsBaseList<global::DataDisplay.DataSets.PhyInstrument.PhyInstrument, PhyInstruments>
    {
    }
}

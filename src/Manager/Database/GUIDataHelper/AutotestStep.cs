/*
 * Holds one autotest step for the GUI as four plain get/set properties over private fields: an id,
 * an integer order, a name and an ObjectFunctionViewData function. Nothing is checked, so null
 * names, null functions or duplicate orders pass through unchanged.
 */
using Manager.Util;
using ResourceDealer.Properties;
using InterLayer.Common;
using Manager.Database;
using InterLayer.Measurements.DataSets;
using Manager.Database.Interfaces;

namespace Manager.Database.GUIDataHelper

{
    public class AutotestStep
    {
        private string id;
        private int order;
        private string name;
        private ObjectFunctionViewData function;

        public AutotestStep()
        {
        }

        public string Id
        {
            get { return id; }
            set { id = value; }
        }

        public int Order
        {
            get { return order; }
            set { order = value; }
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public ObjectFunctionViewData Function
        {
            get { return function; }
            set { function = value; }
        }
    }
}

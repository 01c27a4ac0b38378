using System;
using System.Collections.Generic;
using System.Linq;
using Manager.AppUtility;

namespace WData
{
    [Serializable]
    public class WizardDataCondition
    {
        [Serializable]
        public class RowDataCondition
        {
            private int functionID;
            /// <summary>
            /// ConditionalParameter of Condition
            /// </summary>
            private ConditionalParameter conditionalParameter;
            /// <summary>
            /// Output of Condition
            /// </summary>
            private WizardDataConditionOutput outputType;

            public int FunctionID
            {
                get { return functionID; }
                set { functionID = value; }
            }

            public ConditionalParameter ConditionalParameter
            {
                get { return conditionalParameter; }
                set { conditionalParameter = value; }
            }

            public WizardDataConditionOutput OutputType
            {
                get { return outputType; }
                set { outputType = value; }
            }


        }

        [Serializable]
        public class ConditionalParameter
        {
            public int ParameterId { get; set; }
            public string ParameterValue { get; set; }

            public ConditionalParameter(int id, string value)
            {
                ParameterId = id;
                ParameterValue = value;
            }
        }


        [Serializable]
        public class WizardDataConditionOutput
        {
            /// <summary>
            /// Id of an outpt to store the measurement data.
            /// </summary>
            public int OutputId { get; set; }

            /// <summary>
            /// Type of outpt to store the measurement data.
            /// </summary>
            public MeasurementType SearchingType { get; set; }

            /// <summary>
            /// Measurement data results from the Measuring function.
            /// </summary>
            private object measurementResult;

            /// <summary>
            /// Constructor for an Condition output when we want to store a result in an output.
            /// </summary>
            public WizardDataConditionOutput(int outputId, MeasurementType measurementType)
            {
                OutputId = outputId;
                SearchingType = measurementType;
            }

            /// <summary>
            /// Constructor for an Condition output when we want to not store the result 
            /// in outputs and just pass it to the next function.
            /// </summary>
            public WizardDataConditionOutput(object measurementResult)
            {
                this.measurementResult = measurementResult;
            }

        
        }

        [Serializable]
        public class RowDataCondtionCollection : List<RowDataCondition>
        {

        }
    }
}

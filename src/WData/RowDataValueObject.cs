using System;
using Manager.AppUtility;
using Manager.Database.Interfaces;

namespace WData
{
    /// <summary>
    /// One measurement's value pulled from the project tree for a report: the function (measurement)
    /// id, the parameter and result ids asked for and the values found under them.
    /// </summary>
    public class RowDataValueObject
    {
        public RowDataValueObject()
        {
        }

        public int FunctionId { get; set; }

        public int? ParameterId { get; set; }

        public int? ResultId { get; set; }

        public int? AdditionParameterId { get; set; }

        public int? AdditionResultId { get; set; }

        /// <summary>
        /// The measurement node the values were read from.
        /// </summary>
        public ITreeViewData Measurement { get; set; }

        public string ParameterValue { get; set; }

        public string AdditionParameterValue { get; set; }

        public string AditionalParameterValue
        {
            get { return AdditionParameterValue; }
            set { AdditionParameterValue = value; }
        }

        public string ResultValue { get; set; }

        public string AditionResultValue { get; set; }

        public string AdditionResultValue
        {
            get { return AditionResultValue; }
            set { AditionResultValue = value; }
        }

        public Status Status { get; set; }

        public void SetValue(string parameterValue)
        {
            ParameterValue = parameterValue;
        }

        public void SetAdditionValue(string parameterValue)
        {
            AdditionParameterValue = parameterValue;
        }

        public override string ToString()
        {
            return ResultValue ?? ParameterValue ?? String.Empty;
        }
    }
}

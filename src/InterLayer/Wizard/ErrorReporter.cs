/*
 * Collects the differences found when a wizard parameter is checked against a database parameter
 * and turns them into a readable text report. Each ErrorReporter is an immutable record that is
 * filled only through its constructor. ErrorReporterList is an ordinary list of these records
 * whose ToString writes one line per record, in list order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace InterLayer.Wizard
{
    /// <summary>
    /// List of errors returned when the wizard parameter is checked with DataBaseparameter
    /// </summary>
    public class ErrorReporterList : List<ErrorReporter>
    {
        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();
            // Each record becomes one line. For example, id 5, name "Speed", error type X and no
            // description give "Parameter Id:5 Name:Speed Type :X " followed by a newline. An
            // empty list yields an empty string.
            foreach (ErrorReporter er in this)
            {
                builder.AppendFormat("Parameter Id:{0} ", er.ParamId);
                builder.AppendFormat("Name:{0} ", er.ParamName);
                builder.AppendFormat("Type :{0} ", er.ErrorType);
                // The Description part is written only when the text is non-null and non-empty, so
                // the default null description leaves it out.
                if (!string.IsNullOrEmpty(er.Description))
                {
                    builder.AppendFormat("Description:{0} ", er.Description);
                }
                builder.Append(Environment.NewLine);
            }
            return builder.ToString();
        }
    }
    public class ErrorReporter
    {
        /// <summary>
        /// id checked data base parameter
        /// </summary>
        public int ParamId { get; private set; }
        /// <summary>
        /// name of checked parameter
        /// </summary>
        public string ParamName { get; private set; }
        /// <summary>
        /// Error type, differences found?
        /// </summary>
        public WizardReportErrorType ErrorType { get; private set; }
        /// <summary>
        /// description
        /// </summary>
        public string Description { get; private set; }
        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="paramId"></param>
        /// <param name="name"></param>
        /// <param name="errorType"></param>
        /// <param name="description"></param>
        public ErrorReporter(int paramId, string name, WizardReportErrorType errorType, string description = null)
        {
            // All properties have private setters, so these values are fixed once the record is
            // created.
            ParamId = paramId;
            ParamName = name;
            ErrorType = errorType;
            Description = description;
        }
    }    
}

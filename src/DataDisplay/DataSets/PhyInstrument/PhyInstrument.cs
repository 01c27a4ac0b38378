/*
 * Represents a named item in a parent/child data set and displays as its Name. IsSavable returns a
 * collection of save errors, which holds one error when Name fails the ANSI-only character check
 * and is empty otherwise.
 */
using System;
using InterLayer;
using InterLayer.BaseClasses;
using InterLayer.Common.Errors;
using SmartHelpers;

namespace DataDisplay.DataSets.PhyInstrument
{
    public class PhyInstrument : DataSetsBaseObject<PhyInstrument>
    {
        public PhyInstrument(int id, String name) : base(id, name) { }
        public PhyInstrument(int id, String name, PhyInstrument parrent) : base(id, name, parrent) { }

        public override string ToString()
        {
            return Name;
        }

        public override InterLayer.Common.Errors.SavableErrors IsSavable()
        {
            SavableErrors errors = new SavableErrors();

            if (SmartHelpers.RegexMatch.TextContainsOnlyAnsiCcharachters(Name) == false)
            {
                // The error reuses the ParameterBase labels and records this item's Id, so the
                // failing item can be found.
                errors.Add(new SavableError("ParameterBase", "ParameterBase", this.Id, -1, SavableErrorEnum.WrongValue, "Text (Name) contains illegal chars!"));
            }

            return errors;
        }
    }
}

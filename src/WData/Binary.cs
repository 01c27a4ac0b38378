/*
 * Turns measurement results into key/value rows for a wizard, and can also read a row from an XML
 * element. For each call, WizardRowDataCollection scans a set of RowDataValueObject items, keeps
 * the one its status rule ranks worst in the field value, and appends one row holding that item's
 * ResultValue. AddMaxResult and AddMinResult clear that field before the shared AddResult scan,
 * while AddWorstResult starts from whatever the field already holds. A row is added only when some
 * item was chosen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using InterLayer.Measurements.DataSets.Result;
using InterLayer.Wizard.WizardParameters;
using Manager.Database.Rules;

namespace WData
{
    public class WizardRowCollection : List<WizardRow>
    {
        public WizardRowCollection() { }
    }
    public class WizardRowData
    {
        /// <summary>
        /// Initializes a new instance of the WizardRowData class.
        /// </summary>
        public WizardRowData(XElement xElt)
        {
            // A null element leaves Key and RowDataValue null, as with the parameterless
            // constructor.
            if (xElt != null)
            {
                Key = xElt.Attribute(WizardXml.attrKey).Value;
                // XElement.Value joins all descendant text, so nested elements contribute their
                // text too.
                RowDataValue = xElt.Value;
            }
        }
        /// <summary>
        /// Initializes a new instance of the WizardRowData class.
        /// </summary>
        public WizardRowData()
        { }

        public string Key { get; set; }

        public string RowDataValue { get; set; }
    }
    public class WizardRowDataCollection : List<WizardRowData>
    {
        /// <summary>
        /// Holds the current worst item and is shared by all the Add methods, so it persists
        /// between calls.
        /// </summary>
        private RowDataValueObject value;
        /// <summary>
        /// Initializes a new instance of the WizardRowDataCollection class.
        /// </summary>
        public WizardRowDataCollection()
        { }

        public void AddWorstResult(string wizardParameter, IEnumerable<RowDataValueObject> items)
        {

            int nKey = 0;
            // The minimum rule applies unless the first item's limits supply a comparer.
            IStatusRule statusRuler = StatusFactory.Instance.GetMinRule();
            foreach (var item in items) {
                var current = item;
                // Only the first item, where nKey is 0, can set the starting candidate and the
                // rule; later items are only compared.
                if (nKey == 0)
	            {
                    Nullable<int> id = current.ResultId;
                    if (id != null)
                    {

                        value = current;
                        var collResult = InterLayer.InterLayer.IntLayer.Measurements.GetById(current.FunctionId).GetLimitsWithResultId(id.Value);
                        if (collResult.Count != 0)
	                    {
                            // The rule comes from the comparer of the first limit returned for
                            // that result.
                            statusRuler = StatusFactory.Instance.GetRule(collResult[0].Comparer);
	                    }
                    }
	            }
                // An item replaces the candidate when the rule ranks it worse, so with one item
                // that item is chosen.
                if (value == null || statusRuler.CompareResults(current.ResultValue, value.ResultValue) == ResultComparison.IsWorse)
                {
                    value = current;
                }
                nKey += 1;
            }
            if (value != null)
            {
                WizardRowData row = new WizardRowData();
                row.Key = wizardParameter;
                row.RowDataValue = value.ResultValue;
                this.Add(row);
            }
        }

        public void AddMaxResult(WizardParameter wizardParameter, IEnumerable<RowDataValueObject> items)
        {
            value = null;
            this.AddResult(wizardParameter.Id.ToString(), items, StatusFactory.Instance.GetMaxRule());
        }

        public void AddMinResult(WizardParameter wizardParameter, IEnumerable<RowDataValueObject> items)
        {
            value = null;

            this.AddResult(wizardParameter.Id.ToString(), items, StatusFactory.Instance.GetMinRule());

        }

        private void AddResult(string key, IEnumerable<RowDataValueObject> items, IStatusRule statusRuler)
        {
            foreach (var item in items)
            {
                // The first item fills an empty candidate; each later one replaces it only when
                // ranked worse.
                if (value == null || statusRuler.CompareResults(item.ResultValue, value.ResultValue) == ResultComparison.IsWorse)
                    value = item;
            }
            if (value != null)
            {
                WizardRowData row = new WizardRowData();
                row.Key = key;
                row.RowDataValue = value.ResultValue;
                this.Add(row);
            }

        }
    }
}

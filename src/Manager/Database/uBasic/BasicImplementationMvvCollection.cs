/*
 * Resolves rule operands to values and acts on them against one ObjectFunctionViewData collection
 * of named fields. Every operation passes its string operands through a prefix dispatch: '@' marks
 * a literal, '+' or '-' a signed number, '$' a result register held in _resultsMap, and '&', '#'
 * or '%' a field found by exact name. Comparisons and tolerance checks read values through
 * getObjectValueBuString and return 1 for pass and 2 for fail. member_set, multiply and divide
 * write back into either a field or a register. The registers live as long as the instance, so a
 * value stored by one call is seen by later calls on the same object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Manager.Database.GUIDataHelper;
using basic;
using basic.Interface;
using Manager.Database.Interfaces;
using Manager.Util;
using InterLayer.Common.Statuses;

namespace Manager.Database.uBasic
{
    public class BasicImplementationMvvCollection : BasicInterlayerInterface, PrintInterface
    {
        /// <summary>
        /// Fields are always found with FirstOrDefault on an exact, case-sensitive Name match, so
        /// when two fields share a name only the first one is ever read or written.
        /// </summary>
        private ObjectFunctionViewData _mvvColl = null;
        /// <summary>
        /// Result registers, keyed by '$' plus a number. Only the keys created in the constructor
        /// exist, and each holds null until member_set, multiply or divide stores into it.
        /// </summary>
        private Dictionary<String, Object> _resultsMap = new Dictionary<string, object>();

        public BasicImplementationMvvCollection(ObjectFunctionViewData mvvColl)
        {
            _mvvColl = mvvColl;

            // Creates the keys "$44", "$48", … "$416" (94 registers, step 4). Any other '$' name
            // has no key, so reading it through the indexer throws KeyNotFoundException.
            for (int i = 44; i < 420; i += 4)
            {
                _resultsMap.Add("$" + i, null);
            }


        }

        public ObjectFunctionViewData FunctionObject
        {
            get { return _mvvColl; }
            set { _mvvColl = value; }
        }

        #region Implementation of BasicInterlayerInterface

        public virtual Int32 FunctionId()
        {
            // Convert.ToInt32 accepts a number or a numeric string in FID and throws
            // FormatException if the text does not parse.
            return (Convert.ToInt32(_mvvColl.FID));
        }

        public virtual Int32 instrument()
        {
            return 0;
        }

        /// <summary>
        /// Turns one operand into its value by its first character. Null or empty input, or an
        /// unrecognised prefix, comes back unchanged and is used as a literal.
        /// </summary>
        private Object getObjectValueBuString(String member1)
        {
            if (!String.IsNullOrEmpty(member1))
            {
                switch (member1[0])
                {
                    case '@':
                        // Removes every '@', not just the leading one, so "@a@b" becomes "ab".
                        return member1.Replace("@", "");
                    case '+':
                    case '-':
                        return member1;
                    case '$':
                        // A register that was never set returns null here.
                        return _resultsMap[member1];
                    case '&':
                    case '#':
                    case '%':
                        IMeasurementViewValue m = _mvvColl.FirstOrDefault(f => f.Name.Equals(member1));
                        if (m != null)
                        {
                            Object o = m.Value;
                            // A StoredValue is unwrapped to its inner Value, and a CaptionNamePair
                            // yields its Name, so comparisons see plain data rather than the
                            // wrapper.
                            if (o is StoredValue)
                            {
                                return ((m.Value as StoredValue).Value);
                            }
                            else
                            {
                                if (o is CaptionNamePair)
                                {
                                    return (o as CaptionNamePair).Name;
                                }
                                else
                                {
                                    return m.Value;
                                }
                            }
                        }
                        // When no field has that name the name itself is returned, so a missing
                        // "#X" is compared as the text "#X".
                        return member1;
                }
            }
            return member1;
        }


        /// <summary>
        /// Returns 1 when the relation holds and 2 when it does not. Only the five listed operators
        /// are accepted; any other returns INFO.NULL_OPERATOR_NOT_EXECUTEABLE after logging, even
        /// though both operands have already been resolved.
        /// </summary>
        public virtual Int32? compare(String member1, String @operator, String member2)
        {
            String obMem1 = Convert.ToString(getObjectValueBuString(member1));
            String obMem2 = Convert.ToString(getObjectValueBuString(member2));

            if (!(@operator.Equals("<") || @operator.Equals(">") || @operator.Equals("==") || @operator.Equals("<=") || @operator.Equals(">=")))
            {
                ERROR_LOG("compare failed on no number " + @operator);
                return INFO.NULL_OPERATOR_NOT_EXECUTEABLE;
            }

            Double o1;
            Double o2;

            // Numeric comparison is used only when both sides parse as Double in the current
            // culture. For example, "10" < "9.5" gives CompareTo = 1 and so returns 2.
            if (Double.TryParse(obMem1, out o1) && Double.TryParse(obMem2, out o2))
            {
                return (compareValueToValueCore(@operator, o1, o2));
            }

            // If either side is not numeric, the texts are compared ordinally with the same
            // operator: "A" < "B" returns 1 and "A" == "B" returns 2.
            return (compareValueToValueTrueFalse(obMem1, @operator, obMem2));

        }

        private static Int32? compareValueToValueCore(String compareType, Double member1, Double member2)
        {

            // Double.CompareTo orders NaN below every number and equal to itself, so NaN == NaN
            // returns 1 here, unlike the == operator on doubles.
            Int32 t = ((member1.CompareTo(member2)));
            if (compareType.Equals("<"))
            {
                if (t < 0)
                {
                    return 1;
                }
                else
                {
                    return 2;
                }
            }

            if (compareType.Equals("=="))
            {
                if (t == 0)
                {
                    return 1;
                }
                else
                {
                    return 2;
                }
            }

            if (compareType.Equals(">"))
            {
                if (t > 0)
                {
                    return 1;
                }
                else
                {
                    return 2;
                }
            }

            if (compareType.Equals(">="))
            {
                if (t >= 0)
                {
                    return 1;
                }
                else
                {
                    return 2;
                }
            }

            if (compareType.Equals("<="))
            {
                if (t <= 0)
                {
                    return 1;
                }
                else
                {
                    return 2;
                }
            }
            // Reached only for an operator none of the branches above matches; compare filters
            // these out before calling.
            return 2;

        }
        private Int32? compareValueToValueTrueFalse(String obMem1, String compareType, String obMem2)
        {
            return (compareValueToValueCore(compareType, String.CompareOrdinal(obMem1, obMem2), 0));
        }



        /// <summary>
        /// Passes only when member1 lies strictly inside nominal ± percent of nominal. With nominal
        /// 50 and percent 10 the band is 45 to 55: 50 returns 1, and exactly 45 or 55 returns 2. A
        /// value or nominal that does not parse returns INFO.PERCENT_FAILURE; a percent that does
        /// not parse returns INFO.PERCENT_FAILURE_NOT_SPECIFIED.
        /// </summary>
        public virtual int compare_percent(String member1, String memberPercent, String memberNominal)
        {
            Double m1 = INFO.UNDEFINED;
            Double mp = INFO.UNDEFINED;
            Double mnom = INFO.UNDEFINED;
            if (Double.TryParse((getObjectValueBuString(member1).ToString().Trim()), out m1) == false)
            {
                Console.WriteLine("Percent failure m1");
                return (INFO.PERCENT_FAILURE);
            }
            if (Double.TryParse((getObjectValueBuString(memberPercent).ToString().Trim()), out mp) == false)
            {
                Console.WriteLine("Not able to convert(2)");
                return (INFO.PERCENT_FAILURE_NOT_SPECIFIED);
            }
            if (Double.TryParse((getObjectValueBuString(memberNominal).ToString().Trim()), out mnom) == false)
            {
                Console.WriteLine("Not able to convert(2)");
                return (INFO.PERCENT_FAILURE);
            }

            Double plo = mnom - mnom * (mp / 100);
            Double ppi = mnom + mnom * (mp / 100);

            if (m1 > plo && m1 < ppi)
            {
                return 1;
            }
            else
            {
                return 2;
            }
        }

        /// <summary>
        /// Both limits are added to the nominal as signed percentages, so a lower bound is given as
        /// a negative number. With nominal 100, lo -5 and hi 10 the open band is 95 to 110. Parse
        /// failures map to the same codes as in compare_percent.
        /// </summary>
        public virtual int ComparePercentLoHi(String member1, String memberPercentLo, String memberPercentHi, String memberNominal)
        {
            Double m1 = INFO.UNDEFINED;
            Double mp = INFO.UNDEFINED;
            Double mp2 = INFO.UNDEFINED;
            Double mnom = 0;
            if (Double.TryParse((getObjectValueBuString(member1).ToString().Trim()), out m1) == false)
            {
                Console.WriteLine("Percent failure m1");
                return (INFO.PERCENT_FAILURE);
            }
            if (Double.TryParse((getObjectValueBuString(memberPercentLo).ToString().Trim()), out mp) == false)
            {
                Console.WriteLine("Percent failure mp");
                return (INFO.PERCENT_FAILURE_NOT_SPECIFIED);
            }
            if (Double.TryParse(this.getObjectValueBuString(memberPercentHi).ToString().Trim(), out mp2) == false)
            {
                Console.WriteLine("Percent failure mp2");
                return (INFO.PERCENT_FAILURE_NOT_SPECIFIED);
            }
            if (Double.TryParse((getObjectValueBuString(memberNominal).ToString().Trim()), out mnom) == false)
            {
                Console.WriteLine("Not able to convert(2)");
                return (INFO.PERCENT_FAILURE);
            }

            Double plo = mnom + mnom * (mp / 100);
            Double ppi = mnom + mnom * (mp2 / 100);

            if (m1 > plo && m1 < ppi)
            {
                return 1;
            }
            else
            {
                return 2;
            }

        }




        /// <summary>
        /// Shows the named field (set_not_avaliable hides it). A name that matches no field is
        /// silently ignored.
        /// </summary>
        public virtual void set_avaliable(String member)
        {
            IMeasurementViewValue m1 = _mvvColl.FirstOrDefault(f => f.Name.Equals(member));
            if (m1 != null)
            {
                m1.Visible = true;
            }
        }

        public virtual void set_not_avaliable(String member)
        {
            IMeasurementViewValue m1 = _mvvColl.FirstOrDefault(f => f.Name.Equals(member));
            if (m1 != null)
            {
                m1.Visible = false;
            }
        }

        /// <summary>
        /// Copies the value named by member2 into the field or register named by member1. A null
        /// source leaves o1 null, which is then written into the target.
        /// </summary>
        public virtual void member_set(String member1, String member2)
        {
            Object o1 = null;
            if (member2 != null)
            {
                switch (member2[0])
                {
                    case '@':
                        o1 = member2.Replace("@", "");
                        break;
                    case '+':
                    case '-':
                        // Only '+' characters are stripped, so "+5" stores the text "5" and "-5"
                        // is stored unchanged. The value stays a string and is never parsed.
                        o1 = member2.Replace("+", "");
                        break;
                    case '&':
                    case '#':
                    case '%':
                        // Unlike getObjectValueBuString, the field's raw Value is copied without
                        // unwrapping a StoredValue or CaptionNamePair, so the target receives the
                        // same object reference.
                        o1 = _mvvColl.FirstOrDefault(f => f.Name.Equals(member2))?.Value;
                        break;
                    case '$':
                        o1 = _resultsMap[member2];
                        break;
                    default:
                        // A source with no recognised prefix is copied as literal text.
                        o1 = member2;
                        break;
                }
            }

            if (member1 != null)
            {
                switch (member1[0])
                {
                    case '@':
                    case '+':
                    case '-':
                        // A literal or number cannot be a target. A target with any other unlisted
                        // prefix falls through the switch and nothing is written.
                        throw new Exception("Move_attribute failed with member first '@'. Member to should never have this.");
                    case '&':
                    case '#':
                    case '%':
                        IMeasurementViewValue target = _mvvColl.FirstOrDefault(f => f.Name.Equals(member1));
                        if (target != null)
                            target.Value = o1;
                        break;
                    case '$':
                        _resultsMap[member1] = o1;
                        break;
                }
            }
        }


        /// <summary>
        /// Maps 0 to SUCCESS, 1 to FAILED and 2 to DETAILED_ERROR. Any other code leaves the
        /// field's Status as it was.
        /// </summary>
        public virtual void result_status_set(String member, Int32 s)
        {
            IMeasurementViewValue m1 = _mvvColl.FirstOrDefault(f => f.Name.Equals(member));
            if (m1 != null)
            {
                switch (s)
                {
                    case 0:
                        m1.Status = GenStatus.SUCCESS;
                        break;
                    case 1:
                        m1.Status = GenStatus.FAILED;
                        break;
                    case 2:
                        m1.Status = GenStatus.DETAILED_ERROR;
                        break;
                }

            }
            else
            {
                Console.WriteLine("DID NOT FIND");
            }
        }

        /// <summary>
        /// The first operand must be a field or register. Its value is copied through ToString into
        /// a fresh StoredValue, so the source field or register is never changed by the arithmetic.
        /// </summary>
        public virtual void multiply(String memberTo, String member1, String member2)
        {
            StoredValue valueTo = null;
            StoredValue value2 = null;

            switch (member1[0])
            {
                case '@':
                case '+':
                case '-':
                    throw new Exception("multiply failed with member first '@'");
                case '&':
                case '#':
                case '%':
                    valueTo = new StoredValue(_mvvColl.FirstOrDefault(f => f.Name.Equals(member1)).Value.ToString());
                    break;
                case '$':
                    // An unset register leaves valueTo null, which makes a register target skip
                    // the write further down.
                    if (_resultsMap[member1] != null)
                    {
                        valueTo = new StoredValue(_resultsMap[member1].ToString());
                    }
                    break;
            }

            switch (member2[0])
            {
                case '@':
                case '+':
                case '-':
                    // Strips '@' only, so "+2.5" and "-3" are parsed with their signs and "@4" as
                    // 4.
                    member2 = member2.Replace("@", "");
                    Double o;
                    if (Double.TryParse(member2, out o))
                    {
                        value2 = new StoredValue(o.ToString());
                        // A literal takes the first operand's Unit so both sides of the product
                        // carry the same unit.
                        value2.Unit = valueTo?.Unit;
                    }
                    else
                    {
                        Console.WriteLine("§multiply parse error");
                    }
                    break;
                case '&':
                case '#':
                case '%':
                    value2 = new StoredValue(_mvvColl.FirstOrDefault(f => f.Name.Equals(member2)).Value.ToString());
                    break;
                case '$':
                    if (_resultsMap[member2] != null)
                    {
                        value2 = new StoredValue(_resultsMap[member2].ToString());
                    }
                    break;
            }

            switch (memberTo[0])
            {
                case '&':
                case '#':
                case '%':
                    IMeasurementViewValue m = _mvvColl.FirstOrDefault(f => f.Name.Equals(memberTo));
                    // A field target is written without the null checks that guard a register
                    // target.
                    m.Value = valueTo * value2;
                    break;
                case '$':
                    if (valueTo != null && value2 != null)
                    {
                        _resultsMap[memberTo] = valueTo * value2;
                    }
                    break;
            }
        }
        /// <summary>
        /// Follows the same operand rules as multiply, including its exception and log texts, but
        /// stores valueTo / value2.
        /// </summary>
        public virtual void divide(String memberTo, String member1, String member2)
        {
            StoredValue valueTo = null;
            StoredValue value2 = null;

            switch (member1[0])
            {
                case '@':
                case '+':
                case '-':
                    throw new Exception("multiply failed with member first '@'");
                case '&':
                case '#':
                case '%':
                    valueTo = new StoredValue(_mvvColl.FirstOrDefault(f => f.Name.Equals(member1)).Value.ToString());
                    break;
                case '$':
                    if (_resultsMap[member1] != null)
                    {
                        valueTo = new StoredValue(_resultsMap[member1].ToString());
                    }
                    break;
            }

            switch (member2[0])
            {
                case '@':
                case '+':
                case '-':
                    member2 = member2.Replace("@", "");
                    Double o;
                    if (Double.TryParse(member2, out o))
                    {
                        value2 = new StoredValue(o.ToString());
                        value2.Unit = valueTo?.Unit;
                    }
                    else
                    {
                        Console.WriteLine("§multiply parse error");
                    }
                    break;
                case '&':
                case '#':
                case '%':
                    value2 = new StoredValue(_mvvColl.FirstOrDefault(f => f.Name.Equals(member2)).Value.ToString());
                    break;
                case '$':
                    if (_resultsMap[member2] != null)
                    {
                        value2 = new StoredValue(_resultsMap[member2].ToString());
                    }
                    break;
            }

            switch (memberTo[0])
            {
                case '&':
                case '#':
                case '%':
                    IMeasurementViewValue m = _mvvColl.FirstOrDefault(f => f.Name.Equals(memberTo));
                    m.Value = valueTo / value2;
                    break;
                case '$':
                    if (valueTo != null && value2 != null)
                    {
                        _resultsMap[memberTo] = valueTo / value2;
                    }
                    break;
            }
        }

        /// <summary>
        /// Shows the named attribute of the field (member_attribute_set_not_avaliable hides it).
        /// An unknown member is only logged, never thrown.
        /// </summary>
        public virtual void member_attribute_set_avaliable(String member, String attribute)
        {
            IMeasurementViewValue m1 = _mvvColl.FirstOrDefault(f => f.Name.Equals(member));
            if (m1 != null)
            {
                m1.SetAttributeVisible(attribute, true);
            }
            else
            {
                ERROR_LOG("!! WARNING - at member_attribute_set_avaliable wortk in function Database/GUIDataHelper/BasicImplementationMvvCollection.cs");
            }
        }
        /// <summary>
        /// Uses the same lookup and logging as member_attribute_set_avaliable.
        /// </summary>
        public virtual void member_attribute_set_not_avaliable(String member, String attribute)
        {
            IMeasurementViewValue m1 = _mvvColl.FirstOrDefault(f => f.Name.Equals(member));
            if (m1 != null)
            {
                m1.SetAttributeVisible(attribute, false);
            }
            else
            {
                ERROR_LOG("!! WARNING - at member_attribute_set_not_avaliable wortk in function Database/GUIDataHelper/BasicImplementationMvvCollection.cs");
            }
        }


        public virtual void hard_coded_repair_rV()
        {

        }

        /// <summary>
        /// Every error message goes only to the console. Because the method is virtual, a subclass
        /// can override it to send messages elsewhere.
        /// </summary>
        public virtual void ERROR_LOG(String msg)
        {
            Console.WriteLine(msg);
        }
        #endregion
    }
}

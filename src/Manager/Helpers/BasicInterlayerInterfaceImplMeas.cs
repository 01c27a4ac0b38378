/*
 * Evaluates and applies script-style operations against a list of parameter editor controls and a
 * set of socket slots. Each operand string is routed by its first character: 'S' names a socket, a
 * quote marks literal text, 'L', 'R' or 'P' names an editor control matched by ObjectPresentation,
 * and '+' or '-' marks a signed number. Comparisons resolve both operands through getValueMember
 * and return 1 for true and 0 otherwise, logging unsupported operators or unparsable values rather
 * than throwing. member_set, multiply and divide write into a control's MvvValue.TempValue or into
 * the sockets dictionary, so a result stored under a socket name can feed a later call.
 */
using System.ComponentModel;
using basic.Interface;
using InterLayer.Common.Statuses;
using Manager.Controls.Editor;
using Manager.DevHelper;
using Manager.Util;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Manager.Helpers
{
    /// <summary>
    /// Holds the controls list by reference from the constructor, so editors added to or removed
    /// from that list later are seen by every lookup here.
    /// </summary>
    public class BasicInterlayerInterfaceImplMeas : BasicInterlayerInterface, PrintInterface
    {
        /// <summary>
        /// When true, each operation echoes its name and arguments to the console after it runs.
        /// </summary>
        private const bool D = true;
        private const bool D_COMPARE = false;
        private BindingList<CParameterEditor> controls;

        /// <summary>
        /// Socket slots keyed "S1" through "S49", all starting null. A socket read before multiply
        /// or divide writes it yields null, and a name outside that range makes the dictionary
        /// indexer throw KeyNotFoundException.
        /// </summary>
        private Dictionary<String, Object> sockets = new Dictionary<string, object>();

        public BasicInterlayerInterfaceImplMeas(BindingList<CParameterEditor> editControls)
        {

            this.controls = editControls;
            for (int i = 1; i < 50; i++)
                this.sockets.Add("S" + i, null);
        }

        /// <summary>
        /// Returns a constant 0 whatever the state.
        /// </summary>
        public int fid()
        {
            return 0;
        }

        public int instrument()
        {
            return 0;
        }

        /// <summary>
        /// Returns 1 when the relation holds and 0 otherwise. Unsupported operators and operand
        /// pairs that fit neither the string rule nor the number rule also give 0, and the nullable
        /// result is never null here.
        /// </summary>
        public int? compare(String member1, String @operator, String member2)
        {
            // Only <, >, =, <= and >= pass; anything else, such as "!=", is logged and treated as
            // false.
            if (!@operator.Equals("<") && !@operator.Equals(">") && !@operator.Equals("=") && !@operator.Equals("<=") && !@operator.Equals(">="))
            {
                ERROR_LOG("Not supported: " + @operator);
                return 0;
            }
            if (D) System.Console.WriteLine("compare: " + member1 + " " + @operator + " " + member2);
            // A quote on either side forces an ordinal text comparison. For example, '10' against
            // 9 compares "10" with "9" as text, and since '1' sorts before '9', "<" yields 1.
            if (member1.StartsWith("'", StringComparison.Ordinal) || member2.StartsWith("'", StringComparison.Ordinal))
                return doStringCompare(member1, @operator, member2);
            // Only the first character of each operand is inspected; an empty operand makes the
            // indexer throw.
            Char[] chars = { member1[0], member2[0] };  // ako je u pitanju string dovoljno gledati prvi karakter
            // The numeric path runs when either operand is a signed literal or both name sockets
            // or controls. A pair such as "5" and "P1" matches neither rule and returns 0.
            if (chars.Contains('+') || chars.Contains('-') || chars.All(c => c == 'S' || c == 'L' || c == 'R' || c == 'P'))
                return doNumberCompare(member1, @operator, member2);
            return 0;
        }

        /// <summary>
        /// Parses both resolved operands as doubles with the current culture and maps CompareTo
        /// onto the operator. A parse failure is logged and returns 0, which a caller cannot tell
        /// apart from a false comparison. For example, "+2.5" against a socket holding 3 gives -1,
        /// so "&lt;" and "&lt;=" return 1.
        /// </summary>
        Int32? doNumberCompare(String member1, String @operator, String member2)
        {
            Double value1 = 0d, value2 = 0d;
            if (!Double.TryParse(getValueMember(member1).ToString(), out value1))
            {
                MLogger.WriteError("member1 is not double");
                return 0;
            }
            if (!Double.TryParse(getValueMember(member2).ToString(), out value2))
            {
                MLogger.WriteError("member1 is not double");
                return 0;
            }
            // Double.CompareTo orders NaN below every number and equal to itself, unlike the < and
            // == operators.
            Int32 comparison = value1.CompareTo(value2);
            if (@operator.Equals("<"))
            {
                if (comparison < 0)
                    return 1;
                else
                    return 0;

            }
            if (@operator.Equals("="))
            {
                if (comparison == 0)
                    return 1;
                else
                    return 0;
            }
            if (@operator.Equals(">"))
            {
                if (comparison > 0)
                    return 1;
                else
                    return 0;
            }
            if (@operator.Equals(">="))
            {
                if (comparison >= 0)
                    return 1;
                else
                    return 0;
            }
            if (@operator.Equals("<="))
            {
                if (comparison <= 0)
                    return 1;
                else
                    return 0;
            }
            // Reached only for an operator outside the five that compare admits.
            return 0;
        }

        /// <summary>
        /// Compares by ordinal character codes, so it is case-sensitive and culture-free: "B" sorts
        /// before "a" because uppercase codes are lower.
        /// </summary>
        Int32? doStringCompare(String member1, String @operator, String member2)
        {
            String text1 = getValueMember(member1).ToString();
            String text2 = getValueMember(member2).ToString();
            Int32 comparison = String.CompareOrdinal(text1, text2);
            if (@operator.Equals("<"))
                return comparison < 0 ? 1 : 0;
            if (@operator.Equals(">"))
                return comparison > 0 ? 1 : 0;
            if (@operator.Equals("<="))
                return comparison <= 0 ? 1 : 0;
            if (@operator.Equals(">="))
                return comparison >= 0 ? 1 : 0;
            // Only "=" gets here, since compare admits no other operator; Equals is ordinal, like
            // the CompareOrdinal above.
            if (text1.Equals(text2))
            {
                return 1;
            }
            else
                return 0;
        }

        /// <summary>
        /// Only member1 is resolved through getValueMember. memberPercent and memberNominal must be
        /// numeric text themselves, not socket or control names.
        /// </summary>
        public int compare_percent(String member1, String memberPercent, String memberNominal)
        {

            //returns 0 if not all value exist 
            Double temp1 = 0, tempPercent = 0, tempNominal = 0;
            if (!Double.TryParse(getValueMember(member1).ToString(), out temp1))
            {
                System.Console.WriteLine("member1 " + member1 + " is not double");
                MLogger.WriteError("member1 is not double");
                return 0;
            }
            if (!Double.TryParse(memberPercent, out tempPercent))
            {
                System.Console.WriteLine("memberPercent " + memberPercent + " is not double");
                MLogger.WriteError("memberPercent is not double");
                return 0;
            }
            if (!Double.TryParse(memberNominal, out tempNominal))
            {
                System.Console.WriteLine("memberNominal " + memberNominal + " is not double");
                MLogger.WriteError("memberPercent is not double");
                return 0;
            }
            // Example: member1 200, percent 10, nominal 25 gives 200*10/100 = 20, which is below
            // 25, so the result is 1; with nominal 20 the result is 0.
            if ((temp1 * tempPercent / 100) < tempNominal)
            {
                if (D)
                    System.Console.WriteLine("compare_percent: " + member1 + " " + memberPercent + " " + memberNominal + " returned 1");
                return 1;
            }
            if (D)
                System.Console.WriteLine("compare_percent: " + member1 + " " + memberPercent + " " + memberNominal);
            return 0;
        }

        /// <summary>
        /// Ignores its arguments and always returns 0.
        /// </summary>
        public int ComparePercentLoHi(String member1, String memberPercentLo, String memberPercentHi, String memberNominal)
        {
            return 0;
        }



        /// <summary>
        /// Shows the first control whose ObjectPresentation matches. An unmatched name is ignored
        /// without any log, unlike member_set.
        /// </summary>
        public void set_avaliable(String member)
        {
            var control = controls.FirstOrDefault(x => x.ObjectPresentation == member);
            if (control != null)
            {
                control.SetVisible(true);
                if (D)
                    System.Console.WriteLine("set_avaliable: " + member + " ");
            }
        }

        /// <summary>
        /// Hides the first matching control; a missing match is also silent.
        /// </summary>
        public void set_not_avaliable(String member)
        {
            var control = controls.FirstOrDefault(x => x.ObjectPresentation == member);
            if (control != null)
            {
                control.SetVisible(false);
                if (D)
                    System.Console.WriteLine("set_not_avaliable: " + member + " ");
            }
        }

        /// <summary>
        /// Set value to Member/Parameter
        /// </summary>
        /// <param name="member1">Member</param>
        /// <param name="member2">New Member</param>
        public void member_set(String member1, String member2)
        {
            CParameterEditor control = controls.FirstOrDefault(x => x.ObjectPresentation.Equals(member1));
            if (control != null)
            {
                // The source operand's first character decides how the new value is obtained. Only
                // the first control with the target name is updated.
                switch (member2[0])
                {
                    // The socket's stored object is assigned as-is, which is null if nothing has
                    // written that socket yet.
                    case 'S': control.MvvValue.TempValue = sockets[member2]; break;
                    // Every quote character is removed, including inner ones, so 'a'b' becomes ab.
                    case '\'': control.MvvValue.TempValue = member2.Replace("'", ""); break;
                    case 'L': case 'R': case 'P':
                        // Copies the other control's raw TempValue, not the StoredValue-formatted
                        // string that getValueMember would produce.
                        CParameterEditor temp = controls.FirstOrDefault(x => x.ObjectPresentation.Equals(member2));
                        if (temp != null)
                            control.MvvValue.TempValue = temp.MvvValue.TempValue;
                        else
                            MLogger.ShowErrorinDebug("can not find member2 in member_set funkciji");
                        break;
                    case '+': case '-':
                        // The signed literal is stored as its string, for example "+5". multiply
                        // and divide parse it later through ToString.
                        control.MvvValue.TempValue = member2;
                        break;
                    // Any other first character, such as an unsigned digit, leaves the value
                    // unchanged with no log.
                    default:
                        break;
                }

            }
            else
            {
                MLogger.ShowErrorinDebug("can not find member1 in member_set funkciji");
            }
            // The trace prints even when member1 was not found.
            if (D)
                System.Console.WriteLine("member_set: " + member1 + " to " + member2);
        }

        /// <summary>
        /// Maps code 0 to Good, 1 to Fail and 2 to Warning. Any other code leaves TempStatus
        /// unchanged.
        /// </summary>
        public void result_status_set(String member, int s)
        {
            var control = controls.FirstOrDefault(x => x.ObjectPresentation.Equals(member));
            if (control != null)
            {
                switch (s)
                {
                    case 0: control.MvvValue.TempStatus = new GeneralStatus(GenStatus.Good); break;
                    case 1: control.MvvValue.TempStatus = new GeneralStatus(GenStatus.Fail); break;
                    case 2: control.MvvValue.TempStatus = new GeneralStatus(GenStatus.Warning); break;
                    default: break;
                }
            }
            else 
                MLogger.ShowErrorinDebug("can not find member1 in result_status_set");
            if (D)
                System.Console.WriteLine("result_status_set: " + member + " to " + s);
        }


        /// <summary>
        /// Resolves both operands to doubles and stores their product in the control or socket
        /// named by memberTo. An operand whose first character is not L, R, P, S, + or - keeps its
        /// default of 1, so multiply("S1", "7", "+3") stores 3 into S1.
        /// </summary>
        public void multiply(String memberTo, String member1, String member2)
        {
            Double first = 1, second = 1;

            switch (member1[0])
            {
                case 'L':
                case 'R':
                case 'P':
                    CParameterEditor temp = controls.FirstOrDefault(x => x.ObjectPresentation.Equals(member1));
                    // A parse failure throws a plain Exception, unlike the comparison methods,
                    // which log and return 0.
                    if (!Double.TryParse(temp.MvvValue.TempValue.ToString(), out first))
                        throw new Exception("can not parse member1 to double");
                    break;
                case 'S':
                    if (!Double.TryParse(sockets[member1].ToString(), out first))
                        throw new Exception("can not parse member1 to double");
                    break;
                case '+':
                case '-':
                    if (!Double.TryParse(member1.ToString(), out first))
                        throw new Exception("can not parse member1 to double");
                    break;
            }
            switch (member2[0])
            {
                case 'L':
                case 'R':
                case 'P':
                    CParameterEditor temp = controls.FirstOrDefault(x => x.ObjectPresentation.Equals(member2));
                    if (!Double.TryParse(temp.MvvValue.TempValue.ToString(), out second))
                        throw new Exception("can not parse member1 to double");
                    break;
                case 'S':
                    if (!Double.TryParse(sockets[member2].ToString(), out second))
                        throw new Exception("can not parse member1 to double");
                    break;
                case '+':
                case '-':
                    if (!Double.TryParse(member2.ToString(), out second))
                        throw new Exception("can not parse member1 to double");
                    break;
            }
            switch (memberTo[0])
            {
                case 'L':
                case 'R':
                case 'P':
                    CParameterEditor temp = controls.FirstOrDefault(x => x.ObjectPresentation.Equals(memberTo));
                    temp.MvvValue.TempValue = first * second;
                    break;
                case 'S':
                    sockets[memberTo] = first * second;
                    break;
                // A target starting with 'Q', or with any other unlisted character, discards the
                // product.
                case 'Q':
                    break;
                default:
                    break;
            }
            if (D)
                System.Console.WriteLine("multiply: " + memberTo + " " + member1 + " " + member2 + " ");
        }

        /// <summary>
        /// Uses the same operand resolution as multiply and stores first / second. Double division
        /// by zero does not throw: 6 / 0 stores positive infinity and 0 / 0 stores NaN.
        /// </summary>
        public void divide(String memberTo, String member1, String member2)
        {
            Double first = 1, second = 1;

            switch (member1[0])
            {
                case 'L':
                case 'R':
                case 'P':
                    CParameterEditor temp = controls.FirstOrDefault(x => x.ObjectPresentation.Equals(member1));
                    if (!Double.TryParse(temp.MvvValue.TempValue.ToString(), out first))
                        throw new Exception("can not parse member1 to double");
                    break;
                case 'S':
                    if (!Double.TryParse(sockets[member1].ToString(), out first))
                        throw new Exception("can not parse member1 to double");
                    break;

                case '+':
                case '-':
                    if (!Double.TryParse(member1, out first))
                        throw new Exception("can not parse member1 to double");
                    break;
            }
            switch (member2[0])
            {
                case 'L':
                case 'R':
                case 'P':
                    CParameterEditor temp = controls.FirstOrDefault(x => x.ObjectPresentation.Equals(member2));
                    if (!Double.TryParse(temp.MvvValue.TempValue.ToString(), out second))
                        throw new Exception("can not parse member1 to double");
                    break;
                case 'S':
                    if (!Double.TryParse(sockets[member2].ToString(), out second))
                        throw new Exception("can not parse member1 to double");
                    break;
                case '+':
                case '-':
                    if (!Double.TryParse(member2, out second))
                        throw new Exception("can not parse member1 to double");
                    break;
            }
            switch (memberTo[0])
            {
                case 'L':
                case 'R':
                case 'P':
                    var temp = controls.FirstOrDefault(x => x.ObjectPresentation.Equals(memberTo));
                    temp.MvvValue.TempValue = first / second;
                    break;
                case 'S':
                    sockets[memberTo] = first / second;
                    break;
                case 'Q':
                    break;
                default:
                    break;
            }
            if (D)
                System.Console.WriteLine("divide: " + memberTo + " " + member1 + " " + member2 + " ");
        }

        /// <summary>
        /// Passes the attribute name to the matching control's SetAttributeVisible and logs when no
        /// control matches.
        /// </summary>
        public void member_attribute_set_avaliable(String member, String attribute)
        {
            var control = controls.FirstOrDefault(x => x.ObjectPresentation == member);
            if (control != null)
                control.SetAttributeVisible(attribute, true);
            else
                MLogger.ShowErrorinDebug("can not find member1 in member_attribute_set_avaliable");
            if (D)
                System.Console.WriteLine("member_attribute_set_avaliable: " + member + " to " + attribute);
        }

        public void member_attribute_set_not_avaliable(String member, String attribute)
        {
            var control = controls.FirstOrDefault(x => x.ObjectPresentation == member);
            if (control != null)
                control.SetAttributeVisible(attribute, false);
            else
                MLogger.ShowErrorinDebug("can not find member1 in member_attribute_set_not_avaliable");
            if (D)
                System.Console.WriteLine("member_attribute_set_NOT_avaliable: " + member + " to " + attribute);
        }


        /// <summary>
        /// Does nothing beyond the optional console trace.
        /// </summary>
        public void hard_coded_repair_rV()
        {
            if (D)
                System.Console.WriteLine("hard_coded_repair_rV");
        }

        /// <summary>
        /// compare uses this to log unsupported operators.
        /// </summary>
        public void ERROR_LOG(String msg)
        {
            MLogger.WriteError(msg);
        }

        /// <summary>
        /// Turns an operand into the value a comparison uses: a socket's stored object, a literal
        /// with its quotes removed, a control's value re-rendered through
        /// StoredValue.ToBasicString, or the operand text itself. A control name with no match
        /// falls back to the name, so a numeric comparison on it fails to parse and yields 0.
        /// </summary>
        private object getValueMember(String member)
        {
            switch (member[0])
            {
                case 'S': return sockets[member];
                case '\'': return member.Replace("'", "");
                case 'L':
                case 'R':
                case 'P':
                    var temp = controls.FirstOrDefault(x => x.ObjectPresentation.Equals(member));
                    if (temp != null)
                        return new StoredValue(temp.MvvValue.TempValue.ToString()).ToBasicString();
                    return member;
                case '+':
                case '-':
                    return member;
                default:
                    return member;
            }
        }

    }
}

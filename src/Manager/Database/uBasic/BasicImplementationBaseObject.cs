/*
 * Evaluates script conditions against the rows of one wrapped object. Each operand string goes
 * through str_value, which turns an "@name" operand into the current value of the row with that
 * name and a "$" operand into a literal, and the result is parsed as a number where possible.
 * compare picks a numeric or an ordinal string comparison, and both paths end in
 * NumbersCompareOperator. The percent checks test a value against a band around a nominal value.
 * The visibility setters and the error logging act on the same object held in mBaseObject, which
 * BaseObject can replace at any time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Manager.Database.GUIDataHelper;
using Manager.Database.Interfaces;
using Manager.Database.uBasic;
using basic;
using basic.Interface;

namespace Manager.Database.uBasic
{
    public class BasicImplementationBaseObject : BasicInterlayerInterface, PrintInterface 
    {
        IBaseObject mBaseObject;

		

        public BasicImplementationBaseObject(IBaseObject rows)
        {
            this.mBaseObject = rows;
       }

		public IBaseObject BaseObject 
		{
			get { return mBaseObject; }
			set { mBaseObject = value; }
		}

        /// <summary>
        /// Returns 0 when the object has no tree view info, so callers cannot tell that case apart
        /// from a real ObjectID of 0.
        /// </summary>
        public virtual int GetFieldId()
        {
            return BaseObject.TreeVieeDataInfo == null ? 0 : BaseObject.TreeVieeDataInfo.ObjectID;
        }

        public virtual int instrument()
        {
            return 0;
        }

		/// <summary>
		/// Returns FAILED before any parsing if the operator is not one of the five listed.
		/// </summary>
		public virtual int? compare(string member1, string @operator, string member2)
        {
			string mem1 = Convert.ToString(str_value(member1));
			string mem2 = Convert.ToString(str_value(member2));

			if (@operator == "<" || @operator == "<=" ||
				@operator == ">" || @operator == ">=" ||
				@operator == "=")
			{
			}
			else {
					ERROR_LOG("Unsupported compare operator: " + @operator);
					return (int)BasicResults.FAILED;
			}

            double valA = 0;
            double valB = 0;

			// Both operands must parse for the numeric path; otherwise both are compared as
			// strings. For example, "10" against "9" orders "10" first, because '1' sorts before
			// '9'.
			if (double.TryParse(mem1, out valA) && (double.TryParse(mem2, out valB)))
            {
                return NumbersCompareOperator(@operator, valA, valB);
            }
            else
                return StringCompareOperator(mem1, @operator, mem2);
        }

		/// <summary>
		/// The outcome depends only on the sign of CompareTo, so StringCompareOperator can reuse
		/// this method by passing an ordinal difference against 0.
		/// </summary>
		private static int? NumbersCompareOperator(String @operator, double valA, double valB)
		{
			int A = valA.CompareTo(valB);

			if (@operator.Equals("<"))
			{
				if (A < 0) return (int)BasicResults.FALSE; else return (int)BasicResults.TRUE;
			}
			if (@operator.Equals(">"))
			{
				if (A > 0) return (int)BasicResults.FALSE; else return (int)BasicResults.TRUE;
			}
			if (@operator.Equals("="))
			{
				if (A == 0) return (int)BasicResults.FALSE; else return (int)BasicResults.TRUE;
			}
			if (@operator.Equals("<="))
			{
				if (A <= 0) return (int)BasicResults.FALSE; else return (int)BasicResults.TRUE;
			}
			if (@operator.Equals(">="))
			{
				if (A >= 0) return (int)BasicResults.FALSE; else return (int)BasicResults.TRUE;
			}
			// This line is reached only when an operator matches none of the five branches above,
			// which compare already rules out.
			return (int)BasicResults.TRUE;
		}   

        private int? StringCompareOperator(string A, string @operator, string B)
        {
            // Only the sign of CompareOrdinal matters here. For example, "abc" against "abd" gives
            // a negative value, so it is handled like valA < valB.
            return NumbersCompareOperator(@operator, string.CompareOrdinal(A, B), 0);
        }

		/// <summary>
		/// Each operand is parsed in turn, and the method returns FAILED at the first one that does
		/// not parse. The initial ERROR values are always overwritten by TryParse.
		/// </summary>
		public virtual int compare_percent(string member1, string memberPercent, string memberNominal)
		{
			double mem = (double)BasicResults.ERROR;
			double memPercent = (double)BasicResults.ERROR;
			double memNominal = (double)BasicResults.ERROR;

			string memberval1 = Convert.ToString(str_value(member1));
			if (!double.TryParse(memberval1, out mem))
			{
				ERROR_LOG("failed to parse: " + member1);
				return (int)BasicResults.FAILED;
			}

			string memberval2 = Convert.ToString(str_value(memberPercent));
			if (!double.TryParse(memberval2, out memPercent))
			{
				ERROR_LOG("failed to parse: " + memberPercent);
				return (int)BasicResults.FAILED;
			}

			string memberval3 = Convert.ToString(str_value(memberNominal));
			if (!double.TryParse(memberval3, out memNominal))
			{
				ERROR_LOG("failed to parse: " + memberNominal);
				return (int)BasicResults.FAILED;
			}

			// With a nominal of 100 and a percent of 10, the band is 90 to 110. The bounds are
			// exclusive, so a value of exactly 110 gives FALSE.
			double minp = memNominal - memNominal * (memPercent / 100);
			double maxp = memNominal + memNominal * (memPercent / 100);
			if (mem > minp && mem < maxp)
			{
				return (int)BasicResults.TRUE;
			}
			else
			{
				return (int)BasicResults.FALSE;
			}
			
		}

		public virtual int ComparePercentLoHi(string member1, string memberPercentLo, string memberPercentHi, string memberNominal)
		{
			double mem = (double)BasicResults.ERROR;
			double memPercentLo = (double)BasicResults.ERROR;
			double memPercentHi = (double)BasicResults.ERROR;
			double memNominal = (double)BasicResults.ERROR;

			string memberval1 = Convert.ToString(str_value(member1));
			if (!double.TryParse(memberval1, out mem))
			{
				ERROR_LOG("failed to parse: " + member1);
				return (int)BasicResults.FAILED;
			}

			string memberval2 = Convert.ToString(str_value(memberPercentLo));
			if (!double.TryParse(memberval2, out memPercentLo))
			{
				ERROR_LOG("failed to parse: " + memberPercentLo);
				return (int)BasicResults.FAILED;
			}

			string memberval2b = Convert.ToString(str_value(memberPercentHi));
			if (!double.TryParse(memberval2b, out memPercentHi))
			{
				ERROR_LOG("failed to parse: " + memberPercentHi);
				return (int)BasicResults.FAILED;
			}

			string memberval3 = Convert.ToString(str_value(memberNominal));
			if (!double.TryParse(memberval3, out memNominal))
			{
				ERROR_LOG("failed to parse: " + memberNominal);
				return (int)BasicResults.FAILED;
			}

			// Both percents are added to the nominal, so the low percent must be negative to fall
			// below it. For example, a nominal of 100 with -5 and 5 gives the exclusive band 95 to
			// 105.
			double minp = memNominal + memNominal * (memPercentLo / 100);
			double maxp = memNominal + memNominal * (memPercentHi / 100);

			if (mem > minp && mem < maxp)
			{
				return (int)BasicResults.TRUE;
			}
			else
			{
				return (int)BasicResults.FALSE;
			}

		}   

		public virtual void set_avaliable(string member)
		{
			// Only the first row with that exact name is changed. An unknown name is silently
			// ignored.
			var md = BaseObject.RowDataSets.FirstOrDefault(c => c.Name == member);
			if (md != null)
				md.Visible = true;
		}

		public virtual void set_not_avaliable(string member)
		{
			var md = BaseObject.RowDataSets.FirstOrDefault(c => c.Name == member);
			if (md != null)
				md.Visible = false;
		}   

		/// <summary>
		/// This method and the ones after it do nothing in this class.
		/// </summary>
		public virtual void member_set(string member1, string member2)
		{

		}

		public virtual void result_status_set(string member, int s)
		{
			 
		}

		public virtual void multiply(string memberTo, string member1, string member2)
		{

		}

		public virtual void divide(string memberTo, string member1, string member2)
		{

		}

		public virtual void member_attribute_set_avaliable(string member, string attribute )
		{

		}

		public virtual void member_attribute_set_not_avaliable(string member, string attribute )
		{

		}

		public virtual void hard_coded_repair_rV()
		{

		}

		public virtual void ERROR_LOG(String msg)
		{
			Logger.ERROR(msg);
		}
 
        /// <summary>
        /// Returns a null or empty operand unchanged. Convert.ToString later turns a null into an
        /// empty string, which never parses as a number.
        /// </summary>
        private object str_value(string member1)
        {
            if (member1 == null)
            {
                return member1;
            }
            if (string.IsNullOrEmpty(member1))
                return member1;

            var fc = member1.First();

            switch (fc)
            {
                case '@':
                    // The lookup uses the full operand, including the '@', as the row name. If no
                    // row matches or the row holds no value, the method falls through and returns
                    // the operand text itself.
                    var row = BaseObject.RowDataSets.FirstOrDefault(c => string.Equals(c.Name, member1));
                    if (row != null)
                    {
						object val = row.Value == null ? null : row.Value.Object;
						if (val != null)
							return val.ToString();
					}
                    break;
                case '$':
                    // Removes every '$' in the string, not only the leading one.
                    return member1.Replace("$", "");
            }
            return member1;
        }
	}
}

/*
 * Every member reads or writes only the single GenStatus held in Value, so hashing, text form and
 * all equality checks agree whenever two wrappers hold the same status.
 */
using System;


namespace InterLayer.Common.Statuses {
	public class GeneralStatus : BaseSpecialEnums<GenStatus> {

		public override int GetHashCode() {
			return ( int )Value;
		}

		public GeneralStatus() {
			Value = GenStatus.Nothing;
		}

		public GeneralStatus( GenStatus x ) {
			Value = x;
		}

		/// <summary>
		/// The cast does no range check, so a number with no named GenStatus is still stored as is.
		/// </summary>
		public GeneralStatus( int x ) {
			Value = ( GenStatus )x;
		}

		public override string ToString() {
			return Value.ToString();
		}

		/// <summary>
		/// Only a string input can succeed; any other type, including a boxed GenStatus, returns
		/// false with a null result.
		/// </summary>
		public static bool TryParse( object obj, out GeneralStatus result ) {
			if ( obj != null && obj.GetType() == typeof(String) ) {
				try {
					// Enum.Parse here is case-sensitive and also accepts numeric text such as "3".
					GenStatus res = ( GenStatus )Enum.Parse( typeof(GenStatus), obj.ToString() );
					result = new GeneralStatus( res );
					return true;
				} catch ( Exception ) {
					result = null;
					return false;
				}
			} else {
				result = null;
				return false;
			}
		}


		public override bool Equals( object obj ) {
			GeneralStatus gs = obj as GeneralStatus;
			if ( obj == null || ( object )gs == null )
				return false;
			else
				return Equals( gs );
		}


		public bool Equals( GeneralStatus obj ) {
			if ( ( object )obj == null )
				return false;
			else
				return Value == obj.Value;
		}

		/// <summary>
		/// The object casts keep these null tests from calling this operator again; two nulls are
		/// equal, and null against a non-null gives false.
		/// </summary>
		public static bool operator ==( GeneralStatus a, GeneralStatus b ) {
			if ( ( object )a == null ) return ( object )b == null;
			if ( ( object )b == null ) return false;
			return a.Value == b.Value;
		}

		public static bool operator !=( GeneralStatus a, GeneralStatus b ) {
			return !( a == b );
		}

		public static bool operator ==( GeneralStatus a, GenStatus b ) {
			if ( ( object )a == null ) return false;
			return a.Value == b;
		}

		public static bool operator !=( GeneralStatus a, GenStatus b ) {
			return !( a == b );
		}

		public static implicit operator GeneralStatus( GenStatus x ) {
			return new GeneralStatus( x );
		}

		/// <summary>
		/// Combines two statuses into the worse one: a failure outweighs a warning or doubt, which
		/// outweighs any other status, which outweighs Qualified (the neutral start of a combination).
		/// </summary>
		public static GeneralStatus operator +( GeneralStatus a, GeneralStatus b ) {
			if ( ( object )a == null ) return b;
			if ( ( object )b == null ) return a;
			return Severity( b.Value ) > Severity( a.Value ) ? b : a;
		}

		private static int Severity( GenStatus x ) {
			switch ( x ) {
				case GenStatus.Qualified:
					return 0;
				case GenStatus.Warning:
				case GenStatus.WARN:
				case GenStatus.UnSure:
				case GenStatus.EvaluationIncorrect:
				case GenStatus.EvaluationIncorrectDependent:
					return 2;
				case GenStatus.Fail:
				case GenStatus.Failure:
				case GenStatus.FAILED:
				case GenStatus.CalculationError:
				case GenStatus.BadMetrErr:
				case GenStatus.DETAILED_ERROR:
					return 3;
				default:
					return 1;
			}
		}


	}
}

using System;

namespace basic.Interface
{
    /// <summary>
    /// Functions a uBasic script calls on the object it checks (a measurement's values, a base
    /// object, the edit controls). Member names are passed as text: '#', '&amp;' or '%' name a
    /// field, '$' a result register, '@' a literal and '+'/'-' a signed number.
    /// </summary>
    public interface BasicInterlayerInterface
    {
        int instrument();

        int? compare(String member1, String @operator, String member2);

        int compare_percent(String member1, String memberPercent, String memberNominal);

        int ComparePercentLoHi(String member1, String memberPercentLo, String memberPercentHi, String memberNominal);

        void set_avaliable(String member);

        void set_not_avaliable(String member);

        void member_set(String member1, String member2);

        void result_status_set(String member, int s);

        void multiply(String memberTo, String member1, String member2);

        void divide(String memberTo, String member1, String member2);

        void member_attribute_set_avaliable(String member, String attribute);

        void member_attribute_set_not_avaliable(String member, String attribute);

        void hard_coded_repair_rV();
    }

    /// <summary>
    /// Where a script's messages (print, errors) go.
    /// </summary>
    public interface PrintInterface
    {
        void ERROR_LOG(String msg);
    }
}

namespace basic
{
    /// <summary>
    /// Values the check functions return to a script.
    /// </summary>
    public enum BasicResults
    {
        ERROR = -1,
        TRUE = 1,
        FALSE = 2,
        FAILED = 3
    }

    /// <summary>
    /// Further return codes of the check functions.
    /// </summary>
    public static class INFO
    {
        public const int NULL_OPERATOR_NOT_EXECUTEABLE = 0;
        public const int UNDEFINED = -1;
        public const int PERCENT_FAILURE = 3;
        public const int PERCENT_FAILURE_NOT_SPECIFIED = 4;
    }

    /// <summary>
    /// The script module shared by all formulas: uBasic text whose labels the formulas can gosub
    /// to, or an object whose public methods they can call.
    /// </summary>
    public static class PluginHandler
    {
        private static object scriptModule = String.Empty;

        public static object ScriptModule
        {
            get { return scriptModule; }
            set { scriptModule = value; }
        }

        public static bool IsScriptModuleLoaded
        {
            get { return scriptModule != null; }
        }
    }

    /// <summary>
    /// A script that cannot be read or run: the message tells the line.
    /// </summary>
    [Serializable]
    public class BasicException : Exception
    {
        public BasicException(string message)
            : base(message)
        {
        }

        public BasicException(string message, Exception inner)
            : base(message, inner)
        {
        }
    }
}

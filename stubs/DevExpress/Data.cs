// Stand-in for the DevExpress.Data part of the DevExpress WinForms suite (sort orders, unbound column
// types, and the filter criteria that grid views are given as text), written over plain .NET types.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;

namespace DevExpress.Data
{
    public enum ColumnSortOrder { None, Ascending, Descending }

    public enum UnboundColumnType { Bound, Integer, Decimal, DateTime, String, Boolean, Object }

    public enum CacheRowValuesMode { CacheAll, Disabled }

    /// <summary>Reads a value by a field name from a list item: a property, a DataRowView column, or a
    /// dotted path of properties ("Status.Caption").</summary>
    public static class FieldValueReader
    {
        public static object GetValue(object row, string fieldName)
        {
            if (row == null || string.IsNullOrEmpty(fieldName))
                return null;
            object current = row;
            foreach (string part in fieldName.Split('.'))
            {
                if (current == null)
                    return null;
                PropertyDescriptor pd = FindProperty(current, part);
                if (pd == null)
                    return null;
                current = pd.GetValue(current);
            }
            return current;
        }

        public static bool SetValue(object row, string fieldName, object value)
        {
            if (row == null || string.IsNullOrEmpty(fieldName))
                return false;
            object owner = row;
            string[] parts = fieldName.Split('.');
            for (int i = 0; i < parts.Length - 1; i++)
            {
                PropertyDescriptor step = FindProperty(owner, parts[i]);
                owner = step == null ? null : step.GetValue(owner);
                if (owner == null)
                    return false;
            }
            PropertyDescriptor pd = FindProperty(owner, parts[parts.Length - 1]);
            if (pd == null || pd.IsReadOnly)
                return false;
            pd.SetValue(owner, ConvertTo(value, pd.PropertyType));
            return true;
        }

        public static Type GetFieldType(object row, string fieldName)
        {
            if (row == null || string.IsNullOrEmpty(fieldName))
                return null;
            object current = row;
            string[] parts = fieldName.Split('.');
            for (int i = 0; i < parts.Length; i++)
            {
                PropertyDescriptor pd = current == null ? null : FindProperty(current, parts[i]);
                if (pd == null)
                    return null;
                if (i == parts.Length - 1)
                    return pd.PropertyType;
                current = pd.GetValue(current);
            }
            return null;
        }

        static readonly Dictionary<Tuple<Type, string>, PropertyDescriptor> cache = new Dictionary<Tuple<Type, string>, PropertyDescriptor>();

        public static PropertyDescriptor FindProperty(object item, string name)
        {
            if (item is ICustomTypeDescriptor ctd)
            {
                PropertyDescriptorCollection custom = ctd.GetProperties();
                return custom.Find(name, false) ?? custom.Find(name, true);
            }
            var key = Tuple.Create(item.GetType(), name);
            PropertyDescriptor pd;
            lock (cache)
            {
                if (cache.TryGetValue(key, out pd))
                    return pd;
            }
            PropertyDescriptorCollection props = TypeDescriptor.GetProperties(item);
            pd = props.Find(name, false) ?? props.Find(name, true);
            lock (cache)
                cache[key] = pd;
            return pd;
        }

        public static object ConvertTo(object value, Type type)
        {
            if (type == null || value == null)
                return value;
            Type target = Nullable.GetUnderlyingType(type) ?? type;
            if (target.IsInstanceOfType(value))
                return value;
            if (value is string s)
            {
                if (s.Length == 0 && (!target.IsValueType || Nullable.GetUnderlyingType(type) != null))
                    return null;
                TypeConverter conv = TypeDescriptor.GetConverter(target);
                if (conv != null && conv.CanConvertFrom(typeof(string)))
                    return conv.ConvertFromString(null, CultureInfo.CurrentCulture, s);
            }
            if (target.IsEnum)
                return Enum.ToObject(target, value);
            if (value is IConvertible && typeof(IConvertible).IsAssignableFrom(target))
                return Convert.ChangeType(value, target, CultureInfo.CurrentCulture);
            return value;
        }

        /// <summary>Compares two cell values for sorting: numbers as numbers, otherwise by IComparable or text.</summary>
        public static int Compare(object a, object b)
        {
            if (a == null || a is DBNull)
                return (b == null || b is DBNull) ? 0 : -1;
            if (b == null || b is DBNull)
                return 1;
            if (IsNumber(a) && IsNumber(b))
                return Convert.ToDouble(a, CultureInfo.InvariantCulture).CompareTo(Convert.ToDouble(b, CultureInfo.InvariantCulture));
            if (a.GetType() == b.GetType() && a is IComparable ca)
                return ca.CompareTo(b);
            return string.Compare(a.ToString(), b.ToString(), StringComparison.CurrentCulture);
        }

        internal static bool IsNumber(object o)
        {
            return o is byte || o is sbyte || o is short || o is ushort || o is int || o is uint || o is long
                || o is ulong || o is float || o is double || o is decimal || (o != null && o.GetType().IsEnum);
        }
    }
}

namespace DevExpress.Data.Filtering
{
    /// <summary>A filter criteria given as text ("[Field] = 'x' AND [N] >= 2", "Visible=true && (A=1 || A=2)"),
    /// evaluated against list items.</summary>
    public class CriteriaOperator
    {
        readonly Node root;

        CriteriaOperator(Node root)
        {
            this.root = root;
        }

        public static CriteriaOperator Parse(string text)
        {
            if (string.IsNullOrWhiteSpace(text))
                return null;
            var parser = new Parser(text);
            // Parse stops after one expression and never checks that every token was used, so
            // trailing or malformed text is silently ignored, unlike DevExpress, whose
            // CriteriaOperator.Parse throws a CriteriaParserException on a syntax error.
            Node node = parser.ParseOr();
            return new CriteriaOperator(node);
        }

        public bool Fit(object row)
        {
            return Truth(root.Eval(row));
        }

        static bool Truth(object v)
        {
            if (v is bool b) return b;
            return v != null;
        }

        abstract class Node
        {
            public abstract object Eval(object row);
        }

        class Constant : Node
        {
            public object Value;
            public override object Eval(object row) { return Value; }
        }

        class Field : Node
        {
            public string Name;
            public override object Eval(object row) { return DevExpress.Data.FieldValueReader.GetValue(row, Name); }
        }

        class Not : Node
        {
            public Node Operand;
            public override object Eval(object row) { return !Truth(Operand.Eval(row)); }
        }

        class Binary : Node
        {
            public string Op;
            public Node Left, Right;

            public override object Eval(object row)
            {
                if (Op == "and")
                    return Truth(Left.Eval(row)) && Truth(Right.Eval(row));
                if (Op == "or")
                    return Truth(Left.Eval(row)) || Truth(Right.Eval(row));
                object l = Left.Eval(row), r = Right.Eval(row);
                int c = CompareValues(l, r);
                switch (Op)
                {
                    case "=": return c == 0;
                    case "<>": return c != 0;
                    case "<": return c < 0;
                    case "<=": return c <= 0;
                    case ">": return c > 0;
                    case ">=": return c >= 0;
                }
                return false;
            }

            static int CompareValues(object l, object r)
            {
                if (l == null || r == null)
                    return (l == null && r == null) ? 0 : (l == null ? -1 : 1);
                if (l is bool || r is bool)
                {
                    bool lb, rb;
                    if (bool.TryParse(l.ToString(), out lb) && bool.TryParse(r.ToString(), out rb))
                        return lb.CompareTo(rb);
                }
                double ld, rd;
                if (ToDouble(l, out ld) && ToDouble(r, out rd))
                    return ld.CompareTo(rd);
                return string.Compare(l.ToString(), r.ToString(), StringComparison.CurrentCulture);
            }

            static bool ToDouble(object o, out double d)
            {
                if (DevExpress.Data.FieldValueReader.IsNumber(o))
                {
                    d = Convert.ToDouble(o, CultureInfo.InvariantCulture);
                    return true;
                }
                return double.TryParse(o.ToString(), NumberStyles.Float, CultureInfo.InvariantCulture, out d);
            }
        }

        class Parser
        {
            readonly List<string> tokens = new List<string>();
            int pos;

            public Parser(string text)
            {
                int i = 0;
                while (i < text.Length)
                {
                    char ch = text[i];
                    if (char.IsWhiteSpace(ch)) { i++; continue; }
                    if (ch == '[')
                    {
                        int end = text.IndexOf(']', i);
                        tokens.Add(text.Substring(i, end - i + 1));
                        i = end + 1;
                    }
                    else if (ch == '\'')
                    {
                        var sb = new System.Text.StringBuilder("'");
                        i++;
                        while (i < text.Length)
                        {
                            if (text[i] == '\'' && i + 1 < text.Length && text[i + 1] == '\'') { sb.Append('\''); i += 2; continue; }
                            if (text[i] == '\'') { i++; break; }
                            sb.Append(text[i++]);
                        }
                        tokens.Add(sb.ToString());
                    }
                    else if ("()".IndexOf(ch) >= 0)
                    {
                        tokens.Add(ch.ToString());
                        i++;
                    }
                    else if ("=<>!&|".IndexOf(ch) >= 0)
                    {
                        int start = i;
                        while (i < text.Length && "=<>!&|".IndexOf(text[i]) >= 0) i++;
                        tokens.Add(text.Substring(start, i - start));
                    }
                    else
                    {
                        int start = i;
                        while (i < text.Length && !char.IsWhiteSpace(text[i]) && "()[]'=<>!&|".IndexOf(text[i]) < 0) i++;
                        tokens.Add(text.Substring(start, i - start));
                    }
                }
            }

            string Peek { get { return pos < tokens.Count ? tokens[pos] : null; } }

            public Node ParseOr()
            {
                Node left = ParseAnd();
                while (Peek != null && (Peek.Equals("or", StringComparison.OrdinalIgnoreCase) || Peek == "||"))
                {
                    pos++;
                    left = new Binary { Op = "or", Left = left, Right = ParseAnd() };
                }
                return left;
            }

            Node ParseAnd()
            {
                Node left = ParseUnary();
                while (Peek != null && (Peek.Equals("and", StringComparison.OrdinalIgnoreCase) || Peek == "&&"))
                {
                    pos++;
                    left = new Binary { Op = "and", Left = left, Right = ParseUnary() };
                }
                return left;
            }

            Node ParseUnary()
            {
                if (Peek != null && (Peek.Equals("not", StringComparison.OrdinalIgnoreCase) || Peek == "!"))
                {
                    pos++;
                    return new Not { Operand = ParseUnary() };
                }
                return ParseComparison();
            }

            Node ParseComparison()
            {
                Node left = ParseOperand();
                string op = Peek;
                // Only these six comparison operators (plus the == and != spellings) are handled,
                // unlike the DevExpress criteria language, which also has Between, In, Like, Is
                // Null and function calls; when one of those words follows an operand here, the
                // comparison ends and the rest of the text is dropped.
                if (op == "=" || op == "==" || op == "<>" || op == "!=" || op == "<" || op == "<=" || op == ">" || op == ">=")
                {
                    pos++;
                    Node right = ParseOperand();
                    if (op == "==") op = "=";
                    if (op == "!=") op = "<>";
                    return new Binary { Op = op, Left = left, Right = right };
                }
                return left;
            }

            Node ParseOperand()
            {
                string t = tokens[pos++];
                if (t == "(")
                {
                    Node inner = ParseOr();
                    pos++;
                    return inner;
                }
                if (t.StartsWith("["))
                    return new Field { Name = t.Substring(1, t.Length - 2) };
                if (t.StartsWith("'"))
                    return new Constant { Value = t.Substring(1) };
                if (t.Equals("true", StringComparison.OrdinalIgnoreCase))
                    return new Constant { Value = true };
                if (t.Equals("false", StringComparison.OrdinalIgnoreCase))
                    return new Constant { Value = false };
                if (t.Equals("null", StringComparison.OrdinalIgnoreCase))
                    return new Constant { Value = null };
                double d;
                // Every numeric literal becomes a double in this stub, so "2" and "2.0" give the
                // same Constant, unlike DevExpress, which reads an integer literal as Int32 and
                // marks other numeric types with suffixes.
                if (double.TryParse(t, NumberStyles.Float, CultureInfo.InvariantCulture, out d))
                    return new Constant { Value = d };
                // Any other bare word is taken as a field name, including date literals such as
                // #2020-01-01#, which DevExpress parses as DateTime constants but this stub reads
                // as an unknown field whose value is null.
                return new Field { Name = t };
            }
        }
    }
}

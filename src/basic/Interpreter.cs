/*
 * Parses uBasic text into a flat list of statements and runs them with a program counter.
 * Calculate clears the variables, chooses the objects whose methods scripts may call, and then
 * calls Load and Run in that order. Load tokenizes the formula and any text module into one list,
 * and MatchBlocks stores in each block statement the index it jumps to. Run passes each statement
 * to Execute, which returns the index of the next statement to run. Expressions are read by the
 * nested Cursor by precedence and produce either double or string values. Calls resolve through
 * BuiltIns first and then through reflection over the targets.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using basic.Interface;

namespace basic
{
    /// <summary>
    /// Runs uBasic scripts: the formulas of measurements and the code made from autotest steps.
    /// A line holds statements separated by ';'; ":name" marks a label. Statements: [let] v = e,
    /// if e then ... [else ...] (on one line, or as a block closed by end_if), for v = a to b
    /// [step c] ... next [v], while e ... wend, select e / case v[, v] / case else / end_select,
    /// goto, gosub, return, end, print, rem. Any other name is a call: first a built-in function,
    /// then a public method of the implementation object, then of the script module. Calls take
    /// their arguments with or without brackets; a number passed to a text parameter is given as
    /// signed text ("+5"), the way the implementations recognise numbers.
    /// </summary>
    public class Interpreter
    {
        /// <summary>
        /// Numbers are parsed and printed with the invariant culture, so '.' is the decimal point
        /// whatever the machine's locale.
        /// </summary>
        private static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

        /// <summary>
        /// Variable names match regardless of case. Calculate clears this table at the start of
        /// each run, so values never carry over between formulas, but they stay readable through
        /// Variables after a run.
        /// </summary>
        private readonly Dictionary<string, object> variables = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// Built by Load. Labels, Jump, Cases, the return stack and pc all hold indexes into this
        /// list.
        /// </summary>
        private List<Statement> program;
        /// <summary>
        /// Maps a label name to the index the next statement received when the label was read, so a
        /// jump lands on the first statement after the label.
        /// </summary>
        private Dictionary<string, int> labels;
        /// <summary>
        /// Searched in this order for public methods: the implementation first, then the script
        /// module when it is an object rather than text.
        /// </summary>
        private object[] targets;
        private BasicInterlayerInterface implementation;
        /// <summary>
        /// Index of the statement being executed. A for statement records it as the start of its
        /// loop.
        /// </summary>
        private int pc;
        /// <summary>
        /// Set by end, stop or quit, or by a return with no pending gosub. Run's loop checks it
        /// before each statement.
        /// </summary>
        private bool stopped;

        public Interpreter()
        {
        }

        /// <summary>
        /// Variables as left by the last run.
        /// </summary>
        public IDictionary<string, object> Variables
        {
            // Returns the interpreter's own dictionary, so its contents change as soon as the next
            // Calculate starts.
            get { return variables; }
        }

        /// <summary>
        /// Runs the formula against the implementation; the script module adds subroutines (text)
        /// or functions (an object). Returns TRUE when the script ran to its end.
        /// </summary>
        public BasicResults Calculate(string formula, object scriptModule, BasicInterlayerInterface implementation)
        {
            // Clearing here means a variable read before it is assigned gives 0 (see GetVariable),
            // not a value left over from an earlier formula.
            this.variables.Clear();
            this.implementation = implementation;
            // A text module is loaded as program lines. Any other non-null object has its public
            // methods made callable. A null module leaves only the implementation as a target.
            string moduleText = scriptModule as string;
            this.targets = scriptModule == null || moduleText != null
                ? new object[] { implementation }
                : new object[] { implementation, scriptModule };
            // A null formula is treated as an empty program.
            this.Load(formula ?? String.Empty, moduleText);
            this.Run();
            // Every failure leaves Load or Run as an exception, so the method only ever returns
            // TRUE.
            return BasicResults.TRUE;
        }

        #region Loading

        /// <summary>
        /// One statement after a source line has been split at ':' and ';'. Line keeps the source
        /// line number for error messages.
        /// </summary>
        private class Statement
        {
            public int Line;
            public List<Token> Tokens;
            public int Jump = -1;       // for, while, if (block), else, select, case: where to go
            public List<int> Cases;     // select: its case statements
        }

        /// <summary>
        /// Member covers the prefixed names ('#', '&amp;', '%', '$', '@'), which evaluate to their
        /// own text and are handed to the implementation unchanged. Text is a quoted literal.
        /// </summary>
        private enum TokenKind { Number, Text, Member, Name, Symbol }

        private class Token
        {
            public TokenKind Kind;
            public string Text;
            public double Number;

            /// <summary>
            /// Only symbols and names can match, so a quoted "then" or a number is never taken for
            /// a keyword or operator.
            /// </summary>
            public bool Is(string s)
            {
                return (Kind == TokenKind.Symbol || Kind == TokenKind.Name) && String.Equals(Text, s, StringComparison.OrdinalIgnoreCase);
            }

            public override string ToString()
            {
                return Text;
            }
        }

        private void Load(string formula, string module)
        {
            program = new List<Statement>();
            labels = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
            AddLines(formula, 0);
            if (!String.IsNullOrEmpty(module))
            {
                // This end stops the formula from running on into the module's subroutines, which
                // are then reached only through gosub or goto.
                program.Add(new Statement { Line = 0, Tokens = new List<Token> { new Token { Kind = TokenKind.Name, Text = "end" } } });
                AddLines(module, 100000);
            }
            // Runs once the whole list is built, so block links and label indexes cover formula
            // and module alike.
            MatchBlocks();
        }

        private void AddLines(string text, int lineOffset)
        {
            // Accepts "\r\n", "\r" or "\n" as line ends.
            string[] lines = text.Replace("\r\n", "\n").Replace('\r', '\n').Split('\n');
            for (int i = 0; i < lines.Length; i++)
            {
                // ':' outside text separates statements; a part that is a bare name is a label
                string[] pieces = SplitOutsideText(lines[i], ':');
                for (int p = 0; p < pieces.Length; p++)
                {
                    string line = pieces[p].Trim();
                    if (line.Length == 0)
                        continue;
                    // Only a piece after a ':' can be a label. ":start" splits into an empty
                    // piece, which is skipped, and "start", which becomes a label. A lone word at
                    // the start of a line, such as "wend", stays a statement, but any lone word
                    // after a ':' is taken as a label rather than a call.
                    if (p > 0 && System.Text.RegularExpressions.Regex.IsMatch(line, @"^\w+$"))
                    {
                        // The label points at the index the next statement will get. A later label
                        // of the same name replaces the earlier one.
                        labels[line] = program.Count;
                        continue;
                    }
                    foreach (string part in SplitStatements(line))
                    {
                        // The line number is counted from 1 within the text, plus the offset.
                        List<Token> tokens = Tokenize(part, i + 1 + lineOffset);
                        // Statements beginning with rem are dropped here, so they never reach
                        // Execute.
                        if (tokens.Count == 0 || tokens[0].Is("rem"))
                            continue;
                        program.Add(new Statement { Line = i + 1 + lineOffset, Tokens = tokens });
                    }
                }
            }
        }

        /// <summary>
        /// Splits at the separator except inside double quotes, where each '"' toggles the inside
        /// state. Single quotes are not tracked, so a ':' inside a '...' literal still splits the
        /// line.
        /// </summary>
        private static string[] SplitOutsideText(string line, char separator)
        {
            List<string> parts = new List<string>();
            StringBuilder current = new StringBuilder();
            bool inText = false;
            foreach (char c in line)
            {
                if (c == '"')
                    inText = !inText;
                if (c == separator && !inText)
                {
                    parts.Add(current.ToString());
                    current.Clear();
                }
                else
                    current.Append(c);
            }
            parts.Add(current.ToString());
            return parts.ToArray();
        }

        /// <summary>
        /// Splits at ';' outside double quotes. A single quote with only whitespace before it in
        /// the current piece starts a comment and drops the rest of the line; anywhere else it is
        /// kept so Tokenize reads it as the start of a text literal. For example, "x = 1; ' note"
        /// yields only "x = 1".
        /// </summary>
        private static IEnumerable<string> SplitStatements(string line)
        {
            StringBuilder current = new StringBuilder();
            char quote = '\0';
            foreach (char c in line)
            {
                if (quote != '\0')
                {
                    if (c == quote)
                        quote = '\0';
                    current.Append(c);
                }
                else if (c == '"')
                {
                    quote = c;
                    current.Append(c);
                }
                else if (c == '\'' && current.ToString().Trim().Length == 0)
                {
                    break;
                }
                else if (c == ';')
                {
                    yield return current.ToString();
                    current.Clear();
                }
                else
                    current.Append(c);
            }
            // A whitespace-only remainder, such as what follows a trailing ';', produces no
            // statement.
            if (current.ToString().Trim().Length > 0)
                yield return current.ToString();
        }

        private static List<Token> Tokenize(string text, int line)
        {
            List<Token> tokens = new List<Token>();
            int i = 0;
            while (i < text.Length)
            {
                char c = text[i];
                if (Char.IsWhiteSpace(c))
                {
                    i++;
                }
                else if (Char.IsDigit(c) || (c == '.' && i + 1 < text.Length && Char.IsDigit(text[i + 1])))
                {
                    int start = i;
                    while (i < text.Length && (Char.IsDigit(text[i]) || text[i] == '.'))
                        i++;
                    // An exponent is taken only when a digit follows the 'e', directly or after a
                    // sign. "2e5" and "2E-3" are single numbers, while in "2e" the 'e' becomes a
                    // separate name token.
                    if (i < text.Length && (text[i] == 'e' || text[i] == 'E') && i + 1 < text.Length
                        && (Char.IsDigit(text[i + 1]) || ((text[i + 1] == '-' || text[i + 1] == '+') && i + 2 < text.Length && Char.IsDigit(text[i + 2]))))
                    {
                        i += 2;
                        while (i < text.Length && Char.IsDigit(text[i]))
                            i++;
                    }
                    string s = text.Substring(start, i - start);
                    tokens.Add(new Token { Kind = TokenKind.Number, Text = s, Number = Double.Parse(s, Inv) });
                }
                else if (c == '"' || c == '\'')
                {
                    int end = text.IndexOf(c, i + 1);
                    if (end < 0)
                        throw new BasicException(String.Format("line {0}: text without end", line));
                    tokens.Add(new Token { Kind = TokenKind.Text, Text = text.Substring(i + 1, end - i - 1) });
                    i = end + 1;
                }
                else if (c == '#' || c == '&' || c == '%' || c == '$' || c == '@')
                {
                    int start = i++;
                    while (i < text.Length && (Char.IsLetterOrDigit(text[i]) || text[i] == '_' || text[i] == '.' || text[i] == '#' || text[i] == '@'))
                        i++;
                    tokens.Add(new Token { Kind = TokenKind.Member, Text = text.Substring(start, i - start) });
                }
                else if (Char.IsLetter(c) || c == '_')
                {
                    // A '$' is accepted within a name, so str$ is one name and finds its built-in.
                    int start = i;
                    while (i < text.Length && (Char.IsLetterOrDigit(text[i]) || text[i] == '_' || text[i] == '$'))
                        i++;
                    tokens.Add(new Token { Kind = TokenKind.Name, Text = text.Substring(start, i - start) });
                }
                else
                {
                    // Two-character operators are tried first. "==" becomes "=" and "!=" becomes
                    // "<>", so later code only needs to check one spelling of each.
                    string two = i + 1 < text.Length ? text.Substring(i, 2) : null;
                    if (two == "<=" || two == ">=" || two == "<>" || two == "==" || two == "!=")
                    {
                        tokens.Add(new Token { Kind = TokenKind.Symbol, Text = two == "==" ? "=" : two == "!=" ? "<>" : two });
                        i += 2;
                    }
                    else if ("+-*/^(),=<>\\".IndexOf(c) >= 0)
                    {
                        tokens.Add(new Token { Kind = TokenKind.Symbol, Text = c.ToString() });
                        i++;
                    }
                    else
                        throw new BasicException(String.Format("line {0}: unexpected '{1}'", line, c));
                }
            }
            return tokens;
        }

        /// <summary>
        /// Returns the lower-case statement word. It joins "end if", "end select" and "case else"
        /// into single keywords and maps "endif" to end_if. A statement that does not start with a
        /// name gives an empty string, which matches no case in the switches.
        /// </summary>
        private static string Keyword(Statement s)
        {
            return Keyword(s.Tokens, 0);
        }

        private static string Keyword(List<Token> tokens, int at)
        {
            Token first = tokens[at];
            if (first.Kind != TokenKind.Name)
                return String.Empty;
            string word = first.Text.ToLowerInvariant();
            if ((word == "end" || word == "case") && tokens.Count > at + 1 && tokens[at + 1].Kind == TokenKind.Name)
            {
                string second = tokens[at + 1].Text.ToLowerInvariant();
                if (word == "end" && (second == "if" || second == "select"))
                    return "end_" + second;
                if (word == "case" && second == "else")
                    return "case_else";
            }
            if (word == "endif")
                return "end_if";
            return word;
        }

        /// <summary>
        /// An if whose last token is then opens a block. "if x then print 1" is a one-line if and
        /// is never pushed.
        /// </summary>
        private static bool IsBlockIf(Statement s)
        {
            return Keyword(s) == "if" && s.Tokens[s.Tokens.Count - 1].Is("then");
        }

        /// <summary>
        /// Links for/next, while/wend, block if/else/end_if and select/case/end_select.
        /// </summary>
        private void MatchBlocks()
        {
            // Holds the indexes of open blocks. Each closer pops the innermost open start,
            // whatever its kind, so blocks must nest.
            Stack<int> open = new Stack<int>();
            for (int i = 0; i < program.Count; i++)
            {
                Statement s = program[i];
                switch (Keyword(s))
                {
                    case "for":
                    case "while":
                    case "select":
                        open.Push(i);
                        if (Keyword(s) == "select")
                            s.Cases = new List<int>();
                        break;
                    case "if":
                        if (IsBlockIf(s))
                            open.Push(i);
                        break;
                    // An else takes its if's place on the stack: the if's Jump points at the else,
                    // and end_if later sets the else's Jump. An else with no open if on top of the
                    // stack is left unlinked.
                    case "else":
                        if (open.Count > 0 && Keyword(program[open.Peek()]) == "if")
                        {
                            program[open.Pop()].Jump = i;
                            open.Push(i);
                        }
                        break;
                    // Cases register with the innermost select. When end_select arrives, every
                    // case's Jump is set to it.
                    case "case":
                    case "case_else":
                        if (open.Count == 0 || Keyword(program[open.Peek()]) != "select")
                            throw new BasicException(String.Format("line {0}: case outside select", s.Line));
                        program[open.Peek()].Cases.Add(i);
                        break;
                    case "next":
                    case "wend":
                    case "end_if":
                    case "end_select":
                        if (open.Count == 0)
                            throw new BasicException(String.Format("line {0}: {1} without its start", s.Line, s.Tokens[0].Text));
                        // Start and end point at each other. for, while, if and else jump forward
                        // past their end, while next and wend jump back to their start.
                        int start = open.Pop();
                        program[start].Jump = i;
                        s.Jump = start;
                        if (Keyword(program[start]) == "select")
                        {
                            foreach (int c in program[start].Cases)
                                program[c].Jump = i;
                        }
                        break;
                }
            }
            // Reports the line of the innermost block that was never closed.
            if (open.Count > 0)
                throw new BasicException(String.Format("line {0}: block not closed", program[open.Peek()].Line));
        }

        #endregion

        #region Running

        /// <summary>
        /// One active for loop. Start is the index of the for statement. End and Step are evaluated
        /// once, on entry.
        /// </summary>
        private class ForFrame
        {
            public int Start;
            public string Variable;
            public double End;
            public double Step;
        }

        /// <summary>
        /// The return and loop stacks exist for one run only. pc moves to whatever Execute returns,
        /// so every jump is simply a returned index.
        /// </summary>
        private void Run()
        {
            Stack<int> returns = new Stack<int>();
            Stack<ForFrame> loops = new Stack<ForFrame>();
            pc = 0;
            stopped = false;
            while (!stopped && pc < program.Count)
            {
                Statement s = program[pc];
                int next = pc + 1;
                try
                {
                    next = Execute(s, s.Tokens, 0, false, next, returns, loops);
                }
                catch (BasicException)
                {
                    throw;
                }
                catch (Exception ex)
                {
                    throw new BasicException(String.Format("line {0}: {1}", s.Line, ex.Message), ex);
                }
                pc = next;
            }
        }

        /// <summary>
        /// Runs the statement that starts at tokens[at] and returns the index of the statement to
        /// run next. inline is true for the part after then or else in a one-line if.
        /// </summary>
        private int Execute(Statement s, List<Token> tokens, int at, bool inline, int next, Stack<int> returns, Stack<ForFrame> loops)
        {
            Cursor cur = new Cursor(this, tokens, at, s.Line);
            Token first = cur.Peek();
            string word = Keyword(tokens, at);
            // Block keywords are refused inside an inline part because their jump links belong to
            // whole statements, not to fragments of one.
            if (inline && (word == "for" || word == "next" || word == "while" || word == "wend" || word == "select"
                || word == "case" || word == "case_else" || word == "end_select" || word == "else" || word == "end_if"))
                throw new BasicException(String.Format("line {0}: {1} cannot follow then/else", s.Line, first.Text));
            switch (word)
            {
                case "rem":
                    return next;
                // Only sets the flag. Run's loop exits before it uses the returned index.
                case "end":
                case "stop":
                case "quit":
                    stopped = true;
                    return next;
                case "let":
                    cur.Next();
                    return Assign(cur, next);
                // Output goes to System.Diagnostics.Trace. A ',' between items prints one space,
                // and items without a comma between them are written back to back.
                case "print":
                    {
                        cur.Next();
                        StringBuilder text = new StringBuilder();
                        while (!cur.AtEnd)
                        {
                            if (cur.Peek().Is(","))
                            {
                                cur.Next();
                                text.Append(' ');
                                continue;
                            }
                            text.Append(ToText(cur.Expression()));
                        }
                        System.Diagnostics.Trace.WriteLine(text.ToString());
                        return next;
                    }
                case "goto":
                    cur.Next();
                    return Label(cur);
                case "gosub":
                    cur.Next();
                    // Pushes the statement after the gosub before jumping, so return resumes
                    // there.
                    returns.Push(next);
                    return Label(cur);
                case "return":
                    // A return with no pending gosub ends the run, the same way end does.
                    if (returns.Count == 0)
                    {
                        stopped = true;
                        return next;
                    }
                    return returns.Pop();
                case "if":
                    {
                        cur.Next();
                        object condition = cur.Expression();
                        cur.Expect("then");
                        // A then with nothing after it, in a whole statement, is the block form.
                        if (!inline && cur.AtEnd)
                        {
                            // block form: on false go past the else (or to end_if)
                            if (IsTrue(condition))
                                return next;
                            int target = s.Jump;
                            // The if's Jump is its else when there is one, otherwise its end_if.
                            // With the if at 4, else at 7 and end_if at 9, a false condition
                            // continues at 8, the first statement of the else part.
                            return Keyword(program[target]) == "else" ? target + 1 : target;
                        }
                        // In the one-line form, the first else at depth zero splits the rest, and
                        // each nested if raises the depth. In "if a then if b then x else y else
                        // z", the then part is "if b then x else y" and the else part is "z".
                        int elseAt = FindElse(tokens, cur.Position);
                        if (IsTrue(condition))
                        {
                            List<Token> thenPart = tokens.GetRange(cur.Position, (elseAt < 0 ? tokens.Count : elseAt) - cur.Position);
                            return ExecuteInline(s, thenPart, next, returns, loops);
                        }
                        if (elseAt >= 0)
                            return ExecuteInline(s, tokens.GetRange(elseAt + 1, tokens.Count - elseAt - 1), next, returns, loops);
                        return next;
                    }
                // MatchBlocks set this Jump to end_if, so execution continues after end_if.
                case "else":
                    // reached from the then-part of a block if: skip to end_if
                    return s.Jump + 1;
                case "end_if":
                    return next;
                case "for":
                    {
                        cur.Next();
                        string variable = cur.Name();
                        cur.Expect("=");
                        double from = ToNumber(cur.Expression());
                        cur.Expect("to");
                        double to = ToNumber(cur.Expression());
                        double step = 1;
                        if (!cur.AtEnd && cur.Peek().Is("step"))
                        {
                            cur.Next();
                            step = ToNumber(cur.Expression());
                        }
                        // The variable is set to the start value before the range check. "for i =
                        // 5 to 1" skips past its next and leaves i = 5.
                        variables[variable] = from;
                        if ((step >= 0 && from > to) || (step < 0 && from < to))
                            return s.Jump + 1;
                        // Start = pc is this for statement's own index, which its next compares
                        // with its link to confirm the frame belongs to it.
                        loops.Push(new ForFrame { Start = pc, Variable = variable, End = to, Step = step });
                        return next;
                    }
                case "next":
                    {
                        ForFrame frame = loops.Count > 0 ? loops.Peek() : null;
                        // A frame left on the stack when a script jumps out of an inner loop makes
                        // the outer next fail this check.
                        if (frame == null || frame.Start != s.Jump)
                            throw new BasicException(String.Format("line {0}: next without for", s.Line));
                        // Adds Step to the variable's current value, which the loop body may have
                        // changed, and goes back to the statement after for while the value is
                        // within End. "for i = 1 to 3" runs the body with 1, 2 and 3 and leaves i
                        // = 4.
                        double value = ToNumber(GetVariable(frame.Variable)) + frame.Step;
                        variables[frame.Variable] = value;
                        if ((frame.Step >= 0 && value <= frame.End) || (frame.Step < 0 && value >= frame.End))
                            return frame.Start + 1;
                        loops.Pop();
                        return next;
                    }
                case "while":
                    cur.Next();
                    // The condition is tested on every entry. wend jumps to the while statement
                    // itself, so the condition is evaluated again each time round.
                    return IsTrue(cur.Expression()) ? next : s.Jump + 1;
                case "wend":
                    return s.Jump;
                case "select":
                    {
                        cur.Next();
                        object value = cur.Expression();
                        // Cases are tried in source order, and case else matches any value. A case
                        // lists comma-separated expressions compared with Equal, so with x = 2,
                        // "select x" enters "case 1, 2".
                        foreach (int c in s.Cases)
                        {
                            Statement caseStatement = program[c];
                            if (Keyword(caseStatement) == "case_else")
                                return c + 1;
                            Cursor caseCursor = new Cursor(this, caseStatement.Tokens, 1, caseStatement.Line);
                            while (!caseCursor.AtEnd)
                            {
                                if (Equal(value, caseCursor.Expression()))
                                    return c + 1;
                                if (!caseCursor.AtEnd)
                                    caseCursor.Expect(",");
                            }
                        }
                        // No case matched and there is no case else, so execution continues after
                        // end_select.
                        return s.Jump + 1;
                    }
                // Reached only by running off the end of the previous case's statements. Jump
                // points at end_select.
                case "case":
                case "case_else":
                    // the previous case has run to its end
                    return s.Jump + 1;
                case "end_select":
                    return next;
            }
            // A name followed by '=' is an assignment without let. Anything else that starts with
            // a name is a call statement.
            if (first.Kind == TokenKind.Name && tokens.Count > at + 1 && tokens[at + 1].Is("="))
                return Assign(cur, next);
            if (first.Kind == TokenKind.Name)
            {
                cur.Next();
                List<object> arguments = new List<object>();
                // Brackets belong to the call only when the '(' right after the name closes at the
                // last token. "f (a) + 1, b" passes "(a) + 1" and b as two arguments.
                bool bracketed = !cur.AtEnd && cur.Peek().Is("(") && cur.ClosesAtEnd();
                if (bracketed)
                    cur.Next();
                while (!cur.AtEnd && !(bracketed && cur.Peek().Is(")")))
                {
                    arguments.Add(cur.Expression());
                    // Commas between arguments are optional: "f a b" passes two arguments. "f a
                    // -b" passes one, a - b.
                    if (!cur.AtEnd && cur.Peek().Is(","))
                        cur.Next();
                }
                if (bracketed)
                    cur.Expect(")");
                // The call's result is discarded.
                Call(first.Text, arguments, s.Line);
                return next;
            }
            throw new BasicException(String.Format("line {0}: statement expected", s.Line));
        }

        /// <summary>
        /// An empty part does nothing, and a single number or known label jumps. Anything else runs
        /// as a statement with inline set, so it may itself be another one-line if. A number is
        /// looked up as a label name, so "then 100" needs a ":100" label.
        /// </summary>
        private int ExecuteInline(Statement s, List<Token> part, int next, Stack<int> returns, Stack<ForFrame> loops)
        {
            if (part.Count == 0)
                return next;
            // "if x then 100" / "then label": a jump
            if (part.Count == 1 && (part[0].Kind == TokenKind.Number || (part[0].Kind == TokenKind.Name && labels.ContainsKey(part[0].Text))))
                return JumpTo(part[0].Text, s.Line);
            return Execute(s, part, 0, true, next, returns, loops);
        }

        private static int FindElse(List<Token> tokens, int from)
        {
            int depth = 0;
            for (int i = from; i < tokens.Count; i++)
            {
                if (tokens[i].Is("if"))
                    depth++;
                else if (tokens[i].Is("else"))
                {
                    if (depth == 0)
                        return i;
                    depth--;
                }
            }
            return -1;
        }

        /// <summary>
        /// The whole rest of the statement must be one expression, so "x = 1 2" is an error. The
        /// value is stored as it is, either a double or a string.
        /// </summary>
        private int Assign(Cursor cur, int next)
        {
            string variable = cur.Name();
            cur.Expect("=");
            variables[variable] = cur.Expression();
            if (!cur.AtEnd)
                throw new BasicException(String.Format("line {0}: unexpected '{1}'", cur.Line, cur.Peek().Text));
            return next;
        }

        /// <summary>
        /// The token after goto or gosub is looked up by its text whatever its kind, so "goto 100"
        /// finds the label ":100".
        /// </summary>
        private int Label(Cursor cur)
        {
            Token target = cur.Next();
            return JumpTo(target.Text, cur.Line);
        }

        private int JumpTo(string label, int line)
        {
            int index;
            if (!labels.TryGetValue(label.Trim(), out index))
                throw new BasicException(String.Format("line {0}: label '{1}' not found", line, label));
            return index;
        }

        /// <summary>
        /// A variable that has never been set reads as 0.
        /// </summary>
        private object GetVariable(string name)
        {
            object value;
            return variables.TryGetValue(name, out value) ? value : (object)0d;
        }

        #endregion

        #region Calls

        /// <summary>
        /// Call checks built-ins first, so a target method with the same name is never reached. int
        /// floors, so int(-2.5) = -3. round uses Math.Round's default to-even rounding, so
        /// round(2.5) = 2. min, max and round with a precision need two arguments.
        /// </summary>
        private static readonly Dictionary<string, Func<object[], object>> BuiltIns = new Dictionary<string, Func<object[], object>>(StringComparer.OrdinalIgnoreCase)
        {
            { "abs", a => Math.Abs(ToNumber(a[0])) },
            { "int", a => Math.Floor(ToNumber(a[0])) },
            { "sqr", a => Math.Sqrt(ToNumber(a[0])) },
            { "sgn", a => (double)Math.Sign(ToNumber(a[0])) },
            { "round", a => a.Length > 1 ? Math.Round(ToNumber(a[0]), (int)ToNumber(a[1])) : Math.Round(ToNumber(a[0])) },
            { "min", a => Math.Min(ToNumber(a[0]), ToNumber(a[1])) },
            { "max", a => Math.Max(ToNumber(a[0]), ToNumber(a[1])) },
            { "val", a => ToNumber(a[0]) },
            { "str$", a => ToText(a[0]) },
            { "len", a => (double)ToText(a[0]).Length },
        };

        /// <summary>
        /// Primary uses this to decide whether a name followed by '(', or a bare name, is a call.
        /// </summary>
        private bool IsFunction(string name)
        {
            return BuiltIns.ContainsKey(name) || FindMethods(name).Any();
        }

        /// <summary>
        /// Lazily yields every public instance method whose name matches regardless of case, target
        /// by target in order and including overloads. Methods declared on object, such as
        /// ToString, are skipped.
        /// </summary>
        private IEnumerable<KeyValuePair<object, MethodInfo>> FindMethods(string name)
        {
            foreach (object target in targets)
            {
                if (target == null)
                    continue;
                foreach (MethodInfo method in target.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance))
                {
                    if (String.Equals(method.Name, name, StringComparison.OrdinalIgnoreCase) && method.DeclaringType != typeof(object))
                        yield return new KeyValuePair<object, MethodInfo>(target, method);
                }
            }
        }

        private object Call(string name, List<object> arguments, int line)
        {
            Func<object[], object> builtIn;
            if (BuiltIns.TryGetValue(name, out builtIn))
                return builtIn(arguments.ToArray());
            // Candidates are tried in order, and the first one whose parameter count equals the
            // argument count is invoked, even if a later overload fits the types better.
            foreach (KeyValuePair<object, MethodInfo> candidate in FindMethods(name))
            {
                ParameterInfo[] parameters = candidate.Value.GetParameters();
                if (parameters.Length != arguments.Count)
                    continue;
                object[] values = new object[parameters.Length];
                for (int i = 0; i < parameters.Length; i++)
                    values[i] = ConvertArgument(arguments[i], parameters[i].ParameterType);
                object result;
                try
                {
                    result = candidate.Value.Invoke(candidate.Key, values);
                }
                catch (TargetInvocationException ex)
                {
                    throw new BasicException(String.Format("line {0}: {1} failed: {2}", line, name, ex.InnerException.Message), ex.InnerException);
                }
                return FromResult(result);
            }
            throw new BasicException(String.Format("line {0}: unknown function '{1}' with {2} argument(s)", line, name, arguments.Count));
        }

        /// <summary>
        /// Nullable parameters use their underlying type. A double passed to a string parameter
        /// becomes signed text: 5 gives "+5", -2.5 gives "-2.5" and 0 gives "+0".
        /// </summary>
        private static object ConvertArgument(object value, Type type)
        {
            Type target = Nullable.GetUnderlyingType(type) ?? type;
            if (target == typeof(string))
            {
                if (value is double)
                {
                    double d = (double)value;
                    return (d < 0 ? "" : "+") + d.ToString(Inv);
                }
                return ToText(value);
            }
            // A bool parameter follows IsTrue. An enum takes the number truncated by an int cast,
            // so 2.7 gives 2. Other types go through Convert.ChangeType, which rounds, so an int
            // parameter given 2.7 receives 3.
            if (target == typeof(bool))
                return IsTrue(value);
            if (target.IsEnum)
                return Enum.ToObject(target, (int)ToNumber(value));
            if (target == typeof(object))
                return value;
            return Convert.ChangeType(ToNumber(value), target, Inv);
        }

        /// <summary>
        /// Maps a method result back to a script value. null, which includes void methods, gives 0;
        /// bool gives 1 or 0; an enum gives its int value; other convertibles give a double;
        /// anything else gives its ToString text. Strings are checked before IConvertible because
        /// string implements it and would otherwise be parsed as a number.
        /// </summary>
        private static object FromResult(object result)
        {
            if (result == null)
                return 0d;
            if (result is string)
                return result;
            if (result is bool)
                return (bool)result ? 1d : 0d;
            if (result is Enum)
                return (double)Convert.ToInt32(result);
            if (result is IConvertible)
                return Convert.ToDouble(result, Inv);
            return result.ToString();
        }

        #endregion

        #region Values

        /// <summary>
        /// Non-zero doubles and non-empty strings are true, so the text "0" counts as true. null is
        /// false.
        /// </summary>
        private static bool IsTrue(object value)
        {
            if (value is double)
                return (double)value != 0;
            return !String.IsNullOrEmpty(value as string);
        }

        /// <summary>
        /// Text is parsed with the invariant culture, then again with ',' replaced by '.', so "2,5"
        /// reads as 2.5. Text that fails both, such as a member name like "#x", gives 0.
        /// </summary>
        private static double ToNumber(object value)
        {
            if (value is double)
                return (double)value;
            double d;
            string s = ToText(value).Trim();
            if (Double.TryParse(s, NumberStyles.Float, Inv, out d))
                return d;
            if (Double.TryParse(s.Replace(',', '.'), NumberStyles.Float, Inv, out d))
                return d;
            return 0;
        }

        private static string ToText(object value)
        {
            if (value == null)
                return String.Empty;
            if (value is double)
                return ((double)value).ToString(Inv);
            return value.ToString();
        }

        /// <summary>
        /// If either side is a double, both are compared as numbers, so "5" = 5 is true and so is
        /// "abc" = 0, because "abc" reads as 0. Two texts compare exactly and case-sensitively.
        /// </summary>
        private static bool Equal(object a, object b)
        {
            if (a is double || b is double)
                return ToNumber(a) == ToNumber(b);
            return String.Equals(ToText(a), ToText(b), StringComparison.Ordinal);
        }

        /// <summary>
        /// Two doubles compare directly. Otherwise both sides compare as numbers only if both
        /// parse, else as ordinal text: "10" &gt; "9" is true, but "b10" &lt; "b9" is also true.
        /// </summary>
        private static int Compare(object a, object b)
        {
            if (a is double && b is double)
                return ((double)a).CompareTo((double)b);
            double x, y;
            if (Double.TryParse(ToText(a), NumberStyles.Float, Inv, out x) && Double.TryParse(ToText(b), NumberStyles.Float, Inv, out y))
                return x.CompareTo(y);
            return String.CompareOrdinal(ToText(a), ToText(b));
        }

        /// <summary>
        /// Reads an expression from a statement's tokens.
        /// </summary>
        private class Cursor
        {
            /// <summary>
            /// Gives the cursor access to the interpreter's variables and calls while it evaluates.
            /// </summary>
            private readonly Interpreter owner;
            private readonly List<Token> tokens;
            /// <summary>
            /// Execute reads this after an if condition to find where the then part starts.
            /// </summary>
            public int Position;
            public readonly int Line;

            public Cursor(Interpreter owner, List<Token> tokens, int position, int line)
            {
                this.owner = owner;
                this.tokens = tokens;
                this.Position = position;
                this.Line = line;
            }

            public bool AtEnd
            {
                get { return Position >= tokens.Count; }
            }

            /// <summary>
            /// Reading past the end raises "unexpected end of line". Callers test AtEnd first
            /// wherever the statement may legitimately end.
            /// </summary>
            public Token Peek()
            {
                if (AtEnd)
                    throw new BasicException(String.Format("line {0}: unexpected end of line", Line));
                return tokens[Position];
            }

            public Token Next()
            {
                Token t = Peek();
                Position++;
                return t;
            }

            /// <summary>
            /// Consumes the next token even when it does not match, then throws.
            /// </summary>
            public void Expect(string symbol)
            {
                Token t = Next();
                if (!t.Is(symbol))
                    throw new BasicException(String.Format("line {0}: '{1}' expected, found '{2}'", Line, symbol, t.Text));
            }

            /// <summary>
            /// Accepts only a name token, so a member such as "#x" cannot be assigned or used as a
            /// for variable.
            /// </summary>
            public string Name()
            {
                Token t = Next();
                if (t.Kind != TokenKind.Name)
                    throw new BasicException(String.Format("line {0}: name expected, found '{1}'", Line, t.Text));
                return t.Text;
            }

            /// <summary>
            /// True when the bracket at the cursor closes at the end of the statement.
            /// </summary>
            public bool ClosesAtEnd()
            {
                // Counts depth from the '(' at Position and stops the first time the depth returns
                // to zero. It is true only when that ')' is the last token, so "f(a)(b)" gives
                // false.
                int depth = 0;
                for (int i = Position; i < tokens.Count; i++)
                {
                    if (tokens[i].Is("("))
                        depth++;
                    else if (tokens[i].Is(")"))
                    {
                        depth--;
                        if (depth == 0)
                            return i == tokens.Count - 1;
                    }
                }
                return false;
            }

            /// <summary>
            /// Precedence from loosest to tightest: or and xor, and, not, a single comparison, +
            /// and -, then * / \ mod, then unary signs and ^, then primaries. Logical and
            /// comparison levels always return 1 or 0.
            /// </summary>
            public object Expression()
            {
                object left = And();
                // Both sides are always evaluated, so a call on the right runs even when the left
                // side already decides the result.
                while (!AtEnd && (Peek().Is("or") || Peek().Is("xor")))
                {
                    bool xor = Next().Is("xor");
                    bool right = IsTrue(And());
                    left = (xor ? IsTrue(left) != right : IsTrue(left) || right) ? 1d : 0d;
                }
                return left;
            }

            private object And()
            {
                // Like or, this does not short-circuit: the right side is evaluated whatever the
                // left is.
                object left = Not();
                while (!AtEnd && Peek().Is("and"))
                {
                    Next();
                    bool right = IsTrue(Not());
                    left = IsTrue(left) && right ? 1d : 0d;
                }
                return left;
            }

            /// <summary>
            /// not binds looser than comparison, so "not a = b" means not (a = b).
            /// </summary>
            private object Not()
            {
                if (!AtEnd && Peek().Is("not"))
                {
                    Next();
                    return IsTrue(Not()) ? 0d : 1d;
                }
                return Comparison();
            }

            /// <summary>
            /// Reads at most one comparison. In "a &lt; b &lt; c" the "&lt; c" is left unread, and
            /// the caller then fails on it.
            /// </summary>
            private object Comparison()
            {
                object left = Sum();
                if (AtEnd)
                    return left;
                Token op = Peek();
                if (op.Kind != TokenKind.Symbol || !(op.Text == "=" || op.Text == "<>" || op.Text == "<" || op.Text == ">" || op.Text == "<=" || op.Text == ">="))
                    return left;
                Next();
                object right = Sum();
                bool result;
                switch (op.Text)
                {
                    case "=": result = Equal(left, right); break;
                    case "<>": result = !Equal(left, right); break;
                    case "<": result = Compare(left, right) < 0; break;
                    case ">": result = Compare(left, right) > 0; break;
                    case "<=": result = Compare(left, right) <= 0; break;
                    default: result = Compare(left, right) >= 0; break;
                }
                return result ? 1d : 0d;
            }

            /// <summary>
            /// '+' joins as text when either side is a string, so "a" + 1 gives "a1", and a member
            /// such as #x + 1 gives "#x1". '-' always subtracts numbers.
            /// </summary>
            private object Sum()
            {
                object left = Product();
                while (!AtEnd && (Peek().Is("+") || Peek().Is("-")))
                {
                    bool plus = Next().Is("+");
                    object right = Product();
                    if (plus && (left is string || right is string))
                        left = ToText(left) + ToText(right);
                    else
                        left = plus ? ToNumber(left) + ToNumber(right) : ToNumber(left) - ToNumber(right);
                }
                return left;
            }

            /// <summary>
            /// Both operands are converted to numbers. '\' floors the quotient and mod keeps the
            /// sign of the left side: 7 \ 2 = 3, -7 \ 2 = -4 and -7 mod 2 = -1. Dividing by zero
            /// gives infinity or NaN, not an exception.
            /// </summary>
            private object Product()
            {
                object left = Unary();
                while (!AtEnd && (Peek().Is("*") || Peek().Is("/") || Peek().Is("\\") || Peek().Is("mod")))
                {
                    string op = Next().Text.ToLowerInvariant();
                    double right = ToNumber(Unary());
                    double l = ToNumber(left);
                    if (op == "*")
                        left = l * right;
                    else if (op == "/")
                        left = l / right;
                    else if (op == "\\")
                        left = Math.Floor(l / right);
                    else
                        left = l % right;
                }
                return left;
            }

            /// <summary>
            /// A leading sign covers everything after it, including ^, so -2^2 is -4. '^' is
            /// right-associative through the recursive call: 2^3^2 = 2^9 = 512.
            /// </summary>
            private object Unary()
            {
                if (!AtEnd && Peek().Is("-"))
                {
                    Next();
                    return -ToNumber(Unary());
                }
                if (!AtEnd && Peek().Is("+"))
                {
                    Next();
                    return ToNumber(Unary());
                }
                object value = Primary();
                if (!AtEnd && Peek().Is("^"))
                {
                    Next();
                    value = Math.Pow(ToNumber(value), ToNumber(Unary()));
                }
                return value;
            }

            /// <summary>
            /// Text and member tokens both yield their text as a string value.
            /// </summary>
            private object Primary()
            {
                Token t = Next();
                switch (t.Kind)
                {
                    case TokenKind.Number:
                        return t.Number;
                    case TokenKind.Text:
                    case TokenKind.Member:
                        return t.Text;
                    case TokenKind.Symbol:
                        if (t.Is("("))
                        {
                            object value = Expression();
                            Expect(")");
                            return value;
                        }
                        break;
                    case TokenKind.Name:
                        // A name followed by '(' is a call only if it is a built-in or a target
                        // method. Otherwise the name is read as a variable and the '(' is left for
                        // the caller.
                        if (!AtEnd && Peek().Is("(") && owner.IsFunction(t.Text))
                        {
                            Next();
                            List<object> arguments = new List<object>();
                            // Arguments are separated by commas. A missing ')' ends in "unexpected
                            // end of line" from Peek.
                            while (!Peek().Is(")"))
                            {
                                arguments.Add(Expression());
                                if (Peek().Is(","))
                                    Next();
                            }
                            Next();
                            return owner.Call(t.Text, arguments, Line);
                        }
                        // A bare name is a variable once it has been set, otherwise a no-argument
                        // call if such a function exists, otherwise 0. Assigning a variable with a
                        // method's name therefore hides that method in bare form.
                        if (!owner.variables.ContainsKey(t.Text) && owner.IsFunction(t.Text))
                            return owner.Call(t.Text, new List<object>(), Line);
                        return owner.GetVariable(t.Text);
                }
                // Reached by any symbol other than '(' and by the tokens no case handles, such as
                // ')' or ','.
                throw new BasicException(String.Format("line {0}: unexpected '{1}'", Line, t.Text));
            }
        }

        #endregion
    }
}

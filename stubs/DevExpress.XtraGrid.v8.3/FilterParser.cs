// Stand-in for the DevExpress XtraGrid filter-string parser (DevExpress.XtraGrid.Filter.Parser),
// for 268's CustomXceedGrid/GridCard: a filter such as "[State] = 'Idle' AND ([Time] > '00:05:00'
// OR [Name] LIKE 'Sal*')" is split into conditions and AND/OR operators, put in postfix order
// (Destination; AND binds tighter than OR), and each condition is read into property, operator and
// constant text. Conditions: =, <>, !=, >, >=, <, <=, LIKE, NOT LIKE, IS NULL, IS NOT NULL; the
// property may stand in brackets, the constant in single quotes ('' for a quote).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;

namespace DevExpress.XtraGrid.Filter.Parser
{
    public enum ExpressionOperators { Eq, Ne, Gt, Ge, Lt, Le, Like, NotLike, IsNull, IsNotNull }

    /// <summary>One condition of a filter: property, operator and the constant as written.</summary>
    public class ExpressionParser
    {
        public string Property { get; set; }
        public ExpressionOperators ExpressionOperator { get; set; }
        public string Constant { get; set; }
    }

    public class Parser
    {
        private static readonly KeyValuePair<string, ExpressionOperators>[] s_operators =
        {
            new KeyValuePair<string, ExpressionOperators>("IS NOT NULL", ExpressionOperators.IsNotNull),
            new KeyValuePair<string, ExpressionOperators>("IS NULL", ExpressionOperators.IsNull),
            new KeyValuePair<string, ExpressionOperators>("NOT LIKE", ExpressionOperators.NotLike),
            new KeyValuePair<string, ExpressionOperators>("LIKE", ExpressionOperators.Like),
            new KeyValuePair<string, ExpressionOperators>("<>", ExpressionOperators.Ne),
            new KeyValuePair<string, ExpressionOperators>("!=", ExpressionOperators.Ne),
            new KeyValuePair<string, ExpressionOperators>(">=", ExpressionOperators.Ge),
            new KeyValuePair<string, ExpressionOperators>("<=", ExpressionOperators.Le),
            new KeyValuePair<string, ExpressionOperators>("=", ExpressionOperators.Eq),
            new KeyValuePair<string, ExpressionOperators>(">", ExpressionOperators.Gt),
            new KeyValuePair<string, ExpressionOperators>("<", ExpressionOperators.Lt),
        };

        /// <summary>Parses the filter; an expression that can't be read throws ArgumentException.</summary>
        public Parser(string source)
        {
            Source = source;
            Destination = new ArrayList();
            var ops = new Stack<string>();
            foreach (string token in Tokenize(source))
            {
                if (token == "(")
                    ops.Push(token);
                else if (token == ")")
                {
                    while (ops.Count > 0 && ops.Peek() != "(")
                        Destination.Add(ops.Pop());
                    if (ops.Count == 0)
                        throw new ArgumentException("Unbalanced ')' in filter: " + source);
                    ops.Pop();
                }
                else if (IsOperation(token))
                {
                    while (ops.Count > 0 && ops.Peek() != "(" && Precedence(ops.Peek()) >= Precedence(token))
                        Destination.Add(ops.Pop());
                    ops.Push(token.ToUpperInvariant());
                }
                else
                {
                    ExpressionParser check = null;
                    CreateExpression(ref check, token);
                    Destination.Add(token);
                }
            }
            while (ops.Count > 0)
            {
                if (ops.Peek() == "(")
                    throw new ArgumentException("Unbalanced '(' in filter: " + source);
                Destination.Add(ops.Pop());
            }
        }

        public string Source { get; private set; }

        /// <summary>Conditions and operators in postfix order.</summary>
        public ArrayList Destination { get; private set; }

        public bool IsOperation(string section)
        {
            string s = section.Trim().ToUpperInvariant();
            return s == "AND" || s == "OR";
        }

        public void CreateExpression(ref ExpressionParser expression, string section)
        {
            string text = section.Trim();
            int at = -1;
            KeyValuePair<string, ExpressionOperators> found = default(KeyValuePair<string, ExpressionOperators>);
            string upper = OutsideQuotes(text).ToUpperInvariant();
            foreach (var op in s_operators)
            {
                int i = upper.IndexOf(op.Key, StringComparison.Ordinal);
                while (i > 0 && char.IsLetter(op.Key[0]) && !IsWordAt(upper, i, op.Key))
                    i = upper.IndexOf(op.Key, i + 1, StringComparison.Ordinal);
                if (i > 0 && (at < 0 || i < at))
                {
                    at = i;
                    found = op;
                }
            }
            if (at < 0)
                throw new ArgumentException("No operator in filter condition: " + section);
            string property = text.Substring(0, at).Trim();
            if (property.StartsWith("[") && property.EndsWith("]"))
                property = property.Substring(1, property.Length - 2);
            string constant = text.Substring(at + found.Key.Length).Trim();
            bool unary = found.Value == ExpressionOperators.IsNull || found.Value == ExpressionOperators.IsNotNull;
            if (property.Length == 0 || (unary ? constant.Length != 0 : constant.Length == 0))
                throw new ArgumentException("Malformed filter condition: " + section);
            if (constant.Length > 1 && constant[0] == '\'' && constant[constant.Length - 1] == '\'')
                constant = constant.Substring(1, constant.Length - 2).Replace("''", "'");
            if (expression == null)
                expression = new ExpressionParser();
            expression.Property = property;
            expression.ExpressionOperator = found.Value;
            expression.Constant = unary ? null : constant;
        }

        private static int Precedence(string op)
        {
            return op.Trim().ToUpperInvariant() == "AND" ? 2 : 1;
        }

        // The text with every quoted or bracketed character blanked, so operators and keywords are
        // looked for outside constants and property names only.
        private static string OutsideQuotes(string text)
        {
            var sb = new StringBuilder(text);
            bool quote = false, bracket = false;
            for (int i = 0; i < sb.Length; i++)
            {
                char c = sb[i];
                if (!bracket && c == '\'')
                    quote = !quote;
                else if (!quote && c == '[')
                    bracket = true;
                else if (!quote && c == ']')
                    bracket = false;
                else if (quote || bracket)
                    sb[i] = ' ';
            }
            if (quote || bracket)
                throw new ArgumentException("Unclosed quote or bracket in filter: " + text);
            return sb.ToString();
        }

        private static bool IsWordAt(string upper, int i, string word)
        {
            return string.CompareOrdinal(upper, i, word, 0, word.Length) == 0
                && (i == 0 || !char.IsLetterOrDigit(upper[i - 1]))
                && (i + word.Length == upper.Length || !char.IsLetterOrDigit(upper[i + word.Length]));
        }

        private static List<string> Tokenize(string source)
        {
            var tokens = new List<string>();
            string upper = OutsideQuotes(source).ToUpperInvariant();
            int start = 0;
            Action<int> flush = end =>
            {
                string cond = source.Substring(start, end - start).Trim();
                if (cond.Length > 0)
                    tokens.Add(cond);
            };
            for (int i = 0; i < upper.Length; i++)
            {
                if (upper[i] == '(' || upper[i] == ')')
                {
                    flush(i);
                    tokens.Add(upper[i].ToString());
                    start = i + 1;
                }
                else
                {
                    foreach (string word in new[] { "AND", "OR" })
                    {
                        if (IsWordAt(upper, i, word))
                        {
                            flush(i);
                            tokens.Add(word);
                            i += word.Length - 1;
                            start = i + 1;
                            break;
                        }
                    }
                }
            }
            flush(upper.Length);
            return tokens;
        }
    }
}

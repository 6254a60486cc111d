/*
 * Turns an ADO.NET-style SQL text aimed at an LDAP path into its parts and turns the WHERE clause
 * into an LDAP prefix filter. ParseSqlQuery splits the command into columns, host, port, base DN
 * and WHERE text with regular expressions. ConstructLDAPWhere then walks the WHERE text with a
 * shared index, recursing on parentheses and keeping operand and operator stacks. constractOperand
 * folds those stacks into "(&...)" or "(|...)" groups, and getPriority ranks AND above OR.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace jaltaRen.Configuration.BusinessObjects.Util
{
    // Converting SQL query to LDAP query filter
    internal class SqlToLdapConverter 
    {
        /// <summary>
        /// Named capture groups, each a greedy ".*", that are spliced into the two query patterns
        /// below.
        /// </summary>
        private static string columnsStr = @"(?<columns>.*)";
        private static string dcStr = @"(?<dc>.*)";
        private static string whereStr = @"(?<where>.*)";
        private static string strHostName = @"(?<hostName>.*)";
        private static string strPort = @"(?<Port>.*)";

        //  Parse ADO.NET style:  SELECT cn, mail FROM 'LDAP://host:port/dc=example,dc=com' WHERE (&(mail=value)(memberof=group))
        private static string parseQueryStr = String.Format(@"^SELECT\s+{0}\s+FROM\s*'LDAP://{1}:{2}.*/{3}'\s*WHERE\s+{4}$", columnsStr, strHostName, strPort, dcStr, whereStr);
        /// <summary>
        /// Same shape as the pattern above but with no WHERE clause; ParseSqlQuery tries it only
        /// when the full pattern does not match.
        /// </summary>
        private static string parseQueryWithoutWhereStr = String.Format(@"^SELECT\s+{0}\s+FROM\s*'LDAP://{1}:{2}.*/{3}'$", columnsStr, strHostName, strPort, dcStr);
       
        /// <summary>
        /// AND and OR keywords with their trailing whitespace; matching ignores case, so "and" and
        /// "or" also count.
        /// </summary>
        private static string andStr = @"(?<and>AND\s*)";
        private static string orStr = @"(?<or>OR\s*)";
         /// <summary>
         /// A "name = value" condition; the value is either a quoted run without its closing quote,
         /// or a token ending before whitespace or ')'.
         /// </summary>
         private static string operandStr = @"(?<operand>([^\s\|]+)\s*=\s*(('[^']+)|([^\s\)]+)))";

        /// <summary>
        /// A keyword alternative also needs one following character (a non-space or '('), but only
        /// the keyword group's length is used to advance, so that character is read again.
        /// </summary>
        private static string parseStr = String.Format(@"(({0}|{1})([^\s\(]|\())|({2})", andStr, orStr, operandStr);

        // In case of query like this: commandText = "SELECT objectGUID FROM 'LDAP://" + ds + ":" + ldap_port + "/" + ds + "'";  There is no 'where' clause, so it should be parse separately
        public static void ParseSqlQuery(string commandText, out string[] columns, out string dc, out string where, out string strHostName , out string port)
        {
            // The full pattern with WHERE is tried first, so a command that has a WHERE clause
            // never reaches the fallback.
            commandText = commandText.Trim();
            Regex  P = new Regex(parseQueryStr, RegexOptions.IgnoreCase);
            Match Result = P.Match(commandText);
            if (Result.Success)
            {
                columns = Result.Groups["columns"].ToString().Split(',');
                strHostName = Result.Groups["hostName"].ToString();
                port = Convert.ToString(Result.Groups["Port"]);


                for (int i = 0; i < columns.Length; i++)
                    columns[i] = columns[i].Trim();

                dc = Result.Groups["dc"].ToString().Trim();

                where = Result.Groups["where"].ToString().Trim();
            }
            else
            {
                // A command without WHERE gets "1=1" as its where text.
                Regex P1 = new Regex(parseQueryWithoutWhereStr, RegexOptions.IgnoreCase);
                Result = P1.Match(commandText);
                columns = Result.Groups["columns"].ToString().Split(',');
                strHostName = Result.Groups["hostName"].ToString();
                port = Result.Groups["Port"].ToString();


                for (int i = 0; i < columns.Length; i++)
                    columns[i] = columns[i].Trim();

                dc = Result.Groups["dc"].ToString().Trim(); 

                where = "1=1";
            }

        }

        /// <summary>
        /// The index i is shared through recursion: a '(' starts a nested call that consumes up to
        /// its matching ')', and that call's result becomes one operand here.
        /// </summary>
        public static string ConstructLDAPWhere(string str, ref int i)
        {
            Regex  P = new Regex(parseStr, RegexOptions.IgnoreCase);
            Stack<char> operators = new Stack<char>();
            Stack<string> operands = new Stack<string>();
 
            while (i < str.Length)
            {
                char ch = str[i];
                switch (ch)
                {
                    case ' ':
                    case '\t':
                    case '\r':
                    case '\n':
                    case '\'':
                        i++;
                        break;
                    case '(':
                        i++;
                        operands.Push(ConstructLDAPWhere(str, ref i));
                        break;
                    case ')':
                        i++;
                        // Priority -1 is below every operator, so all pending operators in this
                        // group are folded; a lone operand is not wrapped.
                        constractOperand(ref operands, ref operators, -1);
                        return operands.Peek();
                    default:
                        char operation = '\0';
                        // Match(str, i) searches from i onward and is not anchored at i.
                        Match Result = P.Match(str, i);
                        if (Result.Groups["and"].Success)
                        {
                            i += Result.Groups["and"].ToString().Length;
                            operation = '&';
                        }
                        else if (Result.Groups["or"].Success)
                        {
                            i += Result.Groups["or"].ToString().Length;
                            operation = '|';
                        }
                        else if (Result.Groups["operand"].Success)
                        {
                            string operand = Result.Groups["operand"].ToString();
                            // The index advances by the raw operand length before spaces and
                            // quotes are stripped. For example, "mail = 'x@y" becomes "(mail=x@y)"
                            // and the closing quote is skipped by the case above.
                            i += operand.Length;
                            Regex P1 = new Regex(@"\s*=\s*"); // Remove the spaces sake of left and right of an '=' operator
                             operand = P1.Replace(operand, "=");

                            operand = operand.Replace("'", ""); // Remove the quotes that surround the username.

                            operands.Push("(" + operand + ")");
                        }
                        else 
                        {
                            throw new ArgumentException("incorrect where string:" + str);
                        }

                        if (operation != '\0')
                        {
                            // Operators of strictly higher priority are folded first, so "a=1 OR
                            // b=2 AND c=3" groups b and c under '&' before '|' is considered.
                            constractOperand(ref operands, ref operators, getPriority(operation));
                            operators.Push(operation);
                        }
                        break;
                }
            }

            // A single operand that is already a composite group is returned as is; anything else
            // is folded with priority 0. That always adds an outer group, so "mail=a" gives
            // "(&(mail=a))".
            if (((operands.Peek().Contains("(&(")) || (operands.Peek().Contains("(|("))) && (operands.Count == 1) )
            { }

            else
                constractOperand(ref operands, ref operators, 0 /*lowest priority*/);
            return operands.Peek();
        }

        /// <summary>
        /// Pops operators ranked above priority, concatenating two operands per pop. Runs of the
        /// same operator flatten, so "a OR b OR c" ends as "(|(a)(b)(c))".
        /// </summary>
        static void constractOperand(ref Stack<string> operands, ref Stack<char> operators, int priority)
        {
            char c = '&';
            string b = "";
            bool stop = (priority == 0);
            if (operands.Count > 1 | stop)
            {
                while (operators.Count != 0 && priority < getPriority(operators.Peek()))
                {
                    stop = true;
                    c = operators.Pop();
                    b = operands.Pop();

                    b = operands.Pop() + b;
               
                    // When the next operator ranks lower, the finished group is closed here, and
                    // no outer wrap follows.
                    if ((operators.Count != 0) && getPriority(c) > getPriority(operators.Peek()))
                    {
                        stop = false;
                        b = "(" + c.ToString() + b + ")";
                    }
                    operands.Push(b);
                }
                if (stop)
                {
                    b = operands.Pop();
                    b = "(" + c.ToString() + b + ")";                   
                   
                    operands.Push(b);
                }
            }
        }

        /// <summary>
        /// AND ranks 2 and OR ranks 1; any other char gets 0.
        /// </summary>
        static int getPriority(char C)
        {
            switch (C)
            {
                case '&':
                    return 2;
                case '|':
                    return 1;
                default:
                    return 0;
            }
        }
    }
}

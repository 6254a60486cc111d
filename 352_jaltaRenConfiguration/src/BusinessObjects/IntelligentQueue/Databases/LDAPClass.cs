/*
 * Parses one LDAP schema object class definition, in the parenthesised '( oid NAME ... SUP ...
 * MUST ... MAY ... )' form, into its identifier, name, description, parent classes and attribute
 * names, and writes a similar definition back with ToString. The constructor parses at once
 * through ParseEntry, which tokenises with a regular expression and reads keyword and value pairs,
 * with AddToList splitting '$'-separated lists. A static counter hands out visitor numbers shared
 * by all instances.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Databases
{
    [Serializable]
    public class LDAPClass
    {
        private string m_entry, m_number;
        private List<string> m_attributes = new List<string>();
        private List<string> m_parents = new List<string>();
        /// <summary>
        /// Shared by every instance; NextVistitorID returns the current value and then increments
        /// it, so successive calls yield 0, 1, 2 and so on.
        /// </summary>
        private static int m_nextVisitorid = 0;

        public string UID
        {
            get { return m_number; }
        }

        public static int NextVistitorID
        {
            get { return m_nextVisitorid++; }
        }
        public int LastVisitor
        {
            get;set;
        }

        public List<string> Attributes
        {
            get { return m_attributes; }
        }

        public List<string> SUP
        {
            get { return m_parents; }
        }

        private string m_name;
        public string Name
        {
            get
            {
                return m_name;
            }
        }

        private string m_description;

        public LDAPClass(string entry)
        {
            this.m_entry = entry;
            ParseEntry();
        }        
        
        private void ParseEntry()
        {
            string val = this.m_entry;
// After the opening '( ', each token is either a run with no space or '(' or a whole parenthesised
// group, and must be followed by whitespace; all of them land in the args group in order.
string pattern = @"^\( ((?<args>[^\(\s]*|(\([^\)]*\)))\s)+";
            Match patternMatch =  Regex.Match(val, pattern);
            if (patternMatch.Success)
            {
                Group argGroup = patternMatch.Groups["args"];
                this.m_number = argGroup.Captures[0].Value;
                for (int i = 1; i < argGroup.Captures.Count; i++)
                {
                    string key = argGroup.Captures[i].Value;
                    string nextValue = "";
                    if (i + 1 < (argGroup.Captures.Count))
                        nextValue = argGroup.Captures[i + 1].Value;
                    // Keywords match in any case; a recognised keyword takes the next capture as
                    // its value and i++ skips over it, while others such as STRUCTURAL fall
                    // through and are ignored.
                    switch (key.ToLower())
                    {
                        case "name":
                            this.m_name = nextValue.Trim(new char[] { '\'' });
                            i++;
                            break;

                        case "desc":
                            this.m_description = nextValue.Trim(new char[] { '\'' });
                            i++;
                            break;

                        case "sup":
                            AddToList(m_parents, nextValue);
                            i++;
                            break;

                        // MAY and MUST both feed m_attributes, so required and optional attributes
                        // are not told apart.
                        case "may":
                            AddToList(m_attributes, nextValue);
                            i++;
                            break;

                        case "must":
                            AddToList(m_attributes, nextValue);
                            i++;
                            break;

                        default:
                            break;
                    }
                }
            }
            else
                Console.WriteLine("No Match");
        }

        private void AddToList(List<string> list, string val)
        {
            // A value opening with '(' is a list: '( sn $ cn )' splits on '$' into '( sn ' and '
            // cn )', which are trimmed to sn and cn; any other value is added whole.
            if (val.Trim()[0] == '(')
            {
                foreach (string listAdd in splitList(val))
                {
                    list.Add(listAdd.Trim(new char[] { '(', ')', ' ' }));
                }
            }
            else
                list.Add(val);
        }

        private string[] splitList(string list)
        {
            return list.Split(new char[] { '$' });
        }
        /// <summary>
        /// Orders by the parsed name using string.Compare, against either another LDAPClass or a
        /// plain name string; any other argument gives -1.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj is LDAPClass)
            {
                LDAPClass pl = obj as LDAPClass;
                return string.Compare(this.m_name, pl.m_name);
            }
            else if (obj is string)
            {
                string pl = obj as string;
                return string.Compare(this.m_name, pl);
            }
            else
                return -1;
        }

        /// <summary>
        /// Writes every entry of m_attributes under MAY and every parent under SUP, with the name
        /// unquoted and the description left out.
        /// </summary>
        public override string ToString()
        {
            string mayStr = "", supStr = "";
            if (m_attributes.Count > 0)
            {
                mayStr = "MAY ";
                if (m_attributes.Count > 1){
                    mayStr += "( ";
                    foreach (string att in m_attributes)
                    {
                        mayStr += att + " $ ";
                    }
                    // Cutting the last two characters drops the trailing '$ ', so sn and cn give
                    // 'MAY ( sn $ cn ) ', while a single attribute gives 'MAY sn ' with no
                    // parentheses.
                    mayStr = mayStr.Substring(0, mayStr.Length - 2) + ") ";
                }
                else 
                    mayStr += m_attributes[0] + " ";
            }
            if (m_parents.Count > 0)
            {
                supStr = "SUP ";
                if (m_parents.Count > 1)
                { 
                    supStr += "( ";
                foreach (string sup in m_parents)
                {
                    supStr += sup + " $ ";
                }
                supStr = supStr.Substring(0, supStr.Length - 2) + ") ";
                }
                else
                    supStr += m_parents[0] + " ";
            }
            // The literal "TYPE" is placed where the class kind belongs, and "SUP" is written only
            // when there are parents.
            return string.Format("( {0} NAME {1} {2} {3} {4})", this.m_number ,this.m_name, supStr, "TYPE", mayStr);
        }
    }
}

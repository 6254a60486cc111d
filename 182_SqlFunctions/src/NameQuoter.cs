/*
 * Turns a bare name into a quoted identifier using a stored format template, and also keeps a
 * parameter prefix and a set of column flags. QuoteName reads the case flags through their getters
 * and may trim and upper- or lower-case the name. It then puts the name into quoteFormat, either
 * whole or one dot-separated segment at a time, depending on splitQualifiedNames. Default uses the
 * template "[{0}]" with the "@" prefix, so "Orders" becomes "[Orders]".
 */
using System;
using System.Text;

namespace SqlFunctions
{
    /// <summary>
    /// Quotes SQL identifiers
    /// </summary>
    internal class NameQuoter
    {
        public bool RequiredFlag()
        {
            bool e = required;
            return e;
        }

        public bool ReadOnlyFlag()
        {
            bool e = readOnly;
            return e;
        }

        public bool AutoIncrementFlag()
        {
            bool e = autoIncrement;
            return e;
        }

        public bool UpperCaseFlag()
        {
            bool e = upperCase;
            return e;
        }

        public void SetUpperCase(bool value)
        {
            upperCase = value;
        }

        public bool LowerCaseFlag()
        {
            bool e = lowerCase;
            return e;
        }

        public void SetLowerCase(bool value)
        {
            lowerCase = value;
        }

        /// <summary>
        /// Null, empty and a lone "*" come back untouched, so a wildcard is never bracketed.
        /// Trimming happens only together with a case change, so with both case flags false the
        /// name is quoted exactly as given, spaces included.
        /// </summary>
        public String QuoteName(String name)
        {
            StringBuilder builder;
            String[] parts;
            int i;
            String result;

            if (name != null && name.Length > 0)
            {
                if (!("*").Equals(name))
                {
                    // Upper case is tested first, so it wins when both case flags are true.
                    if (UpperCaseFlag())
                    {
                        name = name.Trim().ToUpper();
                    }
                    else
                    {
                        if (LowerCaseFlag())
                        {
                            name = name.Trim().ToLower();
                        }
                    }
                    builder = new StringBuilder();
                    if (!splitQualifiedNames)
                    {
                        // The whole name fills the single placeholder, dots included: "dbo.Orders"
                        // gives "[dbo.Orders]".
                        builder.AppendFormat(quoteFormat, name);
                    }
                    else
                    {
                        String[] segments = name.Split('.');
                        // Each segment is quoted on its own and rejoined with dots, so
                        // "dbo.Orders" gives "[dbo].[Orders]". "a..b" gives "[a].[].[b]" because
                        // Split keeps the empty segment.
                        for (parts = segments, i = 0; i < parts.Length; i++)
                        {
                            if (i > 0)
                            {
                                builder.Append(".");
                            }
                            builder.AppendFormat(quoteFormat, parts[i]);
                        }// for
                    }
                    result = builder.ToString();
                }
                else
                {
                    result = name;
                }
            }
            else
                result = name;
            return result;
        }

        public String GetParameterPrefix()
        {
            String e = parameterPrefix;
            return e;
        }

        private string quoteFormat;
        private string parameterPrefix;
        private bool upperCase;
        private bool lowerCase;
        private bool required;
        private bool readOnly;
        private bool autoIncrement;
        private bool optionFlag;
        /// <summary>
        /// Starts false and is not a parameter of either constructor, so QuoteName takes the
        /// whole-name branch unless this field is changed.
        /// </summary>
        private bool splitQualifiedNames = false;

        /// <summary>
        /// The arguments map in order to required true, readOnly false, autoIncrement true,
        /// upperCase false and lowerCase false, and the seven-argument constructor supplies
        /// optionFlag true.
        /// </summary>
        public static NameQuoter Default =
            new NameQuoter(@"[{0}]", "@", true,
                  false, true, false, false);

        public NameQuoter(string quoteFormat, string parameterPrefix,
            bool required, bool readOnly,
            bool autoIncrement, bool upperCase,
            bool lowerCase, bool optionFlag)
        {
            this.quoteFormat = quoteFormat;
            this.parameterPrefix = parameterPrefix;
            this.upperCase = upperCase;
            this.lowerCase = lowerCase;
            this.required = required;
            this.readOnly = readOnly;
            this.autoIncrement = autoIncrement;
            this.optionFlag = optionFlag;
        }

        public NameQuoter(string quoteFormat, string parameterPrefix,
          bool required, bool readOnly,
          bool autoIncrement, bool upperCase,
          bool lowerCase)
            : this(quoteFormat, parameterPrefix,
                   required, readOnly,
                   autoIncrement, upperCase,
                   lowerCase, true)
        {
        }
    }
}

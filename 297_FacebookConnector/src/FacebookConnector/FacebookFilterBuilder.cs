/*
 * Turns Facebook-specific pseudo-columns of a query into condition text. GetSelectFields
 * advertises seven extra option names, and BuildCondition asks TranslateOption about each option
 * before falling back to the base builder. For the six time options, a recursive Append helper
 * walks the filter tree at context.p.z().aew and copies the value of the first comparison with the
 * matching name and direction, substituting a bound parameter value when one resolves. For the
 * select option, the query's columns are mapped to the other:selectname values of the definitions
 * and joined with commas. Each translation starts from a fresh StringBuilder, so nothing carries
 * over between calls.
 */
namespace FacebookConnector
{
    using System.Text;
    using System;

    internal class FacebookFilterBuilder : FilterBuilderBase
    {
        /// <summary>
        /// These option names are shared by GetSelectFields and TranslateOption. A name listed
        /// without a matching branch in TranslateOption always translates to an empty string, which
        /// hands it to the base builder.
        /// </summary>
        private static string StartCreatedTime = "FBStartCreatedTime";
        private static string EndCreatedTime = "FBEndCreatedTime";
        private static string StartUpdatedTime = "FBStartUpdatedTime";
        private static string EndUpdatedTime = "FBEndUpdatedTime";
        private static string StartEventTime = "FBStartEventTime";
        private static string EndEventTime = "FBEndEventTime";
        private static string SelectOption = "FBSelect";

        public override ReadOnlyList<string> GetSelectFields()
        {
            // The seven Facebook options are appended after whatever the base list holds, in this
            // order: updated, created, event, then select.
            ReadOnlyList<string> results = base.GetSelectFields();
            results.Add(StartUpdatedTime);
            results.Add(EndUpdatedTime);
            results.Add(StartCreatedTime);
            results.Add(EndCreatedTime);
            results.Add(StartEventTime);
            results.Add(EndEventTime);
            results.Add(SelectOption);
            return results;
        }

        public override string BuildCondition(string option, FilterContext context)
        {
            // TranslateOption returns an empty string for an unrecognised option and also for a
            // recognised one whose tree holds no matching bound. Either case goes to the base
            // builder; only a non-empty translation is returned as is.
            string buffer = TranslateOption(option, context);

            if (buffer == null || buffer.Length <= 0)
                buffer = base.BuildCondition(option, context);

            return buffer;
        }

        private string TranslateOption(string option, FilterContext context)
        {
            // Each branch is picked by StringUtil.Es against one constant, tried in the order
            // below. A time branch reads the tree only when context.p, its z() result and that
            // result's aew are all non-null; otherwise it returns the empty buffer.
            if (StringUtil.Es(option, FacebookFilterBuilder.StartUpdatedTime))
            {
                // The paths/pretty name of the Start Updated Time option for FB.
                System.Text.StringBuilder buffer = new System.Text.StringBuilder();
                if (context.p != null && context.p.z() != null && context.p.z().aew != null)
                    AppendStartUpdatedTime(context.p.z().aew, buffer, context.pi);
                return buffer.ToString();
            }
            else if (StringUtil.Es(option, FacebookFilterBuilder.EndUpdatedTime))
            {
                // The paths/pretty name of the End Updated Time option for FB.
                System.Text.StringBuilder buffer = new System.Text.StringBuilder();
                if (context.p != null && context.p.z() != null && context.p.z().aew != null)
                    AppendEndUpdatedTime(context.p.z().aew, buffer, context.pi);
                return buffer.ToString();
            }
            else if (StringUtil.Es(option, FacebookFilterBuilder.StartCreatedTime))
            {
                // The paths/pretty name of the Start Created Time option for FB.
                System.Text.StringBuilder buffer = new System.Text.StringBuilder();
                if (context.p != null && context.p.z() != null && context.p.z().aew != null)
                    AppendStartCreatedTime(context.p.z().aew, buffer, context.pi);
                return buffer.ToString();
            }
            else if (StringUtil.Es(option, FacebookFilterBuilder.EndCreatedTime))
            {
                // The paths/pretty name of the End Created Time option for FB.
                System.Text.StringBuilder buffer = new System.Text.StringBuilder();
                if (context.p != null && context.p.z() != null && context.p.z().aew != null)
                    AppendEndCreatedTime(context.p.z().aew, buffer, context.pi);
                return buffer.ToString();
            }
            else if (StringUtil.Es(option, FacebookFilterBuilder.StartEventTime))
            {
                // The paths/pretty name of the Start Event Time option for FB.
                System.Text.StringBuilder buffer = new System.Text.StringBuilder();
                if (context.p != null && context.p.z() != null && context.p.z().aew != null)
                    AppendStartEventTime(context.p.z().aew, buffer, context.pi);
                return buffer.ToString();
            }
            else if (StringUtil.Es(option, FacebookFilterBuilder.EndEventTime))
            {
                // The paths/pretty name of the End event Time option for FB.
                System.Text.StringBuilder buffer = new System.Text.StringBuilder();
                if (context.p != null && context.p.z() != null && context.p.z().aew != null)
                    AppendEndEventTime(context.p.z().aew, buffer, context.pi);
                return buffer.ToString();
            }
            else if (StringUtil.Es(option, FacebookFilterBuilder.SelectOption))
            {
                // The 'select' option for FB.
                ReadOnlyList<IDataRow> definitions = context.pg;

                StringBuilder buffer = new StringBuilder();
                // The select branch reads the condition list aet instead of the aew tree. The
                // definitions it searches for select names come from context.pg.
                if (context.p != null && context.p.z() != null && context.p.z().aet != null)
                    AppendSelectFields(buffer, context.p.z().aet, definitions);
                return buffer.ToString();
            }

            // Reached only when none of the seven constants matched.
            return "";
        }

        // Build results about the column options from "Select"
        private static void AppendSelectFields(System.Text.StringBuilder output, ReadOnlyList<FilterCondition> conditions, ReadOnlyList<IDataRow> definitions)
        {
            // fields keeps select names in first-seen order and also serves as the duplicate
            // check, so each name appears at most once in the output.
            ItemList fields = new ItemList();
            bool wildcard = false;
            // The first pass only looks for a condition whose J equals "*". One such entry
            // anywhere in the list switches to wildcard mode and ends the scan.
            ItemEnumerator<FilterCondition> et = conditions.ER();
            try
            {
                while (et.MoveNext())
                {
                    FilterCondition e = et.Current;
                    if (e.J.Equals("*"))
                    {
                        wildcard = true;
                        break;
                    }
                }
            }
            finally
            {
                // The enumerator is disposed even if the scan throws; every loop in this method
                // uses the same try/finally pattern.
                if (et != null)
                    ((System.IDisposable)et).Dispose();
            }

            if (wildcard)
            {
                // If the wildcard was specified simply add all the rows we've got
                ItemEnumerator<IDataRow> ett = definitions.ER();
                try
                {
                    while (ett.MoveNext())
                    {
                        IDataRow def = ett.Current;
                        // In wildcard mode each definition contributes its other:selectname, in
                        // definition order. A name is skipped if ConnectorHelpers.HM reports true
                        // for it or if it is already listed.
                        if (!ConnectorHelpers.HM(def.Jz("other:selectname")) && !fields.Contains(def.Jz("other:selectname")))
                            fields.Add(def.Jz("other:selectname"));
                    }
                }
                finally
                {
                    if (ett != null)
                        ((System.IDisposable)ett).Dispose();
                }
            }
            else
            {
                // Otherwise parse out the columns
                ItemList columns = new ItemList(); // Local working copy that we may modify
                // A new enumerator is taken because the one from the wildcard scan has been
                // consumed and disposed.
                et = conditions.ER();
                try
                {
                    while (et.MoveNext())
                    {
                        FilterCondition c = et.Current;
                        // Column conditions are taken directly. A Composite condition contributes
                        // each entry of toks.p that is a FilterCondition, which flattens one level
                        // of grouping. Conditions of any other kind are ignored.
                        if (c.p == ConditionKind.Column)
                            columns.Add(c);

                        if (c.p == ConditionKind.Composite)
                        {
                            CompositeCondition toks = (CompositeCondition)c;
                            for (int i = 0; i < toks.p.Ed(); i++)
                            {
                                if (toks.p.EG(i) is FilterCondition)
                                    columns.Add(toks.p.EG(i));
                            }
                        }
                    }
                }
                finally
                {
                    if (et != null)
                        ((System.IDisposable)et).Dispose();
                }

                for (int k = 0; k < columns.Ed(); k++)
                {
                    FilterCondition sp = (FilterCondition)columns.EG(k);
                    ItemEnumerator<IDataRow> ett = definitions.ER();
                    try
                    {
                        while (ett.MoveNext())
                        {
                            IDataRow def = ett.Current;
                            // The comparison with the FieldNames.act value lowercases both sides,
                            // so a column J of "Message" matches a definition whose act value is
                            // "message".
                            if (def.Jz(FieldNames.act).ToLower().Equals(sp.J.ToLower()))
                            {
                                if (!ConnectorHelpers.HM(def.Jz("other:selectname")) && !fields.Contains(def.Jz("other:selectname")))
                                {
                                    // The search for this column stops only at the first
                                    // definition that adds a new name. A match whose select name
                                    // is already in fields does not stop it, so a later definition
                                    // with the same act value can still add a different name.
                                    fields.Add(def.Jz("other:selectname"));
                                    break;
                                }
                            }
                        }
                    }
                    finally
                    {
                        if (ett != null)
                            ((System.IDisposable)ett).Dispose();
                    }
                } // End iterate through columns 
            } // End non wildcard column
            // Names are joined with ", ", so fields "message" and "id" produce "message, id". The
            // output starts empty here, so no separator comes first.
            for (int j = 0; j < fields.Ed(); j++)
            {
                string field = (string)fields.EG(j);
                if (output.Length > 0)
                    output.Append(", ");
                output.Append(field);
            }
        }

        // translate start updated time
        private static void AppendStartUpdatedTime(FilterNode node, System.Text.StringBuilder output, ReadOnlyList<FilterParameter> parameters)
        {
            // The length check makes the first matching comparison win: once anything is appended,
            // every later node is skipped, including the second operand of an AndFilter. For
            // example, (updatedtime >= 100) AND (updatedtime > 200) yields "100".
            if (output.Length == 0) // build once
            {
                // An AndFilter is walked operand by operand, v.p before v.J. Any other node must
                // be a ComparisonFilter, because the cast below does no type check.
                if (node is AndFilter)
                {
                    AndFilter v = (AndFilter)node;
                    AppendStartUpdatedTime(v.p, output, parameters);
                    AppendStartUpdatedTime(v.J, output, parameters);
                }
                else
                {
                    ComparisonFilter co = (ComparisonFilter)node;
                    if (NameComparer.ER(co.afv.agk, "updatedtime"))
                        if (co.afw.Equals(">") || co.afw.Equals(">="))
                        {
                            FilterValue value = co.afx;
                            // When co.afx.a() is true and parameters were supplied,
                            // FieldResolver.H is called with co.afx.agk. A non-null result with
                            // non-null abo replaces the value with a string FilterValue of abo;
                            // otherwise the comparison's own value is kept.
                            if (co.afx.a() && parameters != null)
                            {
                                FilterParameter theDef = FieldResolver.H(parameters, co.afx.agk);
                                if (theDef != null && theDef.abo != null)
                                {
                                    ValueKind v = ValueKind.String;
                                    value = new FilterValue("" + theDef.abo, v);
                                }
                            }
                            // value.agk is appended as it stands, with no quoting or conversion.
                            output.Append(value.agk);
                        }
                }
            }
        }

        // translate end updated time
        private static void AppendEndUpdatedTime(FilterNode node, System.Text.StringBuilder output, ReadOnlyList<FilterParameter> parameters)
        {
            // This helper is laid out differently from the others but behaves the same way. The
            // length check guards both the AndFilter walk and the comparison, so the first < or <=
            // on updatedtime wins.
            if (node is AndFilter)
            {
                if (output.Length == 0) // build once
                {
                    AndFilter v = (AndFilter)node;
                    AppendEndUpdatedTime(v.p, output, parameters);
                    AppendEndUpdatedTime(v.J, output, parameters);
                }
            }
            else if (output.Length == 0) // build once
            {
                ComparisonFilter co = (ComparisonFilter)node;
                if (NameComparer.ER(co.afv.agk, "updatedtime"))
                    if (co.afw.Equals("<") || co.afw.Equals("<="))
                    {
                        FilterValue value = co.afx;
                        if (co.afx.a() && parameters != null)
                        {
                            FilterParameter theDef = FieldResolver.H(parameters, co.afx.agk);
                            if (theDef != null && theDef.abo != null)
                            {
                                ValueKind v = ValueKind.String;
                                value = new FilterValue("" + theDef.abo, v);
                            }
                        }
                        output.Append(value.agk);
                    }
            }
        }

        // Translate start created time
        private static void AppendStartCreatedTime(FilterNode node, System.Text.StringBuilder output, ReadOnlyList<FilterParameter> parameters)
        {
            // Uses the same walk and first-match rule as AppendStartUpdatedTime, but for
            // comparisons on createdtime with > or >=.
            if (output.Length == 0) // build once
            {
                if (node is AndFilter)
                {
                    AndFilter v = (AndFilter)node;
                    AppendStartCreatedTime(v.p, output, parameters);
                    AppendStartCreatedTime(v.J, output, parameters);
                }
                else
                {
                    ComparisonFilter co = (ComparisonFilter)node;
                    if (NameComparer.ER(co.afv.agk, "createdtime"))
                        if (co.afw.Equals(">") || co.afw.Equals(">="))
                        {
                            FilterValue value = co.afx;
                            if (co.afx.a() && parameters != null)
                            {
                                FilterParameter theDef = FieldResolver.H(parameters, co.afx.agk);
                                if (theDef != null && theDef.abo != null)
                                {
                                    ValueKind v = ValueKind.String;
                                    value = new FilterValue("" + theDef.abo, v);
                                }
                            }
                            output.Append(value.agk);
                        }
                }
            }
        }

        // translate end created time
        private static void AppendEndCreatedTime(FilterNode node, System.Text.StringBuilder output, ReadOnlyList<FilterParameter> parameters)
        {
            // Mirrors AppendStartCreatedTime for comparisons on createdtime with < or <=.
            if (output.Length == 0) // build once
            {
                if (node is AndFilter)
                {
                    AndFilter v = (AndFilter)node;
                    AppendEndCreatedTime(v.p, output, parameters);
                    AppendEndCreatedTime(v.J, output, parameters);
                }
                else
                {
                    ComparisonFilter co = (ComparisonFilter)node;
                    if (NameComparer.ER(co.afv.agk, "createdtime"))
                        if (co.afw.Equals("<") || co.afw.Equals("<="))
                        {
                            FilterValue value = co.afx;
                            if (co.afx.a() && parameters != null)
                            {
                                FilterParameter theDef = FieldResolver.H(parameters, co.afx.agk);
                                if (theDef != null && theDef.abo != null)
                                {
                                    ValueKind v = ValueKind.String;
                                    value = new FilterValue("" + theDef.abo, v);
                                }
                            }
                            output.Append(value.agk);
                        }
                }
            }
        }

        // translate start Event time
        private static void AppendStartEventTime(FilterNode node, System.Text.StringBuilder output, ReadOnlyList<FilterParameter> parameters)
        {
            // A > or >= bound on either starttime or endtime is accepted, and whichever such
            // comparison is reached first in the v.p-before-v.J walk is used. For example,
            // (endtime > 10) AND (starttime > 20) yields "10".
            if (output.Length == 0) // build once
            {
                if (node is AndFilter)
                {
                    AndFilter v = (AndFilter)node;
                    AppendStartEventTime(v.p, output, parameters);
                    AppendStartEventTime(v.J, output, parameters);
                }
                else
                {
                    ComparisonFilter co = (ComparisonFilter)node;
                    // starttime is tested first, and the endtime branch is reached only when
                    // NameComparer.ER rejects starttime for this comparison. A starttime
                    // comparison with the wrong operator adds nothing.
                    if (NameComparer.ER(co.afv.agk, "starttime"))
                    {
                        if (co.afw.Equals(">") || co.afw.Equals(">="))
                        {
                            FilterValue value = co.afx;
                            if (co.afx.a() && parameters != null)
                            {
                                FilterParameter theDef = FieldResolver.H(parameters, co.afx.agk);
                                if (theDef != null && theDef.abo != null)
                                {
                                    ValueKind v = ValueKind.String;
                                    value = new FilterValue("" + theDef.abo, v);
                                }
                            }
                            output.Append(value.agk);
                        }
                    }
                    else if (NameComparer.ER(co.afv.agk, "endtime"))
                    {
                        if (co.afw.Equals(">") || co.afw.Equals(">="))
                        {
                            FilterValue value = co.afx;
                            if (co.afx.a() && parameters != null)
                            {
                                FilterParameter theDef = FieldResolver.H(parameters, co.afx.agk);
                                if (theDef != null && theDef.abo != null)
                                {
                                    ValueKind v = ValueKind.String;
                                    value = new FilterValue("" + theDef.abo, v);
                                }
                            }
                            output.Append(value.agk);
                        }
                    }
                }
            }
        }

        // translate end Event time
        private static void AppendEndEventTime(FilterNode node, System.Text.StringBuilder output, ReadOnlyList<FilterParameter> parameters)
        {
            // A < or <= bound on endtime or starttime is accepted, and again the first one reached
            // wins. For example, (starttime < 30) on its own yields "30".
            if (output.Length == 0) // build once
            {
                if (node is AndFilter)
                {
                    AndFilter v = (AndFilter)node;
                    AppendEndEventTime(v.p, output, parameters);
                    AppendEndEventTime(v.J, output, parameters);
                }
                else
                {
                    ComparisonFilter co = (ComparisonFilter)node;
                    // endtime is checked before starttime here, the reverse of the order in
                    // AppendStartEventTime.
                    if (NameComparer.ER(co.afv.agk, "endtime"))
                    {
                        if (co.afw.Equals("<") || co.afw.Equals("<="))
                        {
                            FilterValue value = co.afx;
                            if (co.afx.a() && parameters != null)
                            {
                                FilterParameter theDef = FieldResolver.H(parameters, co.afx.agk);
                                if (theDef != null && theDef.abo != null)
                                {
                                        ValueKind v = ValueKind.String;
                                        value = new FilterValue("" + theDef.abo, v);
                                }
                            }
                            output.Append(value.agk);
                        }
                    }
                    else if (NameComparer.ER(co.afv.agk, "starttime"))
                    {
                        if (co.afw.Equals("<") || co.afw.Equals("<="))
                        {
                            FilterValue value = co.afx;
                            if (co.afx.a() && parameters != null)
                            {
                                FilterParameter theDef = FieldResolver.H(parameters, co.afx.agk);
                                if (theDef != null && theDef.abo != null)
                                {
                                        ValueKind v = ValueKind.String;
                                        value = new FilterValue("" + theDef.abo, v);
                                }
                            }
                            output.Append(value.agk);
                        }
                    }
                }
            }
        }
    }
}

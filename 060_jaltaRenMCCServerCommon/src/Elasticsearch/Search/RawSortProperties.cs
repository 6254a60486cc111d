/*
 * Holds static lookup tables for building Elasticsearch sorts with NEST over message, voice,
 * reply-template and case records. For each record type it keeps triples of field expressions: the
 * plain property, the same property with the lower_case_sort subfield suffix, and the same
 * property with the raw subfield suffix. Separate enum lists name the model properties that count
 * as sortable for messages, voice records and reply templates. There are no methods, and every
 * member is a static field initialized when the type is first used.
 */
namespace jaltaRen.MCC.Server.Common.Elasticsearch.Search
{
    using System;
    using System.Collections.Generic;
    using System.Linq.Expressions;
    using Elasticsearch.Models.IndexRecord;
    using Nest;


    using PFM          = jaltaRen.MCC.Server.Common.Models;

    /// <summary>
    /// Raw sort properties for elastic.
    /// </summary>
    internal class RawSortProperties
    {
        #region Public Fields

        /// <summary>
        /// Four strings share one declaration: the first three carry index names for messages,
        /// voice records and reply templates, and the last holds the text case_insensitive_sort.
        /// They are not const or readonly, so any assignment elsewhere changes the value for every
        /// later reader.
        /// </summary>
        public static string MessageIndexString = "message",
            VoiceIndexString = "elderix_voice",
            ReplyTemplateIndexString = "elderix_reply_template",
            CaseInsentiveSort = "case_insensitive_sort";

        #endregion

        #region Internal Fields

        /// <summary>
        /// Seven message properties, in the same order as the seven tuples of
        /// MessageExpressionFuncProperties, so position n in both lists refers to the same field;
        /// for example, LastQueueName is at position 0 in each and Case at position 6.
        /// </summary>
        internal static List<PFM.PropertyName> MessageSortProperties = new List<PFM.PropertyName>
        {
            PFM.PropertyName.LastQueueName,
            PFM.PropertyName.FromName,
            PFM.PropertyName.Subject,
            PFM.PropertyName.LastEmployeeName,
            PFM.PropertyName.Id,
            PFM.PropertyName.From,PFM.PropertyName.Case
        };

        /// <summary>
        /// Item1 of each tuple selects the MsgRecord property itself, Item2 the same property with
        /// the lower_case_sort suffix, and Item3 the same property with the raw suffix. Nothing
        /// here compiles or runs these lambdas against a record; NEST reads their member path to
        /// form a field name, so each lambda has to stay a plain member access, optionally followed
        /// by Suffix.
        /// </summary>
        internal static List<Tuple<Expression<Func<MsgRecord, object>>, Expression<Func<MsgRecord, object>>, Expression<Func<MsgRecord, object>>>> MessageExpressionFuncProperties = new List<Tuple<Expression<Func<MsgRecord, object>>, Expression<Func<MsgRecord, object>>, Expression<Func<MsgRecord, object>>>>

        {
            new Tuple <Expression <Func <MsgRecord, object>>, Expression <Func <MsgRecord, object>>,
                Expression <Func <MsgRecord, object>>>(m => m.LastQueueName, t => t.LastQueueName.Suffix("lower_case_sort"),
                t => t.LastQueueName.Suffix("raw")),
            new Tuple <Expression <Func <MsgRecord, object>>, Expression <Func <MsgRecord, object>>,
                Expression <Func <MsgRecord, object>>>(m => m.FromName, t => t.FromName.Suffix("lower_case_sort"),
                t => t.FromName.Suffix("raw")),
            new Tuple <Expression <Func <MsgRecord, object>>, Expression <Func <MsgRecord, object>>,
                Expression <Func <MsgRecord, object>>>(m => m.Subject, t => t.Subject.Suffix("lower_case_sort"),
                t => t.Subject.Suffix("raw")),
            new Tuple <Expression <Func <MsgRecord, object>>, Expression <Func <MsgRecord, object>>,
                Expression <Func <MsgRecord, object>>>(m => m.LastEmployeeName,
                t => t.LastEmployeeName.Suffix("lower_case_sort"), t => t.LastEmployeeName.Suffix("raw")),
            new Tuple <Expression <Func <MsgRecord, object>>, Expression <Func <MsgRecord, object>>,
                Expression <Func <MsgRecord, object>>>(m => m.Id, t => t.Id.Suffix("lower_case_sort"), t => t.Id.Suffix("raw")),
            new Tuple <Expression <Func <MsgRecord, object>>, Expression <Func <MsgRecord, object>>,
                Expression <Func <MsgRecord, object>>>(m => m.From, t => t.From.Suffix("lower_case_sort"),
                t => t.From.Suffix("raw")),
            new Tuple <Expression <Func <MsgRecord, object>>, Expression <Func <MsgRecord, object>>,
                Expression <Func <MsgRecord, object>>>(m => m.Case, t => t.Case.Suffix("lower_case_sort"),
                t => t.Case.Suffix("raw"))
        };

        /// <summary>
        /// Only four voice properties appear here, and they match the first four tuples of
        /// VoiceExpressionFuncProperties in order. The Id, From and Case tuples that follow in that
        /// table have no entry in this list.
        /// </summary>
        internal static List<PFM.VoicePropertyName> VoiceSortProperties = new List<PFM.VoicePropertyName>
        {
            PFM.VoicePropertyName.LastQueueName,
            PFM.VoicePropertyName.FromName,
            PFM.VoicePropertyName.Subject,
            PFM.VoicePropertyName.LastEmployeeName
        };

        /// <summary>
        /// Uses the same three-expression layout as the message table, applied to VoiceRecord, with
        /// the same seven properties in the same order. This means a property sits at the same
        /// position here as in the message table.
        /// </summary>
        internal static List<Tuple<Expression<Func<VoiceRecord, object>>, Expression<Func<VoiceRecord, object>>,
            Expression<Func<VoiceRecord, object>>>> VoiceExpressionFuncProperties = new List<Tuple<Expression<Func<VoiceRecord, object>>, Expression<Func<VoiceRecord, object>>,
                Expression<Func<VoiceRecord, object>>>>

        {
            new Tuple <Expression <Func <VoiceRecord, object>>, Expression <Func <VoiceRecord, object>>,
                Expression <Func <VoiceRecord, object>>>(m => m.LastQueueName, t => t.LastQueueName.Suffix("lower_case_sort"),
                t => t.LastQueueName.Suffix("raw")),
            new Tuple <Expression <Func <VoiceRecord, object>>, Expression <Func <VoiceRecord, object>>,
                Expression <Func <VoiceRecord, object>>>(m => m.FromName, t => t.FromName.Suffix("lower_case_sort"),
                t => t.FromName.Suffix("raw")),
            new Tuple <Expression <Func <VoiceRecord, object>>, Expression <Func <VoiceRecord, object>>,
                Expression <Func <VoiceRecord, object>>>(m => m.Subject, t => t.Subject.Suffix("lower_case_sort"),
                t => t.Subject.Suffix("raw")),
            new Tuple <Expression <Func <VoiceRecord, object>>, Expression <Func <VoiceRecord, object>>,
                Expression <Func <VoiceRecord, object>>>(m => m.LastEmployeeName,
                t => t.LastEmployeeName.Suffix("lower_case_sort"), t => t.LastEmployeeName.Suffix("raw")),
            new Tuple <Expression <Func <VoiceRecord, object>>, Expression <Func <VoiceRecord, object>>,
                Expression <Func <VoiceRecord, object>>>(m => m.Id, t => t.Id.Suffix("lower_case_sort"), t => t.Id.Suffix("raw")),
            new Tuple <Expression <Func <VoiceRecord, object>>, Expression <Func <VoiceRecord, object>>,
                Expression <Func <VoiceRecord, object>>>(m => m.From, t => t.From.Suffix("lower_case_sort"),
                t => t.From.Suffix("raw")),
            new Tuple <Expression <Func <VoiceRecord, object>>, Expression <Func <VoiceRecord, object>>,
                Expression <Func <VoiceRecord, object>>>(m => m.Case, t => t.Case.Suffix("lower_case_sort"),
                t => t.Case.Suffix("raw"))
        };

        /// <summary>
        /// Holds CustomerText and Tags only, while the tuple table below begins with Id, so
        /// positions are offset by one. CustomerText is position 0 here but position 1 in
        /// ReplyTemplateExpressionFuncProperties.
        /// </summary>
        internal static List<PFM.ReplyTemplatePropertyName> ReplyTemplateSortProperties = new List<PFM.ReplyTemplatePropertyName>
        {
            PFM.ReplyTemplatePropertyName.CustomerText,
            PFM.ReplyTemplatePropertyName.Tags
        };

        /// <summary>
        /// Three ReplyTemplateRecord entries in the order Id, CustomerText, Tags, each giving the
        /// plain, lower_case_sort and raw form of the field.
        /// </summary>
        internal static List<Tuple<Expression<Func<ReplyTemplateRecord, object>>, Expression<Func<ReplyTemplateRecord, object>>,
            Expression<Func<ReplyTemplateRecord, object>>>> ReplyTemplateExpressionFuncProperties = new List<Tuple<Expression<Func<ReplyTemplateRecord, object>>, Expression<Func<ReplyTemplateRecord, object>>,
            Expression<Func<ReplyTemplateRecord, object>>>>

        {
            new Tuple <Expression <Func <ReplyTemplateRecord, object>>, Expression <Func <ReplyTemplateRecord, object>>,
                Expression <Func <ReplyTemplateRecord, object>>>(m => m.Id, t => t.Id.Suffix("lower_case_sort"),
                t => t.Id.Suffix("raw")),
            new Tuple <Expression <Func <ReplyTemplateRecord, object>>, Expression <Func <ReplyTemplateRecord, object>>,
                Expression <Func <ReplyTemplateRecord, object>>>(m => m.CustomerText,
                t => t.CustomerText.Suffix("lower_case_sort"), t => t.CustomerText.Suffix("raw")),
            new Tuple <Expression <Func <ReplyTemplateRecord, object>>, Expression <Func <ReplyTemplateRecord, object>>,
                Expression <Func <ReplyTemplateRecord, object>>>(m => m.Tags, t => t.Tags.Suffix("lower_case_sort"),
                t => t.Tags.Suffix("raw"))
        };

        /// <summary>
        /// Case records get sort expressions for Id and Subject only, and this class has no
        /// companion enum list for them. The trailing comma after the second tuple is legal in a C#
        /// collection initializer and adds no entry.
        /// </summary>
        internal static List<Tuple<Expression<Func<CaseRecord, object>>, Expression<Func<CaseRecord, object>>,
           Expression<Func<CaseRecord, object>>>> CaseExpressionFuncProperties = new List<Tuple<Expression<Func<CaseRecord, object>>, Expression<Func<CaseRecord, object>>,
               Expression<Func<CaseRecord, object>>>>

        {
            new Tuple <Expression <Func <CaseRecord, object>>, Expression <Func <CaseRecord, object>>,
                Expression <Func <CaseRecord, object>>>(m => m.Id, t => t.Id.Suffix("lower_case_sort"),
                t => t.Id.Suffix("raw")),
            new Tuple <Expression <Func <CaseRecord, object>>, Expression <Func <CaseRecord, object>>,
                Expression <Func <CaseRecord, object>>>(m => m.Subject,
                t => t.Subject.Suffix("lower_case_sort"), t => t.Subject.Suffix("raw")),
        };
        #endregion

    }
}

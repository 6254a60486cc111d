/*
 * Adds two chat-category variables to the restored configuration through
 * TransformUtil.CreateVariable, writing them into the transformed DataSet. The two calls pass the
 * same type, category, flags and format settings. They differ only in the variable name and the
 * description key.
 */
using jaltaRen.Framework.Common.Logging;
using System.Data;
using Elderix.Routing.Workflow.Common.Telephony;
using Elderix.Routing.Workflow.Common.Variable;

namespace BackupRestorer.Transformations
{
    class Version9_2Transformer : TransformerBase
    {
        protected override void Transform(DataSet rawData, DataSet transformedData)
        {
            Logger.Log(this, Level.Info, "Running Transformer 9.2.0.0");

            CreateChatVariables(transformedData);
        }

        private static void CreateChatVariables(DataSet transformedData)
        {
            TransformUtil.CreateVariable(
                transformedData,
                @"<<HTTPReferrer>>",
                VariableType.Read,
                CategoryType.Chat,
                "HttpReferrerDescription",
                "Chat",
                true,
                DateFormatType.None,
                TimeFormatType.None,
                true,
                false);

            TransformUtil.CreateVariable(
                transformedData,
                @"<<ChatPropertyBag>>",
                VariableType.Read,
                CategoryType.Chat,
                "ChatPropertyBagDescription",
                "Chat",
                true,
                DateFormatType.None,
                TimeFormatType.None,
                true,
                false);
        }
    }
}

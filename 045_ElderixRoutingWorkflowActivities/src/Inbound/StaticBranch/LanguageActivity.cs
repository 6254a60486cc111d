/*
 * Stores the configured language in the media record's "<<Language>>" variable and then lets the
 * workflow continue without any asynchronous wait. The language defaults to English_Canada.
 * Choosing a language renames the activity to that language's name, but only while its display
 * name is still "Language". Any exception from the update goes to the base Log method and does not
 * propagate out of Execute.
 */
using System;
using System.Activities;
using System.ComponentModel;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Logging;
using Elderix.Routing.Workflow.Activities.Base;
using Elderix.Routing.Workflow.Common;

namespace Elderix.Routing.Workflow.Activities.Inbound.StaticBranch
{
    public class LanguageActivity : RoutingActivity
    {
        private jaltaRen.Lookup.Languages m_language;

        [Browsable(true), GlobalizedProperty("Language", Table = "Elderix.Routing.Workflow.Activities.Properties.Resources", Description = "Desc_Language"), Category("Activity")]
        public jaltaRen.Lookup.Languages Language
        {
            get { return m_language; }
            set
            {
                m_language = value;
                // Renames only while DisplayName equals "Language". Once the default has set it to
                // "English_Canada", later language changes leave the name as it is.
                if (DisplayName == "Language") DisplayName = value.ToString();   
            }
        }

        public LanguageActivity()
        {
            IsAsync = false;
            // Assigned through the property setter, so the display-name rule above also applies to
            // the default value.
            Language = jaltaRen.Lookup.Languages.English_Canada;
        }

        protected override void Execute(NativeActivityContext context)
        {
            base.Execute(context); // Must call Base Class Execute first

            var redirectToken = LoggingTokens.GetRedirectToken(MediaRecord.Get(context));
            Logger.Log(Level.Trace, redirectToken, String.Format("{0} - Executing...", this));
            try
            {
                MediaRecord.Get(context).UpdateVariableData("<<Language>>", Language);
                // Logged only after the variable update has succeeded.
                Logger.Log(Level.Trace, redirectToken, String.Format("{0} - Changing language to [{1}].", this, Language.ToString()));
            }
            catch (Exception e)
            {
                Log(context, e, true);
            }
        }

        protected override void CacheMetadata(NativeActivityMetadata metadata)
        {
            base.CacheMetadata(metadata);
        }
    }
}

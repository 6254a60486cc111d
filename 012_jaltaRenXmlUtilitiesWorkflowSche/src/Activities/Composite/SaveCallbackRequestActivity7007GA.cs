using System;
using System.Xml;
using System.Linq;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;

using jaltaRen.Xml.Utilities.Workflow.Base;
using jaltaRen.Xml.Utilities.Workflow.Attributes;
using jaltaRen.Common;
using jaltaRen.Lookup;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.ContactCenterManagement;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Composite
{
    [PFXmlName("SaveCallbackRequestActivity", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlVersion("7.0.0.8-7.X")]
    [PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
    [PFXmlNamespace("prwais", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    public class SaveCallbackRequestActivity7007GA : SaveCallbackRequestActivity7006
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SaveCallbackRequestActivity7007GA"/> class.
        /// </summary>
        public SaveCallbackRequestActivity7007GA()
        {
            this.Add<SaveCallbackRequestActivity7007GA>();
            
            Update<SaveCallbackRequestActivity7007GA>(ID, ID, Transformations.PassThroughValue);
            Update<SaveCallbackRequestActivity7007GA>(SystemName, SystemName, Transformations.PassThroughValue);
            Update<SaveCallbackRequestActivity7007GA>(DisplayName, DisplayName, Transformations.PassThroughValue);
            Update<SaveCallbackRequestActivity7007GA>(LastModifiedOn, LastModifiedOn, Transformations.PassThroughValue);
            Update<SaveCallbackRequestActivity7007GA>(LastModifiedBy, LastModifiedBy, Transformations.PassThroughValue);
            Update<SaveCallbackRequestActivity7007GA>(CreatedOn, CreatedOn, Transformations.PassThroughValue);
            Update<SaveCallbackRequestActivity7007GA>(CreatedBy, CreatedBy, Transformations.PassThroughValue);
            Update<SaveCallbackRequestActivity7007GA>(MediaRecord, MediaRecord, Transformations.PassThroughValue);
            Update<SaveCallbackRequestActivity7007GA>(ChildReportingEnabled, ChildReportingEnabled, Transformations.PassThroughValue);
            // Only the reason goes through a custom transform; every other property keeps its
            // value or node.
            Update<SaveCallbackRequestActivity7007GA>(CallbackRequestReason, CallbackRequestReason, CallbackRequestReasonTransform);
            Update<SaveCallbackRequestActivity7007GA>(SuccessBranch, SuccessBranch, Transformations.PassThroughNode);
            Update<SaveCallbackRequestActivity7007GA>(FailureBranch, FailureBranch, Transformations.PassThroughNode);
            Update<SaveCallbackRequestActivity7007GA>(AnnotationText, AnnotationText, Transformations.PassThroughValue);
            
        }

        #region Transformations
        private static List<CultureInfo> mCultureInfos = new List<CultureInfo>();

        private static Func<string, XmlConversionContext, string> CallbackRequestReasonTransform = (old, context) =>
        {
            
            // The culture names come from the string values of the Languages enum. The query is
            // deferred, and the loop below enumerates it once, in enum order.
            IEnumerable<string> cultureInfos = Enum.GetValues(typeof(Lookup.Languages)).Cast<Lookup.Languages>().Select(l => StringEnum.GetStringValue(l));

            // This single legacy text is mapped straight to its member name, before any lookup by
            // culture.
            if (old == "Requeued - Failed to connect to agent/queue")
            {
                return "Requeued_Fail_ConnectToDestination";
            }

            // The culture is saved so the finally block can put it back even when the CultureInfo
            // constructor rejects a culture name or the lookup throws.
            CultureInfo originalUICulture = Thread.CurrentThread.CurrentUICulture;
            try
            {
                foreach (var culture in cultureInfos)
                {
                    // The current thread's UI culture is changed while each language is tried, and
                    // is restored before this returns.
                    Thread.CurrentThread.CurrentUICulture = new CultureInfo(culture);

                    // The table pairs each enum member (Key) with its display text in the given
                    // culture (Value).
                    foreach (var kvp in LocalizableEnumConverter<CallbackRequestReason>.GetLocalizedLookupTable(Thread.CurrentThread.CurrentUICulture))
                    {
                        // Case and dots are ignored only on the old text, while the display text
                        // is just lowercased. For example, "Agent Busy." becomes "agent busy" and
                        // matches a display text of "Agent Busy". The first match, in culture
                        // order and then table order, wins, and its member name is returned.
                        if (old.ToLower().Replace(".", String.Empty) == kvp.Value.ToLower())
                        {
                            return kvp.Key.ToString();
                        }
                    }
                }
            }
            finally
            {
                Thread.CurrentThread.CurrentUICulture = originalUICulture;
            }

            // Text that matches no display text in any culture becomes "Unknown".
            return "Unknown";
            
        };
        #endregion

        #region Methods
        public override void PreProcess(XmlNode converted, XmlNode original, XmlProcessContext context)
        {
            // Only passes on to the inherited pre-processing.
            base.PreProcess(converted, original, context);
        }

        public override bool IsMatch(XmlNode node)
        {
            CallbackRequestReason callbackRequestReason;

            // The same case-sensitive parse as in the 7006 class, without the negation. A node
            // whose reason parses belongs here, one whose reason does not belongs there.
            return XmlName.IsMatch(node) && 
                Result[node] == null && 
                Enum.TryParse(CallbackRequestReason[node].Value, false, out callbackRequestReason);
        }
        #endregion
    }
}

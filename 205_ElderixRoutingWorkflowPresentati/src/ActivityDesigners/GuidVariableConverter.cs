/*
 * Turns a call-variable Guid into its display name for WPF multi-bindings, and supplies the Guid
 * list for a selector that shows those names. The converter looks up names through the
 * call-variable reference service of the first ModelItem's editing context. The provider builds
 * its list from a statically cached collection of all call variables, led by Guid.Empty, which the
 * converter shows as an empty string.
 */
using System;
using System.Linq;
using System.Windows.Controls;
using System.Activities.Presentation;
using System.Activities.Presentation.Model;

using Elderix.Routing.Workflow.Presentation.Dialogs;
using Elderix.Routing.Workflow.Activities.Interfaces;
using Elderix.Routing.Workflow.Presentation.Designer.Base.ContextServices;

using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Framework.Common.Logging;
using System.Windows.Data;
using System.Globalization;

namespace Elderix.Routing.Workflow.Presentation.ActivityDesigners
{
    public class GuidVariableConverter : IMultiValueConverter
    {

        #region IMultiValueConverter Members

        public object Convert(object[] values, Type targetType,
           object parameter, CultureInfo culture)
        {
            // The first ModelItem in the bound values supplies the editing context; the service is
            // cast to CallVariableReferenceService to reach its Loaded collection.
            CallVariableReferenceService cvReferenceService = values.OfType<ModelItem>().First().GetEditingContext().Services.GetService<IEntityReferenceService<CallVariable>>() as CallVariableReferenceService;
            Guid variableKey = Guid.Empty;
            if (values.OfType<Guid>().Count() > 0)
            {
                variableKey = (Guid)values.OfType<Guid>().First();
            }
            else
            {
                // When no raw Guid is bound, the key is read from the first ModelItem whose item
                // type is Guid.
                variableKey = (Guid)values.OfType<ModelItem>().First(mi => mi.ItemType == typeof(Guid)).GetCurrentValue();
            }
            
            if (variableKey == Guid.Empty)
            {
                return string.Empty;
            }
            if (cvReferenceService.Loaded.GetEntityIds().Contains(variableKey))
            {
                return cvReferenceService.Loaded.First<CallVariable>(cv => cv.ID == variableKey).Name;
            }
            else
            {
                // A non-empty key that is not among the loaded variables shows this marker instead
                // of a name.
                return "NULL Ref";
            }
        }

        public object[] ConvertBack(object value, Type[] targetTypes,
            object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
        #endregion

    }

    public class CallVarComboSourceProvider
    {
        static CallVariableCollection CallVariables;

        public System.Collections.Generic.List<Guid> GetValues()
        {
            if (CallVariables == null)
            {
                // Filled on first call and kept in a static field, so every provider instance
                // shares it and variables added later are not picked up.
                CallVariables = EntityCollection<CallVariableCollection, CallVariable>.GetAll();
            }
            var vars = new System.Collections.Generic.List<Guid>();
            vars.Add(Guid.Empty);
            System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<Guid, string>> varKeyPairs = new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<Guid, string>>();
            foreach (var v in CallVariables)
            {
                varKeyPairs.Add(new System.Collections.Generic.KeyValuePair<Guid, string>(v.ID, v.Name));
            }
            // Sorted by name, so variables A "Zone" and B "Agent" give the list [Empty, B, A].
            varKeyPairs = varKeyPairs.OrderBy(kvp => kvp.Value).ToList();
            varKeyPairs.ForEach(kvp => { vars.Add(kvp.Key); });
            return vars;
        }
    }
}
